// Stand-in for the Torvirix vendor library (CDA model): a coded value with its original text and
// translations, or a null flavour when there is no value.
using System.Collections.Generic;
using Torvirix.VendorLibrary.CDA.Common.Enums;

namespace Torvirix.VendorLibrary.CDA.SCSModel
{
    /// <summary>
    /// A coded value, written as a CDA CD element.
    /// </summary>
    public interface ICodableText : ICodableTranslation
    {
        /// <summary>The text the value was given as before coding.</summary>
        string OriginalText { get; set; }

        /// <summary>Why there is no value, when there is none.</summary>
        NullFlavour? NullFlavour { get; set; }

        /// <summary>The same value in other coding systems.</summary>
        List<ICodableTranslation> Translations { get; set; }
    }
}
