/*
 * Holds the fixed operation names that audit records store, one string constant per audited
 * operation, each equal to its own member name. Being const, the values are compiled into every
 * caller, so changing one means rebuilding those callers.
 */
namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// The names the PCEHR audit records store for the operations they audit.
    /// </summary>
    public static class AuditOperationNames
    {
        public const string GainAccessWithCode = "GainAccessWithCode";

        public const string RegisterPcehr = "RegisterPcehr";

        public const string RemoveDocument = "RemoveDocument";

        public const string DoesPcehrExist = "DoesPcehrExist";

        /// <summary>
        /// Note the capital O in WithOut; stored text must match this spelling exactly.
        /// </summary>
        public const string GainAccessWithOutCode = "GainAccessWithOutCode";

        public const string GainAccessEmergency = "GainAccessEmergency";

        public const string GetDocumentList = "GetDocumentList";

        public const string GetChangeHistoryView = "GetChangeHistoryView";

        public const string RetrieveDocument = "RetrieveDocument";

        public const string GetView = "GetView";

        public const string UploadDocument = "UploadDocument";
    }
}
