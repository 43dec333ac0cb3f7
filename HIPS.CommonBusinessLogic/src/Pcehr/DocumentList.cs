/*
 * Turns a patient's document-list request into a PCEHR ad hoc query. Each GetDocumentList and
 * GetDocumentListActive overload fills a DocumentQuery with the filters it takes and hands it,
 * with the patient identifier and user, to _GetDocumentList. The Active overloads restrict the
 * status filter to Approved. BuildAdhocQuery maps a DocumentQuery onto an AdhocQueryBuilder for a
 * given IHI and copies only the filters that are set. ValidateServiceCertificate passes TLS
 * certificate checks through to DocumentHelper.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Configuration;
using HIPS.PcehrSchemas;
using HIPS.Common.DataStore.DataAccess;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    public partial class DocumentList
    {
        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            // An empty DocumentQuery leaves every filter unset, so BuildAdhocQuery uses the
            // IHI-only builder constructor and adds no other filter.
            DocumentQuery docQuery = new DocumentQuery();
            return _GetDocumentList(patientIdentifier, user, docQuery);
        }

        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd)
        {
            // Only the creation and service-start ranges are set here. Either bound may be null,
            // which leaves that bound unset in BuildAdhocQuery.
            DocumentQuery docQuery = new DocumentQuery();
            docQuery.CreationTimeFrom = creationTimeStart;
            docQuery.CreationTimeTo = creationTimeEnd;
            docQuery.ServiceStartTimeFrom = serviceTimeStart;
            docQuery.ServiceStartTimeTo = serviceTimeEnd;
            return _GetDocumentList(patientIdentifier, user, docQuery);
        }

        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, IList<DocumentStatus> documentStatus, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd)
        {
            DocumentQuery docQuery = new DocumentQuery();
            // A null status list is allowed; BuildAdhocQuery then uses the AdhocQueryBuilder
            // constructor that takes only the IHI.
            docQuery.DocumentStatus = documentStatus;
            docQuery.CreationTimeFrom = creationTimeStart;
            docQuery.CreationTimeTo = creationTimeEnd;
            docQuery.ServiceStartTimeFrom = serviceTimeStart;
            docQuery.ServiceStartTimeTo = serviceTimeEnd;
            return _GetDocumentList(patientIdentifier, user, docQuery);
        }

        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DocumentQuery docQuery)
        {
            // This is the only overload that can reach class code, format codes, facility type,
            // practice setting, document unique id and service stop times, because the caller
            // builds the DocumentQuery.
            return _GetDocumentList(patientIdentifier, user, docQuery);
        }

        /// <summary>
        /// Retrieves a list of Active Documents for a patient
        /// </summary>
        /// <param name="patientIdentifier"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            DocumentQuery docQuery = new DocumentQuery();
            // Restricting the status list to Approved is the only difference from the plain
            // two-argument GetDocumentList overload.
            docQuery.DocumentStatus = new List<DocumentStatus> { DocumentStatus.Approved };
            return _GetDocumentList(patientIdentifier, user, docQuery);
        }

        /// <summary>
        /// Retrieves a list of Active Documents for a patient
        /// </summary>
        /// <param name="patientIdentifier"></param>
        /// <param name="user"></param>
        /// <param name="creationTimeStart"></param>
        /// <param name="creationTimeEnd"></param>
        /// <param name="serviceTimeStart"></param>
        /// <param name="serviceTimeEnd"></param>
        /// <returns></returns>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier, UserDetails user, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd)
        {
            DocumentQuery docQuery = new DocumentQuery();
            // This applies the same Approved-only restriction, combined with the creation and
            // service-start date ranges.
            docQuery.DocumentStatus = new List<DocumentStatus> { DocumentStatus.Approved };
            docQuery.CreationTimeFrom = creationTimeStart;
            docQuery.CreationTimeTo = creationTimeEnd;
            docQuery.ServiceStartTimeFrom = serviceTimeStart;
            docQuery.ServiceStartTimeTo = serviceTimeEnd;
            return _GetDocumentList(patientIdentifier, user, docQuery);
        }


        /// <summary>
        /// Builds the query for one IHI from a DocumentQuery. Each optional filter is copied only
        /// when set, and nullable dates are wrapped in ISO8601DateTime. Format codes are checked
        /// against the cached format list, and the method throws when a requested format code is
        /// unknown.
        /// </summary>
        private AdhocQueryBuilder BuildAdhocQuery(string ihi, DocumentQuery docQuery)
        {
            AdhocQueryBuilder adhocQuery;
            // The status filter can only be supplied through the constructor, so this null check
            // decides which builder is created.
            if (docQuery.DocumentStatus != null)
            {
                adhocQuery = new AdhocQueryBuilder(ihi, docQuery.DocumentStatus);
            }
            else
            {
                adhocQuery = new AdhocQueryBuilder(ihi);
            }

            if (docQuery.CreationTimeFrom.HasValue)
            {
                adhocQuery.CreationTimeFrom = new ISO8601DateTime(docQuery.CreationTimeFrom.Value);
            }

            if (docQuery.CreationTimeTo.HasValue)
            {
                adhocQuery.CreationTimeTo = new ISO8601DateTime(docQuery.CreationTimeTo.Value);
            }

            if (docQuery.DocumentClassCode != null)
            {
                adhocQuery.ClassCode = docQuery.DocumentClassCode;
            }

            if (docQuery.DocumentUniqueId != null)
            {
                // The builder is given the unique id as an OID, so the UUID held in DocumentQuery
                // is converted with UuidToOid first.
                adhocQuery.DocumentUniqueId = Torvirix.VendorLibrary.PCEHR.XdsMetadataHelper.UuidToOid(docQuery.DocumentUniqueId);
            }

            if (docQuery.FormatCodes != null)
            {
                // Codes are resolved against the cached list of all document formats, so each
                // query entry carries both the code and its description.
                var allFormatCodes = ListSingleton.Instance.AllDocumentFormats;
                // The list is created before the loop, so an empty FormatCodes list produces an
                // empty FormatCode list rather than leaving it unset.
                adhocQuery.FormatCode = new List<AdhocQueryBuilder.PcehrFormatCode>();
                foreach (var oid in docQuery.FormatCodes)
                {
                    var formatCode = allFormatCodes.FirstOrDefault(a => a.Code == oid);

                    if (formatCode != null)
                    {
                        AdhocQueryBuilder.PcehrFormatCode docQueryFormatCode = new AdhocQueryBuilder.PcehrFormatCode();
                        docQueryFormatCode.ConceptCode = formatCode.Code;
                        docQueryFormatCode.ConceptName = formatCode.Description;
                        adhocQuery.FormatCode.Add(docQueryFormatCode);
                    }
                    else
                    {
                        // An unknown code aborts the whole query. For example, with FormatCodes A
                        // then B and only A known, A is added, then B throws and no builder is
                        // returned.
                        throw new Exception(string.Format(ResponseStrings.DocumentFormatNotFound, oid));
                    }
                }
            }

            if (docQuery.HealthCareFacilityType != null)
            {
                // Facility type and practice settings are passed through as given, with no lookup
                // against cached lists.
                adhocQuery.HealthcareFacilityTypeCode = docQuery.HealthCareFacilityType;
            }

            if (docQuery.PracticeSettingTypes != null)
            {
                adhocQuery.PracticeSettingCode = docQuery.PracticeSettingTypes;
            }

            if (docQuery.ServiceStartTimeFrom.HasValue)
            {
                adhocQuery.ServiceStartTimeFrom = new ISO8601DateTime(docQuery.ServiceStartTimeFrom.Value);
            }

            if (docQuery.ServiceStartTimeTo.HasValue)
            {
                adhocQuery.ServiceStartTimeTo = new ISO8601DateTime(docQuery.ServiceStartTimeTo.Value);
            }

            if (docQuery.ServiceStopTimeFrom.HasValue)
            {
                adhocQuery.ServiceStopTimeFrom = new ISO8601DateTime(docQuery.ServiceStopTimeFrom.Value);
            }

            if (docQuery.ServiceStopTimeTo.HasValue)
            {
                adhocQuery.ServiceStopTimeTo = new ISO8601DateTime(docQuery.ServiceStopTimeTo.Value);
            }
            return adhocQuery;
        }

        /// <summary>
        /// Has the RemoteCertificateValidationCallback signature, so it can serve as a TLS
        /// server-certificate check; the accept or reject decision is made by
        /// DocumentHelper.ValidateServiceCertificate.
        /// </summary>
        private bool ValidateServiceCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            return DocumentHelper.ValidateServiceCertificate(sender, certificate, chain, sslPolicyErrors);
        }
    }
}
