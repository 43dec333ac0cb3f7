using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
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

        /// <summary>
        /// Gets every hospital with its health provider organisation details and its codes.
        /// </summary>
        /// <returns>The hospitals; an empty list when there are none or the read failed.</returns>
        public List<Hospital> GetAll()
        {
            List<Hospital> hospitals = new List<Hospital>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HospitalGetAll"))
                {
                    hospitals = GetPopulatedBusinessList<Hospital>(command.ExecuteReader());
                    command.Connection.Close();
                }

                List<HospitalCode> codes = new HospitalCodeDl { User = User }.GetAll(null);
                foreach (Hospital hospital in hospitals)
                {
                    hospital.Codes = codes.Where(c => c.HospitalId == hospital.HospitalId).ToList();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageHospitalGet, ex, User, LogMessage.ErrorMessageHospitalGet);
            }

            return hospitals;
        }
    }
}
