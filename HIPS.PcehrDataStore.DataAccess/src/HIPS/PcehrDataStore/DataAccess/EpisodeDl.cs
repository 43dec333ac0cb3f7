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
    /// Handles the database interaction for the episodes of the hospital patients.
    /// </summary>
    public class EpisodeDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EpisodeDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public EpisodeDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets the episodes of a hospital patient at a hospital, earliest admission first.
        /// </summary>
        /// <param name="patientId">The hospital patient; null for the episodes of every patient at the hospital.</param>
        /// <param name="hospitalId">The hospital.</param>
        /// <param name="admissionDate">Only the episodes admitted at this time; null for every episode.</param>
        /// <param name="excludeCancelled">True to leave out the episodes whose lifecycle is cancelled (or merged into another episode).</param>
        /// <returns>The episodes; an empty list when there are none or the read failed.</returns>
        public List<Episode> GetAll(int? patientId, int hospitalId, DateTime? admissionDate, bool excludeCancelled)
        {
            List<Episode> result = new List<Episode>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.EpisodeGet"))
                {
                    AddIntParameter("@PatientId", patientId, command);
                    AddIntParameter("@HospitalId", hospitalId, command);
                    AddDateParameter("@AdmissionDate", admissionDate, command);
                    AddBoolParameter("@ExcludeCancelled", excludeCancelled, command);
                    result = GetPopulatedBusinessList<Episode>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageEpisodeGet, ex, User, LogMessage.ErrorMessageEpisodeGet);
            }

            return result;
        }

        /// <summary>
        /// Updates an episode.
        /// </summary>
        /// <param name="item">The episode.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the episode was updated.</returns>
        public bool Update(Episode item, SqlTransaction transaction = null)
        {
            using (SqlCommand command = GetSqlCommand("hips.EpisodeUpdate", transaction))
            {
                return Update(item, command);
            }
        }

        /// <summary>
        /// Inserts an episode; it receives its key.
        /// </summary>
        /// <param name="item">The episode.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the episode was inserted.</returns>
        public bool Insert(Episode item, SqlTransaction transaction = null)
        {
            using (SqlCommand command = GetSqlCommand("hips.EpisodeInsert", transaction))
            {
                return Insert(item, command);
            }
        }

        /// <summary>
        /// Gets the episodes at a hospital whose documents hold a filler order number.
        /// </summary>
        /// <param name="fillerOrderNumber">The filler order number (OBR-3) of a result message.</param>
        /// <param name="hospitalId">The hospital.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>The episodes; an empty list when there are none or the read failed.</returns>
        public List<Episode> GetAllByFillerOrderNumber(string fillerOrderNumber, int hospitalId, SqlTransaction transaction = null)
        {
            List<Episode> result = new List<Episode>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.EpisodeGetByFillerOrderNumber", transaction))
                {
                    AddStringParameter("@FillerOrderNumber", fillerOrderNumber, command);
                    AddIntParameter("@HospitalId", hospitalId, command);
                    result = GetPopulatedBusinessList<Episode>(command.ExecuteReader());
                    if (transaction == null)
                    {
                        command.Connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageEpisodeByFillerOrderNumberGet, ex, User, LogMessage.ErrorMessageEpisodeByFillerOrderNumberGet);
            }

            return result;
        }
    }
}
