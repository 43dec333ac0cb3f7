/*
 * Receives queued PCEHR work items over WCF and hands each to a fresh handler built from the
 * message: document removal, document upload, or HL7 pathology or imaging report upload. A single
 * service instance serves all calls concurrently, so the class declares no fields of its own and
 * keeps no per-call state between operations. Every operation runs in a required transaction that
 * completes automatically when the method returns without throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using HIPS.CommonBusinessLogic.Document;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonSchemas;
using HIPS.PcehrSchemas;
using HIPS.ServiceContracts.ServiceInterfaces;

namespace HIPS.AppServer.ServiceHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
         ReleaseServiceInstanceOnTransactionComplete = false, TransactionAutoCompleteOnSessionClose = false)]
    public class PcehrQueue : BaseService, IPcehrQueueInterface
    {

        #region IPcehrQueueInterface Members
        /// <summary>
        /// If the handler throws, the transaction does not auto-complete, so the work done inside
        /// it is not committed.
        /// </summary>
        [OperationBehavior(TransactionScopeRequired = true, TransactionAutoComplete = true)]
        public void SendRemoveRequest(QueuedRemoveOperation message)
        {
            var processHandler = new DocumentRemoval(message);
            processHandler.Remove();
        }

        [OperationBehavior(TransactionScopeRequired = true, TransactionAutoComplete = true)]
        public void SendUploadRequest(QueuedUploadOperation message)
        {
            var processHandler = new DocumentUpload(message);
            processHandler.PerformUpload();
        }

        [OperationBehavior(TransactionScopeRequired = true, TransactionAutoComplete = true)]
        public void SendPathologyRequest(QueuedHL7ReportOperation message)
        {
            var processHandler = new HL7ReportUpload(message);
            processHandler.UploadPathology();
        }

        /// <summary>
        /// Pathology and imaging share the same message type and handler class; only the upload
        /// method that is called differs.
        /// </summary>
        [OperationBehavior(TransactionScopeRequired = true, TransactionAutoComplete = true)]
        public void SendImagingRequest(QueuedHL7ReportOperation message)
        {
            var processHandler = new HL7ReportUpload(message);
            processHandler.UploadImaging();
        }

        #endregion
    }
}
