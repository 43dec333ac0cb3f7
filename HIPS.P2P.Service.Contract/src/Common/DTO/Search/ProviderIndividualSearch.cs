/*
 * Criteria for searching individual providers, combining nested filter objects with a sex and a
 * birth date. Each nested object that is set is validated through its own attributes, and an unset
 * one is skipped.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.Search
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class ProviderIndividualSearch
    {
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public Sex Sex { get; set; }

        /// <summary>
        /// Both bounds are inclusive, so 1753-01-01T00:00:00 passes and 1752-12-31 fails; a null
        /// value skips the range check.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [DateTimeRangeValidator(
            "1753-01-01T00:00:00", 
            RangeBoundaryType.Inclusive, 
            "9999-12-31T23:59:59", 
            RangeBoundaryType.Inclusive)]
        public DateTime? DateOfBirth { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public ProviderIdentifierSearch Identifier { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public IndividualNameSearch Name { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public ElectronicContactSearch Contact { get; set; }

        /// <summary>
        /// Classifications holds a single IndividualOccupation object, not a collection.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public IndividualOccupation Classifications { get; set; }
    }
}
