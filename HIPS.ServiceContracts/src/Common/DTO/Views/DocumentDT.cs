/*
 * Describes one health record document for listing: effective time, link, type as a name and a
 * code, author person, role and organisation, and a clinical synopsis.
 */
using System;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class DocumentDT
    {
        [DataMember]
        public DateTime EffectiveDateTime { get; set; }

        [DataMember]
        public string DocumentLink { get; set; }

        [DataMember]
        public string DocumentTypeName { get; set; }

        /// <summary>
        /// Neither this code nor the author name below is created here, so both start null;
        /// NameTypeDT's own constructor fills its lists only once an instance is made.
        /// </summary>
        [DataMember]
        public CodedType DocumentTypeCode { get; set; }

        [DataMember]
        public NameTypeDT DocumentAuthorPersonName { get; set; }

        [DataMember]
        public string DocumentAuthorPersonIdentifier { get; set; }

        [DataMember]
        public string DocumentAuthorRole { get; set; }

        [DataMember]
        public string DocumentAuthorOrganisationName { get; set; }

        [DataMember]
        public string DocumentAuthorOrganisationIdentifier { get; set; }

        [DataMember]
        public string ClinicalSynopsis { get; set; }
    }
}
