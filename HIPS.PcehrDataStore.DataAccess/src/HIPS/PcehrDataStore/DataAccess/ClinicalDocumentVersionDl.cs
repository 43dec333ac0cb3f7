using System;
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Handles the database interaction for the uploaded versions of the clinical documents.
    /// </summary>
    public class ClinicalDocumentVersionDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClinicalDocumentVersionDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public ClinicalDocumentVersionDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets the latest uploaded version of a clinical document.
        /// </summary>
        /// <param name="clinicalDocumentId">The clinical document.</param>
        /// <param name="version">The latest version; an empty one when there is none.</param>
        /// <returns>True when a version was found.</returns>
        public bool GetLatestVersion(int clinicalDocumentId, out ClinicalDocumentVersion version)
        {
            version = new ClinicalDocumentVersion();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.ClinicalDocumentVersionGetLatest"))
                {
                    AddIntParameter("@ClinicalDocumentId", clinicalDocumentId, command);
                    bool found = PopulateBusinessObject(command.ExecuteReader(), version);
                    command.Connection.Close();
                    return found;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageClinicalDocumentVersionGet, ex, User, LogMessage.ErrorMessageClinicalDocumentVersionGet);
                return false;
            }
        }

        /// <summary>
        /// Saves an uploaded version: inserts a new one (no id yet) or updates a stored one.
        /// </summary>
        /// <param name="version">The version; receives its id and stamps.</param>
        /// <param name="transaction">The transaction to save in; null for none.</param>
        /// <returns>True when the version was saved.</returns>
        public bool Save(ClinicalDocumentVersion version, SqlTransaction transaction = null)
        {
            if (version.ClinicalDocumentVersionId.HasValue)
            {
                using (SqlCommand command = GetSqlCommand("hips.ClinicalDocumentVersionUpdate", transaction))
                {
                    return Update(version, command);
                }
            }

            using (SqlCommand command = GetSqlCommand("hips.ClinicalDocumentVersionInsert", transaction))
            {
                return Insert(version, command);
            }
        }
    }
}
