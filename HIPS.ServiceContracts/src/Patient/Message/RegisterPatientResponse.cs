/*
 * Defines the registration response, which adds no members to its base.
 */
using System.ServiceModel;
using HIPS.ServiceContracts.Common.Message;

namespace HIPS.ServiceContracts.Patient.Message
{
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/patient")]
    public class RegisterPatientResponse : ResponseBase
    {
    }
}
