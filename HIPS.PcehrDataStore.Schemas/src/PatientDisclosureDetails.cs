/*
 * Pairs a PatientInHospital with raw disclosure audit bytes; only the byte array is tagged as a
 * Data column.
 */
using System.Diagnostics.CodeAnalysis;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    public class PatientDisclosureDetails 
    {
        #region Properties

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public byte[] DisclosureAuditInformation { get; set; }

        public PatientInHospital PatientInHospital { get; set; }

        #endregion

    }
}
