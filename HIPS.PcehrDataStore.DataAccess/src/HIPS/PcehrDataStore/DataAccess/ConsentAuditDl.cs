using System.Data.SqlClient;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Writes the audit records of the upload consent withdrawals recorded for the episodes.
    /// </summary>
    public class ConsentAuditDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsentAuditDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public ConsentAuditDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Inserts an audit record.
        /// </summary>
        /// <param name="item">The audit record; receives its key.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the audit record was inserted.</returns>
        public bool Insert(ConsentAudit item, SqlTransaction transaction = null)
        {
            using (SqlCommand command = GetSqlCommand("hips.ConsentAuditInsert", transaction))
            {
                return Insert(item, command);
            }
        }
    }
}
