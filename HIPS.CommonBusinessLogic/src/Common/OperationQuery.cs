using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;

namespace HIPS.CommonBusinessLogic.Common
{
    /// <summary>
    /// Finds the operations queued for the PCEHR (uploads, removals, HL7 reports) and their
    /// state.
    /// </summary>
    public class OperationQuery
    {
        /// <summary>
        /// Gets the operations queued for the episode of the patient admitted on the date.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="admissionDate">The admission date of the episode.</param>
        /// <param name="user">The user who asks.</param>
        /// <returns>The operations, in the order they were queued, with the outcome of the lookup.</returns>
        public OperationStatus GetOperationStatus(PatientIdentifierBase patientIdentifier, DateTime admissionDate, UserDetails user)
        {
            OperationStatus status = new OperationStatus { QueuedOperations = new List<PcehrMessageQueue>() };
            PatientAccess patientAccess = new PatientAccess(user);
            Hospital hospital;
            status.HipsResponse = patientAccess.GetHospital(patientIdentifier, out hospital);
            if (status.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return status;
            }

            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            status.HipsResponse = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, false);
            if (status.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return status;
            }

            Episode episode = patientAccess.GetEpisodeWithoutCancelled(patientIdentifier, admissionDate, hospitalPatient, null);
            if (episode == null)
            {
                status.HipsResponse = new HipsResponse(HipsResponseIndicator.EpisodeNotFound);
                return status;
            }

            status.QueuedOperations = new PcehrMessageQueueDl(user).GetAll(episode.EpisodeId.Value);
            return status;
        }

        /// <summary>
        /// Gets one queued operation.
        /// </summary>
        /// <param name="pcehrMessageQueueId">The queue item of the operation.</param>
        /// <param name="user">The user who asks.</param>
        /// <returns>The operation; ItemNotFound when there is no such queue item.</returns>
        public IndividualOperationStatus GetIndividualOperationStatus(int pcehrMessageQueueId, UserDetails user)
        {
            IndividualOperationStatus status = new IndividualOperationStatus();
            PcehrMessageQueue item;
            if (new PcehrMessageQueueDl(user).Get(pcehrMessageQueueId, out item))
            {
                status.HipsResponse = new HipsResponse(HipsResponseIndicator.Success);
                status.QueuedOperation = item;
            }
            else
            {
                status.HipsResponse = new HipsResponse(HipsResponseIndicator.ItemNotFound);
            }

            return status;
        }

        /// <summary>
        /// Gets the operations queued in a period, of the given operations and states and for the
        /// given patients; an empty or null list puts no restriction on the search.
        /// </summary>
        /// <param name="dateTimeFrom">The start of the period.</param>
        /// <param name="dateTimeTo">The end of the period.</param>
        /// <param name="queueOperation">The operations to find.</param>
        /// <param name="queueStatus">The states to find.</param>
        /// <param name="patientIdentifier">The patients whose operations to find.</param>
        /// <param name="user">The user who asks.</param>
        /// <returns>The operations, in the order they were queued, with the outcome of the search;
        /// the outcome of the first patient that is not found when one is not.</returns>
        public QueuedOperationStatus GetQueuedOperationList(DateTime dateTimeFrom, DateTime dateTimeTo, IList<QueueOperation> queueOperation, IList<QueueStatus> queueStatus, IList<PatientIdentifierBase> patientIdentifier, UserDetails user)
        {
            QueuedOperationStatus status = new QueuedOperationStatus { HipsResponse = new HipsResponse(HipsResponseIndicator.Success), QueuedOperations = new List<PcehrMessageQueue>() };
            HashSet<int> episodeIds = null;
            if (patientIdentifier != null && patientIdentifier.Count > 0)
            {
                // The operations of a patient are those of the episodes of the patient at the
                // hospital.
                episodeIds = new HashSet<int>();
                PatientAccess patientAccess = new PatientAccess(user);
                foreach (PatientIdentifierBase identifier in patientIdentifier)
                {
                    Hospital hospital;
                    HospitalPatient hospitalPatient;
                    PatientMaster patientMaster;
                    HipsResponse response = patientAccess.GetHospital(identifier, out hospital);
                    if (response.Status == HipsResponseIndicator.Success)
                    {
                        response = patientAccess.GetPatient(identifier, hospital, out hospitalPatient, out patientMaster, false);
                        if (response.Status == HipsResponseIndicator.Success)
                        {
                            foreach (Episode episode in new EpisodeDl(user).GetAll(hospitalPatient.PatientId, hospital.HospitalId.Value, null, false))
                            {
                                episodeIds.Add(episode.EpisodeId.Value);
                            }
                        }
                    }

                    if (response.Status != HipsResponseIndicator.Success)
                    {
                        status.HipsResponse = response;
                        return status;
                    }
                }
            }

            status.QueuedOperations = new PcehrMessageQueueDl(user).GetAll(dateTimeFrom, dateTimeTo)
                .Where(item => queueOperation == null || queueOperation.Count == 0 || queueOperation.Contains((QueueOperation)item.QueueOperationId))
                .Where(item => queueStatus == null || queueStatus.Count == 0 || queueStatus.Contains((QueueStatus)item.QueueStatusId))
                .Where(item => episodeIds == null || episodeIds.Contains(item.EpisodeId))
                .ToList();
            return status;
        }
    }
}
