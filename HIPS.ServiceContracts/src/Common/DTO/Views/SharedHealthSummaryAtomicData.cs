using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    /// <summary>
    /// Data for a shared health summary; every member is optional on the wire, so a caller may send
    /// any subset and unset members arrive as null or the default date.
    /// </summary>
    [DataContract]
    public class SharedHealthSummaryAtomicData
    {
        /// <summary>
        /// A value type, so when absent it arrives as DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime DocumentDate { get; set; }

        [DataMember]
        public string CdaDocumentTitle { get; set; }

        /// <summary>
        /// The author's own name, distinct from the organisation name below.
        /// </summary>
        [DataMember]
        public NameTypeDT ShsAuthorName { get; set; }

        [DataMember]
        public string ShsAuthorId { get; set; }

        /// <summary>
        /// Designation (eg Hon Prof Dr, Prof Dr, Dr, Prof, Mr etc)
        /// </summary>
        [DataMember]
        public CodedType ShsAuthorDesignation { get; set; }

        [DataMember]
        public string ShsAuthorOrgName { get; set; }

        /// <summary>
        /// Kept as a string, so no identifier format is enforced here.
        /// </summary>
        [DataMember]
        public string ShsAuthorOrgId { get; set; }

        [DataMember]
        public AddressTypeDT ShsAuthorOrgAddress { get; set; }

        /// <summary>
        /// Several contact details may be given for the organisation; an empty list and null both
        /// mean none.
        /// </summary>
        [DataMember]
        public List<ContactDetailsDT> ShsAuthorOrgContactDetails { get; set; }

        [DataMember]
        public AddressTypeDT ShsAuthorAddress { get; set; }

        [DataMember]
        public List<ContactDetailsDT> ShsAuthorContactDetails { get; set; }

        /// <summary>
        /// Qualifications of the author.
        /// </summary>
        [DataMember]
        public CodedType ShsAuthorQualifications { get; set; }

        /// <summary>
        /// A list of provider permissions (eg PrescribeMedicine, DispenseMedicine etc)
        /// </summary>
        [DataMember]
        public List<Entitlement> Entitlements { get; set; }

        /// <summary>
        /// Current medications
        /// </summary>
        [DataMember]
        public MedicinesList MedicinesList { get; set; }

        /// <summary>
        /// All adverse reactions
        /// </summary>
        [DataMember]
        public AdverseReactionsList AdvReactionsList { get; set; }

        /// <summary>
        /// Lists all immunisations
        /// </summary>
        [DataMember]
        public ImmunisationList ImmunisationList { get; set; }

        /// <summary>
        /// Clinical history
        /// </summary>
        [DataMember]
        public MedicalHistoryList MedHistoryList { get; set; }
    }
}
