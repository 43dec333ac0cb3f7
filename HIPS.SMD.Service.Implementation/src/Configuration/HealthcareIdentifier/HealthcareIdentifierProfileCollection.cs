/*
 * Keyed collection of identifier profile elements, keyed by Name even though the element does not
 * mark name as its key. HealthcareIdentifierConfigSection.HealthcareIdentifierProfiles holds it,
 * and that property's validator requires at least one profile.
 */
using System;
using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier
{
    /// <summary>
    /// The collection of healthcare identifier profile elements.
    /// </summary>
    public class HealthcareIdentifierProfileCollection : ConfigurationElementCollection
    {

        /// <summary>
        /// Gets or sets the healthcare identifier profile element with the given name.
        /// </summary>
        public HealthcareIdentifierProfileElement this[string identifier]
        {
            get
            {
                return BaseGet(identifier) as HealthcareIdentifierProfileElement;
            }
            set
            {
                // Removing an existing profile of that name first avoids a duplicate-key rejection
                // from BaseAdd. A value whose Name differs is added under its own name once the
                // old one is gone.
                if (BaseGet(identifier) != null)
                {
                    BaseRemove(identifier);
                }
                BaseAdd(value);
            }
        }

        public HealthcareIdentifierProfileElement this[int index]
        {
            get
            {
                return BaseGet(index) as HealthcareIdentifierProfileElement;
            }
            set
            {
                // Appends the replacement rather than restoring it at index.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(value);
            }

        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new HealthcareIdentifierProfileElement();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            return ((HealthcareIdentifierProfileElement)element).Name;
        }
    }

}
