using HIPS.CommonSchemas;

namespace HIPS.CommonBusinessLogic
{
    /// <summary>
    /// The outcome of checking, for the patient of a result message, whether the patient has a
    /// PCEHR.
    /// </summary>
    public class CheckPcehrExistsResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckPcehrExistsResponse"/> class, successful.
        /// </summary>
        public CheckPcehrExistsResponse()
        {
            HipsResponse = new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Gets or sets the outcome of the check.
        /// </summary>
        public HipsResponse HipsResponse { get; set; }
    }
}
