using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual
{
    /// <summary>
    /// Represents an individual participating in a request to the PCEHR service.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    [KnownType(typeof(ParticipatingProvider))]
    public abstract class ParticipatingIndividual
    {
        /// <summary>
        /// Gets or sets the family name of the individual.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 80)]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given names of the individual.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 80)]
        public string GivenNames { get; set; }

        /// <summary>
        /// Gets or sets the person's local identifier.
        /// </summary>
        /// <remarks>MUST be used by participating providers who do not have a IHI or HPI-I.</remarks>
        [DataMember(IsRequired = false)]
        [StringLengthValidator(1, 40)]
        [IgnoreNulls]
        public string LocalIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the suffix for the individual (e.g. Jr.).
        /// </summary>
        [DataMember(IsRequired = false)]
        [StringLengthValidator(1, 40)]
        [IgnoreNulls]
        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the title for the individual (e.g. Dr.).
        /// </summary>
        [DataMember(IsRequired = false)]
        [StringLengthValidator(1, 40)]
        [IgnoreNulls]
        public string Title { get; set; }
    }
}
