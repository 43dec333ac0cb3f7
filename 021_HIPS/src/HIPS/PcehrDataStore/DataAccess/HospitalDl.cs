using System;
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Handles the database interaction for the hospitals.
    /// </summary>
    public class HospitalDl : BaseDl
    {
        /// <summary>
        /// Gets a hospital with its health provider organisation details and its codes.
        /// </summary>
        /// <param name="hospitalId">The hospital.</param>
        /// <returns>The hospital; null when there is no such hospital or the read failed.</returns>
        public Hospital Get(int hospitalId)
        {
            Hospital hospital = new Hospital();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HospitalGet"))
                {
                    AddIntParameter("@HospitalId", hospitalId, command);
                    bool found = PopulateBusinessObject(command.ExecuteReader(), hospital);
                    command.Connection.Close();
                    if (!found)
                    {
                        return null;
                    }
                }

                hospital.Codes = new HospitalCodeDl { User = User }.GetAll(hospitalId);
                return hospital;
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageHospitalGet, ex, User, LogMessage.ErrorMessageHospitalGet);
                return null;
            }
        }
    }
}
