namespace HIPS.P2P.Common.Resource
{
    using HIPS.P2P.Common.Model;
    using System.Collections.Generic;

    /// <summary>
    /// Defines resource methods for managing audit records.
    /// </summary>
    public interface IAuditableResource
    {
        /// <summary>
        /// Gets audit records for the resource.
        /// </summary>
        List<ResourceAudit> AuditRecords { get; }
    }
}
