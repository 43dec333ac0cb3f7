/*
 * Entity kinds numbered implicitly from None = 0 through InteractionRecord = 13.
 */
namespace HIPS.P2P.Service.Contract.Common
{
    /// <summary>
    /// Inserting a member in the middle shifts the numeric value of every member after it.
    /// </summary>
    public enum Entity
    {
        None = 0,
        Link,
        Individual,
        IndividualName,
        IndividualOccupation,
        IndividualContact,
        Organisation,
        OrganisationName,
        Location,
        LocationClassification,
        LocationAddress,
        LocationContact,
        DocumentChannelPreference,
        InteractionRecord,
    }
}
