using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Message sender or receiver
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    public class MessageAddressee
    {
        /// <summary>
        ///     Gets or sets the organisation identity
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [ObjectValidator]
        [ObjectValidator("http://torvirix.hips.p2p/validation/ruleset/send_message", Ruleset = "http://torvirix.hips.p2p/validation/ruleset/send_message")]
        public ProviderOrganisationIdentity Organisation { get; set; }

        /// <summary>
        ///     Gets or sets the individual identity
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        [ObjectValidator("http://torvirix.hips.p2p/validation/ruleset/send_message", Ruleset = "http://torvirix.hips.p2p/validation/ruleset/send_message")]
        public ProviderIndividualIdentity Individual { get; set; }
    }
}
