/*
 * Identifies reference data sets by explicit numeric ids in a data contract enum; each member's
 * number is fixed and does not follow declaration order.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract(Namespace=MagicStrings.DataContractNamespace)]
    public enum ReferenceSet
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        ProviderOrganisationServicesType = 64,
        [EnumMember]
        ProviderOrganisationServiceUnit = 65,
        /// <summary>
        /// The value 69 sits out of sequence between 65 and 66; because every value is explicit,
        /// reordering these lines changes no member's number.
        /// </summary>
        [EnumMember]
        ProviderOrganisationType = 69,
        [EnumMember]
        ProviderIndividualType = 66,
        [EnumMember]
        ProviderIndividualSpecialisation = 67,
        [EnumMember]
        ProviderIndividualSpecialty = 68,
        [EnumMember]
        IdentifierType = 70,
        [EnumMember]
        ContactPurpose = 71,
        [EnumMember]
        ContactType = 72,
        [EnumMember]
        KnownAs = 73,
        [EnumMember]
        OrganisationRelationship = 74,
        [EnumMember]
        OrganisationStatus = 75,
        [EnumMember]
        PersonStatus = 76,
        [EnumMember]
        LevelType = 77,
        [EnumMember]
        FlatType = 78,
        [EnumMember]
        StreetSuffix = 79,
        [EnumMember]
        StreetType = 80,
        [EnumMember]
        State = 81,
        [EnumMember]
        Gender = 82,
        [EnumMember]
        DocumentType = 83,
        [EnumMember]
        ChannelType = 84,
        [EnumMember]
        ChannelCarrier = 85,
        [EnumMember]
        DocumentFormat = 86,
        [EnumMember]
        EhealthIdentifierType = 87,
        /// <summary>
        /// Suburb jumps to 95, so 88 to 94 have no member here.
        /// </summary>
        [EnumMember]
        Suburb = 95
    }
}
