/*
 * Holds one decrypted message for XML serialisation: its metadata, the signed payload bytes and a
 * possible error.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Umr
{
/// <summary>
/// A decrypted message: its metadata, its signed payload, or the error that stopped its decryption.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/svc/UnsealedMessageRetrieval/2011")]
[Serializable]
public class UnsealedMessageType {
    
    private MessageMetadataType metadataField;
    
    private byte[] signedPayloadField;
    
    private StandardErrorType errorField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public MessageMetadataType metadata {
        get {
            return this.metadataField;
        }
        set {
            this.metadataField = value;
        }
    }
    
    /// <summary>
    /// base64Binary writes the bytes as text in the XML. VerifyCertificateIdentity deserialises
    /// these same bytes as a SignedPayloadType, and the MemoryStream it builds throws if they are
    /// null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
    public byte[] signedPayload {
        get {
            return this.signedPayloadField;
        }
        set {
            this.signedPayloadField = value;
        }
    }
    
    /// <summary>
    /// A null error leaves its element out of the XML.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public StandardErrorType error {
        get {
            return this.errorField;
        }
        set {
            this.errorField = value;
        }
    }
}
}
