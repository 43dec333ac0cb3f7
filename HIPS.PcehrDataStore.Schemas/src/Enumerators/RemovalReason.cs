namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// Why a document is removed from the PCEHR; the values are the RemovalStatusId of the removal
    /// status code list, stored as the RemovalReasonId of the document.
    /// </summary>
    public enum RemovalReason
    {
        IncorrectPatient = 1,

        EnteredInError = 2
    }
}
