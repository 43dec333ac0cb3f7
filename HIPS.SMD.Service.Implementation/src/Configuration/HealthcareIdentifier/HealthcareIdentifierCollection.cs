/*
 * Keyed collection of healthcare identifier elements, keyed by Identifier.
 * HealthcareIdentifierConfigSection uses it for both the internal organisation and the internal
 * individual identifier lists, but only the organisation list carries the validator that rejects
 * an empty collection.
 */
using System;
using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier
{
    /// <summary>
    /// The collection of healthcare identifier elements.
    /// </summary>
    public class HealthcareIdentifierCollection : ConfigurationElementCollection
    {

        /// <summary>
        /// Gets or sets the healthcare identifier element with the given identifier.
        /// </summary>
        public HealthcareIdentifierElement this[string identifier]
        {
            get
            {
                return BaseGet(identifier) as HealthcareIdentifierElement;
            }
            set
            {
                // Dropping the current entry under that identifier first lets BaseAdd accept the
                // replacement instead of rejecting a duplicate key.
                if (BaseGet(identifier) != null)
                {
                    BaseRemove(identifier);
                }
                BaseAdd(value);
            }
        }

        public HealthcareIdentifierElement this[int index]
        {
            get
            {
                return BaseGet(index) as HealthcareIdentifierElement;
            }
            set
            {
                // The replacement is appended at the end rather than reinserted at index, so the
                // elements after index shift down by one.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(value);
            }

        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new HealthcareIdentifierElement();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            return ((HealthcareIdentifierElement)element).Identifier;
        }
    }

}
