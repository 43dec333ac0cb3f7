// Stand-in for the Torvirix vendor library (CDA generator): the algorithm named with the integrity
// check of an attached file; the Code is the HL7 integrity check algorithm.
using Torvirix.VendorLibrary.CDA.Common;

namespace Torvirix.VendorLibrary.CDA.Generator.Enums
{
    /// <summary>
    /// The integrity check algorithm of an attached file's digest.
    /// </summary>
    public enum DigestCheckAlgorithm
    {
        /// <summary>No algorithm is written; HL7 then reads the digest as SHA-1.</summary>
        None,

        /// <summary>SHA-1.</summary>
        [Name(Code = "SHA-1", Name = "SHA-1")]
        SHA1,

        /// <summary>SHA-256.</summary>
        [Name(Code = "SHA-256", Name = "SHA-256")]
        SHA256
    }
}
