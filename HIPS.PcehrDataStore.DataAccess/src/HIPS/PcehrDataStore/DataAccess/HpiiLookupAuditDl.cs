using System.Data.SqlClient;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Handles the database interaction for the audit of the HPI-I lookups made with the HI
    /// Service.
    /// </summary>
    public class HpiiLookupAuditDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HpiiLookupAuditDl"/> class.
        /// </summary>
        /// <param name="user">The user the lookups were made for.</param>
        public HpiiLookupAuditDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Inserts the audit of one lookup; it receives its key.
        /// </summary>
        /// <param name="item">The audit of the lookup.</param>
        /// <returns>True when the audit was inserted.</returns>
        public bool Insert(HpiiLookupAudit item)
        {
            using (SqlCommand command = GetSqlCommand("hips.HpiiLookupAuditInsert"))
            {
                return Insert(item, command);
            }
        }
    }
}
