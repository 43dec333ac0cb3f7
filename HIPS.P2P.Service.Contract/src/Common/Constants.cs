/*
 * Holds the XML namespace strings that the data, message and fault contracts in these files use to
 * qualify their serialised elements, plus one validation ruleset name. The namespace values share
 * a common prefix and differ by a service-area segment, so each service area gets its own
 * namespace while shared types use the common one.
 */
namespace HIPS.P2P.Service.Contract.Common
{
    public class Constants
    {
        /// <summary>
        /// These are compile-time constants so attributes can take them; changing a value changes
        /// the serialised wire format that existing clients expect.
        /// </summary>
        public class ServiceNamespace
        {
            public const string COMMON_V1 = "http://torvirix.hips.p2p/2014/03";
            public const string DIRECTORY_CONFIGURATION_V1 = "http://torvirix.hips.p2p/2014/03/directory/configuration";
            public const string DIRECTORY_SUBSCRIPTION_V1 = "http://torvirix.hips.p2p/2014/03/directory/subscription";
            public const string DIRECTORY_SYNCHRONISATION_V1 = "http://torvirix.hips.p2p/2014/03/directory/synchronisation";
            public const string DIRECTORY_PROVIDER_INDIVIDUAL_V1 = "http://torvirix.hips.p2p/2014/03/directory/provider_individual";
            public const string DIRECTORY_PROVIDER_ORGANISATION_V1 = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation";
            public const string MESSAGING_DELIVERY_V1 = "http://torvirix.hips.p2p/2014/03/messaging/delivery";
            public const string MESSAGING_RECEIPT_V1 = "http://torvirix.hips.p2p/2014/03/messaging/receipt";
            public const string MESSAGING_PUBLISHING_V1 = "http://torvirix.hips.p2p/2014/03/messaging/publishing";
            public const string REFERENCE_DATA_V1 = "http://torvirix.hips.p2p/2014/03/directory/reference";
        }

        public class ValidationRuleset
        {
            public const string SEND_MESSAGE = "http://torvirix.hips.p2p/validation/ruleset/send_message";
        }
    }
}
