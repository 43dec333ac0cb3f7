/*
 * Holds the parameters of a retrieval request, written in the order limit, allAvailable,
 * organisation, and sent inside retrieveRequest.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Body of a transport response retrieval request.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
[Serializable]
public class retrieve {
    
    /// <summary>
    /// An int element is always serialized, so an unset limit is sent as 0.
    /// </summary>
    private int limitField;
    
    /// <summary>
    /// Likewise, this is sent as false when never set.
    /// </summary>
    private bool allAvailableField;
    
    private string organisationField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public int limit {
        get {
            return this.limitField;
        }
        set {
            this.limitField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public bool allAvailable {
        get {
            return this.allAvailableField;
        }
        set {
            this.allAvailableField = value;
        }
    }
    
    /// <summary>
    /// Declared as anyURI for the schema yet stored as a plain string; a null value is left out of
    /// the XML.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=2)]
    public string organisation {
        get {
            return this.organisationField;
        }
        set {
            this.organisationField = value;
        }
    }
}
}
