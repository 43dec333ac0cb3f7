using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.PatientIdentifier
{
    /// <summary>
    /// The MRN of a consumer.
    /// </summary>
    [KnownType(typeof(PatientIdentifierBase))]
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class Mrn : PatientIdentifierBase
    {
        /// <summary>
        /// Gets or sets the value of the MRN.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 20)]
        public string Value { get; set; }
    }
}
