using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters
{
    /// <summary>
    /// Reads the patients, each with its current name (the usual name, else the legal name).
    /// </summary>
    public class PatientMasterTableAdapter : TableAdapter<PcehrDataStoreDataSet.PatientMasterDataTable>
    {
        /// <summary>
        /// Makes the adapter on the PCEHR data store of the settings.
        /// </summary>
        public PatientMasterTableAdapter()
            : base(Settings.Default.PcehrDataStoreConnectionString,
                   "SELECT pm.PatientMasterId, pm.CurrentSexId, pm.DateOfBirth, pm.DateOfDeath, pm.DvaNumber, n.GivenNames, n.FamilyName " +
                   "FROM hips.PatientMaster pm LEFT JOIN hips.PatientMasterName n ON n.PatientMasterNameId = " +
                   "(SELECT TOP 1 c.PatientMasterNameId FROM hips.PatientMasterName c WHERE c.PatientMasterId = pm.PatientMasterId " +
                   "ORDER BY CASE c.NameTypeId WHEN 2 THEN 0 WHEN 1 THEN 1 ELSE 2 END, c.PatientMasterNameId) " +
                   "ORDER BY n.FamilyName, n.GivenNames, pm.PatientMasterId")
        {
        }
    }
}
