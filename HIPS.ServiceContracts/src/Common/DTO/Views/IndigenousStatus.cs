using System.ComponentModel;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    /// <summary>
    /// The indigenous status codes of a PCEHR view's individual profile, each with the text shown
    /// for it.
    /// </summary>
    public enum IndigenousStatus
    {
        /// <summary>
        /// Code 1.
        /// </summary>
        [Description("Aboriginal but not Torres Strait Islander origin")]
        Aboriginal = 1,

        /// <summary>
        /// Code 2.
        /// </summary>
        [Description("Torres Strait Islander but not Aboriginal origin")]
        TorresStraitIslander = 2,

        /// <summary>
        /// Code 3.
        /// </summary>
        [Description("Both Aboriginal and Torres Strait Islander origin")]
        BothAboriginalAndTorresStraitIslander = 3,

        /// <summary>
        /// Code 4.
        /// </summary>
        [Description("Neither Aboriginal nor Torres Strait Islander origin")]
        NeitherAboriginalNorTorresStraitIslander = 4,

        /// <summary>
        /// Code 9.
        /// </summary>
        [Description("Not stated/inadequately described")]
        NotStated = 9
    }
}
