using System.ServiceModel;
using HIPS.ServiceContracts.Patient;
using HIPS.ServiceContracts.Patient.Message;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS patient service contract (version 2); each call goes straight
    /// through the WCF channel and faults reach the caller.
    /// </summary>
    public class PatientV2Proxy : ClientBase<IPatientServiceV2>
    {
        /// <summary>
        /// The name must match an endpoint element in the client configuration, or construction
        /// throws.
        /// </summary>
        public PatientV2Proxy(string endpointName) : base(endpointName)
        {
        }

        public ListPatientEpisodesInHospitalResponse ListPatientEpisodesInHospital(ListPatientEpisodesInHospitalRequest request)
        {
            return Channel.ListPatientEpisodesInHospital(request);
        }

        public RegisterPatientResponse RegisterPatient(RegisterPatientRequest request)
        {
            return Channel.RegisterPatient(request);
        }

        public PatientListResponseV2 ListPatientsInHospital(PatientListRequestV2 request)
        {
            return Channel.ListPatientsInHospital(request);
        }
    }
}
