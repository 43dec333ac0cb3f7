// Stand-in for the Torvirix vendor library (HL7 CDA types): the HL7 null flavors of the CDA R2
// schema, in the schema's order; the generator writes the member name as the nullFlavor attribute.
namespace Torvirix.HL7.CDA
{
    /// <summary>
    /// Why a CDA value is absent.
    /// </summary>
    public enum NullFlavor
    {
        /// <summary>No information.</summary>
        NI,

        /// <summary>Not applicable.</summary>
        NA,

        /// <summary>Unknown.</summary>
        UNK,

        /// <summary>Not asked.</summary>
        NASK,

        /// <summary>Asked but unknown.</summary>
        ASKU,

        /// <summary>Temporarily unavailable.</summary>
        NAV,

        /// <summary>Other.</summary>
        OTH,

        /// <summary>Positive infinity.</summary>
        PINF,

        /// <summary>Negative infinity.</summary>
        NINF
    }
}
