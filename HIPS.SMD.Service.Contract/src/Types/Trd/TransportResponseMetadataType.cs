/*
 * Holds a transport response's metadata for XmlSerializer as elements in fixed Order 0 to 7,
 * mostly strings with several typed as anyURI, plus a repeated list of extra entries of type
 * Smd.OtherTransportMetadataEntryType. Nothing here validates or links the values.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trd
{
/// <summary>
/// Metadata of a transport response: who sent it, to whom, and the message it answers.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/TransportResponse/2010")]
[Serializable]
public class TransportResponseMetadataType {
    
    private System.DateTime transportResponseTimeField;
    
    private string responseIdField;
    
    private string sourceOrganisationField;
    
    private string serviceCategoryField;
    
    private string invocationIdField;
    
    private string receiverOrganisationField;
    
    private string senderOrganisationField;
    
    private Smd.OtherTransportMetadataEntryType[] otherTransportMetadataField;
    
    /// <summary>
    /// A non-nullable DateTime, so it is always written; left unset it goes out as
    /// DateTime.MinValue. Its Kind decides whether XmlSerializer writes a UTC, local or unqualified
    /// time.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public System.DateTime transportResponseTime {
        get {
            return this.transportResponseTimeField;
        }
        set {
            this.transportResponseTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string responseId {
        get {
            return this.responseIdField;
        }
        set {
            this.responseIdField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=2)]
    public string sourceOrganisation {
        get {
            return this.sourceOrganisationField;
        }
        set {
            this.sourceOrganisationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=3)]
    public string serviceCategory {
        get {
            return this.serviceCategoryField;
        }
        set {
            this.serviceCategoryField = value;
        }
    }
    
    /// <summary>
    /// Unlike the organisation and category fields around it, invocationId has no anyURI DataType,
    /// so it is a plain string in the schema as well.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public string invocationId {
        get {
            return this.invocationIdField;
        }
        set {
            this.invocationIdField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=5)]
    public string receiverOrganisation {
        get {
            return this.receiverOrganisationField;
        }
        set {
            this.receiverOrganisationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=6)]
    public string senderOrganisation {
        get {
            return this.senderOrganisationField;
        }
        set {
            this.senderOrganisationField = value;
        }
    }
    
    /// <summary>
    /// XmlElement with a name, not XmlArray, so each entry is written as its own
    /// otherTransportMetadata element directly inside this type with no wrapper; a null or empty
    /// array writes none.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("otherTransportMetadata", Order=7)]
    public Smd.OtherTransportMetadataEntryType[] otherTransportMetadata {
        get {
            return this.otherTransportMetadataField;
        }
        set {
            this.otherTransportMetadataField = value;
        }
    }
}
}
