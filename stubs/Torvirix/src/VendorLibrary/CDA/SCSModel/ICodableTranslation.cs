// Stand-in for the Torvirix vendor library (CDA model): a code from a coding system, given as a
// translation of a coded value.
namespace Torvirix.VendorLibrary.CDA.SCSModel
{
    /// <summary>
    /// A code in a coding system, written as a CDA translation element.
    /// </summary>
    public interface ICodableTranslation
    {
        /// <summary>The code.</summary>
        string Code { get; set; }

        /// <summary>The OID of the coding system.</summary>
        string CodeSystemCode { get; set; }

        /// <summary>The name of the coding system.</summary>
        string CodeSystemName { get; set; }

        /// <summary>The version of the coding system.</summary>
        string CodeSystemVersion { get; set; }

        /// <summary>The display name of the code.</summary>
        string DisplayName { get; set; }
    }
}
