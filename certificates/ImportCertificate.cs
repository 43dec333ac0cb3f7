using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Puts a certificate made by make-certificates.sh into the LocalMachine store that the services read, as Mono reads
/// it: a PFX goes into My with its RSA key persisted in the machine key container that Mono's store looks up for it
/// (named after the hex of Mono.Security's X509Certificate.Hash); a .cer goes into Root. A certificate already in the
/// store with the same subject is replaced. A CRL goes into Root and CA, where Mono's chain looks for it.
/// Usage: mono ImportCertificate.exe My file.pfx password | Root file.cer | Crl file.crl
/// </summary>
public static class ImportCertificate
{
    public static void Main(string[] args)
    {
        if (args[0] == "Crl")
        {
            var crl = new Mono.Security.X509.X509Crl(System.IO.File.ReadAllBytes(args[1]));
            Mono.Security.X509.X509StoreManager.LocalMachine.TrustedRoot.Import(crl);
            Mono.Security.X509.X509StoreManager.LocalMachine.IntermediateCA.Import(crl);
            Console.WriteLine("Crl: {0}", crl.IssuerName);
            return;
        }

        StoreName storeName = (StoreName)Enum.Parse(typeof(StoreName), args[0]);
        X509Certificate2 certificate = storeName == StoreName.My
            ? new X509Certificate2(args[1], args[2], X509KeyStorageFlags.Exportable)
            : new X509Certificate2(args[1]);
        if (storeName == StoreName.My)
        {
            // Written through KeyPairPersistence: a new RSACryptoServiceProvider on the container would persist a key
            // of its own making at once, and Mono does not persist a key imported into it afterwards.
            new Mono.Security.Cryptography.KeyPairPersistence(Container(certificate), certificate.PrivateKey.ToXmlString(true)).Save();
        }

        var store = new X509Store(storeName, StoreLocation.LocalMachine);
        store.Open(OpenFlags.ReadWrite);
        string ski = SubjectKeyIdentifier(certificate);
        foreach (X509Certificate2 existing in new X509Certificate2Collection(store.Certificates))
        {
            if (existing.Subject == certificate.Subject || (ski != null && SubjectKeyIdentifier(existing) == ski))
            {
                store.Remove(existing);
                new Mono.Security.Cryptography.KeyPairPersistence(Container(existing)).Remove();
            }
        }

        store.Add(certificate);
        store.Close();

        // Mono's TLS provider refuses some private keys it reads back from the store (then HasPrivateKey is false);
        // exit code 3 asks make-certificates.sh for a new key.
        store.Open(OpenFlags.ReadOnly);
        var stored = store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false);
        if (storeName == StoreName.My && (stored.Count != 1 || !stored[0].HasPrivateKey))
        {
            Console.WriteLine("{0}: {1}: the stored private key is not usable, make a new one", storeName, certificate.Subject);
            Environment.Exit(3);
        }

        Console.WriteLine("{0}: {1} (SKI {2})", storeName, certificate.Subject, ski);
    }

    private static CspParameters Container(X509Certificate2 certificate)
    {
        string name = BitConverter.ToString(new Mono.Security.X509.X509Certificate(certificate.RawData).Hash).Replace("-", "");
        return new CspParameters { KeyContainerName = name, Flags = CspProviderFlags.UseMachineKeyStore };
    }

    private static string SubjectKeyIdentifier(X509Certificate2 certificate)
    {
        var extension = certificate.Extensions["2.5.29.14"] as X509SubjectKeyIdentifierExtension;
        return extension == null ? null : extension.SubjectKeyIdentifier;
    }
}
