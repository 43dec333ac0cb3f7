using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.PatientIdentifier
{
    /// <summary>
    /// The base type for identifying a consumer in requests to the PCEHR repository service
    /// </summary>
    [KnownType(typeof (Mrn))]
    [KnownType(typeof(StatePatientId))]
    [KnownType(typeof(PatientMasterId))]
    [KnownType(typeof(ValidatedIhi))]
    [KnownType(typeof(RegisteredEnterprisePatient))]
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public abstract class PatientIdentifierBase
    {
        /// <summary>
        /// Gets or sets an alternative or new institution name assigned to the organisation
        /// identified by the hospital code fields.
        /// Populated where there is a discrepancy between the reported organisation and
        /// value of this field.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string AlternateOrganisationName { get; set; }

        /// <summary>
        /// Gets or sets the hospital code that the consumer attends.
        /// </summary>
        /// <remarks>May use the HPI-O, MAI-O or another identifier provided by the jurisdiction.</remarks>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 64)]
        public string HospitalCode { set; get; }

        /// <summary>
        /// Gets or sets the name of the identification scheme for the hospital code.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 20)]
        public string HospitalCodeSystem { set; get; }
    }
}
