using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using HIPS.CommonSchemas;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Message;
using HIPS.HL7.Common.Segment;
using HIPS.HL7.Common.SegmentGroup;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.CommonBusinessLogic.HL7
{
    /// <summary>
    /// Loads the episodes (visits) of hospital patients from messages: from the patient visit
    /// (PV1) segment of a patient administration message, or, for a result message, the episode
    /// its orders belong to. All writes go through the transaction given to the constructor.
    /// </summary>
    public class EpisodeLoader
    {
        /// <summary>
        /// The episode lifecycle of a pre-admitted visit (a reference row of the data store).
        /// </summary>
        private const int PreAdmittedLifecycleId = 1;

        /// <summary>
        /// The episode lifecycle of an admitted visit.
        /// </summary>
        private const int AdmittedLifecycleId = 2;

        /// <summary>
        /// The episode lifecycle of a discharged visit.
        /// </summary>
        private const int DischargedLifecycleId = 3;

        /// <summary>
        /// The episode lifecycle of a cancelled pre-admission.
        /// </summary>
        private const int PreAdmissionCancelledLifecycleId = 4;

        /// <summary>
        /// The episode lifecycle of a cancelled admission.
        /// </summary>
        private const int AdmissionCancelledLifecycleId = 5;

        /// <summary>
        /// The episode types by the patient class codes (PV1-2) of the data store's reference rows:
        /// inpatient, outpatient and emergency.
        /// </summary>
        private static readonly Dictionary<string, int> EpisodeTypeIds = new Dictionary<string, int> { { "I", 1 }, { "O", 2 }, { "E", 3 } };

        /// <summary>
        /// The transaction the writes go through.
        /// </summary>
        private readonly SqlTransaction transaction;

        /// <summary>
        /// The user the episodes are loaded for.
        /// </summary>
        private readonly UserDetails user;

        /// <summary>
        /// Initializes a new instance of the <see cref="EpisodeLoader"/> class.
        /// </summary>
        /// <param name="user">The user the episodes are loaded for.</param>
        /// <param name="transaction">The transaction the writes go through.</param>
        public EpisodeLoader(UserDetails user, SqlTransaction transaction)
        {
            this.user = user;
            this.transaction = transaction;
        }

        /// <summary>
        /// Loads the visit of a patient administration message into the hospital patient's episode
        /// of its visit number (PV1-19), making the episode when the patient has none with the
        /// number: its type (PV1-2), admission and discharge times (PV1-44, PV1-45), responsible
        /// provider (the hospital's provider of the first attending doctor, PV1-7), and its
        /// lifecycle as the trigger event sets it (admitted, pre-admitted, discharged, or a
        /// cancellation of one of these). A new visit without an admission time is admitted at the
        /// time of the message (MSH-7).
        /// </summary>
        /// <param name="hospitalPatient">The hospital patient, stored.</param>
        /// <param name="message">The message.</param>
        /// <param name="episodeCreated">Whether the visit was new, so that the patient's PCEHR is
        /// to be checked.</param>
        /// <exception cref="HL7MessageErrorException">The visit has no number, or the data store
        /// could not be written.</exception>
        public void Load(HospitalPatient hospitalPatient, HL7GenericPasMessage message, out bool episodeCreated)
        {
            PV1 visit = message.PatientVisit;
            string visitNumber = visit.VisitNumber == null ? null : visit.VisitNumber.ID;
            if (string.IsNullOrWhiteSpace(visitNumber))
            {
                throw new HL7MessageErrorException(ConstantsResource.NoVisitNumberForEpisode);
            }

            PatientAccess patientAccess = new PatientAccess(user);
            Episode episode = patientAccess.GetEpisode(visitNumber, hospitalPatient);
            episodeCreated = episode == null;
            if (episodeCreated)
            {
                episode = new Episode { PatientId = hospitalPatient.PatientId.Value, SourceSystemEpisodeId = visitNumber, EpisodeLifecycleId = AdmittedLifecycleId };
            }

            int episodeTypeId;
            if (!string.IsNullOrEmpty(visit.PatientClass) && EpisodeTypeIds.TryGetValue(visit.PatientClass.ToUpperInvariant(), out episodeTypeId))
            {
                episode.EpisodeTypeId = episodeTypeId;
            }
            else if (episodeCreated)
            {
                episode.EpisodeTypeId = EpisodeTypeIds["I"];
            }

            DateTime? admitted = visit.AdmitDateTime == null ? null : visit.AdmitDateTime.TimestampValue;
            if (admitted.HasValue)
            {
                episode.AdmissionDate = admitted.Value;
            }
            else if (episodeCreated)
            {
                episode.AdmissionDate = MessageTime(message) ?? DateTime.Now;
            }

            DateTime? discharged = visit.DischargeDateTime == null ? null : visit.DischargeDateTime.TimestampValue;
            if (discharged.HasValue)
            {
                episode.DischargeDate = discharged;
            }

            XCN attendingDoctor = visit.AttendingDoctor.FirstOrDefault(d => d != null && !string.IsNullOrWhiteSpace(d.IDnumber));
            if (attendingDoctor != null)
            {
                HospitalHealthProviderIndividual provider = new HospitalHealthProviderIndividualDl(user).Get(hospitalPatient.HospitalId, attendingDoctor.IDnumber.Trim());
                if (provider != null && provider.HealthProviderIndividualId.HasValue)
                {
                    episode.ResponsibleProviderId = provider.HealthProviderIndividualId;
                }
            }

            SetLifecycle(episode, message.MessageHeader.MessageType.triggerevent);
            EpisodeDl dataAccess = patientAccess.EpisodeDataAccess;
            bool saved = episode.EpisodeId.HasValue ? dataAccess.Update(episode, transaction) : dataAccess.Insert(episode, transaction);
            if (!saved)
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError, dataAccess.GetType().FullName));
            }
        }

        /// <summary>
        /// Finds the episode of the hospital patient that the orders of a result message belong to
        /// (by their filler order numbers, OBR-3), or makes a new outpatient episode for them, named
        /// by the first filler order number and admitted at the earliest observation time (OBR-7).
        /// </summary>
        /// <param name="hospitalPatient">The hospital patient, stored.</param>
        /// <param name="orders">The orders of the message.</param>
        /// <param name="documentType">The type of the report made from the message.</param>
        /// <param name="episodeCreated">Whether a new episode was made.</param>
        /// <returns>The episode.</returns>
        /// <exception cref="HL7MessageInfoException">The orders belong to more than one episode, or
        /// to an episode of another patient.</exception>
        /// <exception cref="HL7MessageErrorException">The data store could not be written.</exception>
        public Episode LoadOrCreateEpisode(HospitalPatient hospitalPatient, List<OrderGroup> orders, DocumentType documentType, out bool episodeCreated)
        {
            List<OBR> requests = orders.SelectMany(o => o.Observation).Select(o => o.ObservationsReportID).ToList();
            List<string> fillerOrderNumbers = requests
                .Where(r => r.FillerOrderNumber != null && !string.IsNullOrWhiteSpace(r.FillerOrderNumber.entityidentifier))
                .Select(r => r.FillerOrderNumber.entityidentifier).Distinct().ToList();

            EpisodeDl dataAccess = new EpisodeDl(user);
            List<Episode> episodes = fillerOrderNumbers
                .SelectMany(f => dataAccess.GetAllByFillerOrderNumber(f, hospitalPatient.HospitalId, transaction))
                .GroupBy(e => e.EpisodeId).Select(g => g.First()).ToList();
            if (episodes.Count > 1)
            {
                throw new HL7MessageInfoException(string.Format(ConstantsResource.MultipleEpisodesForFillerOrderNumber, string.Join(", ", fillerOrderNumbers)));
            }

            if (episodes.Count == 1)
            {
                if (episodes[0].PatientId != hospitalPatient.PatientId)
                {
                    throw new HL7MessageInfoException(string.Format(ConstantsResource.PatientNotMatchedToFillerOrderNumber, string.Join(", ", fillerOrderNumbers)));
                }

                episodeCreated = false;
                return episodes[0];
            }

            List<DateTime> observed = new List<DateTime>();
            foreach (OBR request in requests.Where(r => r.ObservationDateTime != null))
            {
                try
                {
                    DateTime? time = request.ObservationDateTime.TimestampValue;
                    if (time.HasValue)
                    {
                        observed.Add(time.Value);
                    }
                }
                catch (HL7MessageErrorException)
                {
                    // An observation time that cannot be read does not date the episode; the
                    // order's own checks reject it.
                }
            }

            Episode episode = new Episode
            {
                PatientId = hospitalPatient.PatientId.Value,
                SourceSystemEpisodeId = fillerOrderNumbers.FirstOrDefault(),
                EpisodeTypeId = EpisodeTypeIds["O"],
                EpisodeLifecycleId = AdmittedLifecycleId,
                AdmissionDate = observed.Count > 0 ? observed.Min() : DateTime.Now
            };
            if (!dataAccess.Insert(episode, transaction))
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError, dataAccess.GetType().FullName));
            }

            episodeCreated = true;
            return episode;
        }

        /// <summary>
        /// Reads the time of a message (MSH-7); null when it is not given or cannot be read.
        /// </summary>
        private static DateTime? MessageTime(HL7GenericPasMessage message)
        {
            try
            {
                return message.MessageHeader.DateTimeOfMessage == null ? null : message.MessageHeader.DateTimeOfMessage.TimestampValue;
            }
            catch (HL7MessageErrorException)
            {
                return null;
            }
        }

        /// <summary>
        /// Sets the lifecycle of an episode as a trigger event moves it: an admission, a
        /// pre-admission or a discharge, or the cancellation of one of these (a cancelled discharge
        /// makes the visit admitted again). Other events leave a stored episode as it was, and make
        /// a new one discharged when it has a discharge time.
        /// </summary>
        private static void SetLifecycle(Episode episode, string triggerEvent)
        {
            if (triggerEvent == TriggerEventResource.Admit)
            {
                episode.EpisodeLifecycleId = AdmittedLifecycleId;
            }
            else if (triggerEvent == TriggerEventResource.PreAdmit)
            {
                episode.EpisodeLifecycleId = PreAdmittedLifecycleId;
            }
            else if (triggerEvent == TriggerEventResource.Discharge)
            {
                episode.EpisodeLifecycleId = DischargedLifecycleId;
            }
            else if (triggerEvent == TriggerEventResource.CancelAdmit)
            {
                episode.EpisodeLifecycleId = AdmissionCancelledLifecycleId;
            }
            else if (triggerEvent == TriggerEventResource.CancelPreAdmit)
            {
                episode.EpisodeLifecycleId = PreAdmissionCancelledLifecycleId;
            }
            else if (triggerEvent == TriggerEventResource.CancelDischarge)
            {
                episode.EpisodeLifecycleId = AdmittedLifecycleId;
                episode.DischargeDate = null;
            }
            else if (!episode.EpisodeId.HasValue && episode.DischargeDate.HasValue)
            {
                episode.EpisodeLifecycleId = DischargedLifecycleId;
            }
        }
    }
}
