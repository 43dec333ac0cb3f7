using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.PatientIdentifier
{
    /// <summary>
    /// A per-person identifier (PPI) that is used by health providers to identify a record relating to a person.
    /// </summary>
    [KnownType(typeof(PatientIdentifierBase))]
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class StatePatientId : PatientIdentifierBase
    {
        /// <summary>
        /// Gets or sets the value of the state patient ID.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 20)]
        public string Value { get; set; }
    }
}
