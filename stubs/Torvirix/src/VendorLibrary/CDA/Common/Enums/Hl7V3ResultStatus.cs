// Stand-in for the Torvirix vendor library (CDA): result statuses, coded with the HL7 v2 result
// status table (0123) that HL7 messages and CDA result reports share.
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// The status of a result; the Code is the HL7 result status code.
    /// </summary>
    public enum Hl7V3ResultStatus
    {
        /// <summary>O.</summary>
        [Name(Code = "O", Name = "Order received; specimen not yet received")]
        OrderReceivedSpecimenNotYetReceived,

        /// <summary>I.</summary>
        [Name(Code = "I", Name = "No results available; specimen received, procedure incomplete")]
        NoResultsAvailableSpecimenReceivedProcedureIncomplete,

        /// <summary>S.</summary>
        [Name(Code = "S", Name = "No results available; procedure scheduled, but not done")]
        NoResultsAvailableProcedureScheduledButNotDone,

        /// <summary>A.</summary>
        [Name(Code = "A", Name = "Some, but not all, results available")]
        SomeButNotAllResultsAvailable,

        /// <summary>P.</summary>
        [Name(Code = "P", Name = "Preliminary: A verified early result is available, final results not yet obtained")]
        PreliminaryResults,

        /// <summary>C.</summary>
        [Name(Code = "C", Name = "Correction to results")]
        CorrectionToResults,

        /// <summary>R.</summary>
        [Name(Code = "R", Name = "Results stored; not yet verified")]
        ResultsStoredNotYetVerified,

        /// <summary>F.</summary>
        [Name(Code = "F", Name = "Final results; results stored and verified. Can only be changed with a corrected result.")]
        FinalResults,

        /// <summary>X.</summary>
        [Name(Code = "X", Name = "No results available; Order canceled.")]
        NoResultsAvailableOrderCanceled,

        /// <summary>Y.</summary>
        [Name(Code = "Y", Name = "No order on record for this test.")]
        NoOrderOnRecordForThisTest,

        /// <summary>Z.</summary>
        [Name(Code = "Z", Name = "No record of this patient.")]
        NoRecordOfThisPatient
    }
}
