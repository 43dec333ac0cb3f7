using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Torvirix.VendorLibrary.PCEHR.HealthRecordOverview;

namespace HIPS.CommAccess.PcehrDataAccess
{
    /// <summary>
    /// Reads the health record overview the PCEHR returns as XML: the new and recent documents, the links to the other views and the latest shared health summary.
    /// </summary>
    public static class HealthRecordOverviewXml
    {
        /// <summary>
        /// The serializer of the view, made once.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(healthRecordOverviewResponse));

        /// <summary>
        /// Reads the view from the data of the PCEHR's answer.
        /// </summary>
        /// <param name="viewData">The XML of the view.</param>
        /// <returns>The view.</returns>
        public static healthRecordOverviewResponse Convert(byte[] viewData)
        {
            // No DTD is processed and nothing outside the view is fetched while it is read.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(new MemoryStream(viewData), settings))
            {
                return (healthRecordOverviewResponse)Serializer.Deserialize(reader);
            }
        }
    }
}
