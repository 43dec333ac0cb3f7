using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrDataStore.Schemas.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Handles the database interaction for the contact details of the patient masters.
    /// </summary>
    public class ContactDl : BaseDl
    {
        /// <summary>
        /// Gets the contacts of a patient master.
        /// </summary>
        /// <param name="patientMasterId">The patient master.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>The contacts; an empty list when there are none or the read failed.</returns>
        public List<Contact> GetAllByPatient(int patientMasterId, SqlTransaction transaction = null)
        {
            List<Contact> result = new List<Contact>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.ContactByPatientList", transaction))
                {
                    AddIntParameter("@PatientMasterId", patientMasterId, command);
                    result = GetPopulatedBusinessList<Contact>(command.ExecuteReader());
                    if (transaction == null)
                    {
                        command.Connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorContactGetAllByPatient, ex, User, LogMessage.ErrorContactGetAllByPatient);
            }

            return result;
        }

        /// <summary>
        /// Stores the contacts of a patient master as the list now stands: stored contacts missing
        /// from the list are deleted, contacts without a key are inserted and the others updated.
        /// An empty list leaves the stored contacts as they are.
        /// </summary>
        /// <param name="contacts">The contacts.</param>
        /// <param name="patientMasterId">The patient master.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when every contact was stored.</returns>
        public bool Update(List<Contact> contacts, int patientMasterId, SqlTransaction transaction = null)
        {
            if (contacts.Count == 0)
            {
                return true;
            }

            var keptIds = contacts.Select(c => c.ContactId).ToList();
            foreach (Contact deleted in GetAllByPatient(patientMasterId, transaction).Where(c => !keptIds.Contains(c.ContactId)))
            {
                using (SqlCommand command = GetSqlCommand("hips.ContactDelete", transaction))
                {
                    if (!Delete(deleted, command))
                    {
                        return false;
                    }
                }
            }

            foreach (Contact contact in contacts)
            {
                bool isNew = !contact.ContactId.HasValue;
                using (SqlCommand command = GetSqlCommand(isNew ? "hips.ContactInsert" : "hips.ContactUpdate", transaction))
                {
                    AddIntParameter("@PatientMasterId", patientMasterId, command);
                    if (!(isNew ? Insert(contact, command) : Update(contact, command)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
