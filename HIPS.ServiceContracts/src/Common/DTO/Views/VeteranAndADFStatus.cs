using System.ComponentModel;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    /// <summary>
    /// The veteran and Australian Defence Force status codes of a PCEHR view's individual profile,
    /// each with the text shown for it.
    /// </summary>
    public enum VeteranAndADFStatus
    {
        /// <summary>
        /// Code 1.
        /// </summary>
        [Description("Veteran")]
        Veteran = 1,

        /// <summary>
        /// Code 2.
        /// </summary>
        [Description("Current serving ADF member")]
        CurrentServingAdfMember = 2,

        /// <summary>
        /// Code 3.
        /// </summary>
        [Description("Former ADF member")]
        FormerAdfMember = 3
    }
}
