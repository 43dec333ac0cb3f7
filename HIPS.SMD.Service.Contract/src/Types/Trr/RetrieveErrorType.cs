/*
 * Carries the fault detail of a failed retrieval as an error code followed by a message text;
 * unlike RemoveErrorType it names no transport response.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Detail of a transport response retrieval fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
[Serializable]
public class RetrieveErrorType {
    
    /// <summary>
    /// If unset, errorCode serializes as the enum's zero value, since an enum element is never
    /// omitted.
    /// </summary>
    private RetrieveErrorCodeType errorCodeField;
    
    private string messageField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public RetrieveErrorCodeType errorCode {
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
}
}
