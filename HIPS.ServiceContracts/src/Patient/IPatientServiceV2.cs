using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Patient.Message;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.Patient
{
    /// <summary>
    /// Contract for the HIPS patient service request/response operations (version 2). Failures
    /// come back as typed faults.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Patient.Namespace)]
    public interface IPatientServiceV2
    {
        /// <summary>
        /// List the episodes of a patient in a hospital.
        /// </summary>
        /// <param name="request">The patient, the days after discharge an episode is still listed, and whether to include the documents.</param>
        /// <returns>The episodes.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListPatientEpisodesInHospitalResponse ListPatientEpisodesInHospital(ListPatientEpisodesInHospitalRequest request);

        /// <summary>
        /// Register a patient at a hospital: find or create the patient, obtain or revalidate the
        /// IHI, and check for a PCEHR when an IHI was given.
        /// </summary>
        /// <param name="request">The patient's MRN, demographics and IHI.</param>
        /// <returns>The outcome of the registration.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        RegisterPatientResponse RegisterPatient(RegisterPatientRequest request);

        /// <summary>
        /// List the patients in a hospital, or discharged from it recently.
        /// </summary>
        /// <param name="request">The hospital and the filters.</param>
        /// <returns>The patients.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        PatientListResponseV2 ListPatientsInHospital(PatientListRequestV2 request);
    }
}
