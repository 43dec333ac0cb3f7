using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Reads what the assisted registration of patients for a PCEHR needs.
    /// </summary>
    public class AssistedRegistrationDl : BaseDl
    {
        /// <summary>
        /// Lists the patients in hospital whose PCEHR is not known to be advertised, at the
        /// hospitals that have a code in a code system, or at one hospital. A failed read throws.
        /// </summary>
        /// <param name="hospitalCodeSystem">The code system; the row gives the hospital's code in it.</param>
        /// <param name="hospitalId">The hospital; null for every hospital with a code in the code system.</param>
        /// <returns>One row per hospital patient, with the details of its latest episode.</returns>
        public List<PatientInHospital> ListPatientsWithoutPcehr(string hospitalCodeSystem, int? hospitalId)
        {
            using (SqlCommand command = GetSqlCommand("hips.PatientWithoutPcehrList"))
            {
                AddStringParameter("@HospitalCodeSystem", hospitalCodeSystem, command);
                AddIntParameter("@HospitalId", hospitalId, command);
                List<PatientInHospital> result = GetPopulatedBusinessList<PatientInHospital>(command.ExecuteReader());
                command.Connection.Close();
                return result;
            }
        }
    }
}
