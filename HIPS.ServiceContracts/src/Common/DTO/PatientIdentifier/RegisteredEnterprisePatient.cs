using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.PatientIdentifier
{
    /// <summary>
    /// A REP instance containing a MRN and a state ID that uniquely identifies a patient within the hospital system.
    /// </summary>
    [KnownType(typeof(PatientIdentifierBase))]
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class RegisteredEnterprisePatient : PatientIdentifierBase
    {
        /// <summary>
        /// Get sor sets the MRN of the person.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 20)]
        public string Mrn { get; set; }

        /// <summary>
        /// Gets or sets the state patient ID of the person.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 20)]
        public string StatePatientId { get; set; }
    }
}
