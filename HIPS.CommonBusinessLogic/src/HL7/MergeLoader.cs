/*
 * Applies HL7 merge and move events to stored patient data, inside a SQL transaction the caller
 * supplies. Process first resolves the hospital from the MRN's assigning authority. It then
 * dispatches on the trigger event to one handler, which re-points state patient IDs, hospital
 * patient records, episodes or documents from one patient master or episode to another. Every
 * handler shares the User and transaction fields, and the writes shown pass that transaction.
 * Records that cannot be found raise an info exception, and failed writes raise an error
 * exception. The boolean result and out values tell the caller whether patient masters were
 * affected and which ones remain.
 */
#region

using System;
using System.Data.SqlClient;
using System.Linq;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Exceptions;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Enumerators;
using HIPS.CommonSchemas.Extensions;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Message;
using HIPS.PcehrDataStore.Schemas;

#endregion

namespace HIPS.CommonBusinessLogic.HL7
{
    public class MergeLoader
    {
        /// <summary>
        /// Owned by the caller; this class passes it to data access writes, PatientLinker and
        /// PatientLoader but never commits or rolls it back.
        /// </summary>
        private SqlTransaction transaction;

        /// <summary>
        /// A new array is built on each access. CanProcess filters against it, and Process has a
        /// branch for each entry, so the two must be kept in step when an event is added.
        /// </summary>
        private static string[] SupportedTriggerEvents
        {
            get
            {
                return new[]
                {
                    TriggerEventResource.MergeEnterpriseNumbers,
                    TriggerEventResource.MergeMrns,
                    TriggerEventResource.MergeVisitNumbers,
                    TriggerEventResource.MoveMrnToEnterpriseNumber,
                    TriggerEventResource.MoveVisitInformation,
                    TriggerEventResource.MoveVisitToAnotherPatient
                };
            }
        }

        private UserDetails User { get; set; }

        public MergeLoader(UserDetails user, SqlTransaction transaction)
        {
            User = user;
            this.transaction = transaction;
        }

        /// <summary>
        /// Returns true only for the six merge and move trigger events. Callers should check this
        /// before Process, which throws for any other event.
        /// </summary>
        internal static bool CanProcess(HL7GenericPasMessage message)
        {
            return SupportedTriggerEvents.Contains(message.MessageHeader.MessageType.triggerevent);
        }

        /// <summary>
        /// Returns true when the event can change patient masters (enterprise merge, MRN merge, MRN
        /// move). It returns false for the visit events, whose out values are all null.
        /// </summary>
        internal bool Process(HL7GenericPasMessage message, CX mrn, CX statePatientId, out Hospital hospital,
            out PatientMaster patientMaster, out PatientMaster oldPatientMaster)
        {
            // Runs before dispatch, so every event needs an MRN with an assigning authority that
            // maps to a known hospital, even the visit events that later set hospital to null.
            hospital = FindHospital(mrn);

            var triggerEvent = message.MessageHeader.MessageType.triggerevent;

            if (triggerEvent == TriggerEventResource.MergeEnterpriseNumbers)
            {
                MergeEnterpriseNumbers(message, statePatientId, hospital, out patientMaster);
                // An enterprise merge reports only the surviving master; the prior one is merged
                // into it or re-keyed as it.
                oldPatientMaster = null;
                return true;
            }
            if (triggerEvent == TriggerEventResource.MergeMrns)
            {
                MergeMrns(message, mrn, statePatientId, out patientMaster, out oldPatientMaster);
                return true;
            }
            if (triggerEvent == TriggerEventResource.MergeVisitNumbers)
            {
                MergeVisitNumbers(message, mrn, statePatientId);
                // Visit-level events report no patient masters, so all out values are cleared and
                // false tells the caller there are none to act on.
                patientMaster = null;
                oldPatientMaster = null;
                hospital = null;
                return false;
            }
            if (triggerEvent == TriggerEventResource.MoveMrnToEnterpriseNumber)
            {
                MoveMrnToEnterpriseNumber(message, mrn, statePatientId, hospital, out patientMaster, out oldPatientMaster);
                return true;
            }
            if (triggerEvent == TriggerEventResource.MoveVisitInformation ||
                triggerEvent == TriggerEventResource.MoveVisitToAnotherPatient)
            {
                MoveVisitNumber(message, mrn, statePatientId);
                patientMaster = null;
                oldPatientMaster = null;
                hospital = null;
                return false;
            }

            // Reached only if SupportedTriggerEvents and the branches above drift apart.
            throw new HL7MessageErrorException(string.Format(ConstantsResource.Unhandled_HL7_Message_Type,
                triggerEvent));
        }

        /// <summary>
        /// Prefers the prior visit number from the merge segment and falls back to the current
        /// visit number from the visit segment. It throws when neither segment carries one.
        /// </summary>
        private static string ExtractVisitNumberForMoveVisit(HL7GenericPasMessage message)
        {
            if (message.MergeInformation != null && message.MergeInformation.PriorVisitNumber != null)
            {
                return message.MergeInformation.PriorVisitNumber.ID;
            }

            if (message.PatientVisit != null && message.PatientVisit.VisitNumber != null)
            {
                return message.PatientVisit.VisitNumber.ID;
            }

            throw new HL7MessageErrorException(string.Format(ConstantsResource.NoVisitNumberForEpisode));
        }

        /// <summary>
        /// Looks the hospital up by the MRN assigning authority's namespace ID within the patient
        /// administration system code system. For example, an MRN whose assigning authority
        /// namespace is "ABC" finds the hospital coded ABC in that system. A missing MRN or an
        /// unknown code throws an error exception.
        /// </summary>
        private static Hospital FindHospital(CX mrn)
        {
            if (mrn == null || mrn.assigningauthority == null)
            {
                throw new HL7MessageErrorException(ConstantsResource.NoMrnForPatient);
            }

            var hospitalCode = mrn.assigningauthority.namespaceID;
            var hospitalCodeSystem = ConstantsResource.PatientAdministrationSystemHospitalCodeSystem;

            var source = HospitalSingleton.Value.Find(hospitalCode, hospitalCodeSystem);

            if (source == null)
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.CannotFindHospital, hospitalCode,
                    hospitalCodeSystem));
            }

            return source;
        }

        /// <summary>
        /// Looks up the survivor (the current state patient ID) and the prior master, then takes
        /// one of four cases. When neither exists, it throws an info exception. When only the prior
        /// master exists, it is re-keyed to the current ID and becomes the survivor. When only the
        /// survivor exists, it throws an info exception. When both exist, the data access Merge
        /// combines the prior master into the survivor.
        /// </summary>
        private void MergeEnterpriseNumbers(HL7GenericPasMessage message, CX statePatientId, Hospital hospital,
            out PatientMaster patientMaster)
        {
            var patientAccess = new PatientAccess(User);

            PatientMaster fromPatientMaster;
            var priorId = message.MergeInformation.PriorPatientID.ID;
            var currentId = statePatientId.ID;

            // Both lookups are scoped to the hospital's health provider organisation network, so
            // the same state patient ID in another network is not matched.
            patientAccess.PatientMasterDataAccess.GetByStatePatientId(currentId, hospital.HealthProviderOrganisationNetworkId,
                out patientMaster);
            patientAccess.PatientMasterDataAccess.GetByStatePatientId(priorId, hospital.HealthProviderOrganisationNetworkId,
                out fromPatientMaster);

            // A master whose PatientMasterId is null counts as not found.
            if (patientMaster == null || patientMaster.PatientMasterId == null)
            {
                if (fromPatientMaster == null || fromPatientMaster.PatientMasterId == null)
                {
                    throw new HL7MessageInfoException(string.Format(ConstantsResource.EnterpriseMergeNeitherFound, priorId, currentId));
                }

                fromPatientMaster.StatePatientId = statePatientId.ID;
                if (!patientAccess.PatientMasterDataAccess.Update(fromPatientMaster, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.EnterpriseMergeToNewIdFailed, priorId, currentId));
                }
                patientMaster = fromPatientMaster;
            }
            else
            {
                if (fromPatientMaster == null || fromPatientMaster.PatientMasterId == null)
                {
                    throw new HL7MessageInfoException(string.Format(ConstantsResource.EnterpriseMergeOnlySurvivorFound, priorId, currentId));
                }

                if (!patientAccess.PatientMasterDataAccess.Merge(fromPatientMaster, patientMaster,
                    hospital.HealthProviderOrganisationNetworkId, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.EnterpriseMergeFailed, priorId, currentId));
                }
            }
        }

        /// <summary>
        /// Takes the prior MRN from the merge segment's prior identifier list. If the destination
        /// MRN has no stored hospital patient, the source record is simply renamed to it. Otherwise
        /// PerformMrnMerge moves the source's records onto the destination. fromPM is returned only
        /// when the old master still holds hospital patients afterwards.
        /// </summary>
        private void MergeMrns(HL7GenericPasMessage message, CX toMrn, CX statePatientId, out PatientMaster toPM,
            out PatientMaster fromPM)
        {
            var patientAccess = new PatientAccess(User);

            var fromMrn = PatientLoader.IdentifierWithType(message.MergeInformation.PriorPatientIdentifierList,
                IdentifierTypeCode.MedicalRecordNumber, null);

            PatientLinker patientLinker = new PatientLinker(User, transaction);

            HospitalPatient toHP;
            HospitalPatient fromHP;
            Hospital hospital;
            // The hospital comes from the prior MRN's own assigning authority, which can differ
            // from the destination MRN's hospital.
            int? fromHospitalId = FindHospital(fromMrn).HospitalId;
            // The source's patient master ID is captured before linking and merging, so the
            // original master can be checked and reloaded at the end.
            patientAccess.HospitalPatientDataAccess.Get(fromHospitalId.Value, fromMrn.ID, out fromHP);
            var fromPatientMasterId = fromHP.PatientMasterId;

            patientLinker.FindAndLinkPatient(fromMrn, statePatientId, out hospital, out fromHP, out fromPM);

            // A null PatientId means there is no stored hospital patient for the prior MRN.
            if (fromHP.PatientId == null)
            {
                throw new HL7MessageInfoException(string.Format(ConstantsResource.MergeMrnSourceNotFound, fromMrn.ID,
                    toMrn.ID));
            }

            patientLinker.FindAndLinkPatient(toMrn, statePatientId, out hospital, out toHP, out toPM);

            // When the destination MRN is unknown, the source record takes the new MRN. Its master
            // becomes the survivor, and no old master is reported.
            if (toHP.PatientId == null)
            {
                fromHP.Mrn = toMrn.ID;
                if (!patientAccess.HospitalPatientDataAccess.Update(fromHP, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                        patientAccess.HospitalPatientDataAccess.GetType().FullName));
                }
                toPM = fromPM;
                fromPM = null;
            }
            else
            {
                PerformMrnMerge(patientAccess, toHP, fromHP, toPM);

                // For example, if the prior MRN was its master's only hospital patient, the count
                // is 0 after the move and no old master is reported.
                if (patientAccess.HospitalPatientDataAccess.GetAll(null, fromPatientMasterId, transaction).Count == 0)
                {
                    fromPM = null;
                }
                else
                {
                    patientAccess.PatientMasterDataAccess.Get(fromPatientMasterId, hospital.HealthProviderOrganisationNetworkId,
                        out fromPM, transaction);
                }
            }
        }

        /// <summary>
        /// Both episodes are looked up under the single hospital patient found for the current MRN.
        /// If the target episode does not exist, the source episode is renumbered to the new visit
        /// number. Otherwise the source episode's documents are moved to the target, a consent
        /// withdrawal is carried over, and the source episode's lifecycle ID is set to 14.
        /// </summary>
        private void MergeVisitNumbers(HL7GenericPasMessage message, CX mrn, CX statePatientId)
        {
            var patientAccess = new PatientAccess(User);

            Hospital hospital;

            PatientLinker patientLinker = new PatientLinker(User, transaction);

            var fromVisitNumber = message.MergeInformation.PriorVisitNumber.ID;
            var toVisitNumber = message.PatientVisit.VisitNumber.ID;

            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            patientLinker.FindAndLinkPatient(mrn, statePatientId, out hospital, out hospitalPatient, out patientMaster);

            if (hospitalPatient.PatientId == null)
            {
                throw new HL7MessageInfoException(string.Format(ConstantsResource.MergeVisitSourcePatientNotFound,
                    fromVisitNumber, toVisitNumber, mrn.ID));
            }

            var toEpisode = patientAccess.GetEpisode(toVisitNumber, hospitalPatient);
            var fromEpisode = patientAccess.GetEpisode(fromVisitNumber, hospitalPatient);

            if (fromEpisode == null)
            {
                throw new HL7MessageInfoException(string.Format(ConstantsResource.MergeVisitSourceEpisodeNotFound,
                    fromVisitNumber, toVisitNumber, mrn.ID));
            }

            if (toEpisode == null)
            {
                fromEpisode.SourceSystemEpisodeId = message.PatientVisit.VisitNumber.ID;
                if (!patientAccess.EpisodeDataAccess.Update(fromEpisode, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                        patientAccess.EpisodeDataAccess.GetType().FullName));
                }
            }
            else
            {
                // Documents are read without the transaction and saved one at a time with the
                // target episode ID. The first failed save throws.
                var documents = patientAccess.DocumentDataAccess.GetAll((int)fromEpisode.EpisodeId, null);
                foreach (var document in documents)
                {
                    document.EpisodeId = (int)toEpisode.EpisodeId;
                    if (!patientAccess.DocumentDataAccess.Save(document, transaction))
                    {
                        throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                            patientAccess.DocumentDataAccess.GetType().FullName));
                    }
                }

                // Withdrawal only flows forward. A withdrawn source marks the target withdrawn,
                // but a target is never cleared.
                if (fromEpisode.ConsentWithdrawn)
                {
                    toEpisode.ConsentWithdrawn = true;
                    if (!patientAccess.EpisodeDataAccess.Update(toEpisode, transaction))
                    {
                        throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                            patientAccess.EpisodeDataAccess.GetType().FullName));
                    }
                }

                // This runs last, after the documents and consent have moved, so the source
                // episode is updated only once nothing else is taken from it.
                fromEpisode.EpisodeLifecycleId = 14;

                if (!patientAccess.EpisodeDataAccess.Update(fromEpisode, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                        patientAccess.EpisodeDataAccess.GetType().FullName));
                }
            }
        }

        /// <summary>
        /// Moves the hospital patient for this MRN onto the master holding the given state patient
        /// ID. If no such master exists in the hospital's network, one is first created from the
        /// source master. sourcePatientMaster is returned only while it still has hospital
        /// patients.
        /// </summary>
        private void MoveMrnToEnterpriseNumber(HL7GenericPasMessage message, CX mrn, CX statePatientId,
            Hospital hospital, out PatientMaster destinationPatientMaster, out PatientMaster sourcePatientMaster)
        {
            var patientAccess = new PatientAccess(User);

            var hospitalCode = mrn.assigningauthority.namespaceID;
            var hospitalCodeSystem = ConstantsResource.PatientAdministrationSystemHospitalCodeSystem;

            HospitalPatient sourceHospitalPatient;
            var patientIdentifier = new Mrn(mrn.ID, hospitalCode, hospitalCodeSystem);

            HipsResponse getResponse = patientAccess.GetPatient(patientIdentifier, hospital, out sourceHospitalPatient,
                out sourcePatientMaster, false);
            if (getResponse.Status != HipsResponseIndicator.Success)
            {
                throw new HL7MessageErrorException(getResponse.HipsErrorMessage);
            }

            // The lookup can succeed without finding a record, and that case is reported as info
            // rather than error.
            if (sourceHospitalPatient == null)
            {
                throw new HL7MessageInfoException(string.Format(ConstantsResource.MoveMrnSourceNotFound,
                    mrn.ID, statePatientId.ID));
            }

            HipsResponse getPmResponse = patientAccess.PatientMasterDataAccess.GetByStatePatientId(statePatientId.ID,
                hospital.HealthProviderOrganisationNetworkId, out destinationPatientMaster);

            // Only Fail is fatal here. Any other status that is not Success is taken to mean no
            // master exists, so a new one is created.
            if (getPmResponse.Status == HipsResponseIndicator.Fail)
            {
                throw new HL7MessageErrorException(getPmResponse.HipsErrorMessage);
            }

            if (getPmResponse.Status == HipsResponseIndicator.Success)
            {
                var moveResponse = patientAccess.HospitalPatientDataAccess.Move(sourceHospitalPatient,
                    destinationPatientMaster, transaction);

                if (moveResponse.Status != HipsResponseIndicator.Success)
                {
                    throw new HL7MessageErrorException(moveResponse.HipsErrorMessage);
                }
            }
            else
            {
                // The new master is built from the source master with the new state patient ID and
                // inserted first, so the move has a stored destination.
                destinationPatientMaster = sourcePatientMaster.CloneToNewStatePatientId(statePatientId.ID);

                if (!patientAccess.PatientMasterDataAccess.Insert(destinationPatientMaster, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                        patientAccess.PatientMasterDataAccess.GetType().FullName));
                }

                var moveResponse = patientAccess.HospitalPatientDataAccess.Move(sourceHospitalPatient,
                    destinationPatientMaster, transaction);

                if (moveResponse.Status != HipsResponseIndicator.Success)
                {
                    throw new HL7MessageErrorException(moveResponse.HipsErrorMessage);
                }
            }

            // For example, if the source master held only the record just moved, the count is 0
            // and the source master is reported as null.
            if (patientAccess.HospitalPatientDataAccess.GetAll(null, (int)sourcePatientMaster.PatientMasterId, transaction).Count == 0)
            {
                sourcePatientMaster = null;
            }
        }

        /// <summary>
        /// Takes the prior MRN from the prior identifier list, falling back to the prior patient
        /// ID. It finds the source patient and the episode for the visit number. It then finds or
        /// links the destination patient for the current MRN, populating it from the PID segment
        /// when it has no stored record. Finally it re-points the episode to that patient.
        /// </summary>
        private void MoveVisitNumber(HL7GenericPasMessage message, CX mrn, CX statePatientId)
        {
            var patientAccess = new PatientAccess(User);

            var priorMrn = PatientLoader.IdentifierWithType(message.MergeInformation.PriorPatientIdentifierList,
                IdentifierTypeCode.MedicalRecordNumber, message.MergeInformation.PriorPatientID);

            var visitNumber = ExtractVisitNumberForMoveVisit(message);

            PatientLinker patientLinker = new PatientLinker(User, transaction);

            Hospital hospital;
            HospitalPatient sourceHospitalPatient;
            PatientMaster patientMaster;
            // No state patient ID is passed for the source, so it is located by the prior MRN
            // alone.
            patientLinker.FindAndLinkPatient(priorMrn, null, out hospital, out sourceHospitalPatient,
                out patientMaster);

            if (sourceHospitalPatient.PatientId == null)
            {
                throw new HL7MessageInfoException(string.Format(ConstantsResource.MoveVisitSourcePatientNotFound,
                    visitNumber, priorMrn.ID, mrn.ID));
            }

            var episode = patientAccess.GetEpisode(visitNumber, sourceHospitalPatient);
            if (episode != null)
            {
                HospitalPatient destinationHospitalPatient;
                PatientMaster destinationPM;
                patientLinker.FindAndLinkPatient(mrn, statePatientId, out hospital, out destinationHospitalPatient,
                    out destinationPM);
                // A destination with no stored record is filled in from the message's patient
                // identification by PatientLoader before its PatientId is used for the episode.
                if (destinationHospitalPatient.PatientId == null)
                {
                    var patientLoader = new PatientLoader(User, transaction);
                    PatientMaster sourcePatientMaster;
                    patientLoader.Populate(message.PatientIdentification, hospital, destinationHospitalPatient,
                        destinationPM, out sourcePatientMaster);
                }

                // The episode keeps its own record and only its patient reference changes, so its
                // documents and other links follow it.
                episode.PatientId = (int)destinationHospitalPatient.PatientId;
                if (!patientAccess.EpisodeDataAccess.Update(episode, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.MoveVisitFailed, visitNumber,
                        priorMrn.ID, mrn.ID));
                }
            }
            else
            {
                throw new HL7MessageInfoException(string.Format(ConstantsResource.MoveVisitEpisodeNotFound,
                    visitNumber, priorMrn.ID, mrn.ID));
            }
        }

        /// <summary>
        /// If the two hospital patients belong to different masters, the source is first moved
        /// under the destination master. Both records are then saved, and every episode of the
        /// source is re-pointed to the destination patient. Any failed step throws.
        /// </summary>
        private void PerformMrnMerge(PatientAccess patientAccess, HospitalPatient toHP, HospitalPatient fromHP,
            PatientMaster toPM)
        {
            if (toHP.PatientMasterId != fromHP.PatientMasterId)
            {
                var moveResult = patientAccess.HospitalPatientDataAccess.Move(fromHP, toPM, transaction);

                if (moveResult.Status != HipsResponseIndicator.Success)
                {
                    throw new HL7MessageErrorException(moveResult.HipsErrorMessage);
                }
            }

            if (!patientAccess.HospitalPatientDataAccess.Update(toHP, transaction))
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                    patientAccess.HospitalPatientDataAccess.GetType().FullName));
            }

            if (!patientAccess.HospitalPatientDataAccess.Update(fromHP, transaction))
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                    patientAccess.HospitalPatientDataAccess.GetType().FullName));
            }

            // Episodes are read by the source's PatientId and HospitalId without the transaction,
            // and each one is updated inside it.
            foreach (
                var episode in
                    patientAccess.EpisodeDataAccess.GetAll(fromHP.PatientId.Value, fromHP.HospitalId, null, false)
                )
            {
                episode.PatientId = (int)toHP.PatientId;
                if (!patientAccess.EpisodeDataAccess.Update(episode, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                        patientAccess.EpisodeDataAccess.GetType().FullName));
                }
            }
        }
    }
}
