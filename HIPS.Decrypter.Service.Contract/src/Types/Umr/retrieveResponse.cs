/*
 * Body element of an unsealed message retrieval reply, holding the message list.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Umr
{
/// <summary>
/// Body of an unsealed message retrieval reply.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://torvirix.hips.smd/smd/svc/UnsealedMessageRetrieval/2011")]
[Serializable]
public class retrieveResponse {
    
    private UnsealedMessageListType listField;
    
    /// <summary>
    /// Unlike the sealed reply, the count and the messages sit one level down, inside list.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public UnsealedMessageListType list {
        get {
            return this.listField;
        }
        set {
            this.listField = value;
        }
    }
}
}
