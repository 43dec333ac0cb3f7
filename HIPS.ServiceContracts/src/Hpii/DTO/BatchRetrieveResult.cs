/*
 * Holds the outcome of an HPI-I batch retrieval: a batch identifier and the search results for
 * that batch.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Hpii.DTO
{
    [DataContract(Namespace = "http://torvirix.hips/2014/03/hpii")]
    public class BatchRetrieveResult
    {
        [DataMember(IsRequired = false)]
        [StringLengthValidator(1,36)]
        public string BatchIdentifier { get; set; }

        /// <summary>
        /// IsRequired makes deserialization fail when the element is absent, and each list item is
        /// validated on its own.
        /// </summary>
        [DataMember(IsRequired = true)]
        [ObjectCollectionValidator]
        public List<BatchSearchResult> Results { get; set; }
    }
}
