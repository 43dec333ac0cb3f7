using System.ServiceModel;
using HIPS.ServiceContracts.Cda.Message;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.Cda
{
    /// <summary>
    /// Contract for the HIPS service request/response operations.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Cda.Namespace)]
    public interface ICdaService
    {
        /// <summary>
        /// Package a CDA document into the specified PCEHR exchange format.
        /// </summary>
        /// <param name="request">The request containing the arguments for building the package.</param>
        /// <returns>The package in the requested format.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        PackageCdaResponse PackageCdaDocument(PackageCdaRequest request);

        /// <summary>
        /// Unpackage an XDM package into a CDA document instance and return its metadata.
        /// </summary>
        /// <param name="request">The request containing the package to be unpackaged.</param>
        /// <returns>The document that is contianed within the XDM package.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        UnpackageCdaResponse UnpackageCdaDocument(UnpackageCdaRequest request);

        /// <summary>
        /// Returns the content of a CDA document.
        /// </summary>
        /// <param name="request">A reference to the object containing the request parameters.</param>
        /// <returns>The content of the document.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        GetCdaContentResponse GetCdaContent(GetCdaContentRequest request);

        /// <summary>
        /// Create a CDA level 1A discharge summary from a PDF document.
        /// </summary>
        /// <param name="request">The cda discharge summary to produce.</param>
        /// <returns>The details of the created document.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(InvalidUserFault))]
        [FaultContract(typeof(HiServiceFault))]
        [FaultContract(typeof(PcehrServiceFault))]
        [FaultContract(typeof(ItemNotFoundFault))]
        CreateDischargeSummaryLevel1AResponse CreateDischargeSummaryLevel1A(CreateDischargeSummaryLevel1ARequest request);
    }
}
