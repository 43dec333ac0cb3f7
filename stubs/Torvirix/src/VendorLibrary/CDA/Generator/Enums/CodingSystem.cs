// Stand-in for the Torvirix vendor library (CDA generator): the coding systems the library knows by
// name; the Code is the coding system's OID and the Name its display name.
using Torvirix.VendorLibrary.CDA.Common;

namespace Torvirix.VendorLibrary.CDA.Generator.Enums
{
    /// <summary>
    /// A coding system.
    /// </summary>
    public enum CodingSystem
    {
        /// <summary>LOINC.</summary>
        [Name(Code = "2.16.840.1.113883.6.1", Name = "LOINC")]
        LOINC,

        /// <summary>SNOMED CT-AU.</summary>
        [Name(Code = "2.16.840.1.113883.6.96", Name = "SNOMED CT-AU")]
        SNOMED,

        /// <summary>The national clinical terminology data components.</summary>
        [Name(Code = "1.2.36.1.2001.1001.101", Name = "NCTIS Data Components")]
        NCTIS,

        /// <summary>HL7 result status (table 0123).</summary>
        [Name(Code = "2.16.840.1.113883.12.123", Name = "HL7 Result Status")]
        HL7ResultStatus,

        /// <summary>HL7 diagnostic service section ID (table 0074), used for imaging modalities.</summary>
        [Name(Code = "2.16.840.1.113883.12.74", Name = "HL7 Diagnostic Service Section ID")]
        RadiologyModality
    }
}
