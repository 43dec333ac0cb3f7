/*
 * Holds the detail of an unsealed message retrieval fault: a retrieval error code and a message
 * text, in the unsealed retrieval namespace.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Umr
{
/// <summary>
/// Detail of an unsealed message retrieval fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/svc/UnsealedMessageRetrieval/2011")]
[Serializable]
public class RetrieveErrorType {
    
    private RetrieveErrorCodeType errorCodeField;
    
    private string messageField;
    
    /// <summary>
    /// The code type here is RetrieveErrorCodeType, separate from the StandardErrorCodeType used by
    /// StandardErrorType, so the two codes cannot be mixed.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public RetrieveErrorCodeType errorCode {
        get {
            return this.errorCodeField;
        }
        set {
            this.errorCodeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
}
}
