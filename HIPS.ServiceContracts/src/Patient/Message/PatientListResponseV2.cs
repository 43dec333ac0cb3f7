using System.Collections.Generic;
using System.ServiceModel;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Message;

namespace HIPS.ServiceContracts.Patient.Message
{
    /// <summary>
    /// Provides a list of patients for a hospital
    /// </summary>
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/patient")]
    public class PatientListResponseV2 : DataResponseBase<List<PatientInHospitalV2>>
    {
    }
}
