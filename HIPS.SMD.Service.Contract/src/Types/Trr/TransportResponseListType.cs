/*
 * Carries the list that a retrieval returns, the count first and then the transport responses; it
 * reuses the Trd type, so retrieved responses have the same shape as delivered ones.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// The retrieved transport responses and how many were waiting.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
[Serializable]
public class TransportResponseListType {
    
    private int totalNumberAvailableField;
    
    private Trd.TransportResponseType[] responseField;
    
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
    /// With no array wrapper attribute, each item is written as a sibling response element; a null
    /// or empty array writes none.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("response", Order=1)]
    public Trd.TransportResponseType[] response {
        get {
            return this.responseField;
        }
        set {
            this.responseField = value;
        }
    }
}
}
