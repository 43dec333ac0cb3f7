/*
 * Deletes, reads and inserts patient master addresses through stored procedures, with each command
 * built by the base class and run by its helpers. The read is keyed on both the patient master id
 * and the address id, and it logs and swallows errors. Delete and Insert take no transaction and
 * return the base helpers' bool results.
 */
using System;
using System.Data.SqlClient;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    public class PatientMasterAddressDl : Common.PcehrDataStore.DataAccess.BaseDl
    {
        /// <summary>
        /// No transaction parameter exists, so the delete always runs on its own command.
        /// </summary>
        public bool Delete(PatientMasterAddress item)
        {
            using (SqlCommand cmd = GetSqlCommand("hips.PatientMasterAddressDelete"))
            {
                return Delete(item, cmd);
            }
        }

        /// <summary>
        /// Gets a patient address using the PatientMasterId and AddressId
        /// </summary>
        /// <param name="PatientMasterId"></param>
        /// <param name="AddressId"></param>
        /// <returns></returns>
        public PatientMasterAddress Get(int PatientMasterId, int AddressId)
        {
            var address = new PatientMasterAddress();
            try
            {
                using (var cmd = GetSqlCommand("hips.PatientMasterAddressGet"))
                {
                    // Both keys are added through the base class integer helper, and the procedure
                    // is given the pair together.
                    AddIntParameter("@PatientMasterId", PatientMasterId, cmd);
                    AddIntParameter("@AddressId", AddressId, cmd);
                    // The population result is ignored, so the returned address may be unfilled
                    // whether the row was missing or the read failed.
                    PopulateBusinessObject(cmd.ExecuteReader(), address);
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Logged with User and swallowed, and the new address object is returned.
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorMessageAddressGet,
                                     ex, 
                                     User,
                                     Schemas.Enumerators.LogMessage.ErrorAddressGet);
            }
            return address;
        }

        public bool Insert(PatientMasterAddress item)
        {
            using (SqlCommand cmd = GetSqlCommand("hips.PatientMasterAddressInsert"))
            {
                return Insert(item, cmd);
            }
        }
    }
}
