/*
 * Maps the signed payload XML so that VerifyCertificateIdentity can read its signatures. Content
 * other than the signatures has no member here.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// A signed payload; only its signatures are read.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/xsp/xsd/SignedPayload/2010")]
[System.Xml.Serialization.XmlRootAttribute("signedPayload", Namespace="http://ns.electronichealth.net.au/xsp/xsd/SignedPayload/2010", IsNullable=false)]
[Serializable]
public class SignedPayloadType {
    
    private SignatureType[] signaturesField;
    
    /// <summary>
    /// The array sits in a signatures wrapper whose children are xmldsig Signature elements, and
    /// null items are not allowed.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("Signature", Namespace="http://www.w3.org/2000/09/xmldsig#", IsNullable=false)]
    public SignatureType[] signatures {
        get {
            return this.signaturesField;
        }
        set {
            this.signaturesField = value;
        }
    }
}
}
