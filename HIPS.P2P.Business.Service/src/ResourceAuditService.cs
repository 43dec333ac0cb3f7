/*
 * Saves the audit records collected on an auditable resource for NEPS and SMD operations, and
 * reads saved audits back in batches. Each audit method first passes the resource's records to
 * SetAuditRecords, which clears stored request or response text when the settings for that
 * resource type turn it off. It then stamps every record with a local table name, and where it has
 * them, a local key and a national healthcare identifier. Each record is then saved through Save,
 * which opens a fresh repository for every record. Retrieve pages through saved audits by ID and
 * creation time.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using HIPS.P2P.Common;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Data.DataAccess.Repository;

#endregion

namespace HIPS.P2P.Business.Service
{
    public class ResourceAuditService : BusinessServiceBase
    {
        #region Constructors

        public ResourceAuditService(UserBase userContext)
            : base(userContext)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stamps each record with the ProviderOrganisation table name only; no key or identifier
        /// is set.
        /// </summary>
        public void AuditFindProviderOrganisations(IAuditableResource resource, NepsOrganisationCriteria request, ActivityResult<List<ProviderOrganisation>> response)
        {
            // This must run before the loop so that whatever SetAuditRecords blanks is what gets
            // saved.
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(ProviderOrganisation).Name;
                Save(auditItem);
            }
        }

        /// <summary>
        /// Keys each record to the requested organisation's id. The HPIO recorded is the first of
        /// the request organisation's HPIOs whose AccessingOrganisationNetworkId matches the
        /// current organisation context. With no organisation, no HPIO list or no match,
        /// NationalHealthcareIdentifier is left as it was.
        /// </summary>
        public void AuditGetInteractionRecords(IAuditableResource resource, ProviderOrganisationIdentifier request, ActivityResult<List<InteractionRecord>> response)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(ProviderOrganisation).Name;
                auditItem.LocalPrimaryKey = request.ProviderOrganisationId;

                if (request.ProviderOrganisation != null)
                {
                    if (request.ProviderOrganisation.ProviderOrganisationHpios != null)
                    {
                        ProviderOrganisationHpio hpio = request.ProviderOrganisation.ProviderOrganisationHpios
                            .FirstOrDefault(a => a.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);

                        if (hpio != null)
                            auditItem.NationalHealthcareIdentifier = hpio.Value;
                    }
                }
                Save(auditItem);
            }
        }

        public void AuditFindProviderIndividuals(IAuditableResource resource, NepsIndividualCriteria request, ActivityResult<List<ProviderIndividual>> response)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(ProviderIndividual).Name;
                Save(auditItem);
            }
        }

        /// <summary>
        /// Follows the same HPIO lookup as AuditGetInteractionRecords, taking the HPIO from the
        /// interaction record's organisation. The table name is InteractionRecord and the key is
        /// the interaction record's id.
        /// </summary>
        public void AuditValidateInteractionRecord(IAuditableResource resource, InteractionRecord request, ActivityResult<bool> result)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(InteractionRecord).Name;
                auditItem.LocalPrimaryKey = request.InteractionRecordId;

                if (request.ProviderOrganisation != null)
                {
                    if (request.ProviderOrganisation.ProviderOrganisationHpios != null)
                    {
                        ProviderOrganisationHpio hpio = request.ProviderOrganisation.ProviderOrganisationHpios
                            .FirstOrDefault(a => a.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);

                        if (hpio != null)
                            auditItem.NationalHealthcareIdentifier = hpio.Value;
                    }
                }
                Save(auditItem);
            }
        }

        /// <summary>
        /// The identifier comes from the validation result, not the request. A null response or a
        /// null Result leaves NationalHealthcareIdentifier unchanged.
        /// </summary>
        public void AuditValidateHpio(IAuditableResource resource, ProviderOrganisationHpio request, ActivityResult<ProviderOrganisationHpio> response)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(ProviderOrganisation).Name;
                auditItem.LocalPrimaryKey= request.ProviderOrganisationId;

                if (response != null && response.Result != null)
                    auditItem.NationalHealthcareIdentifier = response.Result.Value;
                Save(auditItem);
            }
        }

        /// <summary>
        /// The table name comes from the runtime type of subscription, so a derived type records
        /// its own name. The key is NepsSubscriptionId.
        /// </summary>
        public void AuditSubscriptionOperation(Subscription subscription, IAuditableResource resource)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = subscription.GetType().Name;
                auditItem.LocalPrimaryKey = subscription.NepsSubscriptionId;
                Save(auditItem);
            }
        }

        /// <summary>
        /// Like AuditSubscriptionOperation: the runtime type name of aoi, keyed by
        /// AreaOfInterestId.
        /// </summary>
        public void AuditAreaOfInterestOperation(AreaOfInterest aoi, IAuditableResource resource)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = aoi.GetType().Name;
                auditItem.LocalPrimaryKey = aoi.AreaOfInterestId;
                Save(auditItem);
            }
        }

        public void AuditGetReferenceData(IAuditableResource resource)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(ReferenceItem).Name;
                Save(auditItem);
            }
        }

        public void AuditNepsSearch(IAuditableResource resource)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                // A fixed label stands in the table-name field because no type is involved.
                auditItem.LocalTableName = "NepsSearch";
                Save(auditItem);
            }
        }

        /// <summary>
        /// SMD methods pass ResourceType.SMD, so SetAuditRecords applies the SMD request and
        /// response settings instead of the NEPS ones.
        /// </summary>
        public void AuditUnsealedMessageRetrieval(IAuditableResource resource)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.SMD);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(SealedMessage).Name;
                Save(auditItem);
            }
        }

        public void AuditTransportResponseRetrieval(IAuditableResource resource)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.SMD);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(TransportResponse).Name;
                Save(auditItem);
            }
        }

        public void AuditErrorMessageRetrieval(IAuditableResource resource)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.SMD);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                // A fixed label, as with NepsSearch.
                auditItem.LocalTableName = "LogEntry";
                Save(auditItem);
            }
        }

        /// <summary>
        /// The key is the delivered message's SealedMessageId, and the table name is its runtime
        /// type name.
        /// </summary>
        public void AuditSealedMessageDelivery(SealedMessage sealedMessage, IAuditableResource resource)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.SMD);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = sealedMessage.GetType().Name;
                auditItem.LocalPrimaryKey = sealedMessage.SealedMessageId;
                Save(auditItem);
            }
        }

        public void AuditTransportResponseDelivery(TransportResponse transportResponse, IAuditableResource resource)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.SMD);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = transportResponse.GetType().Name;
                auditItem.LocalPrimaryKey = transportResponse.TransportResponseId;
                Save(auditItem);
            }
        }

        /// <summary>
        /// When the result has any HPIIs, the first in list order is recorded. Unlike the
        /// request-based HPIO lookups above, there is no network match. IsNullOrEmpty guards
        /// against both a null and an empty list before First() is called.
        /// </summary>
        internal void AuditGetProviderIndividual(IAuditableResource resource, ProviderIndividualIdentifier request, ActivityResult<ProviderIndividual> response)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(ProviderIndividual).Name;
                auditItem.LocalPrimaryKey = request.ProviderIndividualId;

                if (response != null && response.Result != null)
                {
                    ProviderIndividual providerIndividual = response.Result;
                    if (!providerIndividual.ProviderIndividualHpiis.IsNullOrEmpty())
                    {
                        auditItem.NationalHealthcareIdentifier = providerIndividual.ProviderIndividualHpiis.First().Value;
                    }
                }
                Save(auditItem);
            }
        }

        /// <summary>
        /// Mirrors AuditGetProviderIndividual for organisations, recording the result's first HPIO.
        /// </summary>
        internal void AuditGetProviderOrganisation(IAuditableResource resource, ProviderOrganisationIdentifier request, ActivityResult<ProviderOrganisation> response)
        {
            SetAuditRecords(resource.AuditRecords, ResourceType.NEPS);

            foreach (ResourceAudit auditItem in resource.AuditRecords)
            {
                auditItem.LocalTableName = typeof(ProviderOrganisation).Name;
                auditItem.LocalPrimaryKey = request.ProviderOrganisationId;

                if (response != null && response.Result != null)
                {
                    ProviderOrganisation providerOrganisation = response.Result;
                    if (!providerOrganisation.ProviderOrganisationHpios.IsNullOrEmpty())
                    {
                        auditItem.NationalHealthcareIdentifier = providerOrganisation.ProviderOrganisationHpios.First().Value;
                    }
                }
                Save(auditItem);
            }
        }

        #region Audit Activity

        /// <summary>
        /// Returns up to count audits batched on ResourceAuditId. first and timestamp are optional
        /// inclusive lower bounds, and a null bound is skipped. For example, first 100 with
        /// timestamp null selects rows with ResourceAuditId &gt;= 100. A batch with no rows is
        /// never returned.
        /// </summary>
        public List<ResourceAudit> Retrieve(int? first, DateTime? timestamp, int count)
        {
            using (var repo = new ResourceAuditRepository(this.UserContext))
            {
                List<ResourceAudit> items = repo.Batch(i => (!first.HasValue || i.ResourceAuditId >= first.Value) &&
                                                 (!timestamp.HasValue || i.DateCreated >= timestamp.Value), i => i.ResourceAuditId, count);
                // An empty batch is treated as an error. A caller reading past the newest audit
                // gets ItemNotFoundException instead of an empty list.
                if (items.Count == 0)
                {
                    StringBuilder sbLocation = new StringBuilder();

                    if (first.HasValue)
                    {
                        // With first 100 and a timestamp, the message reads "Unable to retrieve
                        // batch of audits from ID 100 after <timestamp>. Item could not be found."
                        sbLocation.AppendFormat(" from ID {0}", first);
                    }

                    if (timestamp.HasValue)
                    {
                        sbLocation.AppendFormat(" after {0}", timestamp);
                    }

                    throw new Common.Exception.ItemNotFoundException(string.Format("Unable to retrieve batch of audits{0}. Item could not be found.", sbLocation));
                }

                return items;
            }
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Each record gets its own repository, which is disposed right after its Add. Records are
        /// therefore added one call at a time rather than together.
        /// </summary>
        private void Save(ResourceAudit newItem)
        {
            using (var repo = new ResourceAuditRepository(this.UserContext))
            {
                repo.Add(newItem);
            }
        }

        /// <summary>
        /// Reads the request and response audit flags for resourceType from a new SettingService,
        /// even when the list is empty. It clears Request when request auditing is off and Response
        /// when response auditing is off. The caller's records are changed in place, and an empty
        /// list changes nothing.
        /// </summary>
        private void SetAuditRecords(List<ResourceAudit> auditRecords, ResourceType resourceType)
        {
            SettingService settingService = new SettingService();
            bool auditRequest = settingService.GetAuditRequestXml(resourceType);
            bool auditResponse = settingService.GetAuditResponseXml(resourceType);

            foreach (ResourceAudit newRecord in auditRecords)
            {
                if (!auditRequest)
                    newRecord.Request = null;

                if (!auditResponse)
                    newRecord.Response = null;
            }
        }

        #endregion
    }
}
