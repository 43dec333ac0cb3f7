// Stand-in for the Torvirix vendor library (common): finds a certificate in a certificate store.
using System;
using System.Security.Cryptography.X509Certificates;

namespace Torvirix.VendorLibrary.Common
{
    /// <summary>
    /// Certificate store look-ups.
    /// </summary>
    public static class X509CertificateUtil
    {
        /// <summary>
        /// Finds the one certificate in the store that matches the search value.
        /// </summary>
        /// <param name="findValue">The search value, e.g. a serial number.</param>
        /// <param name="findType">What the search value is.</param>
        /// <param name="storeName">The store.</param>
        /// <param name="storeLocation">The store location.</param>
        /// <param name="validOnly">Whether only certificates whose chain validates are found.</param>
        /// <returns>The certificate.</returns>
        /// <exception cref="ArgumentException">No certificate, or more than one, matches.</exception>
        public static X509Certificate2 GetCertificate(string findValue, X509FindType findType, StoreName storeName, StoreLocation storeLocation, bool validOnly)
        {
            X509Store store = new X509Store(storeName, storeLocation);
            X509Certificate2Collection found;
            store.Open(OpenFlags.ReadOnly);
            try
            {
                found = store.Certificates.Find(findType, findValue, validOnly);
            }
            finally
            {
                store.Close();
            }

            if (found.Count == 0)
            {
                throw new ArgumentException(string.Format("No certificate was found in {0}\\{1} with {2} '{3}'.", storeLocation, storeName, findType, findValue));
            }
            if (found.Count > 1)
            {
                throw new ArgumentException(string.Format("More than one certificate was found in {0}\\{1} with {2} '{3}'.", storeLocation, storeName, findType, findValue));
            }
            return found[0];
        }
    }
}
