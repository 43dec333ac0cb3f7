/*
 * Holds what a removal request asks for, the responseIds, the organisation and the force flag,
 * serialized in that order inside removeRequest.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Body of a request to remove retrieved transport responses.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
[Serializable]
public class remove {
    
    /// <summary>
    /// Each id becomes its own responseId element, with no wrapper element around them.
    /// </summary>
    private string[] responseIdField;
    
    private string organisationField;
    
    private bool forceField;
    
    [System.Xml.Serialization.XmlElementAttribute("responseId", Order=0)]
    public string[] responseId {
        get {
            return this.responseIdField;
        }
        set {
            this.responseIdField = value;
        }
    }
    
    /// <summary>
    /// Declared as anyURI for the schema but held as a plain string; nothing in this class checks
    /// its format.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=1)]
    public string organisation {
        get {
            return this.organisationField;
        }
        set {
            this.organisationField = value;
        }
    }
    
    /// <summary>
    /// A bool is always serialized, so an unset flag is sent as false.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public bool force {
        get {
            return this.forceField;
        }
        set {
            this.forceField = value;
        }
    }
}
}
