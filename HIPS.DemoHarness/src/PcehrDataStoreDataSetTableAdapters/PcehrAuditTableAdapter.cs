using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters
{
    /// <summary>
    /// Reads the audit of the calls made to the PCEHR, the latest first.
    /// </summary>
    public class PcehrAuditTableAdapter : TableAdapter<PcehrDataStoreDataSet.PcehrAuditDataTable>
    {
        /// <summary>
        /// Makes the adapter on the PCEHR data store of the settings.
        /// </summary>
        public PcehrAuditTableAdapter()
            : base(Settings.Default.PcehrDataStoreConnectionString,
                   "SELECT PcehrAuditId, PatientMasterId, ServiceName, ServiceMessage, Request, Response, Ihi, HpiO, UserName, " +
                   "DateCreated, UserCreated, DateModified, UserModified FROM hips.PcehrAudit ORDER BY PcehrAuditId DESC",
                   "SELECT PcehrAuditId, PatientMasterId, ServiceName, ServiceMessage, Request, Response, Ihi, HpiO, UserName, " +
                   "DateCreated, UserCreated, DateModified, UserModified FROM hips.PcehrAudit " +
                   "WHERE PatientMasterId = @PatientMasterId ORDER BY PcehrAuditId DESC")
        {
        }

        /// <summary>
        /// Fills the table with the audit of the calls made for one patient.
        /// </summary>
        /// <param name="table">The table to fill.</param>
        /// <param name="patientMasterId">The patient.</param>
        /// <returns>The number of rows read.</returns>
        public int FillByPatientMasterId(PcehrDataStoreDataSet.PcehrAuditDataTable table, int patientMasterId)
        {
            var command = CommandCollection[1];
            command.Parameters.Clear();
            command.Parameters.AddWithValue("@PatientMasterId", patientMasterId);
            return Fill(table, command);
        }
    }
}
