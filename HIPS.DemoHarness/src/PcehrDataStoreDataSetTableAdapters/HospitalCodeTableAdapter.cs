using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters
{
    /// <summary>
    /// Reads the patient administration system (pasFacCd) codes of the hospitals, with the organisation each belongs to.
    /// </summary>
    public class HospitalCodeTableAdapter : TableAdapter<PcehrDataStoreDataSet.HospitalCodeDataTable>
    {
        /// <summary>
        /// Makes the adapter on the PCEHR data store of the settings.
        /// </summary>
        public HospitalCodeTableAdapter()
            : base(Settings.Default.PcehrDataStoreConnectionString,
                   "SELECT hc.HospitalCodeId, hc.HospitalId, cs.Code AS CodeSystemCode, hc.Code, h.Name AS HospitalName, " +
                   "o.Hpio, o.Name AS OrganisationName " +
                   "FROM hips.HospitalCode hc JOIN hips.CodeSystem cs ON cs.CodeSystemId = hc.CodeSystemId " +
                   "JOIN hips.Hospital h ON h.HospitalId = hc.HospitalId " +
                   "JOIN hips.HealthProviderOrganisation o ON o.HealthProviderOrganisationId = h.HealthProviderOrganisationId " +
                   "WHERE cs.Code = 'pasFacCd' ORDER BY o.Name, h.Name")
        {
        }
    }
}
