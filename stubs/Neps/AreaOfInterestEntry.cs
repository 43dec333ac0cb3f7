// Stand-in for the NEPS national provider directory: an area of interest of a subscription.
using System.Xml.Serialization;
using HIPS.P2P.Resource.Neps.Contract.Subscription;

namespace Neps
{
    /// <summary>
    /// An area of interest, as given in the data file or by add/updateAreaOfInterest: geographical
    /// areas (postcode, suburb and state URIs, or "ALL"), service classification URIs and explicit
    /// member identifiers, in the subscription service's contract form.
    /// </summary>
    public class AreaOfInterestEntry
    {
        public const string SubscriptionCommonNamespace = "http://healthdirect.org.au/neps/subscription/common/v1.0";

        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlElement("geographical", Namespace = SubscriptionCommonNamespace)]
        public Geographical[] Geographicals { get; set; }

        [XmlElement("service", Namespace = SubscriptionCommonNamespace)]
        public Services[] Services { get; set; }

        [XmlElement("memberIdentifier", Namespace = SubscriptionCommonNamespace)]
        public MemberIdentifier[] Members { get; set; }
    }
}
