using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// A patient's participation in the PCEHR system as HIPS knows it.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum ParticipationStatus
    {
        /// <summary>
        /// The patient has disclosed the existence of a PCEHR to the organisation.
        /// </summary>
        [EnumMember]
        PcehrPermitsDisclose,

        /// <summary>
        /// The patient has an advertised PCEHR.
        /// </summary>
        [EnumMember]
        InformingMaterialsServed,

        /// <summary>
        /// No PCEHR is known for the patient.
        /// </summary>
        [EnumMember]
        NoPcehrFound,

        /// <summary>
        /// The status could not be determined, for example without a valid IHI.
        /// </summary>
        [EnumMember]
        UnableToDetermineInitialParticipationStatus,

        /// <summary>
        /// In patient lists: the patient has an active IHI and neither flag is set.
        /// </summary>
        [EnumMember]
        Participating,

        /// <summary>
        /// In patient lists: the patient has an active IHI and the PCEHR system advertises a
        /// record.
        /// </summary>
        [EnumMember]
        ParticipatingDisclosed,

        /// <summary>
        /// In patient lists: the patient has an active IHI and disclosed a PCEHR to the
        /// organisation.
        /// </summary>
        [EnumMember]
        ParticipatingDeclared,

        /// <summary>
        /// In patient lists: the patient has no active IHI, so participation is not known.
        /// </summary>
        [EnumMember]
        UndefinedError
    }
}
