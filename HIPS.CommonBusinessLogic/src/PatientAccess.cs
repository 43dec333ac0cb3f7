using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.SegmentGroup;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;

namespace HIPS.CommonBusinessLogic
{
    /// <summary>
    /// Finds the hospitals, patients and episodes that requests name, checks the IHIs held for
    /// patients, and gives the business logic the data access of patients and their episodes and
    /// documents, all for one user.
    /// </summary>
    public class PatientAccess
    {
        /// <summary>
        /// The HL7 field (OBR-20, filler field 1) flag by which a result message asks for the
        /// patient's PCEHR to be checked.
        /// </summary>
        private const string PcehrCheckFlag = "AUSEHR";

        /// <summary>
        /// The prefix of the MRN given to a patient registered at a hospital without one (a visitor).
        /// </summary>
        private const string VisitorMrnPrefix = "V";

        /// <summary>
        /// The user the operations run for.
        /// </summary>
        private readonly UserDetails user;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientAccess"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public PatientAccess(UserDetails user)
        {
            this.user = user;
            HospitalPatientDataAccess = new HospitalPatientDl(user);
            PatientMasterDataAccess = new PatientMasterDl(user);
            EpisodeDataAccess = new EpisodeDl(user);
            DocumentDataAccess = new ClinicalDocumentDl(user);
            VersionDataAccess = new ClinicalDocumentVersionDl(user);
            HealthProviderOrganisationPatientDataAccess = new HealthProviderOrganisationPatientDl(user);
            PendingIhiPcehrLookupDataAccess = new PendingIhiPcehrLookupDl(user);
        }

        /// <summary>
        /// Gets the data access of the hospital patients.
        /// </summary>
        public HospitalPatientDl HospitalPatientDataAccess { get; private set; }

        /// <summary>
        /// Gets the data access of the patient masters.
        /// </summary>
        public PatientMasterDl PatientMasterDataAccess { get; private set; }

        /// <summary>
        /// Gets the data access of the episodes.
        /// </summary>
        public EpisodeDl EpisodeDataAccess { get; private set; }

        /// <summary>
        /// Gets the data access of the clinical documents.
        /// </summary>
        public ClinicalDocumentDl DocumentDataAccess { get; private set; }

        /// <summary>
        /// Gets the data access of the uploaded versions of the clinical documents.
        /// </summary>
        public ClinicalDocumentVersionDl VersionDataAccess { get; private set; }

        /// <summary>
        /// Gets the data access of what the organisations know of the patients' PCEHRs.
        /// </summary>
        public HealthProviderOrganisationPatientDl HealthProviderOrganisationPatientDataAccess { get; private set; }

        /// <summary>
        /// Gets the data access of the IHI and PCEHR lookups left for the IHI clean-up.
        /// </summary>
        public PendingIhiPcehrLookupDl PendingIhiPcehrLookupDataAccess { get; private set; }

        /// <summary>
        /// Gets the hospitals.
        /// </summary>
        public IEnumerable<Hospital> Hospitals
        {
            get { return HospitalSingleton.Value.Hospitals; }
        }

        /// <summary>
        /// Finds the hospital of a patient identifier (by its hospital code in its code system, or
        /// the hospital ID a patient master ID identifier carries) and checks that the user can act
        /// for it.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="hospital">The hospital; null when it was not found.</param>
        /// <returns>Success; InvalidHospital when no hospital matches; UnableToPopulateUser when
        /// the user cannot act for the hospital.</returns>
        public HipsResponse GetHospital(PatientIdentifierBase patientIdentifier, out Hospital hospital)
        {
            PatientMasterId patientMasterId = patientIdentifier as PatientMasterId;
            if (patientMasterId != null && patientMasterId.HospitalId.HasValue && patientMasterId.HospitalId.Value > 0)
            {
                hospital = HospitalSingleton.Value.Find(patientMasterId.HospitalId.Value);
            }
            else
            {
                hospital = HospitalSingleton.Value.Find(patientIdentifier.HospitalCode, patientIdentifier.HospitalCodeSystem);
            }

            if (hospital == null)
            {
                return new HipsResponse(HipsResponseIndicator.InvalidHospital, string.Format(
                    "No hospital has the code {0} in the code system {1}.", patientIdentifier.HospitalCode, patientIdentifier.HospitalCodeSystem));
            }

            if (!User.PopulateAndValidateUser(hospital, user))
            {
                return new HipsResponse(HipsResponseIndicator.UnableToPopulateUser, string.Format(
                    "The user details are not sufficient to act for the hospital {0}.", hospital.Description));
            }

            return new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Finds the hospital at which a patient who is not a patient of it yet (a visitor) is
        /// registered, as <see cref="GetHospital"/> finds the hospital of any patient identifier.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier, naming the hospital.</param>
        /// <param name="hospital">The hospital; null when it was not found.</param>
        /// <returns>As <see cref="GetHospital"/>.</returns>
        public HipsResponse GetVisitorHospital(PatientIdentifierBase patientIdentifier, out Hospital hospital)
        {
            return GetHospital(patientIdentifier, out hospital);
        }

        /// <summary>
        /// Finds the patient of a patient identifier at a hospital: by MRN, state patient ID,
        /// patient master ID or IHI, or by demographics. A patient found by demographics is only a
        /// match (MatchResultsReturned) until its IHI confirms it; one found by demographics
        /// without a record at the hospital, or not found at all, is registered at the hospital as
        /// a visitor when creating is allowed.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="hospital">The hospital.</param>
        /// <param name="hospitalPatient">The patient at the hospital; null when not found.</param>
        /// <param name="patientMaster">The patient; null when not found.</param>
        /// <param name="allowCreate">True to register a patient identified by demographics at the
        /// hospital when it has no record there.</param>
        /// <returns>Success; MatchResultsReturned for a patient found by demographics;
        /// PatientNotFound; Fail when the data store could not be read or written.</returns>
        public HipsResponse GetPatient(PatientIdentifierBase patientIdentifier, Hospital hospital, out HospitalPatient hospitalPatient, out PatientMaster patientMaster, bool allowCreate = true)
        {
            hospitalPatient = null;
            patientMaster = null;
            int networkId = hospital.HealthProviderOrganisationNetworkId;
            HipsResponse response;

            Demographic demographic = patientIdentifier as Demographic;
            if (demographic != null)
            {
                return GetPatientByDemographics(demographic, hospital, out hospitalPatient, out patientMaster, allowCreate);
            }

            Mrn mrn = patientIdentifier as Mrn;
            RegisteredEnterprisePatient enterprisePatient = patientIdentifier as RegisteredEnterprisePatient;
            if (mrn != null || enterprisePatient != null)
            {
                HospitalPatient found;
                response = HospitalPatientDataAccess.Get(hospital.HospitalId.Value, mrn != null ? mrn.Value : enterprisePatient.Mrn, out found);
                if (response.Status != HipsResponseIndicator.Success)
                {
                    return response;
                }

                response = PatientMasterDataAccess.Get(found.PatientMasterId, networkId, out patientMaster);
                if (response.Status != HipsResponseIndicator.Success)
                {
                    patientMaster = null;
                    return response;
                }

                hospitalPatient = found;
                return response;
            }

            StatePatientId statePatientId = patientIdentifier as StatePatientId;
            PatientMasterId patientMasterId = patientIdentifier as PatientMasterId;
            ValidatedIhi validatedIhi = patientIdentifier as ValidatedIhi;
            if (statePatientId != null)
            {
                response = PatientMasterDataAccess.GetByStatePatientId(statePatientId.Value, networkId, out patientMaster);
            }
            else if (patientMasterId != null)
            {
                response = PatientMasterDataAccess.Get(patientMasterId.Value, networkId, out patientMaster);
            }
            else if (validatedIhi != null)
            {
                response = PatientMasterDataAccess.GetByIhi(validatedIhi.Ihi, networkId, out patientMaster);
            }
            else
            {
                return new HipsResponse(HipsResponseIndicator.PatientNotFound, string.Format(
                    "A patient cannot be found by a {0}.", patientIdentifier.GetType().Name));
            }

            if (response.Status != HipsResponseIndicator.Success)
            {
                patientMaster = null;
                return response;
            }

            hospitalPatient = HospitalPatientDataAccess.GetAll(hospital.HospitalId.Value, patientMaster.PatientMasterId.Value).FirstOrDefault();
            if (hospitalPatient == null)
            {
                patientMaster = null;
                return new HipsResponse(HipsResponseIndicator.PatientNotFound, string.Format(
                    "{0} is not a patient of the hospital {1}.", patientIdentifier, hospital.Description));
            }

            return response;
        }

        /// <summary>
        /// Finds the episode of a hospital patient with a visit number (the latest one admitted,
        /// when the number was used more than once).
        /// </summary>
        /// <param name="sourceSystemEpisodeId">The visit number.</param>
        /// <param name="hospitalPatient">The hospital patient.</param>
        /// <returns>The episode; null when the patient has no episode with the number.</returns>
        public Episode GetEpisode(string sourceSystemEpisodeId, HospitalPatient hospitalPatient)
        {
            return EpisodeDataAccess.GetAll(hospitalPatient.PatientId, hospitalPatient.HospitalId, null, false)
                .LastOrDefault(e => e.SourceSystemEpisodeId == sourceSystemEpisodeId);
        }

        /// <summary>
        /// Gets the episodes of a hospital patient admitted at a time, leaving out the cancelled
        /// ones.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier the episodes were asked for by.</param>
        /// <param name="admissionDate">The admission date and time.</param>
        /// <param name="hospitalPatient">The hospital patient.</param>
        /// <returns>The episodes; an empty list when there are none.</returns>
        public List<Episode> GetAllEpisodesWithoutCancelled(PatientIdentifierBase patientIdentifier, DateTime admissionDate, HospitalPatient hospitalPatient)
        {
            return EpisodeDataAccess.GetAll(hospitalPatient.PatientId, hospitalPatient.HospitalId, admissionDate, true);
        }

        /// <summary>
        /// Gets the episode of a hospital patient admitted at a time that holds a document set,
        /// leaving out the cancelled episodes.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier the episode was asked for by.</param>
        /// <param name="admissionDate">The admission date and time.</param>
        /// <param name="hospitalPatient">The hospital patient.</param>
        /// <param name="sourceSystemSetId">The document set; null for any episode admitted at the time.</param>
        /// <returns>The episode; null when no such episode holds the document set.</returns>
        public Episode GetEpisodeWithoutCancelled(PatientIdentifierBase patientIdentifier, DateTime admissionDate, HospitalPatient hospitalPatient, string sourceSystemSetId)
        {
            return GetAllEpisodesWithoutCancelled(patientIdentifier, admissionDate, hospitalPatient)
                .FirstOrDefault(e => sourceSystemSetId == null || DocumentDataAccess.Get(e.EpisodeId.Value, sourceSystemSetId).ClinicalDocumentId.HasValue);
        }

        /// <summary>
        /// Checks that the IHI held for a patient can be used: there is one, its status is Active
        /// (or Deceased) and its record is verified. A failure is written into the response; a
        /// response is otherwise left as it is.
        /// </summary>
        /// <param name="patientMaster">The patient.</param>
        /// <param name="response">The response to write a failure into.</param>
        public void ValidateLocalIhiInformation(PatientMaster patientMaster, HipsResponse response)
        {
            if (string.IsNullOrEmpty(patientMaster.Ihi))
            {
                response.Status = HipsResponseIndicator.PatientHasNoIhi;
                response.HipsErrorMessage = "The patient has no IHI.";
            }
            else if (patientMaster.IhiStatusId != (int)IhiStatus.Active && patientMaster.IhiStatusId != (int)IhiStatus.Deceased)
            {
                response.Status = HipsResponseIndicator.ValidationFailed;
                response.HipsErrorMessage = string.Format("The IHI of the patient cannot be used while its status is {0}.", (IhiStatus)patientMaster.IhiStatusId);
            }
            else if (patientMaster.IhiRecordStatusId != (int)IhiRecordStatus.Verified)
            {
                response.Status = HipsResponseIndicator.ValidationFailed;
                response.HipsErrorMessage = string.Format("The IHI of the patient cannot be used while its record status is {0}.", (IhiRecordStatus)patientMaster.IhiRecordStatusId);
            }
        }

        /// <summary>
        /// Checks that an HPI-O is that of one of the organisations of HIPS.
        /// </summary>
        /// <param name="hpio">The HPI-O.</param>
        /// <returns>Success; InvalidHospital when no organisation has the HPI-O.</returns>
        public HipsResponse ValidateHpio(string hpio)
        {
            if (ListSingleton.Instance.AllHealthProviderOrganisations.Any(o => o.Hpio == hpio))
            {
                return new HipsResponse(HipsResponseIndicator.Success);
            }

            return new HipsResponse(HipsResponseIndicator.InvalidHospital, string.Format("The HPI-O {0} is not that of an organisation of HIPS.", hpio));
        }

        /// <summary>
        /// Finds the local patients of the organisation with an HPI-O that may be the patient named
        /// in a received message: the patient holding the message's IHI, or else the patients with
        /// the message's name, sex and date of birth.
        /// </summary>
        /// <param name="hpio">The HPI-O of the receiving organisation.</param>
        /// <param name="consumer">The patient named in the message.</param>
        /// <param name="patientMasters">The patients found.</param>
        /// <returns>Success for a patient found by IHI; Alert for patients found by demographics
        /// alone; PatientNotFound; Fail when the data store could not be read.</returns>
        public HipsResponse FindLocalPatientsForReceivedMessage(string hpio, ParticipatingConsumer consumer, out List<PatientMaster> patientMasters)
        {
            patientMasters = new List<PatientMaster>();
            HealthProviderOrganisation organisation = ListSingleton.Instance.AllHealthProviderOrganisations.FirstOrDefault(o => o.Hpio == hpio);
            if (organisation == null)
            {
                return ValidateHpio(hpio);
            }

            PatientMaster patientMaster;
            HipsResponse response;
            if (!string.IsNullOrEmpty(consumer.Ihi))
            {
                response = PatientMasterDataAccess.GetByIhi(consumer.Ihi, organisation.HealthProviderOrganisationNetworkId, out patientMaster);
                if (response.Status == HipsResponseIndicator.Success)
                {
                    patientMasters.Add(patientMaster);
                    return response;
                }

                if (response.Status == HipsResponseIndicator.Fail)
                {
                    return response;
                }
            }

            if (consumer.DateOfBirth.HasValue)
            {
                response = PatientMasterDataAccess.GetByDemographics(consumer.FamilyName, consumer.GivenNames, consumer.DateOfBirth.Value, (int)consumer.Sex, null, null, null, organisation.HealthProviderOrganisationNetworkId, out patientMaster);
                if (response.Status == HipsResponseIndicator.Success)
                {
                    patientMasters.Add(patientMaster);
                    return new HipsResponse(HipsResponseIndicator.Alert, "The patient was found by name, sex and date of birth only.");
                }

                if (response.Status == HipsResponseIndicator.Fail)
                {
                    return response;
                }
            }

            return new HipsResponse(HipsResponseIndicator.PatientNotFound, "No local patient matches the patient of the received message.");
        }

        /// <summary>
        /// Finds a hospital of the organisation with an HPI-O at which a patient has a record, and
        /// checks that the user can act for it.
        /// </summary>
        /// <param name="patientMasterId">The patient.</param>
        /// <param name="hpio">The HPI-O.</param>
        /// <param name="hospital">The hospital; null when there is none.</param>
        /// <param name="user">The user; its missing details are filled in from the hospital.</param>
        /// <returns>True when such a hospital was found and the user can act for it.</returns>
        public bool GetHospitalByPatientMasterIdAndHpio(int patientMasterId, string hpio, out Hospital hospital, UserDetails user)
        {
            List<int> hospitalIds = HospitalPatientDataAccess.GetAll(null, patientMasterId).Select(hp => hp.HospitalId).ToList();
            hospital = Hospitals.FirstOrDefault(h => h.HpiO == hpio && hospitalIds.Contains(h.HospitalId.Value));
            return hospital != null && User.PopulateAndValidateUser(hospital, user);
        }

        /// <summary>
        /// Finds out whether the patient named in a received message is the patient of a validated
        /// IHI: the same IHI (when the message gives one), family name, given names (ignoring case),
        /// sex and date of birth.
        /// </summary>
        /// <param name="consumer">The patient named in the message.</param>
        /// <param name="ihi">The validated IHI.</param>
        /// <param name="familyName">The family name registered with the IHI.</param>
        /// <param name="givenName">The given name registered with the IHI.</param>
        /// <param name="sex">The sex registered with the IHI.</param>
        /// <param name="dateOfBirth">The date of birth registered with the IHI.</param>
        /// <returns>True when they are the same patient.</returns>
        public bool IsReceivedPatientMatch(ParticipatingConsumer consumer, string ihi, string familyName, string givenName, SexEnumerator sex, DateTime dateOfBirth)
        {
            return (string.IsNullOrEmpty(consumer.Ihi) || consumer.Ihi == ihi)
                && string.Equals((consumer.FamilyName ?? string.Empty).Trim(), (familyName ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase)
                && string.Equals((consumer.GivenNames ?? string.Empty).Trim(), (givenName ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase)
                && consumer.Sex == sex
                && consumer.DateOfBirth.HasValue && consumer.DateOfBirth.Value.Date == dateOfBirth.Date;
        }

        /// <summary>
        /// Checks whether the patient of a result message has a PCEHR, when the message made a new
        /// episode or one of its orders asks for the check (OBR-20 flag AUSEHR); the organisation
        /// then knows whether the record is advertised.
        /// </summary>
        /// <param name="orders">The orders of the message.</param>
        /// <param name="patientMaster">The patient.</param>
        /// <param name="hospital">The hospital.</param>
        /// <param name="episodeCreated">Whether the message made a new episode.</param>
        /// <returns>Success, or the failure of the check.</returns>
        public CheckPcehrExistsResponse CheckPcehrExists(List<OrderGroup> orders, PatientMaster patientMaster, Hospital hospital, bool episodeCreated)
        {
            CheckPcehrExistsResponse response = new CheckPcehrExistsResponse();
            bool checkRequested = orders.Any(o => o.Observation.Any(i => i.ObservationsReportID.FillerField1 != null && i.ObservationsReportID.FillerField1.Contains(PcehrCheckFlag)));
            if (episodeCreated || checkRequested)
            {
                DoesPcehrExistResponse pcehrResponse = new DoesPcehrExist().PcehrExists(null, hospital, patientMaster, user);
                response.HipsResponse = pcehrResponse.HipsResponse;
            }

            return response;
        }

        /// <summary>
        /// Gets, or makes when there is none yet, the document set of a document type in an
        /// episode, for the reports of a result message.
        /// </summary>
        /// <param name="transaction">The transaction of the message.</param>
        /// <param name="metadata">The CDA header of the report.</param>
        /// <param name="episode">The episode.</param>
        /// <param name="documentType">The document type.</param>
        /// <param name="documentFormatCode">The document format of the report.</param>
        /// <param name="cdaSetNumber">The document set.</param>
        /// <exception cref="HL7MessageErrorException">The data store could not be read or written.</exception>
        public void SaveCdaSetNumber(SqlTransaction transaction, CdaHeaderMetadata metadata, Episode episode, DocumentType documentType, string documentFormatCode, out CdaSetNumber cdaSetNumber)
        {
            CdaSetNumberDl dataAccess = new CdaSetNumberDl(user);
            cdaSetNumber = dataAccess.Get(episode.EpisodeId.Value, documentType.DocumentTypeId.Value, transaction);
            if (cdaSetNumber == null)
            {
                cdaSetNumber = new CdaSetNumber { EpisodeId = episode.EpisodeId.Value, DocumentTypeId = documentType.DocumentTypeId.Value };
                if (!dataAccess.Insert(cdaSetNumber, transaction))
                {
                    throw new HL7MessageErrorException(string.Format("The document set of episode {0} could not be saved.", episode.EpisodeId));
                }
            }
        }

        /// <summary>
        /// Records that an order of a result message belongs to a document set.
        /// </summary>
        /// <param name="transaction">The transaction of the message.</param>
        /// <param name="placerOrderNumber">The placer order number.</param>
        /// <param name="fillerOrderNumber">The filler order number.</param>
        /// <param name="cdaSetNumberId">The document set.</param>
        /// <exception cref="HL7MessageErrorException">The data store could not be written.</exception>
        public void SaveFillerOrderNumber(SqlTransaction transaction, string placerOrderNumber, string fillerOrderNumber, int cdaSetNumberId)
        {
            if (!new CdaSetNumberDl(user).InsertFillerOrderNumber(cdaSetNumberId, placerOrderNumber, fillerOrderNumber, transaction))
            {
                throw new HL7MessageErrorException(string.Format("The filler order number {0} could not be saved.", fillerOrderNumber));
            }
        }

        /// <summary>
        /// Finds the patient of a demographic identifier at a hospital, registering it there as a
        /// visitor when creating is allowed.
        /// </summary>
        private HipsResponse GetPatientByDemographics(Demographic demographic, Hospital hospital, out HospitalPatient hospitalPatient, out PatientMaster patientMaster, bool allowCreate)
        {
            hospitalPatient = null;
            HipsResponse response = PatientMasterDataAccess.GetByDemographics(
                demographic.FamilyName, demographic.GivenName, demographic.DateOfBirth, (int)demographic.Sex,
                string.IsNullOrEmpty(demographic.MedicareNumber) ? null : demographic.MedicareNumber,
                string.IsNullOrEmpty(demographic.MedicareIrn) ? null : demographic.MedicareIrn,
                string.IsNullOrEmpty(demographic.DvaNumber) ? null : demographic.DvaNumber,
                hospital.HealthProviderOrganisationNetworkId, out patientMaster);
            if (response.Status == HipsResponseIndicator.Fail)
            {
                patientMaster = null;
                return response;
            }

            bool found = response.Status == HipsResponseIndicator.Success;
            if (found)
            {
                hospitalPatient = HospitalPatientDataAccess.GetAll(hospital.HospitalId.Value, patientMaster.PatientMasterId.Value).FirstOrDefault();
                if (hospitalPatient != null)
                {
                    return new HipsResponse(HipsResponseIndicator.MatchResultsReturned);
                }
            }

            if (!allowCreate)
            {
                patientMaster = null;
                return new HipsResponse(HipsResponseIndicator.PatientNotFound, string.Format("{0} is not a patient of the hospital.", demographic));
            }

            if (!found)
            {
                patientMaster = new PatientMaster
                {
                    DateOfBirth = demographic.DateOfBirth,
                    CurrentSexId = (int)demographic.Sex,
                    MedicareNumber = demographic.MedicareNumber,
                    MedicareIrn = demographic.MedicareIrn,
                    DvaNumber = demographic.DvaNumber
                };
                patientMaster.SetNewCurrentName(null, demographic.GivenName, demographic.FamilyName, null);
                if (!PatientMasterDataAccess.Insert(patientMaster, null))
                {
                    patientMaster = null;
                    return new HipsResponse(HipsResponseIndicator.Fail, "The patient could not be saved.");
                }
            }

            hospitalPatient = new HospitalPatient
            {
                HospitalId = hospital.HospitalId.Value,
                PatientMasterId = patientMaster.PatientMasterId.Value,
                Mrn = VisitorMrnPrefix + patientMaster.PatientMasterId.Value
            };
            if (!HospitalPatientDataAccess.Insert(hospitalPatient))
            {
                hospitalPatient = null;
                patientMaster = null;
                return new HipsResponse(HipsResponseIndicator.Fail, "The patient could not be saved at the hospital.");
            }

            return new HipsResponse(found ? HipsResponseIndicator.MatchResultsReturned : HipsResponseIndicator.Success);
        }
    }
}
