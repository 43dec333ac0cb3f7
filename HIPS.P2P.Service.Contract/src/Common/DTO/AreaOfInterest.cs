/*
 * Defines the serialisable description of an area of interest: a required description, an optional
 * code, and four lists that narrow it by geography, occupation, location classification and
 * explicitly named extra members. Attribute validators check string lengths and recurse into each
 * list item, while two self-validation methods add rules the attributes cannot express. All four
 * lists are created empty in the constructor, so a freshly built object serialises them as empty
 * rather than null.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Contract.Common;

    [DataContract(Namespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    [HasSelfValidation]
    public class AreaOfInterest
    {
        /// <summary>
        /// Starting every list empty lets callers add items directly and keeps the required list
        /// members from being sent as null.
        /// </summary>
        public AreaOfInterest()
        {
            Areas = new List<GeographicalArea>();
            Occupations = new List<IndividualOccupation>();
            Classifications = new List<LocationClassification>();
            ExtraMembers = new List<HIPS.P2P.Service.Contract.Common.DTO.Search.ProviderIdentifierSearch>();
        }

        /// <summary>
        /// IgnoreNulls means a missing code passes, while a present code must be 1 to 64 characters
        /// long.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 64)]
        public String Code { get; set; }

        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 256)]
        public String Description { get; set; }

        [DataMember(IsRequired = true)]
        [ObjectCollectionValidator]
        public List<GeographicalArea> Areas { get; set; }

        [DataMember(IsRequired = true)]
        [ObjectCollectionValidator]
        public List<IndividualOccupation> Occupations { get; set; }

        [DataMember(IsRequired = true)]
        [ObjectCollectionValidator]
        public List<LocationClassification> Classifications { get; set; }

        [DataMember(IsRequired = true)]
        [ObjectCollectionValidator]
        public List<HIPS.P2P.Service.Contract.Common.DTO.Search.ProviderIdentifierSearch> ExtraMembers { get; set; }

        /// <summary>
        /// Runs alongside the attribute validators and adds one result for each extra member whose
        /// type code is neither accepted value, so three bad members produce three results.
        /// </summary>
        [SelfValidation]
        protected void Validate(ValidationResults results)
        {
            // A null list is skipped here rather than reported, and null entries are skipped
            // inside the loop.
            if (this.ExtraMembers != null)
            {
                foreach (HIPS.P2P.Service.Contract.Common.DTO.Search.ProviderIdentifierSearch mem in this.ExtraMembers)
                {
                    // The comparison is exact and case-sensitive, so a lowercase type code is
                    // rejected.
                    if (mem != null && (mem.TypeCode != "NHSDI" && mem.TypeCode != "NHSDO"))
                    {
                        results.AddResult(
                            new ValidationResult("Extra members must be specified with NHSDI for individuals and NHSDO for organisations.", this, "ExtraMembers", String.Empty, null));
                    }
                }
            }
        }
    }

    [DataContract(Namespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    [HasSelfValidation]
    public class GeographicalArea
    {
        /// <summary>
        /// State, when present, must be 2 or 3 characters; each of the three fields may be null on
        /// its own as far as the attributes go.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(2, 3)]
        public string State { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 40)]
        public string Suburb { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(4, 4)]
        public string Postcode { get; set; }

        [SelfValidation]
        protected void Validate(ValidationResults results)
        {
            // Exclusive-or of the two null checks: supplying only a suburb, or only a postcode,
            // adds a result, while both or neither pass; State plays no part in this rule.
            if ((Suburb == null) != (Postcode == null))
            {
                results.AddResult(
                    new ValidationResult("Suburb and Postcode must be both provided or both omitted.", this, "GeographicalArea", String.Empty, null));
            }
        }
    }

    /// <summary>
    /// Occupation entries carry no validator attributes, so the collection validator on the parent
    /// finds nothing to check inside them.
    /// </summary>
    [DataContract(Namespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    [KnownType(typeof(PersistedDTOBase))]
    public class IndividualOccupation : PersistedDTOBase
    {
        [DataMember(IsRequired = false)]
        public string URI { get; set; }

        [DataMember(IsRequired = false)]
        public string Code { get; set; }

        [DataMember(IsRequired = false)]
        public string DisplayName { get; set; }
    }

    [DataContract(Namespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    [KnownType(typeof(PersistedDTOBase))]
    public class LocationClassification : PersistedDTOBase
    {
        [DataMember(IsRequired = false)]
        public string URI { get; set; }

        [DataMember(IsRequired = false)]
        public string Code { get; set; }

        [DataMember(IsRequired = false)]
        public string DisplayName { get; set; }
    }
}
