/*
 * Reads hospital codes through hips.HospitalCodeGet, sending @HospitalId only when an id is given.
 * The reader is mapped into a list by the base class helper, and any exception is logged and
 * swallowed, so callers get an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    public class HospitalCodeDl : Common.PcehrDataStore.DataAccess.BaseDl
    {
        public List<HospitalCode> GetAll(int? hospitalId)
        {
            List<HospitalCode> hospitals = new List<HospitalCode>();
            try
            {
                using (SqlCommand cmd = GetSqlCommand("hips.HospitalCodeGet"))
                {
                    // A null hospitalId sends no parameter, so the procedure is called with no
                    // arguments.
                    if (hospitalId != null)
                    {
                        cmd.Parameters.Add(new SqlParameter("@HospitalId", hospitalId));
                    }
                    hospitals = GetPopulatedBusinessList<HospitalCode>(cmd.ExecuteReader());
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Not rethrown; the list built above is returned.
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorHospitalCodeGetAll,
                                     ex,
                                     base.User,
                                     Schemas.Enumerators.LogMessage.ErrorHospitalCodeGetAll);
            }
            return hospitals;
        }
    }
}
