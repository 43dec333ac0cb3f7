// Stand-in for the Torvirix vendor library (XSP): the XML namespaces of the XSP 2010 signed and
// encrypted payloads.
namespace Torvirix.Xsp
{
    /// <summary>
    /// XML namespaces of the XSP payload containers.
    /// </summary>
    internal static class XspNamespaces
    {
        /// <summary>signedPayload: signatures and the signed payload data.</summary>
        internal const string SignedPayload = "http://ns.electronichealth.net.au/xsp/xsd/SignedPayload/2010";

        /// <summary>encryptedPayload: the encrypted session keys and the encrypted data.</summary>
        internal const string EncryptedPayload = "http://ns.electronichealth.net.au/xsp/xsd/EncryptedPayload/2010";

        /// <summary>XML signature.</summary>
        internal const string XmlDsig = "http://www.w3.org/2000/09/xmldsig#";
    }
}
