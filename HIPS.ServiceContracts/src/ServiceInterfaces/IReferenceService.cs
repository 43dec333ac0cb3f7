using System.Collections.Generic;
using System.ServiceModel;
using HIPS.PcehrDataStore.Schemas;
using HIPS.ServiceContracts.Common;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.ServiceInterfaces
{
    /// <summary>
    /// Contract for the HIPS reference data operations (version 1).
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Namespace)]
    public interface IReferenceService
    {
        /// <summary>
        /// List the hospitals configured in HIPS, each with its codes.
        /// </summary>
        /// <returns>The hospitals.</returns>
        [OperationContract]
        List<Hospital> ListHospitals();
    }
}
