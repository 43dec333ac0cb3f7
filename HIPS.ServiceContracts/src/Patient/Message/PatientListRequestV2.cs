using System.ServiceModel;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Patient.Message
{
    /// <summary>
    /// Represents a request that the client can construct to submit to the patient service
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/patient")]
    public class PatientListRequestV2 : RequestBase
    {
        /// <summary>
        /// Specifies the hospital's code system
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [NotNullValidator]
        public string HospitalCodeSystem { get; set; }

        /// <summary>
        /// Must be sent together with HospitalCodeSystem to identify the hospital.
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [NotNullValidator]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Nullable, so null is a third state distinct from true and false. No validator applies.
        /// </summary>
        [MessageBodyMember(Order = 4)]
        public bool? WithPcehr { get; set; }

        /// <summary>
        /// Number of days ago
        /// </summary>
        [MessageBodyMember(Order = 5)]
        [NotNullValidator]
        public int DaysDischarged { get; set; }

        /// <summary>
        /// The bool flags are value types, so the not-null checks never reject them. An omitted
        /// flag arrives as false.
        /// </summary>
        [MessageBodyMember(Order = 6)]
        [NotNullValidator]
        public bool FlagNewPatients { get; set; }

        /// <summary>
        /// Same as above: an omitted value is false.
        /// </summary>
        [MessageBodyMember(Order = 7)]
        [NotNullValidator]
        public bool FlagPreviousEpisode { get; set; }

        /// <summary>
        /// Same as above: an omitted value is false.
        /// </summary>
        [MessageBodyMember(Order = 8)]
        [NotNullValidator]
        public bool FlagLastSharedHealthSummaryUpload { get; set; }
    }
}
