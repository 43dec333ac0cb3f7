namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// The codes of the document types (the Code of the DocumentType code list).
    /// </summary>
    public static class DocumentTypeCodes
    {
        public const string DischargeSummary = "18842-5";

        public const string EventSummary = "34133-9";

        public const string SharedHealthSummary = "60591-5";

        public const string SpecialistLetter = "51852-2";

        public const string PathologyReport = "100.32001";

        public const string DiagnosticImagingReport = "100.16957";

        public const string PcehrPrescriptionRecord = "100.16764";

        public const string PcehrDispenseRecord = "100.16765";
    }
}
