// Stand-in for the Torvirix vendor library (PCEHR): the SOAP request and response of the last
// call a PCEHR client made, kept for the caller's audit.
namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The SOAP messages of the last call a PCEHR client made: the request as it was sent and the
    /// response or fault as it came back. Callers may replace either text, for example to redact
    /// a code before the messages are audited.
    /// </summary>
    public class SoapMessages
    {
        /// <summary>
        /// Gets or sets the SOAP request envelope; null until a call was made.
        /// </summary>
        public string SoapRequest { get; set; }

        /// <summary>
        /// Gets or sets the SOAP response or fault envelope; null until a call was answered.
        /// </summary>
        public string SoapResponse { get; set; }
    }
}
