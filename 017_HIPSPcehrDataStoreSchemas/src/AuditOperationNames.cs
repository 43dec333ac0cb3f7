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
    }
}
