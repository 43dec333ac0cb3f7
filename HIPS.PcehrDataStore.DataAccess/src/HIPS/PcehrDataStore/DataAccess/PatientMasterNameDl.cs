using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Handles the database interaction for the PatientMasterName
    /// </summary>
    public class PatientMasterNameDl : Common.PcehrDataStore.DataAccess.BaseDl
    {
        /// <summary>
        /// Gets all of the names for a patient master
        /// </summary>
        /// <param name="patientMasterId">the patient master id that the names should be returned for</param>
        /// <param name="transaction">if this is called in a transaction, this is the current transaction</param>
        /// <returns>a list of the patient master names associated with them, or an empty list</returns>
        public List<PatientMasterName> GetAllByPatient(int patientMasterId, SqlTransaction transaction = null)
        {
            bool readSucceeded;
            return GetAllByPatient(patientMasterId, transaction, out readSucceeded);
        }

        private List<PatientMasterName> GetAllByPatient(int patientMasterId, SqlTransaction transaction, out bool readSucceeded)
        {
            readSucceeded = false;
            // Starts as an empty list so a failed read still gives callers an empty list rather
            // than null.
            List<PatientMasterName> result = new List<PatientMasterName>();

            try
            {
                using (var cmd = GetSqlCommand("hips.PatientMasterNameGet", transaction))
                {
                    cmd.Parameters.Add(new SqlParameter("@PatientMasterId", patientMasterId));

                    // The reader is handed straight to the base class mapper; the list it returns
                    // replaces the empty one only when the read succeeds.
                    result = GetPopulatedBusinessList<PatientMasterName>(cmd.ExecuteReader());
                    readSucceeded = true;

                    // if there is an associated transaction, then we do not want to close the connection otherwise
                    // we should do that by default
                    if (transaction == null)
                        cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; readSucceeded stays false so callers that ask
                // can tell a database failure from a patient with no names.
                Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorPatientMasterNameGetAllByPatient,
                    ex, 
                    User,
                    Schemas.Enumerators.LogMessage.ErrorPatientMasterNameGetAllByPatient);
            }

            return result;
        }

        /// <summary>
        /// Executes the update stored procedure
        /// </summary>
        /// <param name="episode">the episode to be updated</param>
        /// <param name="transaction">if this is called in a transaction, this is the current transaction</param>
        /// <returns>if the patient master name item was updated</returns>
        public bool Update(PatientMasterName episode, SqlTransaction transaction = null)
        {
            using (var cmd = GetSqlCommand("hips.PatientMasterNameUpdate", transaction))
            {
                return Update(episode, cmd);
            }
        }

        /// <summary>
        /// Executes the insert stored procedure
        /// </summary>
        /// <param name="item">the patient master name to be inserted</param>
        /// <param name="transaction">if this is called in a transaction, this is the current transaction</param>
        /// <returns>if the name was inserted</returns>
        public bool Insert(PatientMasterName item, SqlTransaction transaction = null)
        {
            using (var cmd = GetSqlCommand("hips.PatientMasterNameInsert", transaction))
            {
                return Insert(item, cmd);
            }
        }

        /// <summary>
        /// Executes the delete stored procedure
        /// </summary>
        /// <param name="item">the patient master name to be deleted</param>
        /// <param name="transaction">if this is called in a transaction, this is the current transaction</param>
        /// <returns>if the name was deleted</returns>
        public bool Delete(PatientMasterName item, SqlTransaction transaction = null)
        {
            using (var cmd = GetSqlCommand("hips.PatientMasterNameDelete", transaction))
            {
                return Delete(item, cmd);
            }
        }

        /// <summary>
        /// Updates the names of the patient master based on the new names
        /// passed in
        /// </summary>
        /// <param name="names">the new names to be applied</param>
        /// <param name="patientMasterId">the patient master id that is to have its names updated</param>
        /// <param name="transaction">if this is called in a transaction, this is the current transaction</param>
        /// <returns>if the update succeeded</returns>
        public bool Update(List<PatientMasterName> names, int patientMasterId, SqlTransaction transaction = null)
        {
            // if there are no names to update, then return
            if (names.Count == 0)
                return true;

            bool updateResult = true;
            // The stored names are read inside the same transaction so that the delete step sees
            // the rows as this transaction sees them.
            bool readSucceeded;
            List<PatientMasterName> originalNames = GetAllByPatient(patientMasterId, transaction, out readSucceeded);
            if (!readSucceeded)
                return false;
            // A name with no PatientMasterNameId has never been stored, so it goes to the insert
            // step.
            List<PatientMasterName> newNames = names.FindAll(name => name.PatientMasterNameId == null);
            // A name that carries an id is taken as an existing row and goes to the update step,
            // whether or not its fields changed.
            List<PatientMasterName> updatedNames = names.FindAll(name => name.PatientMasterNameId != null);

            var originalIds = originalNames.Select(result => result.PatientMasterNameId);
            // Every id in the incoming list counts as kept. New names have null ids, and null
            // never matches a stored id, so it has no effect on the set difference.
            var updatedIds = names.Select(result => result.PatientMasterNameId);
            var newIds = newNames.Select(result => result.PatientMasterNameId);
            // Stored ids missing from the incoming list are the ones to delete. For example,
            // stored ids 1, 2, 3 and incoming ids 2, null give deletions 1 and 3.
            var deletedIds = originalIds.Except(updatedIds);

            // Deletes run first, then inserts, then updates, and each step runs only if the one
            // before it succeeded. A failure stops the later steps, but work already done is
            // undone only if the caller rolls back the transaction.
            updateResult = DeleteNames(transaction, updateResult, originalNames, deletedIds);

            // insert the new names
            if (updateResult)
                updateResult = InsertNames(patientMasterId, transaction, updateResult, newNames);
            // update the updated names
            if (updateResult)
                updateResult = UpdateNames(transaction, updateResult, updatedNames);

            // True only when every delete, insert and update returned true.
            return updateResult;
        }

        /// <summary>
        /// Deletes the names that are being removed
        /// </summary>
        /// <param name="transaction">the transaction the work is being done in</param>
        /// <param name="updateResult">the current state of the update</param>
        /// <param name="originalNames">the original names of the patient master</param>
        /// <param name="deletedIds">the list of names that will be deleted</param>
        /// <returns>If the update succeeded or not</returns>
        private bool DeleteNames(SqlTransaction transaction, bool updateResult, List<PatientMasterName> originalNames, IEnumerable<int?> deletedIds)
        {
            // delete the deleted names
            foreach (int deletedId in deletedIds)
            {
                // The full stored record is looked up by id because the delete procedure is given
                // the whole object, not just its id.
                updateResult = Delete(originalNames.Find(result => result.PatientMasterNameId == deletedId), transaction);
                if (!updateResult)
                    break;
            }
            return updateResult;
        }

        /// <summary>
        /// Inserts the new names for a patient master
        /// </summary>
        /// <param name="patientMasterId">the id of the patient master that the names are being associated with</param>
        /// <param name="transaction">the transaction the work is being done in</param>
        /// <param name="updateResult">the current state of the update</param>
        /// <param name="newNames">the list of new names that are to be inserted</param>
        /// <returns>If the update succeeded or not</returns>
        private bool InsertNames(int patientMasterId, SqlTransaction transaction, bool updateResult, List<PatientMasterName> newNames)
        {
            // insert the new names
            foreach (PatientMasterName newName in newNames)
            {
                // The owning patient master id is set on each new name before insert, so names
                // passed in without it are still linked to this patient.
                newName.PatientMasterId = patientMasterId;
                updateResult = Insert(newName, transaction);
                if (!updateResult)
                    break;
            }
            return updateResult;
        }

        /// <summary>
        /// Handles the update of the names that are already associated with
        /// the patient master and have changes
        /// </summary>
        /// <param name="transaction">the transaction the work is being done in</param>
        /// <param name="updateResult">the current state of the update</param>
        /// <param name="updatedNames">the list of names that are to be updated</param>
        /// <returns>If the update succeeded or not</returns>
        private bool UpdateNames(SqlTransaction transaction, bool updateResult, List<PatientMasterName> updatedNames)
        {
            // update the updated names
            foreach (PatientMasterName updated in updatedNames)
            {
                // Each call uses the single-item Update overload, which runs
                // hips.PatientMasterNameUpdate for one row.
                updateResult = Update(updated, transaction);
                if (!updateResult)
                    break;
            }
            return updateResult;
        }
    }
}
