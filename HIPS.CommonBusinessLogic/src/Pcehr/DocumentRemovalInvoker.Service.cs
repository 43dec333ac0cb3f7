using System.Net;
using System.Security.Cryptography.X509Certificates;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.PCEHR;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// The client of the PCEHR removeDocument service that the removal uses.
    /// </summary>
    public partial class DocumentRemovalInvoker
    {
        /// <summary>
        /// The name of the removeDocument service under the PCEHR address.
        /// </summary>
        private const string ServiceName = "removeDocument";

        /// <summary>
        /// Makes the client of the removeDocument service for the hospital of the removal, which
        /// signs the request and opens the connection with the hospital's certificate.
        /// </summary>
        /// <param name="operation">The removal.</param>
        /// <returns>The client.</returns>
        private static RemoveDocumentClient CreateRemoveDocumentClient(QueuedRemoveOperation operation)
        {
            X509Certificate2 certificate = Helpers.GetConnectionCertificate(operation.Hospital);
            ServicePointManager.ServerCertificateValidationCallback = DocumentHelper.ValidateServiceCertificate;
            return new RemoveDocumentClient(DocumentHelper.GetServiceUri(ServiceName), certificate, certificate);
        }
    }
}
