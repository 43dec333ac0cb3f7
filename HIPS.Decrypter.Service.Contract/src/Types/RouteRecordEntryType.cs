/*
 * Holds one route record entry for XML serialisation: a flag and the interaction it applies to.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// An entry of the route record: an interaction and whether it wants intermediate responses.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
[Serializable]
public class RouteRecordEntryType {
    
    private bool sendIntermediateResponsesField;
    
    private InteractionType interactionField;
    
    /// <summary>
    /// A plain bool has no Specified partner, so the element is always written, and an unset flag
    /// goes out as false.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public bool sendIntermediateResponses {
        get {
            return this.sendIntermediateResponsesField;
        }
        set {
            this.sendIntermediateResponsesField = value;
        }
    }
    
    /// <summary>
    /// A null interaction is left out of the XML.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public InteractionType interaction {
        get {
            return this.interactionField;
        }
        set {
            this.interactionField = value;
        }
    }
}
}
