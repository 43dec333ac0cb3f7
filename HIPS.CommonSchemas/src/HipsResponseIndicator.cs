namespace HIPS.CommonSchemas
{
    /// <summary>
    /// The outcome a HIPS operation reports in its <see cref="HipsResponse"/>.
    /// </summary>
    public enum HipsResponseIndicator
    {
        /// <summary>
        /// The operation completed.
        /// </summary>
        Success,

        /// <summary>
        /// The operation failed with an exception, whose type and message are in the response.
        /// </summary>
        Exception,

        /// <summary>
        /// The operation failed, for example because the request did not pass validation.
        /// </summary>
        Fail,

        /// <summary>
        /// The operation failed with an error; the message says what went wrong.
        /// </summary>
        Error,

        /// <summary>
        /// The request was rejected because a value given was missing or not valid.
        /// </summary>
        Rejected,

        /// <summary>
        /// The operation completed with a warning that the caller should show.
        /// </summary>
        Warning,

        /// <summary>
        /// The operation completed, but an alert was raised on the patient's IHI.
        /// </summary>
        Alert,

        /// <summary>
        /// A search returned matching results.
        /// </summary>
        MatchResultsReturned,

        /// <summary>
        /// A search returned no matching result.
        /// </summary>
        NoMatch,

        /// <summary>
        /// The item to create already exists.
        /// </summary>
        AlreadyExists,

        /// <summary>
        /// The value given is already used by another item.
        /// </summary>
        NotUnique,

        /// <summary>
        /// More than one existing item matches the value given.
        /// </summary>
        MultipleDuplicatesFound,

        /// <summary>
        /// An item the operation needs was not found.
        /// </summary>
        ItemNotFound,

        /// <summary>
        /// The requested document was not found.
        /// </summary>
        DocumentNotFound,

        /// <summary>
        /// The patient was not found.
        /// </summary>
        PatientNotFound,

        /// <summary>
        /// The patient was found but has no IHI.
        /// </summary>
        PatientHasNoIhi,

        /// <summary>
        /// The patient was found, but the record is archived.
        /// </summary>
        PatientRecordIsArchived,

        /// <summary>
        /// The patient was found and is not new.
        /// </summary>
        IsNotNew,

        /// <summary>
        /// The patient was found, but not under the alias given.
        /// </summary>
        PatientAliasNotFound,

        /// <summary>
        /// The patient was found through identifiers that are not the primary ones.
        /// </summary>
        NPAIdentifiersAreUsed,

        /// <summary>
        /// No episode of the patient matches the admission date given.
        /// </summary>
        EpisodeNotFound,

        /// <summary>
        /// The hospital was not found or is not valid.
        /// </summary>
        InvalidHospital,

        /// <summary>
        /// The user details are missing or not valid.
        /// </summary>
        InvalidUser,

        /// <summary>
        /// The user details could not be completed from the hospital's settings.
        /// </summary>
        UnableToPopulateUser,

        /// <summary>
        /// The user could not be authenticated for the hospital.
        /// </summary>
        AuthenticationFailed,

        /// <summary>
        /// The details given did not pass validation against the patient's record.
        /// </summary>
        ValidationFailed,

        /// <summary>
        /// The IHI could not be revalidated, so the existing IHI is returned although its validation
        /// period has expired.
        /// </summary>
        ValidationPeriodHasExpiredReturnExisting,

        /// <summary>
        /// The IHI returned by the HI Service does not match the IHI given.
        /// </summary>
        IhiValidationMismatch,

        /// <summary>
        /// The details held nationally for the patient do not match those given.
        /// </summary>
        NationalIndoNotMatched,

        /// <summary>
        /// No consent was found for the operation.
        /// </summary>
        NoConsentFound,

        /// <summary>
        /// Reading or writing the data store failed.
        /// </summary>
        DataErrorOccurred,

        /// <summary>
        /// The HI Service reported an error for an IHI search.
        /// </summary>
        IhiServiceException,

        /// <summary>
        /// The HI Service answered with a severe warning; its answer is still used.
        /// </summary>
        HiWarningSevereError,

        /// <summary>
        /// The HI Service answered with a fatal error.
        /// </summary>
        HiFatalError,

        /// <summary>
        /// The HI Service rejected the request for a business reason.
        /// </summary>
        HiExternalServiceBusinessError,

        /// <summary>
        /// An application error occurred while calling the HI Service.
        /// </summary>
        ApplicationApplicationError,

        /// <summary>
        /// The PCEHR system reported an error.
        /// </summary>
        PcehrServiceException,

        /// <summary>
        /// The PCEHR system could not be reached.
        /// </summary>
        PcehrConnectionError,

        /// <summary>
        /// A service is temporarily unavailable; the operation may be tried again later.
        /// </summary>
        TryItLater,

        /// <summary>
        /// A system error occurred.
        /// </summary>
        SystemError,

        /// <summary>
        /// An unexpected error occurred; its type and message are in the response.
        /// </summary>
        GeneralError,

        /// <summary>
        /// The PCEHR system answered with a fault that could not be classified.
        /// </summary>
        UnexpectedSystemError,

        /// <summary>
        /// The PCEHR system completed the operation with a warning that needs the user's action.
        /// </summary>
        WarningUserActionRequired,

        /// <summary>
        /// The PCEHR system reported a temporary problem; the operation may need to be retried.
        /// </summary>
        SystemProblemRetryMayBeRequired,

        /// <summary>
        /// The PCEHR system reported a problem that needs the user's action.
        /// </summary>
        SystemProblemUserActionRequired,

        /// <summary>
        /// The CDA document built did not pass validation.
        /// </summary>
        MergeCdaValidationFailure,

        /// <summary>
        /// The CDA document could not be built.
        /// </summary>
        InvalidCdaDocument
    }
}
