using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView;

namespace HIPS.CommAccess.PcehrDataAccess
{
    /// <summary>
    /// Reads the diagnostic imaging report view the PCEHR returns as XML: the reports of the period asked for, with the patient's profile.
    /// </summary>
    public static class DiagnosticImagingReportXml
    {
        /// <summary>
        /// The serializer of the view, made once.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(diagnosticImagingReportViewResponse));

        /// <summary>
        /// Reads the view from the data of the PCEHR's answer.
        /// </summary>
        /// <param name="viewData">The XML of the view.</param>
        /// <returns>The view.</returns>
        public static diagnosticImagingReportViewResponse Convert(byte[] viewData)
        {
            // No DTD is processed and nothing outside the view is fetched while it is read.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(new MemoryStream(viewData), settings))
            {
                return (diagnosticImagingReportViewResponse)Serializer.Deserialize(reader);
            }
        }
    }
}
