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
    /// DataLayer for updating PatientMaster Details with an IHI
    /// </summary>
    public class PatientMasterIhiDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMasterIhiDl"/> class.
        /// </summary>
        /// <param name="user">User Details Object</param>
        public PatientMasterIhiDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets the PatientMasterIhi Details.
        /// </summary>
        /// <param name="patientMasterID">PatientMasterID</param>
        /// <param name="healthProviderOrganisationNetworkId">Health Provider Organisation Network Identifier</param>
        /// <param name="item">The Parameter item should hold the values brought in from the database based on the primary key instance variables selected</param>
        /// <returns>Return True if the Get operation for the corresponding  PatientMasterIhi detail is successful else returns false.</returns>
        public bool Get(int patientMasterID, int healthProviderOrganisationNetworkId, out PatientMasterIhi item)
        {
            item = new PatientMasterIhi();
            bool result = false;
            try
            {
                using (var command = base.GetSqlCommand("hips.PatientMasterIhiGet"))
                {
                    command.Parameters.Add(new SqlParameter("@PatientMasterId", patientMasterID));
                    command.Parameters.Add(new SqlParameter("@HealthProviderOrganisationNetworkId", healthProviderOrganisationNetworkId));
                    result = DataAccessBase.PopulateBusinessObject(command.ExecuteReader(), item);
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a false result can mean either no row or a
                // failed read.
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePatientMasterIhiGet, ex, this.User, LogMessage.ErrorMessagePatientMasterIhiGet);
            }

            return result;
        }

        /// <summary>
        /// Gets all the PatientMasterIhi Details with the status set
        /// </summary>
        /// <param name="ihiStatus">IHI Status</param>
        /// <param name="healthProviderOrganisationNetworkId">Health Provider Organisation Network Identifier</param>
        /// <param name="transaction">Transaction</param>
        /// <returns>The list of PatientMasterIhi details with the given status, empty if none were found or the operation failed.</returns>
        public List<PatientMasterIhi> GetAll(IhiStatus ihiStatus, int healthProviderOrganisationNetworkId, SqlTransaction transaction = null)
        {
            List<PatientMasterIhi> result = new List<PatientMasterIhi>();
            try
            {
                using (var command = base.GetSqlCommand("hips.PatientMasterIhiGet", transaction))
                {
                    AddIntParameter("@IhiStatusId", (int)ihiStatus, command);
                    AddIntParameter("@HealthProviderOrganisationNetworkId", healthProviderOrganisationNetworkId, command);
                    result = DataAccessBase.GetPopulatedBusinessList<PatientMasterIhi>(command.ExecuteReader());
                    // Only a connection this method owns is closed. A caller's transaction keeps
                    // its connection open.
                    if (transaction == null)
                    {
                        command.Connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(ConstantsResource.ErrorMessagePatientMasterIhiGetAll, ihiStatus);
                EventLogger.WriteLog(message, ex, this.User, LogMessage.ErrorMessagePatientMasterIhiGetAll);
            }

            return result;
        }

        /// <summary>
        /// Updates the PatientMasterIhi object for the given patient.
        /// </summary>
        /// <param name="newItem">Item that holds the patientmaster ihi record</param>
        /// <param name="transaction">Transaction</param>
        /// <returns>Returns True if the insert or update succeeds, otherwise false</returns>
        public bool Update(PatientMasterIhi newItem, SqlTransaction transaction = null)
        {
            bool result;
            PatientMasterIhi oldItem;
            // Get also reports false when the query fails, so a read error is treated as a missing
            // row and leads to an insert.
            if (!this.Get(newItem.PatientMasterId.Value, newItem.HealthProviderOrganisationNetworkId.Value, out oldItem))
            {
                oldItem = null;
            }

            // This can write alert rows and change newItem before anything is saved. The alerts
            // use the caller's transaction, or none, and never the transaction opened below.
            this.RemoveUnusedIhi(newItem, oldItem, transaction);
            // Computed before the update runs. RemoveUnusedIhi may already have rewritten the Ihi
            // and status of newItem, so the comparison is against the adjusted values.
            bool updateHistory = oldItem != null && (oldItem.Ihi != newItem.Ihi || oldItem.IhiRecordStatusId != newItem.IhiRecordStatusId || oldItem.IhiStatusId != newItem.IhiStatusId);
            if (oldItem == null)
            {
                using (var command = base.GetSqlCommand("[hips].[PatientMasterIhiInsert]", transaction))
                {
                    result = base.Insert(newItem, command);
                }
            }
            else
            {
                // The transaction is committed and the connection closed here only when this
                // method opened the transaction. A transaction passed in by the caller is left
                // open for the caller to finish.
                bool transactionNotOpenBeforeCall = transaction == null;
                using (var command = base.GetSqlCommand("[hips].[PatientMasterIhiUpdate]", transaction))
                {
                    try
                    {
                        if (transactionNotOpenBeforeCall)
                        {
                            transaction = command.Connection.BeginTransaction();
                            command.Transaction = transaction;
                        }

                        // The stored DateModified is carried onto the new item, so the update
                        // procedure receives the value it last wrote.
                        newItem.DateModified = oldItem.DateModified;
                        result = base.Update(newItem, command);
                        if (result)
                        {
                            // The history row stores the values from before the change. It is
                            // written only when the Ihi, record status or status changed.
                            result = this.InsertHistory(newItem.PatientMasterId.Value, oldItem.Ihi, oldItem.IhiRecordStatusId, oldItem.IhiStatusId, result, updateHistory, newItem.HealthProviderOrganisationNetworkId.GetValueOrDefault(), transaction);
                        }

                        if (result)
                        {
                            if (transactionNotOpenBeforeCall)
                            {
                                transaction.Commit();
                                command.Connection.Close();
                            }
                        }
                        else
                        {
                            // On failure the transaction is rolled back even if the caller
                            // supplied it, so the caller's earlier work is undone too.
                            transaction.Rollback();
                            command.Connection.Close();
                        }

                        return result;
                    }
                    catch (Exception ex)
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }

                        command.Connection.Close();
                        EventLogger.WriteLog(ConstantsResource.ErrorPatientMasterInsert, ex, this.User, LogMessage.ErrorPatientMasterInsert);
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets number of duplicate patients with the same details
        /// </summary>
        /// <param name="newItem">The IHI</param>
        /// <param name="transaction">A Database Transaction</param>
        /// <returns>Returns the number of patient that may be duplicates</returns>
        private int GetPossibleDuplicatePatients(PatientMasterIhi newItem, SqlTransaction transaction)
        {
            if (!string.IsNullOrEmpty(newItem.Ihi))
            {
                try
                {
                    using (var command = base.GetSqlCommand("hips.IhiDuplicatePatientCount", transaction))
                    {
                        // Unlike the other parameters, this name has no "@" prefix.
                        AddIntParameter("PatientMasterId", newItem.PatientMasterId, command);
                        AddStringParameter("@LastName", newItem.RegisteredFamilyName, command);
                        AddStringParameter("@FirstNames", newItem.RegisteredGivenName, command);
                        AddStringParameter("@MedicareNumber", newItem.MedicareNumber, command);
                        AddStringParameter("@MedicareIrn", newItem.MedicareNumberSequence, command);
                        AddStringParameter("@DvaNumber", newItem.DvaNumber, command);
                        AddDateParameter("@DateOfBirth", newItem.DateOfBirth, command);
                        // A null scalar would make ToString throw. The exception is logged and
                        // rethrown, which aborts RemoveUnusedIhi.
                        int count = int.Parse(command.ExecuteScalar().ToString());
                        if (transaction == null)
                        {
                            command.Connection.Close();
                        }

                        return count;
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.WriteLog(string.Format(ConstantsResource.ErrorDuplicatePatientCheck, newItem.Ihi), ex, this.User, LogMessage.ErrorDuplicatePatientCheck);
                    throw new Exception(string.Format(ConstantsResource.ErrorDuplicatePatientCheck, newItem.Ihi), ex);
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets the number of times the ihi is used by other patients.
        /// </summary>
        /// <param name="newItem">The IHI</param>
        /// <param name="transaction">A Database Transaction</param>
        /// <returns>Returns the number of times the patient is in the patient master</returns>
        private int GetTimesIhiUsed(PatientMasterIhi newItem, SqlTransaction transaction)
        {
            if (!string.IsNullOrEmpty(newItem.Ihi))
            {
                try
                {
                    using (var command = base.GetSqlCommand("hips.IhiUsageCount", transaction))
                    {
                        AddIntParameter("@PatientMasterId", newItem.PatientMasterId, command);
                        AddStringParameter("@Ihi", newItem.Ihi, command);
                        AddIntParameter("@HealthProviderOrganisationNetworkId", newItem.HealthProviderOrganisationNetworkId, command);
                        int result = int.Parse(command.ExecuteScalar().ToString());
                        if (transaction == null)
                        {
                            command.Connection.Close();
                        }

                        return result;
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.WriteLog(string.Format(ConstantsResource.ErrorPatientMasterIhiCount, newItem.Ihi), ex, this.User, LogMessage.ErrorPatientMasterIhiCount);
                    throw new Exception(string.Format(ConstantsResource.ErrorPatientMasterIhiCount, newItem.Ihi), ex);
                }
            }

            // With no IHI the usage check is skipped and logged, and zero is returned so that no
            // alert is raised.
            EventLogger.WriteLog(ConstantsResource.InfoDuplicateIhiCheckNotPerformed, null, this.User, LogMessage.InfoDuplicateIhiCheckNotPerformed);
            return 0;
        }

        /// <summary>
        /// Inserts the History of the PatientMasterIhi Change
        /// </summary>
        /// <param name="patientMasterId">PatientMasterId</param>
        /// <param name="ihi">IHI</param>
        /// <param name="ihiRecordStatusId">Record status</param>
        /// <param name="ihiStatusId">IHI Status</param>
        /// <param name="updateResult">True if strict equal to true if the the it is necessary to insert into the PatientMasterIhi table</param>
        /// <param name="updateHistory">True if the the it is necessary to insert the History into PatientMasterIhiHistory table</param>
        /// <param name="healthProviderOrganisationNetworkId">Healthprovider Organisation Network Id</param>
        /// <param name="transaction">A Database Transaction</param>
        /// <returns>Returns true if strict equal to true if the History is successfully updated or if the if the PatientMasterIhi does not need updating otherwise false</returns>
        private bool InsertHistory(int patientMasterId, string ihi, int ihiRecordStatusId, int ihiStatusId, bool updateResult, bool updateHistory, int healthProviderOrganisationNetworkId, SqlTransaction transaction)
        {
            // A failed update passes false straight through, and an unchanged record returns true
            // with no history written.
            if (updateResult && updateHistory)
            {
                PatientMasterIhiHistory history = new PatientMasterIhiHistory();
                using (var command = base.GetSqlCommand("hips.PatientMasterIhiHistoryInsert", transaction))
                {
                    history.PatientMasterID = patientMasterId;
                    history.Ihi = ihi;
                    history.IhiRecordStatusId = ihiRecordStatusId;
                    history.IhiStatusId = ihiStatusId;
                    history.HealthProviderOrganisationNetworkId = healthProviderOrganisationNetworkId;
                    updateResult = base.Insert(history, command);
                }
            }

            return updateResult;
        }

        /// <summary>
        /// Checks the Medicare and update the IHI status and Identifier
        /// </summary>
        /// <param name="newItem">The new PatientMasterIhi.</param>
        /// <param name="oldItem">The existing PatientMasterIhi</param>
        /// <param name="transaction">A Database Transaction</param>
        private void RemoveUnusedIhi(PatientMasterIhi newItem, PatientMasterIhi oldItem, SqlTransaction transaction)
        {
            // No IHI, then this code does not need to do anything.
            if (string.IsNullOrEmpty(newItem.Ihi))
            {
                return;
            }

            // Check if previous exist and that the IHI has changed.
            if (oldItem != null && newItem.Ihi != oldItem.Ihi && !string.IsNullOrEmpty(oldItem.Ihi))
            {
                // If there is a new IHI, then keep it and do not put the Old IHI into USK status.
                if (newItem.IhiStatusId != (int)IhiStatus.Resolved)
                {
                    // Because the IHI is restored here, the usage and duplicate counts below are
                    // run against the old IHI, not the incoming one.
                    newItem.Ihi = oldItem.Ihi;
                    newItem.IhiStatusId = (int)IhiStatus.MergeConflict;
                }
            }

            // Check for additional alerts to note this person may be different.
            IhiLookupAlertDl alertDl = new IhiLookupAlertDl();

            // Check that this IHI is the only EHR record using this IHI.
            int timesIhiUsed = this.GetTimesIhiUsed(newItem, transaction);

            // If this IHI is used more than once, add an Alert.
            if (timesIhiUsed > 0)
            {
                // Being used by another patient overrides whatever status came in, but the
                // duplicate-patient check below runs afterwards and can override it again.
                newItem.IhiStatusId = (int)IhiStatus.DuplicateIhi;
            }

            // Check if there is a duplicate patient based on a range of fields.
            int duplicatePatients = this.GetPossibleDuplicatePatients(newItem, transaction);
            // Order matters: this check runs last, so PossibleDuplicateIndividual wins over the
            // multiple-record status set above.
            if (duplicatePatients > 0)
            {
                newItem.IhiStatusId = (int)IhiStatus.DuplicatePatient;
            }

            string alert = string.Empty;

            // Check the status of the request IHI. (Status from PProvider - Not DoCA as the response is handled by the middleware)
            switch (newItem.IhiStatusId)
            {
                case (int)IhiStatus.DuplicatePatient:
                    {
                        alertDl.Insert(new IhiLookupAlert(newItem.PatientMasterId.Value, ConstantsResource.AlertPossibleDuplicatePatient, newItem.Request, newItem.Response), transaction);
                        newItem.UsableIhi = null;
                        break;
                    }

                case (int)IhiStatus.Expired:
                case (int)IhiStatus.Retired:
                case (int)IhiStatus.DuplicateIhi:
                    {
                        alert = string.Format(ConstantsResource.AlertIhiStatusChanged, ((IhiStatus)newItem.IhiStatusId).ToString());
                        alertDl.Insert(new IhiLookupAlert(newItem.PatientMasterId.Value, alert, newItem.Request, newItem.Response), transaction);
                        newItem.UsableIhi = newItem.Ihi;
                        break;
                    }

                case (int)IhiStatus.DemographicMismatch:
                    {
                        alert = string.Format(ConstantsResource.AlertIhiStatusChanged, ((IhiStatus)newItem.IhiStatusId).ToString());
                        alertDl.Insert(new IhiLookupAlert(newItem.PatientMasterId.Value, alert, newItem.Request, newItem.Response), transaction);
                        newItem.UsableIhi = null;
                        break;
                    }

                case (int)IhiStatus.Resolved:
                    {
                        alertDl.Insert(new IhiLookupAlert(newItem.PatientMasterId.Value, ConstantsResource.AlertIhiStatusNowResolved, newItem.Request, newItem.Response), transaction);
                        // Setting the old item to Resolved changes only the in-memory copy. Update
                        // still writes the history row from oldItem, so that row records Resolved.
                        if (oldItem != null)
                        {
                            oldItem.IhiStatusId = (int)IhiStatus.Resolved;
                        }

                        // For a Resolved status with an unknown record status, the old IHI
                        // is put back. With no previous record the IHI becomes null, and the
                        // record-status switch below then raises an alert and clears UsableIhi.
                        if (newItem.IhiRecordStatusId == (int)IhiRecordStatus.Unknown)
                        {
                            newItem.IhiStatusId = (int)IhiStatus.MergeConflict;
                            newItem.Ihi = oldItem == null ? null : oldItem.Ihi;
                        }
                        else
                        {
                            newItem.IhiStatusId = (int)IhiStatus.Active;
                        }
                        
                        newItem.UsableIhi = newItem.Ihi;
                        break;
                    }

                case (int)IhiStatus.Active:
                        {
                            newItem.UsableIhi = newItem.Ihi;
                            break;
                        }

                case (int)IhiStatus.Deceased:
                        {
                            alertDl.Insert(new IhiLookupAlert(newItem.PatientMasterId.Value, ConstantsResource.AlertIhiStatusNowDeceased, newItem.Request, newItem.Response), transaction);
                            newItem.UsableIhi = newItem.Ihi;
                            break;
                        }

                case (int)IhiStatus.Unknown:
                        {
                            break;
                        }
            }

            // Check the Record Status, should not be corrected unless alerted of change.
            switch (newItem.IhiRecordStatusId)
            {
                case (int)IhiRecordStatus.Provisional:
                case (int)IhiRecordStatus.Unverified:
                    {
                        alert = string.Format(ConstantsResource.AlertIhiRecordStatusChanged, ((IhiRecordStatus)newItem.IhiRecordStatusId).ToString());
                        alertDl.Insert(new IhiLookupAlert(newItem.PatientMasterId.Value, alert, newItem.Request, newItem.Response), transaction);
                        newItem.Ihi = null;
                        newItem.UsableIhi = null;
                        break;
                    }

                case (int)IhiRecordStatus.Unknown:
                    {
                        alert = string.Format(ConstantsResource.AlertIhiRecordStatusChanged, ((IhiRecordStatus)newItem.IhiRecordStatusId).ToString());
                        alertDl.Insert(new IhiLookupAlert(newItem.PatientMasterId.Value, alert, newItem.Request, newItem.Response), transaction);
                        newItem.UsableIhi = null;
                        break;
                    }

                case (int)IhiRecordStatus.Verified:
                     {
                        newItem.UsableIhi = newItem.Ihi;
                        break;
                     }
            }
        }
    }
}
