using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.PatientIdentifier
{
    /// <summary>
    /// The integer value of a patient master file ID in the EMPI tables.
    /// </summary>
    [KnownType(typeof(PatientIdentifierBase))]
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class PatientMasterId : PatientIdentifierBase
    {
        /// <summary>
        /// Gets or sets the HospitalId for this patient.
        /// </summary>
        /// <remarks>
        /// Provides a numeric identifier allocated by the hospital system used to identify the
        /// hospital that the consumer attends.
        /// </remarks>
        [DataMember(IsRequired = false)]
        [RangeValidator(
            0, RangeBoundaryType.Inclusive,
            int.MaxValue, RangeBoundaryType.Inclusive)]
        [IgnoreNulls]
        public int? HospitalId { get; set; }

        /// <summary>
        /// Gets or sets the numeric master patient ID value internal to the Hospital EMPI.
        /// </summary>
        [DataMember(IsRequired = true)]
        [RangeValidator(
            0, RangeBoundaryType.Inclusive,
            int.MaxValue, RangeBoundaryType.Inclusive)]
        public int Value { get; set; }
    }
}
