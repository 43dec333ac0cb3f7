/*
 * Inserts an IhiLookupAlert by running hips.IhiLookupAlertInsert through the base class Insert
 * helper, inside the caller's transaction when one is passed.
 */
using System.Data.SqlClient;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    public class IhiLookupAlertDl : Common.PcehrDataStore.DataAccess.BaseDl
    {
        public bool Insert(IhiLookupAlert item, SqlTransaction transaction = null)
        {
            using (SqlCommand cmd = GetSqlCommand("hips.IhiLookupAlertInsert", transaction))
            {
                return Insert(item, cmd);
            }
        }
    }
}
