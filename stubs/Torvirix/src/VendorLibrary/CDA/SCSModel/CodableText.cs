// Stand-in for the Torvirix vendor library (CDA model): the coded values that the model factories
// create.
using System.Collections.Generic;
using Torvirix.VendorLibrary.CDA.Common.Enums;

namespace Torvirix.VendorLibrary.CDA.SCSModel
{
    /// <summary>
    /// A coded value or translation.
    /// </summary>
    internal class CodableText : ICodableText
    {
        /// <inheritdoc />
        public string Code { get; set; }

        /// <inheritdoc />
        public string CodeSystemCode { get; set; }

        /// <inheritdoc />
        public string CodeSystemName { get; set; }

        /// <inheritdoc />
        public string CodeSystemVersion { get; set; }

        /// <inheritdoc />
        public string DisplayName { get; set; }

        /// <inheritdoc />
        public string OriginalText { get; set; }

        /// <inheritdoc />
        public NullFlavour? NullFlavour { get; set; }

        /// <inheritdoc />
        public List<ICodableTranslation> Translations { get; set; }
    }
}
