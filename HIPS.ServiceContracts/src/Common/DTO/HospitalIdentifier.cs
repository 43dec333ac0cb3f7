using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// Identifies a hospital by its code in a code system.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class HospitalIdentifier
    {
        /// <summary>
        /// Gets or sets the hospital code.
        /// </summary>
        /// <remarks>May use the HPI-O, MAI-O or another identifier provided by the jurisdiction.</remarks>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 64)]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the identification scheme for the hospital code.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 20)]
        public string HospitalCodeSystem { get; set; }
    }
}
