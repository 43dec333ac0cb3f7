using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Reads the lists of patients in hospital and of their episodes.
    /// </summary>
    public class PatientListDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientListDl"/> class.
        /// </summary>
        /// <param name="user">The user the lists are read for.</param>
        public PatientListDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Lists the patients in a hospital, one row per hospital patient with the details of its
        /// current admission, else its latest episode, of the episodes not cancelled that are not
        /// discharged (an outpatient or emergency visit only when admitted after a time, when one is
        /// given) or were discharged after a time.
        /// </summary>
        /// <param name="hospitalCodeSystem">The code system the row gives the hospital's code in.</param>
        /// <param name="hospitalId">The hospital.</param>
        /// <param name="patientId">Only this hospital patient; null for every one.</param>
        /// <param name="dischargedAfter">The time after which a discharged patient is listed; null
        /// for every patient, however long ago discharged.</param>
        /// <param name="serviceAfter">The time after which a visit not discharged, other than an
        /// inpatient one, must have started; null for every such visit.</param>
        /// <param name="excludeMedicareExclusions">True to leave out the patients whose Medicare
        /// card number is one of those excluded from the lists.</param>
        /// <returns>The patients; an empty list when there are none or the read failed.</returns>
        public List<PatientInHospital> ListPatientsInHospital(string hospitalCodeSystem, int hospitalId, int? patientId, DateTime? dischargedAfter, DateTime? serviceAfter, bool excludeMedicareExclusions)
        {
            List<PatientInHospital> result = new List<PatientInHospital>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PatientInHospitalList"))
                {
                    AddStringParameter("@HospitalCodeSystem", hospitalCodeSystem, command);
                    AddIntParameter("@HospitalId", hospitalId, command);
                    AddIntParameter("@PatientId", patientId, command);
                    AddDateParameter("@DischargedAfter", dischargedAfter, command);
                    AddDateParameter("@ServiceAfter", serviceAfter, command);
                    AddBoolParameter("@ExcludeMedicareExclusions", excludeMedicareExclusions, command);
                    result = GetPopulatedBusinessList<PatientInHospital>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePatientInHospitalList, ex, User, LogMessage.ErrorMessagePatientInHospitalList);
            }

            return result;
        }

        /// <summary>
        /// Lists the episodes of a hospital patient that are not cancelled: those not discharged,
        /// and those discharged after a time.
        /// </summary>
        /// <param name="patientId">The hospital patient.</param>
        /// <param name="dischargedAfter">The time after which a discharged episode is listed.</param>
        /// <returns>The episodes, latest admission first; an empty list when there are none or the read failed.</returns>
        public List<PatientInHospitalEpisode> ListPatientEpisodes(int patientId, DateTime dischargedAfter)
        {
            List<PatientInHospitalEpisode> result = new List<PatientInHospitalEpisode>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.PatientInHospitalEpisodeList"))
                {
                    AddIntParameter("@PatientId", patientId, command);
                    AddDateParameter("@DischargedAfter", dischargedAfter, command);
                    result = GetPopulatedBusinessList<PatientInHospitalEpisode>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessagePatientInHospitalEpisodeList, ex, User, LogMessage.ErrorMessagePatientInHospitalEpisodeList);
            }

            return result;
        }

        /// <summary>
        /// Gets an episode of a hospital patient, by its visit number, with the details of the
        /// patient.
        /// </summary>
        /// <param name="patientId">The hospital patient.</param>
        /// <param name="sourceSystemEpisodeId">The visit number.</param>
        /// <param name="details">The episode and patient; null when there is no such episode.</param>
        /// <returns>True when the read succeeded.</returns>
        public bool GetEpisodePatientExtendedDetails(int patientId, string sourceSystemEpisodeId, out EpisodePatientExtendedDetails details)
        {
            details = new EpisodePatientExtendedDetails();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.EpisodePatientExtendedDetailsGet"))
                {
                    AddIntParameter("@PatientId", patientId, command);
                    AddStringParameter("@SourceSystemEpisodeId", sourceSystemEpisodeId, command);
                    if (!PopulateBusinessObject(command.ExecuteReader(), details))
                    {
                        details = null;
                    }

                    command.Connection.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                details = null;
                EventLogger.WriteLog(ConstantsResource.ErrorEpisodePatientExtendedDetailsGet, ex, User, LogMessage.ErrorEpisodePatientExtendedDetailsGet);
                return false;
            }
        }
    }
}
