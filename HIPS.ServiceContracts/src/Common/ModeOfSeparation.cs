using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// How an episode of care ended.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum ModeOfSeparation
    {
        /// <summary>
        /// Not given.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// Discharged or transferred to an acute hospital.
        /// </summary>
        [EnumMember]
        AcuteHospital,

        /// <summary>
        /// Discharged or transferred to a residential aged care service.
        /// </summary>
        [EnumMember]
        AgedCareService,

        /// <summary>
        /// Discharged or transferred to a psychiatric hospital.
        /// </summary>
        [EnumMember]
        PsychiatricHospital,

        /// <summary>
        /// Discharged or transferred to other health care accommodation.
        /// </summary>
        [EnumMember]
        OtherHealthCareAccommodation,

        /// <summary>
        /// Statistical discharge: type change.
        /// </summary>
        [EnumMember]
        StatisticalDischargeTypeChange,

        /// <summary>
        /// Left against medical advice or was discharged at own risk.
        /// </summary>
        [EnumMember]
        LeftAgainstMedicalAdvice,

        /// <summary>
        /// Statistical discharge from leave.
        /// </summary>
        [EnumMember]
        StatisticalDischargeFromLeave,

        /// <summary>
        /// Died.
        /// </summary>
        [EnumMember]
        Died,

        /// <summary>
        /// Other, usually home.
        /// </summary>
        [EnumMember]
        Home
    }
}
