/*
 * Carries the metadata of a sealed message for XML serialisation: creation and optional expiry
 * times, an invocation id, sender and receiver URIs, the service category and interface, and
 * repeated route record and transport metadata entries. Both the sealed and the unsealed retrieval
 * messages use it. CertificateUtility compares its senderOrganisation with the identity taken from
 * the signing certificate.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// Metadata of a sealed message: sender, receiver, service and route.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
[Serializable]
public class MessageMetadataType {
    
    private System.DateTime creationTimeField;
    
    private System.DateTime expiryTimeField;
    
    private bool expiryTimeSpecifiedField;
    
    private string invocationIdField;
    
    private string receiverIndividualField;
    
    private string receiverOrganisationField;
    
    private string senderIndividualField;
    
    private string senderOrganisationField;
    
    private string serviceCategoryField;
    
    private string serviceInterfaceField;
    
    private RouteRecordEntryType[] routeRecordField;
    
    private OtherTransportMetadataEntryType[] otherTransportMetadataField;
    
    /// <summary>
    /// creationTime has no Specified partner, so it is always written, and an unset value goes out
    /// as DateTime.MinValue.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public System.DateTime creationTime {
        get {
            return this.creationTimeField;
        }
        set {
            this.creationTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public System.DateTime expiryTime {
        get {
            return this.expiryTimeField;
        }
        set {
            this.expiryTimeField = value;
        }
    }
    
    /// <summary>
    /// Follows the XmlSerializer Specified pattern. expiryTime is written only when this flag is
    /// true, and reading sets the flag true only when the element was present, so a default
    /// expiryTime with the flag false means no expiry was sent.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool expiryTimeSpecified {
        get {
            return this.expiryTimeSpecifiedField;
        }
        set {
            this.expiryTimeSpecifiedField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string invocationId {
        get {
            return this.invocationIdField;
        }
        set {
            this.invocationIdField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=3)]
    public string receiverIndividual {
        get {
            return this.receiverIndividualField;
        }
        set {
            this.receiverIndividualField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=4)]
    public string receiverOrganisation {
        get {
            return this.receiverOrganisationField;
        }
        set {
            this.receiverOrganisationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=5)]
    public string senderIndividual {
        get {
            return this.senderIndividualField;
        }
        set {
            this.senderIndividualField = value;
        }
    }
    
    /// <summary>
    /// VerifyCertificateIdentity compares this value with the certificate's URI using exact,
    /// case-sensitive string equality. Any difference in form, such as the spelling of the hpio
    /// namespace, makes the check fail.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=6)]
    public string senderOrganisation {
        get {
            return this.senderOrganisationField;
        }
        set {
            this.senderOrganisationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=7)]
    public string serviceCategory {
        get {
            return this.serviceCategoryField;
        }
        set {
            this.serviceCategoryField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=8)]
    public string serviceInterface {
        get {
            return this.serviceInterfaceField;
        }
        set {
            this.serviceInterfaceField = value;
        }
    }
    
    /// <summary>
    /// Entries are written as repeated routeRecord elements directly inside the metadata, with no
    /// wrapper element, and a null array writes none.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("routeRecord", Order=9)]
    public RouteRecordEntryType[] routeRecord {
        get {
            return this.routeRecordField;
        }
        set {
            this.routeRecordField = value;
        }
    }
    
    /// <summary>
    /// Uses the same flat layout as routeRecord, under the name otherTransportMetadata.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("otherTransportMetadata", Order=10)]
    public OtherTransportMetadataEntryType[] otherTransportMetadata {
        get {
            return this.otherTransportMetadataField;
        }
        set {
            this.otherTransportMetadataField = value;
        }
    }
}
}
