using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Hpii.DTO
{
    /// <summary>
    /// Result of a batch submit. BatchIdentifier is the value the client later passes to the batch
    /// retrieve request.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips/2014/03/hpii")]
    public class BatchSubmitResult
    {
        /// <summary>
        /// This returns a unique identifier for a specific batch request that the client can provide in the Retrieve batch service.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BatchIdentifier { get; set; }

    }
}
