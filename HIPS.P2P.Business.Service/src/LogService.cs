/*
 * Pulls a batch of SMD error logs and writes each one as a single error-level log entry. Each
 * entry is built from the log's non-empty fields, one "Label: value;" line per field. Any failure
 * is rethrown as a ScheduledServiceException carrying only the original message. Afterwards,
 * whenever some logs were retrieved, the retrieval is audited.
 */
using System;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Resource.Smd.Service;
using System.Text;

namespace HIPS.P2P.Business.Service
{
    public class LogService : BusinessServiceBase
    {
        #region Constructors

        public LogService(UserBase userContext)
            : base(userContext)
        {
        }
        #endregion
        #region Public Methods
     
        /// <summary>
        /// Retrieve SMD errors logs and load into HiPS log using ERROR level
        /// </summary>
        /// <param name="limit">number of errors to retrieve</param>
        public void SMDErrorMessageRetrieve(int limit)
        {
            // This stays zero unless Retrieve assigns it, so no audit is written if retrieval
            // fails before the count is set.
            int retrievedCount = 0;
            ErrorMessageRetrievalService service = new ErrorMessageRetrievalService(UserContext);
            try
            {
                var result = service.Retrieve(limit, out retrievedCount);

                //Try retrieving up to batch limit 
                foreach (var smdErrorLog in result.Result)
                {
                    StringBuilder sb = new StringBuilder();
                    // Fields that are empty are left out, so an entry may contain only some of the
                    // lines.
                    if (!string.IsNullOrEmpty(smdErrorLog.ErrorMessage))
                        sb.AppendFormat("SMD Error Log: {0};",smdErrorLog.ErrorMessage).AppendLine();
                    if (!string.IsNullOrEmpty(smdErrorLog.ErrorTime.ToString()))
                        sb.AppendFormat("Time: {0};", smdErrorLog.ErrorTime).AppendLine();
                    if (!string.IsNullOrEmpty(smdErrorLog.EndpointIpAddress))
                        sb.AppendFormat("Endpoint Address: {0};", smdErrorLog.EndpointIpAddress).AppendLine();
                    // Both metadata objects may be null, so they are checked before their
                    // identifiers are read.
                    if ((smdErrorLog.SealedMessageMetadata != null) && (!string.IsNullOrEmpty(smdErrorLog.SealedMessageMetadata.InvocationIdentifier)))
                        sb.AppendFormat("Invocation Id: {0};", smdErrorLog.SealedMessageMetadata.InvocationIdentifier).AppendLine();
                    if ((smdErrorLog.TransportResponseMetadata != null) && (!string.IsNullOrEmpty(smdErrorLog.TransportResponseMetadata.ResponseIdentifier)))
                        sb.AppendFormat("Response Id: {0};", smdErrorLog.TransportResponseMetadata.ResponseIdentifier).AppendLine();

                    Log.Error(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // Only the message text is carried over; the original exception is not attached.
                throw new ScheduledServiceException(ex.Message);
            }
            finally
            {
                // The audit sits in the finally block, so it still runs when retrieval succeeded
                // but formatting or logging threw afterwards.
                if (retrievedCount > 0)
                {
                    //Audit every resource interactions
                    ResourceAuditService auditService = new ResourceAuditService(this.UserContext);
                    // The retrieval service instance itself is handed to the audit.
                    auditService.AuditErrorMessageRetrieval(service);
                }
            }
        }
        #endregion
    }
}
