/*
 * Defines the request to register a patient from an MRN, demographic details and an optional
 * validated IHI.
 */
using System.ServiceModel;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Patient.Message
{
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/patient")]
    public class RegisterPatientRequest : RequestBase
    {
        /// <summary>
        /// The MRN is validated against the rules of its runtime type as well as being required.
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [NotNullValidator]
        [ObjectValidator(ValidateActualType = true)]
        public Mrn Mrn { get; set; }

        [MessageBodyMember(Order = 3)]
        [NotNullValidator]
        public Demographic Demographics { get; set; }

        [MessageBodyMember(Order = 4)]
        public ValidatedIhi IHI { get; set; }
    }
}
