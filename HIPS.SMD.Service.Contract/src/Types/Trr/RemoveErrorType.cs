/*
 * Carries the fault detail of a failed removal, written in the element order errorCode, message,
 * responseId as the Order values fix it.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Detail of a removal fault, naming the transport response it concerns.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
[Serializable]
public class RemoveErrorType {
    
    /// <summary>
    /// As an enum this is always serialized; if unset it is the enum's zero value.
    /// </summary>
    private RemoveErrorCodeType errorCodeField;
    
    private string messageField;
    
    /// <summary>
    /// A null string here is left out of the XML rather than written as an empty element.
    /// </summary>
    private string responseIdField;
    
    /// <summary>
    /// XmlSerializer needs Order on every element member once one member has it, so a new member
    /// must get the next number.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public RemoveErrorCodeType errorCode {
        get {
            return this.errorCodeField;
        }
        set {
            this.errorCodeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string responseId {
        get {
            return this.responseIdField;
        }
        set {
            this.responseIdField = value;
        }
    }
}
}
