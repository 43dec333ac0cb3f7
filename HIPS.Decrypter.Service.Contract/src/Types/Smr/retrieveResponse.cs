/*
 * Body element of a sealed message retrieval reply: a count and the sealed messages returned.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Smr
{
/// <summary>
/// Body of a sealed message retrieval reply.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011")]
[Serializable]
public class retrieveResponse {
    
    private int totalNumberAvailableField;
    
    private SealedMessageType[] messageField;
    
    /// <summary>
    /// The count is held apart from the message array, and nothing here ties it to the array's
    /// length.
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
    /// no message element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("message", Order=1)]
    public SealedMessageType[] message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
}
}
