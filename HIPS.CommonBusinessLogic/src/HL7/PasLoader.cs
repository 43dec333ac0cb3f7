/*
 * Loads one HL7 patient administration message into the data store, then runs IHI work for the
 * patient it touched. Process works in two phases. Inside one SQL transaction it takes either the
 * merge path through MergeLoader or the normal path through PatientLinker, PatientLoader and
 * EpisodeLoader, and inserts the message log row, committing only if every step returns. Then,
 * with no transaction, it registers, revalidates or updates the patient's IHI and may check
 * whether a PCEHR exists. The message log carries the outcome and is marked Failed or Complete at
 * the end.
 */
using System;
using System.Data.SqlClient;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Exceptions;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Message;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using PatientMaster = HIPS.PcehrDataStore.Schemas.PatientMaster;

namespace HIPS.CommonBusinessLogic.HL7
{
    public class PasLoader : BaseDl
    {
        private readonly UserDetails user;

        public PasLoader(UserDetails user)
        {
            this.user = user;
        }

        /// <summary>
        /// Any failure is written to the message log before it is rethrown, and failures in the IHI
        /// phase are rethrown as IhiInfoException or IhiErrorException.
        /// </summary>
        public void Process(HL7GenericPasMessage message, HL7MessageLog messageLog)
        {
            Hospital hospital;
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            PatientMaster oldPatientMaster = null;

            var checkPhrUpdate = false;
            var demographicUpdateRequired = false;
            var mergeOperation = false;
            var mergeProcessed = false;

            var hl7MessageLogDl = new HL7MessageLogDl(user);
            var command = Command;
            try
            {
                // This transaction is handed to every loader below and to the log insert, and it
                // is committed only after all of them return.
                var transaction = command.Connection.BeginTransaction();
                command.Transaction = transaction;

                // extract the patient identifiers of interest
                CX statePatientId;
                CX mrn;
                ExtractPatientIdentifiers(message, out statePatientId, out mrn);
                // Set before any loading so that a failure logged in the catch still carries the
                // MRN.
                messageLog.HospitalPatientIdentifier = mrn.ID;

                // check if valid message check if it's a merge
                if (MergeLoader.CanProcess(message))
                {
                    var mergeLoader = new MergeLoader(user, transaction);
                    mergeOperation = mergeLoader.Process(message, mrn, statePatientId, out hospital, out patientMaster, out oldPatientMaster);
                    mergeProcessed = true;
                }
                else
                {
                    // The demographic flag comes back through the last out parameter (a hospital
                    // patient was created), while the return value tells whether the episode load
                    // created an episode.
                    checkPhrUpdate = ProcessNormalPasMessage(
                        message, messageLog, transaction, statePatientId, mrn, 
                        out hospital, out hospitalPatient, out patientMaster, out oldPatientMaster, out demographicUpdateRequired);
                }

                // A false Insert becomes an exception so that the catch rolls back everything done
                // above.
                if (! hl7MessageLogDl.Insert(messageLog, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError, hl7MessageLogDl.GetType().FullName));
                }

                transaction.Commit();
                command.Connection.Close();
            }
            catch (Exception mex)
            {
                if (command.Transaction != null)
                {
                    command.Transaction.Rollback();
                }
                command.Connection.Close();
                // Failures (information or other) are logged outside the rolled back transaction
                // with a null transaction, so the failure record survives the rollback.
                messageLog.FailureReason = mex.Message;
                messageLog.QueueStatusId = (int)QueueStatus.Failed;
                hl7MessageLogDl.Insert(messageLog, null);
                throw mex;
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }

            // NB - We are no longer in a valid transaction!!
            try
            {
                // One IHI action runs. Merge messages revalidate only when MergeLoader returned
                // true, for the surviving master and, if it has an ID, for the old one. Normal
                // messages register when there is no old master, revalidate when the hospital
                // patient was newly created, and otherwise pass the old and new masters to the
                // demographic update.
                if (mergeProcessed)
                {
                    if (mergeOperation)
                    {
                        var ihiValidation = new PatientIhiValidation();
                        ihiValidation.RevalidateIhi(patientMaster, hospital, user);

                        if (oldPatientMaster != null)
                        {
                            if (oldPatientMaster.PatientMasterId.HasValue)
                            {
                                ihiValidation.RevalidateIhi(oldPatientMaster, hospital, user);
                            }
                        }
                    }
                }
                else if (oldPatientMaster == null)
                {
                    var ihiRegistration = new PatientRegistration();
                    ihiRegistration.RegisterPatient(patientMaster, hospital, user, true);
                }
                else if (demographicUpdateRequired)
                {
                    var ihiValidation = new PatientIhiValidation();
                    ihiValidation.RevalidateIhi(patientMaster, hospital, user);
                }
                else
                {
                    var ihiDemographicUpdate = new PatientDemographicUpdate();
                    ihiDemographicUpdate.UpdatePatient(oldPatientMaster, patientMaster, hospital, user);
                }

                // The PCEHR check needs all of these: the normal path (the merge path leaves
                // checkPhrUpdate false), a created episode, an IHI, an existing hospital patient
                // and an old master. For example, a new visit for a known MRN whose master has an
                // IHI triggers it, but a first message for a new MRN does not, because its
                // hospital patient was just created.
                if (checkPhrUpdate)
                {
                    if (!string.IsNullOrEmpty(patientMaster.Ihi))
                    {
                        if (!demographicUpdateRequired)
                        {
                            if (oldPatientMaster != null)
                            {
                                var phrExists = new DoesPcehrExist();
                                phrExists.PcehrExists(null, hospital, patientMaster, user);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The log row was inserted by the committed transaction, so the failure is written
                // with Update and RetryCount rises by one, while the loaded data stays committed.
                messageLog.FailureReason = ex.Message;
                messageLog.QueueStatusId = (int)QueueStatus.Failed;
                messageLog.RetryCount += 1;
                hl7MessageLogDl.Update(messageLog, null);

                // These are matched by exact text: the five validation messages become
                // IhiInfoException, any other message becomes IhiErrorException, and only the
                // message text is kept.
                if (ex.Message == ValidIhiErrorsResource.InvalidCharactersInGivenName
                 || ex.Message == ValidIhiErrorsResource.InvalidCharactersInFamilyName
                 || ex.Message == ValidIhiErrorsResource.InvalidDvaFileNumber
                 || ex.Message == ValidIhiErrorsResource.InvalidMedicareCardNumber
                 || ex.Message == ValidIhiErrorsResource.RetiredIhiStatus)
                {
                    throw new IhiInfoException(ex.Message);
                }
                else
                {
                    throw new IhiErrorException(ex.Message);
                }
            }

            // we are done the message has been processed successfully
            messageLog.QueueStatusId = (int)QueueStatus.Complete;
            // A false Update throws even though the data and IHI work are already done.
            if (!hl7MessageLogDl.Update(messageLog, null))
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError, hl7MessageLogDl.GetType().FullName));
            }
        }

        /// <summary>
        /// The state patient ID is the PI-typed identifier and the MRN is the PT-typed one. With no
        /// PT entry, the first list entry is used as the MRN; it must exist with a non-blank ID,
        /// and only in this case is the ID padded.
        /// </summary>
        internal static void ExtractPatientIdentifiers(HL7GenericPasMessage message, out CX statePatientId, out CX mrn)
        {
            statePatientId = PatientLoader.IdentifierWithType(
                message.PatientIdentification.PatientIdentifierList,
                HIPS.HL7.Common.Enumerators.IdentifierTypeCode.PI, message.PatientIdentification.PatientID);
            mrn = PatientLoader.IdentifierWithType(
                message.PatientIdentification.PatientIdentifierList,
                HIPS.HL7.Common.Enumerators.IdentifierTypeCode.PT, null);
            if (mrn == null)
            {
                mrn = message.PatientIdentification.PatientIdentifierList[0];
                if (mrn == null || String.IsNullOrWhiteSpace(mrn.ID))
                {
                    throw new HL7MessageErrorException(ConstantsResource.NoMrnForPatient);
                }
                // This changes the CX held in the message itself, so later readers of the first
                // identifier see the padded ID.
                mrn.ID = MrnPadding.Pad (mrn.ID);
            }
        }

        /// <summary>
        /// Linking must come before Populate, which fills the hospital patient and master that
        /// linking yields and returns the old master; the episode load then runs against the same
        /// hospital patient.
        /// </summary>
        private bool ProcessNormalPasMessage(HL7GenericPasMessage message, HL7MessageLog messageLog, SqlTransaction transaction, CX statePatientId, CX mrn,
            out Hospital hospital, out HospitalPatient hospitalPatient, out PatientMaster patientMaster, out PatientMaster oldPatientMaster, 
            out bool hospitalPatientCreated)
        {
            // creates all the prerequisites
            var patientLoader = new PatientLoader(user, transaction);

            //object has not been found do normal path to create all the parts
            var patientLinker = new PatientLinker(user, transaction);
            patientLinker.FindAndLinkPatient(mrn, statePatientId, out hospital, out hospitalPatient, out patientMaster);
            // A hospital patient with no ID was built by the linker and not yet saved; the out
            // parameter reports that to the caller beside the episode result.
            hospitalPatientCreated = !hospitalPatient.PatientId.HasValue;

            // heavy lifting done here
            patientLoader.Populate(message.PatientIdentification, hospital, hospitalPatient, patientMaster, out oldPatientMaster);
            messageLog.HospitalID = hospital.HospitalId;

            var episodeCreated = false;
            // Messages with no visit segment never report a created episode.
            if (message.PatientVisit != null)
            {
                var episodeLoader = new EpisodeLoader(user, transaction);
                episodeLoader.Load(hospitalPatient, message, out episodeCreated);
            }

            return episodeCreated;
        }
    }
}
