/*
 * Keyed collection of certificate policy OID elements, used by
 * CertificateConfigSection.CertificatePolicyOids. The configuration system builds each entry with
 * CreateNewElement and files it under the key that GetElementKey returns, which is the element's
 * Name.
 */
using System;
using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.Certificate
{
    /// <summary>
    /// The collection of certificate policy OID elements.
    /// </summary>
    public class CertificatePolicyOidCollection : ConfigurationElementCollection
    {

        /// <summary>
        /// Gets or sets the certificate policy OID element with the given name.
        /// </summary>
        public CertificatePolicyOidElement this[string identifier]
        {
            get
            {
                return BaseGet(identifier) as CertificatePolicyOidElement;
            }
            set
            {
                // Removing first lets a replacement under the same name pass BaseAdd's duplicate
                // check. If value's Name differs, the old entry is dropped and value is stored
                // under its own name.
                if (BaseGet(identifier) != null)
                {
                    BaseRemove(identifier);
                }
                BaseAdd(value);
            }
        }

        public CertificatePolicyOidElement this[int index]
        {
            get
            {
                return BaseGet(index) as CertificatePolicyOidElement;
            }
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                // The replacement is appended rather than placed at index.
                BaseAdd(value);
            }

        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new CertificatePolicyOidElement();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            return ((CertificatePolicyOidElement)element).Name;
        }
    }

}
