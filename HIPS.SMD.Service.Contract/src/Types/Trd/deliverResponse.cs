/*
 * Holds the status that the delivery service returns, as the anonymous body type that
 * deliverResponse1 places in the reply message.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trd
{
/// <summary>
/// Body of a transport response delivery reply.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseDelivery/2010")]
[Serializable]
public class deliverResponse {
    
    /// <summary>
    /// If never set, this holds the enum's zero value, and because it is a value type it is always
    /// written.
    /// </summary>
    private DeliverStatusType statusField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public DeliverStatusType status {
        get {
            return this.statusField;
        }
        set {
            this.statusField = value;
        }
    }
}
}
