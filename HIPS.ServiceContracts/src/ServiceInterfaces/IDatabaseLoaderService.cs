using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.ServiceInterfaces
{
    /// <summary>
    /// Contract for the HIPS HL7 database loader: an HL7 message from a patient administration
    /// system is stored and its patient, episode and IHI details loaded into the HIPS database.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Namespace)]
    public interface IDatabaseLoaderService
    {
        /// <summary>
        /// Load an HL7 message and acknowledge it.
        /// </summary>
        /// <param name="messageForm">The HL7 message in its pipe-delimited form.</param>
        /// <returns>The HL7 acknowledgement (ACK) in its pipe-delimited form; an error
        /// acknowledgement when the message could not be loaded. A message that cannot be read
        /// is answered with a ServiceOperationFault.</returns>
        [OperationContract]
        [FaultContract(typeof(ServiceOperationFault))]
        string NotifyPasEvent(string messageForm);
    }
}
