/*
 * Holds one audit record of a request and its response: both bodies, their actions and message
 * ids, a fault flag, the national identifier involved, the accessing HPIO and the user name.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class ResourceAudit : ModelBase
    {
        public int ResourceAuditId { get; set; }
        /// <summary>
        /// The local row is named by table name and key value only, with no navigation property, so
        /// nothing here checks that the row exists.
        /// </summary>
        public string LocalTableName { get; set; }
        public int LocalPrimaryKey { get; set; }
        public string NationalHealthcareIdentifier { get; set; }
        public string Request { get; set; }
        public string RequestAction { get; set; }
        public string RequestMessageId { get; set; }
        public string Response { get; set; }
        public string ResponseAction { get; set; }
        public string ResponseMessageId { get; set; }
        /// <summary>
        /// Marks the stored response as a fault; the Response text is kept in either case.
        /// </summary>
        public bool IsResponseFault { get; set; }
        public string AccessingHpio { get; set; }
        public string UserName { get; set; }
    }
}
