// Stand-in for the Torvirix vendor library (SMD 2010 types): the outcome of a sealed message
// delivery.
using System;
using System.Xml.Serialization;

namespace Torvirix.SMD2010.SMD
{
    /// <summary>
    /// Outcome of a sealed message delivery: accepted for every receiver, or delivered to some
    /// of them only.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/smd/svc/SealedMessageDelivery/2010")]
    public enum DeliverStatusType
    {
        /// <summary>The message was accepted.</summary>
        ACCEPTED,

        /// <summary>The message was delivered to some of its receivers only.</summary>
        PARTIALLY_DELIVERED,
    }
}
