using System;
using System.Collections.Generic;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Utility;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Checks that the patient a CDA document from the PCEHR is about is the local patient it was
    /// asked for: the same IHI, family name, date of birth and sex, as registered with the IHI (or
    /// as held locally).
    /// </summary>
    public class DemographicCheck
    {
        /// <summary>
        /// The local patient.
        /// </summary>
        private readonly PatientMaster patientMaster;

        /// <summary>
        /// The user the document was asked for.
        /// </summary>
        private readonly UserDetails user;

        /// <summary>
        /// Initializes a new instance of the <see cref="DemographicCheck"/> class.
        /// </summary>
        /// <param name="patientMaster">The local patient.</param>
        /// <param name="user">The user the document was asked for.</param>
        public DemographicCheck(PatientMaster patientMaster, UserDetails user)
        {
            this.patientMaster = patientMaster;
            this.user = user;
        }

        /// <summary>
        /// Compares the patient of a CDA document with the local patient. When they differ, the
        /// response becomes a warning naming what differs, and the difference is logged; the
        /// response is otherwise left as it is.
        /// </summary>
        /// <param name="document">The CDA document.</param>
        /// <param name="response">The response to note a difference in.</param>
        public void ValidateDemographics(byte[] document, HipsResponse response)
        {
            CdaDocument cdaDocument = new CdaDocument { Content = document };
            cdaDocument.Load();
            ParticipatingConsumer consumer = cdaDocument.GetPatientConsumer();
            if (consumer == null)
            {
                return;
            }

            List<string> differences = new List<string>();
            if (!string.IsNullOrEmpty(consumer.Ihi) && consumer.Ihi != patientMaster.Ihi)
            {
                differences.Add(string.Format("IHI {0} (held: {1})", consumer.Ihi, patientMaster.Ihi));
            }

            string familyName = !string.IsNullOrEmpty(patientMaster.RegisteredFamilyName) ? patientMaster.RegisteredFamilyName
                : patientMaster.CurrentName == null ? null : patientMaster.CurrentName.FamilyName;
            if (!string.Equals((consumer.FamilyName ?? string.Empty).Trim(), (familyName ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase))
            {
                differences.Add(string.Format("family name {0} (held: {1})", consumer.FamilyName, familyName));
            }

            if (consumer.DateOfBirth.HasValue && consumer.DateOfBirth.Value.Date != patientMaster.RegisteredDateOfBirth.Date
                && consumer.DateOfBirth.Value.Date != patientMaster.DateOfBirth.Date)
            {
                differences.Add(string.Format("date of birth {0:d} (held: {1:d})", consumer.DateOfBirth.Value, patientMaster.DateOfBirth));
            }

            int sexId = patientMaster.RegisteredSexId != 0 ? patientMaster.RegisteredSexId : patientMaster.CurrentSexId;
            if ((int)consumer.Sex != sexId)
            {
                differences.Add(string.Format("sex {0} (held: {1})", consumer.Sex, (SexEnumerator)sexId));
            }

            if (differences.Count > 0)
            {
                response.Status = HipsResponseIndicator.Warning;
                response.HipsErrorMessage = "The patient of the document differs from the local patient in: " + string.Join(", ", differences) + ".";
                EventLogger.WriteLog(response.HipsErrorMessage, null, user, LogMessage.WarningDemographicMismatch);
            }
        }
    }
}
