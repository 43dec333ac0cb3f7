using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Hpii.DTO
{
    /// <summary>
    /// The result of one query of an HPI-I batch search.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips/2014/03/hpii")]
    public class BatchSearchResult : SearchResult
    {
        /// <summary>
        /// Gets or sets the caller's identifier of the query the result answers.
        /// </summary>
        [DataMember]
        public string RequestIdentifier { get; set; }
    }
}
