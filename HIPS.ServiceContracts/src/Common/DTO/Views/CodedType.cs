/*
 * Represents a coded term with its code, code system details and two text forms, and picks which
 * text to show.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class CodedType
    {
        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string OriginalText { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string CodeSystem { get; set; }

        [DataMember]
        public string CodeSystemName { get; set; }

        [DataMember]
        public string CodeSystemVersion { get; set; }

        /// <summary>
        /// Returns OriginalText when it has a non-blank character, else DisplayName; for example
        /// OriginalText "  " with DisplayName "X" gives "X", and a null DisplayName then gives
        /// null.
        /// </summary>
        public string DisplayText()
        {
            return string.IsNullOrWhiteSpace(OriginalText) ? DisplayName : OriginalText;
        }
    }
}
