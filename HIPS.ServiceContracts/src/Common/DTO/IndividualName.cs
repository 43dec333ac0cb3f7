using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// The name of a person.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class IndividualName
    {
        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given names.
        /// </summary>
        [DataMember]
        public string GivenNames { get; set; }
    }
}
