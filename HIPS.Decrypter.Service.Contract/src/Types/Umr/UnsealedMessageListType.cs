/*
 * Holds the outcome of an unsealed message retrieval: a count and the decrypted messages.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Umr
{
/// <summary>
/// The retrieved unsealed messages and how many were waiting.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/svc/UnsealedMessageRetrieval/2011")]
[Serializable]
public class UnsealedMessageListType {
    
    private int totalNumberAvailableField;
    
    private UnsealedMessageType[] messageField;
    
    /// <summary>
    /// The count is held apart from message, and nothing here ties it to the array's length.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public int totalNumberAvailable {
        get {
            return this.totalNumberAvailableField;
        }
        set {
            this.totalNumberAvailableField = value;
        }
    }
    
    /// <summary>
    /// Messages are written as repeated message elements with no wrapper, and a null array writes
    /// none.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("message", Order=1)]
    public UnsealedMessageType[] message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
}
}
