using HIPS.CommonSchemas.Cda;
using Torvirix.VendorLibrary.CDA.Common;
using HIPS.CommonBusinessLogic.Mapping;

namespace HIPS.CommonBusinessLogic.Cda
{
    /// <summary>
    /// The CDA mapping resource class. Contains logic used to perform mapping of object classes
    /// used for sending and receiving CDA documents with the PCEHR.
    /// </summary>
    public class CdaMappingResource
    {
        /// <summary>
        /// Populates a CDA Diagnostic Imaging Report.
        /// </summary>
        /// <param name="diagnosticImagingDetails">Input data for populating the CDA Diagnostic Imaging Report.</param>
        /// <returns>Populated CDA Diagnostic Imaging Report</returns>
        public static DiagnosticImagingReport PopulateDiagnosticImagingCda(CdaPathDIDocumentDetails diagnosticImagingDetails)
        {
            // The DiagnosticImagingReport is built entirely by the mapping configuration
            // registered with ObjectMapper for CdaPathDIDocumentDetails. Changes to field mapping
            // belong there, not here.
            return ObjectMapper.Map<DiagnosticImagingReport>(diagnosticImagingDetails);

        }

        /// <summary>
        /// Populates a CDA Pathology Result Report.
        /// </summary>
        /// <param name="pathologyDetails">Input data for populating the CDA Pathology Result Report.</param>
        /// <returns>Populated CDA Pathology Result Report</returns>
        public static PathologyResultReport PopulatePathologyCda(CdaPathDIDocumentDetails pathologyDetails)
        {
            // The same input type as the imaging report is used, so pathology and imaging share
            // one details schema and differ only in the mapping selected by the target type.
            return ObjectMapper.Map<PathologyResultReport>(pathologyDetails);

        }
    }
}
