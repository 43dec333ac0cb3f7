/*
 * Lists the kinds of record, from links, individuals and organisations to location details and
 * interaction records, as a data contract enum.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract(Namespace=MagicStrings.DataContractNamespace)]
    public enum Entity
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Link = 1,
        /// <summary>
        /// Members after Link take implicit values counting up from 1, so Individual is 2 and
        /// InteractionRecord is 13; inserting a member shifts every later value.
        /// </summary>
        [EnumMember]
        Individual,
        [EnumMember]
        IndividualName,
        [EnumMember]
        IndividualOccupation,
        [EnumMember]
        IndividualContact,
        [EnumMember]
        Organisation,
        [EnumMember]
        OrganisationName,
        [EnumMember]
        Location,
        [EnumMember]
        LocationClassification,
        [EnumMember]
        LocationAddress,
        [EnumMember]
        LocationContact,
        [EnumMember]
        DocumentChannelPreference,
        [EnumMember]
        InteractionRecord
    }
}
