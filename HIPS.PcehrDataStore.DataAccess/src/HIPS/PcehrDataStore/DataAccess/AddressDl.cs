/*
 * Reads and writes patient addresses through stored procedures, and brings a patient's stored
 * address set in line with a supplied list. Single-row Get, Insert, Update and Delete each build a
 * command from BaseDl and pass it to the matching base helper. The list Update reads the stored
 * addresses, deletes those missing from the supplied list, inserts new ones together with a
 * patient link row, then updates the rest, stopping at the first failure. An optional
 * SqlTransaction is passed through these steps so a caller can group the changes.
 */
using HIPS.PcehrDataStore.DataAccess;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using System.Linq;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrDataStore.DataAccess
{
    public class AddressDl : BaseDl
    {
        /// <summary>
        /// Errors are logged rather than thrown, so a failed read returns a new, unpopulated
        /// Address instead of null.
        /// </summary>
        public Address Get(int addressId)
        {
            var retVal = new Address();

            try
            {
                using (var command = base.GetSqlCommand("hips.AddressGet"))
                {
                    command.Parameters.Add(new SqlParameter("@AddressId", addressId));
                    
                    PopulateBusinessObject(command.ExecuteReader(), retVal);

                    command.Connection.Close();
                }
            }
            catch(Exception e)
            {
                HIPS.Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorMessageAddressGet, e, User, LogMessage.Error);
            }

            return retVal;
        }

        /// <summary>
        /// Discards the success flag, so callers get an empty list both for a patient with no
        /// addresses and for a failed read.
        /// </summary>
        public List<Address> GetAllByPatient(int patientMasterId, SqlTransaction transaction = null)
        {
            bool readSucceeded;
            return GetAllByPatient(patientMasterId, transaction, out readSucceeded);
        }

        private List<Address> GetAllByPatient(int patientMasterId, SqlTransaction transaction, out bool readSucceeded)
        {
            readSucceeded = false;
            var retVal = new List<Address>();

            try
            {
                using (var command = base.GetSqlCommand("hips.AddressByPatientList", transaction))
                {
                    command.Parameters.Add(new SqlParameter("@PatientMasterId", patientMasterId));
                    retVal = GetPopulatedBusinessList<Address>(command.ExecuteReader());
                    // Set only after the reader has been consumed into the list, so a failure
                    // while reading leaves it false.
                    readSucceeded = true;

                    // With a transaction the connection belongs to it and must stay open for later
                    // commands in that transaction.
                    if (transaction == null)
                    {
                        command.Connection.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged and an empty list is returned; readSucceeded stays false so
                // that Update can tell a database failure from a patient with no addresses.
                HIPS.Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorMessageAddress, e, User, LogMessage.Debug);
            }

            return retVal;
        }

        public bool Update(Address episode, SqlTransaction transaction = null)
        {
            using (var command = base.GetSqlCommand("hips.AddressUpdate", transaction))
            {
                return base.Update(episode, command);
            }
        }

        public bool Insert(Address item, SqlTransaction transaction = null)
        {
            using (var command = GetSqlCommand("hips.AddressInsert", transaction))
            {
                return base.Insert(item, command);
            }
        }

        public bool Delete(Address item, SqlTransaction transaction = null)
        {
            using (var command = GetSqlCommand("hips.AddressDelete", transaction))
            {
                return base.Delete(item, command);
            }
        }

        /// <summary>
        /// Example: stored ids {1,2,3}, supplied addresses with ids 2 and 3 plus one without an id;
        /// id 1 is deleted, the new one inserted and linked, then 2 and 3 updated. An empty list
        /// returns true without reading the database, so it never removes stored addresses.
        /// </summary>
        public bool Update(List<Address> addresses, int patientMasterId, SqlTransaction transaction = null)
        {
            if (addresses.Count == 0)
            {
                return true;
            }
            //Find deletes => pull from the database
            bool updateResult = true;

            bool readSucceeded;
            var originalAddresses = GetAllByPatient(patientMasterId, transaction, out readSucceeded);
            // Without this check a failed read would look like an empty stored set, and no
            // deletions would be found.
            if (!readSucceeded)
            {
                return false;
            }

            // An address with no AddressId has not been stored yet; every other supplied address
            // is treated as an update.
            var newAddresses = addresses.FindAll(address => !address.AddressId.HasValue);
            var modifiedAddresses = addresses.FindAll(address => address.AddressId.HasValue);

            var originalIds = from result in originalAddresses select result.AddressId;
            var modifiedIds = from result in addresses select result.AddressId;

            var newIds = from result in newAddresses select result.AddressId;

            // Set difference on nullable ids, evaluated lazily when DeleteAddresses enumerates it;
            // duplicates appear once.
            var deletedIds = originalIds.Except(modifiedIds);

            // Each later stage runs only if the earlier ones succeeded; a false result does not
            // undo earlier steps unless the caller rolls back the shared transaction.
            updateResult = DeleteAddresses(transaction, updateResult, originalAddresses, deletedIds);

            if (updateResult)
            {
                updateResult = InsertAddresses(patientMasterId, transaction, updateResult, newAddresses);
            }

            if (updateResult)
            {
                updateResult = UpdateAddresses(patientMasterId, transaction, updateResult, modifiedAddresses);
            }

            return updateResult;
        }

        /// <summary>
        /// Relies on Insert having filled in AddressId on the item before the link row is written;
        /// the loop ends at the first failed insert or link.
        /// </summary>
        private bool InsertAddresses(int patientMasterId, SqlTransaction transaction, bool updateResult, List<Address> newAddresses)
        {
            foreach (Address newAddress in newAddresses)
            {
                updateResult = Insert(newAddress, transaction);

                if (updateResult)
                { 
                    updateResult = InsertPatientLink(patientMasterId, newAddress.AddressId.Value, transaction);
                }

                if (!updateResult)
                {
                    break;
                }
            }

            return updateResult;
        }

        /// <summary>
        /// The incoming updateResult is returned unchanged when there is nothing to delete. Each id
        /// is looked up in the stored list so Delete receives the stored record.
        /// </summary>
        private bool DeleteAddresses(SqlTransaction transaction, bool updateResult, List<Address> originalAddresses, IEnumerable<int?> deletedIds)
        {
            foreach (int? deletedIdValue in deletedIds)
            {
                int deletedId = deletedIdValue.Value;
                updateResult = Delete(originalAddresses.Find(result => result.AddressId == deletedId), transaction);

                if (!updateResult)
                {
                    break;
                }
            }

            return updateResult;
        }

        /// <summary>
        /// Goes through the single-item Update overload for each address and ends at the first one
        /// that fails.
        /// </summary>
        private bool UpdateAddresses(int patientMasterId, SqlTransaction transaction, bool updateResult, List<Address> modifiedAddresses)
        {
            foreach (Address modifiedAddress in modifiedAddresses)
            {
                updateResult = Update(modifiedAddress, transaction);

                if (!updateResult)
                {
                    break;
                }
            }

            return updateResult;
        }

        /// <summary>
        /// The link row ties an address to a patient master record.
        /// </summary>
        public bool InsertPatientLink(int patientMasterId, int addressId, SqlTransaction transaction)
        {
            using (var command = base.GetSqlCommand("hips.PatientMasterAddressInsert", transaction))
            {
                var patientAddressLink = new PatientMasterAddress(patientMasterId, addressId);
                return base.Insert<PatientMasterAddress>(patientAddressLink, command);
            }
        }

        /// <summary>
        /// Removes only the patient-to-address link row built from the two ids.
        /// </summary>
        public bool DeletePatientLink(int patientMasterId, int addressId, SqlTransaction transaction)
        {
            using (var command = base.GetSqlCommand("hips.PatientMasterAddressDelete", transaction))
            {
                var patientAddressLink = new PatientMasterAddress(patientMasterId, addressId);
                return base.Delete(patientAddressLink, command);
            }
        }
    }
}
