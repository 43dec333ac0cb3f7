/*
 * Keyed collection of subject key identifier elements behind
 * CertificateConfigSection.InternalCertificates, keyed by each element's SubjectKeyIdentifier.
 * Contains offers a more lenient membership test. ValidateMandatorySections rejects configuration
 * where this collection is empty.
 */
using System;
using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.Certificate
{
    /// <summary>
    /// The collection of internal certificate subject key identifier elements.
    /// </summary>
    public class InternalCertificatesCollection : ConfigurationElementCollection
    {

        /// <summary>
        /// Gets or sets the internal certificate element with the given subject key identifier.
        /// </summary>
        public InternalCertificateSkiElement this[string identifier]
        {
            get
            {
                return BaseGet(identifier) as InternalCertificateSkiElement;
            }
            set
            {
                // Removing an existing entry first keeps BaseAdd from rejecting a replacement that
                // has the same key.
                if (BaseGet(identifier) != null)
                {
                    BaseRemove(identifier);
                }
                BaseAdd(value);
            }
        }

        public InternalCertificateSkiElement this[int index]
        {
            get
            {
                return BaseGet(index) as InternalCertificateSkiElement;
            }
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(value);
            }

        }

        /// <summary>
        /// Compares normalised text rather than keys. The indexer uses the stored key as written,
        /// spaces included, while this method ignores spaces and letter case on both sides.
        /// </summary>
        public bool Contains(string ski)
        {
            bool foundSki = false;
            // Example: input "ab cd ef" becomes "ABCDEF" and matches a configured "AB CD EF". A
            // null ski throws at Replace, and an empty collection returns false.
            var cleansedSki = ski.Replace(" ", String.Empty);
            cleansedSki = cleansedSki.ToUpper();
            cleansedSki = cleansedSki.Trim();
            foreach (InternalCertificateSkiElement item in this)
            {
                if (item.SubjectKeyIdentifier.Replace(" ", String.Empty).ToUpper().Equals(cleansedSki, StringComparison.OrdinalIgnoreCase))
                {
                    foundSki = true;
                    break;
                }
            }
            return foundSki;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new InternalCertificateSkiElement();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            return ((InternalCertificateSkiElement)element).SubjectKeyIdentifier;
        }
    }

}
