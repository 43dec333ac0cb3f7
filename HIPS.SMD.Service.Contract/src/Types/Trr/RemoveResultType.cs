/*
 * Reports the outcome for one responseId of a removal; removeResponse returns an array of these as
 * its result elements.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Result of removing one transport response.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
[Serializable]
public class RemoveResultType {
    
    private string responseIdField;
    
    /// <summary>
    /// The status is a value type, so it is written even when never assigned, and then it is the
    /// enum's zero value.
    /// </summary>
    private RemoveStatusType statusField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string responseId {
        get {
            return this.responseIdField;
        }
        set {
            this.responseIdField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public RemoveStatusType status {
        get {
            return this.statusField;
        }
        set {
            this.statusField = value;
        }
    }
}
}
