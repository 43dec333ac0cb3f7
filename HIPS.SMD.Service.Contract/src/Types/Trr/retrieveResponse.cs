/*
 * Wraps the retrieved TransportResponseListType as the body of a retrieval reply, which
 * retrieveResponse1 places in the message.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Body of a transport response retrieval reply.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
[Serializable]
public class retrieveResponse {
    
    /// <summary>
    /// Stays null until a list is set, and while null the list element is left out of the XML.
    /// </summary>
    private TransportResponseListType listField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public TransportResponseListType list {
        get {
            return this.listField;
        }
        set {
            this.listField = value;
        }
    }
}
}
