namespace HIPS.PcehrDataStore.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using HIPS.Common.DataStore.DataAccess;
    using HIPS.Common.PcehrDataStore.DataAccess;
    using HIPS.CommonSchemas;
    using HIPS.PcehrDataStore.Schemas;
    using HIPS.PcehrDataStore.Schemas.Enumerators;

    /// <summary>
    /// Data access layer class for Clinical Document
    /// </summary>
    public class ClinicalDocumentDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClinicalDocumentDl"/> class.
        /// </summary>
        /// <param name="user">User Details Object</param>
        public ClinicalDocumentDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets the Clinical Document based on its episode id
        /// </summary>
        /// <param name="episodeId">The surrogate key to clinical episode table</param>
        /// <param name="sourceSystemSetId">The searce system SetId</param>
        /// <returns>Clinical Document details</returns>
        public ClinicalDocument Get(int episodeId, string sourceSystemSetId)
        {
            // When nothing is found or an error occurs, an empty object is returned instead of
            // null.
            ClinicalDocument item = new ClinicalDocument();

            try
            {
                using (var command = base.GetSqlCommand("hips.ClinicalDocumentGet"))
                {
                    command.Parameters.Add(new SqlParameter("@EpisodeId", episodeId));
                    command.Parameters.Add(new SqlParameter("@SourceSystemSetId", sourceSystemSetId));
                    DataAccessBase.PopulateBusinessObject(command.ExecuteReader(), item);
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(string.Format(ConstantsResource.ErrorMessageClinicalDocumentGet, sourceSystemSetId, episodeId), ex, this.User, LogMessage.ErrorMessageClinicalDocumentGet);
            }

            return item;
        }

        /// <summary>
        /// Gets the List of clinical documents for the defined filer - Episode and DocumentType
        /// </summary>
        /// <param name="episodeId">The surrogate key to clinical episode table</param>
        /// <param name="documentTypeId">The document type Identifier - Optional</param>
        /// <returns>List of clinical documents that match the supplied filter</returns>
        public List<ClinicalDocument> GetAll(int episodeId, int? documentTypeId)
        {
            // DocumentTypeId may be null. AddIntParameter receives the null value as it is.
            List<ClinicalDocument> items = new List<ClinicalDocument>();
            try
            {
                using (var command = this.GetSqlCommand("hips.ClinicalDocumentGet"))
                {
                    AddIntParameter("EpisodeId", episodeId, command);
                    AddIntParameter("DocumentTypeId", documentTypeId, command);
                    items = DataAccessBase.GetPopulatedBusinessList<ClinicalDocument>(command.ExecuteReader());

                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(string.Format(ConstantsResource.ErrorMessageClinicalDocumentGetAll, episodeId, documentTypeId), ex, this.User, LogMessage.ErrorMessageClinicalDocumentGetAll);
            }

            return items;
        }

        /// <summary>
        /// Gets the Clinical Document based on its source system set id
        /// </summary>
        /// <param name="sourceSystemSetId">The source system SetId</param>
        /// <returns>Clinical Document details</returns>
        public ClinicalDocument GetBySetId(string sourceSystemSetId)
        {
            ClinicalDocument item = new ClinicalDocument();

            try
            {
                using (var command = base.GetSqlCommand("hips.ClinicalDocumentGet"))
                {
                    command.Parameters.Add(new SqlParameter("@SourceSystemSetId", sourceSystemSetId));
                    DataAccessBase.PopulateBusinessObject(command.ExecuteReader(), item);
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(string.Format(ConstantsResource.ErrorMessageClinicalDocumentGetBySetId, sourceSystemSetId), ex, this.User, LogMessage.ErrorMessageClinicalDocumentGet);
            }

            return item;
        }

        /// <summary>
        /// Gets the Clinical Document 
        /// </summary>
        /// <param name="patientId">Patient MasterId</param>
        /// <param name="result">The download document that is to get populated with the result, null if no results found.</param>
        /// <param name="sourceSystemSetId">The Source SystemSetId identifies a set - this may be one version of a document or a set of previous versions.</param>
        /// <param name="sourceSystemDocumentId">The Source System Document Identifier represents a document</param>
        /// <returns>Clinical Document details</returns>
        public HipsResponse GetLocalUploadedDocument(int patientId, out LocalClinicalDocument result, string sourceSystemSetId, string sourceSystemDocumentId = null)
        {
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success, null);

            result = new LocalClinicalDocument();
            try
            {
                using (var command = base.GetSqlCommand("hips.ClinicalDocumentVersionLocalGet"))
                {
                    AddIntParameter("PatientId", patientId, command);
                    AddStringParameter("SourceSystemSetId", sourceSystemSetId, command);
                    if (!string.IsNullOrEmpty(sourceSystemDocumentId))
                    {
                        AddStringParameter("SourceSystemDocumentId", sourceSystemDocumentId, command);
                    }

                    LocalClinicalDocumentMetaData metadata = new LocalClinicalDocumentMetaData();
                    byte[] package = null;
                    var reader = command.ExecuteReader();
                    try
                    {
                        // Only the first row is read. With no rows, the metadata stays empty and
                        // Package stays null.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            DataAccessBase.PopulateObject(reader, metadata);
                            package = (byte[])reader.GetValue(reader.GetOrdinal("Package"));
                        }
                    }
                    finally
                    {
                        // The reader is closed before the connection, also when reading throws.
                        reader.Close();
                        command.Connection.Close();
                    }

                    result.LocalClinicalDocumentMetaData = metadata;
                    result.Package = package;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(string.Format(ConstantsResource.ErrorMessageClinicalDocumentLocalVersionGet, patientId, sourceSystemSetId), ex, this.User, LogMessage.ErrorMessageClinicalDocumentLocalVersionGet);
                // Failures are reported through the response, not thrown. The out value then holds
                // an empty document.
                response.Status = HipsResponseIndicator.Exception;
                response.HipsErrorMessage = string.Format(ConstantsResource.ErrorMessageClinicalDocumentLocalVersionGet, patientId, sourceSystemSetId);
                response.ResponseCode = ex.GetType().Name;
                response.ResponseCodeDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Get a list of clinical documents
        /// </summary>
        /// <param name="patientId">Patient Identifier</param>
        /// <param name="results">The Results that match the filter, empty list if No results were found</param>
        /// <param name="sourceSystemSetId">Optional Source System Set Id</param>
        /// <param name="documentTypeCode">Optional Document Type - This will limit the result set, note ClinicalDocumentTypes must be populated if this is used.</param>
        /// <returns>A Hips Response which includes a status made up of Success, Warning, Fatal and DataChanged</returns>
        public HipsResponse ListLocalUploadedDocuments(int patientId, out List<LocalClinicalDocumentMetaData> results, string sourceSystemSetId = null, string documentTypeCode = null)
        {
            HipsResponse response = new HipsResponse(HipsResponseIndicator.Success, null);

            results = new List<LocalClinicalDocumentMetaData>();
            try
            {
                using (var command = base.GetSqlCommand("hips.ClinicalDocumentUploadList"))
                {
                    AddIntParameter("PatientId", patientId, command);
                    if (!string.IsNullOrEmpty(sourceSystemSetId))
                    {
                        AddStringParameter("SourceSystemSetId", sourceSystemSetId, command);
                        // CurrentOnly is sent as false only when a set id is given, so all
                        // versions in that set are listed. Otherwise the procedure's own default
                        // applies.
                        AddBoolParameter("CurrentOnly", false, command);
                    }

                    if (!string.IsNullOrEmpty(documentTypeCode))
                    {
                        AddStringParameter("DocumentTypeCode", documentTypeCode, command);
                    }

                    results = DataAccessBase.GetPopulatedBusinessList<LocalClinicalDocumentMetaData>(command.ExecuteReader());

                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(string.Format(ConstantsResource.ErrorMessageClinicalDocumentList, patientId), ex, this.User, LogMessage.ErrorMessageClinicalDocumentList);
                response.Status = HipsResponseIndicator.Exception;
                response.HipsErrorMessage = string.Format(ConstantsResource.ErrorMessageClinicalDocumentList, patientId);
                response.ResponseCode = ex.GetType().Name;
                response.ResponseCodeDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Generic Method to Save Clinical Document. This method decides whether to call the Update or Insert method.
        /// </summary>
        /// <param name="ClinicalDocument">ClinicalDocument object corresponding to the ClinicalDocument to Save</param>
        /// <param name="transaction">A Database Transaction</param>
        /// <returns>Returns True if the update/insert operation for ClinicalDocument is successful else returns False.</returns>
        public bool Save(ClinicalDocument ClinicalDocument, SqlTransaction transaction = null)
        {
            // A null or negative id counts as a new record and is inserted. Zero and above are
            // updated.
            if (ClinicalDocument.ClinicalDocumentId != null && ClinicalDocument.ClinicalDocumentId > -1)
            {
                return this.Update(ClinicalDocument, transaction);
            }
            else
            {
                return this.Insert(ClinicalDocument, transaction);
            }
        }

        /// <summary>
        /// Inserts a new record into ClinicalDocument Table
        /// </summary>
        /// <param name="ClinicalDocument">ClinicalDocument object corresponding to the ClinicalDocument to Insert</param>
        /// <param name="transaction">A Database Transaction</param>
        /// <returns>Returns True if the insert operation for ClinicalDocument is successful else returns False.</returns>
        private bool Insert(ClinicalDocument ClinicalDocument, SqlTransaction transaction)
        {
            using (var command = base.GetSqlCommand("hips.ClinicalDocumentInsert", transaction))
            {
                return base.Insert(ClinicalDocument, command);
            }
        }

        /// <summary>
        /// Updates an existing ClinicalDocument Data row.
        /// </summary>
        /// <param name="ClinicalDocument">ClinicalDocument object corresponding to the ClinicalDocument to Update</param>
        /// <param name="transaction">A Database Transaction</param>
        /// <returns>Returns True if the update operation for ClinicalDocument is successful else returns False.</returns>
        private bool Update(ClinicalDocument ClinicalDocument, SqlTransaction transaction)
        {
            using (var command = base.GetSqlCommand("hips.ClinicalDocumentUpdate", transaction))
            {
                return base.Update(ClinicalDocument, command);
            }
        }
    }
}
