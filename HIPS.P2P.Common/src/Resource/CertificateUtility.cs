/*
 * Loads one certificate by serial number from the local machine's personal store, failing with
 * ArgumentException when none or several match.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace HIPS.P2P.Common.Resource
{
   public class CertificateUtility
   {
      public static X509Certificate2 GetCertificate(string serialNumber)
      {
         var certStore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
         certStore.Open(OpenFlags.ReadOnly);
         // The false argument returns matches whether or not they validate, so expired or
         // untrusted certificates are found too.
         var foundCerts = certStore.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);
         certStore.Close();

         if(foundCerts.Count == 0)
         {
            throw new ArgumentException("Certificate was not found with serial number '" + serialNumber + "'");
         }

         if(foundCerts.Count > 1)
         {
            throw new ArgumentException("More than one certificate found with serial number '" + serialNumber + "'");
         }

         return foundCerts[0];
      }
   }
}
