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
    /// Handles the database interaction for the hospital patients: the MRNs of the patient masters
    /// at each hospital.
    /// </summary>
    public class HospitalPatientDl : BaseDl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HospitalPatientDl"/> class.
        /// </summary>
        /// <param name="user">The user the operations run for.</param>
        public HospitalPatientDl(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Gets the hospital patient with an MRN at a hospital.
        /// </summary>
        /// <param name="hospitalId">The hospital.</param>
        /// <param name="mrn">The MRN.</param>
        /// <param name="hospitalPatient">The hospital patient; a new, unsaved one when none was found.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>Success when found, PatientNotFound when there is no such hospital patient, and
        /// Fail when the read failed.</returns>
        public HipsResponse Get(int hospitalId, string mrn, out HospitalPatient hospitalPatient, SqlTransaction transaction = null)
        {
            hospitalPatient = new HospitalPatient();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HospitalPatientGet", transaction))
                {
                    AddIntParameter("@HospitalId", hospitalId, command);
                    AddStringParameter("@Mrn", mrn, command);
                    bool found = PopulateBusinessObject(command.ExecuteReader(), hospitalPatient);
                    if (transaction == null)
                    {
                        command.Connection.Close();
                    }

                    return found
                        ? new HipsResponse(HipsResponseIndicator.Success)
                        : new HipsResponse(HipsResponseIndicator.PatientNotFound, ConstantsResource.ErrorMessageHospitalPatientGetMrnNotFound);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorMessageHospitalPatientGetMrnDatabaseError, ex, User, LogMessage.ErrorMessageHospitalPatientGetMrnDatabaseError);
                return new HipsResponse(HipsResponseIndicator.Fail, ConstantsResource.ErrorMessageHospitalPatientGetMrnDatabaseError);
            }
        }

        /// <summary>
        /// Gets the hospital patients of a patient master, at every hospital or at one.
        /// </summary>
        /// <param name="hospitalId">The hospital; null for every hospital.</param>
        /// <param name="patientMasterId">The patient master.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>The hospital patients; an empty list when there are none or the read failed.</returns>
        public List<HospitalPatient> GetAll(int? hospitalId, int patientMasterId, SqlTransaction transaction = null)
        {
            List<HospitalPatient> result = new List<HospitalPatient>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HospitalPatientGetAll", transaction))
                {
                    AddIntParameter("@HospitalId", hospitalId, command);
                    AddIntParameter("@PatientMasterId", patientMasterId, command);
                    result = GetPopulatedBusinessList<HospitalPatient>(command.ExecuteReader());
                    if (transaction == null)
                    {
                        command.Connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorHospitalPatientGetAll, ex, User, LogMessage.ErrorHospitalPatientGetAll);
            }

            return result;
        }

        /// <summary>
        /// Gets the active hospital patients of a patient master: all of them except a hospital
        /// patient without episodes whose episodes went to another hospital patient of the same
        /// master at the same hospital (the MRN that a merge left behind).
        /// </summary>
        /// <param name="patientMasterId">The patient master.</param>
        /// <returns>The hospital patients; an empty list when there are none or the read failed.</returns>
        public List<HospitalPatient> GetAllActive(int patientMasterId)
        {
            List<HospitalPatient> result = new List<HospitalPatient>();
            try
            {
                using (SqlCommand command = GetSqlCommand("hips.HospitalPatientGetAllActive"))
                {
                    AddIntParameter("@PatientMasterId", patientMasterId, command);
                    result = GetPopulatedBusinessList<HospitalPatient>(command.ExecuteReader());
                    command.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ConstantsResource.ErrorHospitalPatientGetAllActive, ex, User, LogMessage.ErrorHospitalPatientGetAllActive);
            }

            return result;
        }

        /// <summary>
        /// Updates a hospital patient.
        /// </summary>
        /// <param name="item">The hospital patient.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the hospital patient was updated.</returns>
        public bool Update(HospitalPatient item, SqlTransaction transaction = null)
        {
            using (SqlCommand command = GetSqlCommand("hips.HospitalPatientUpdate", transaction))
            {
                return Update(item, command);
            }
        }

        /// <summary>
        /// Moves a hospital patient (and so its episodes) to another patient master.
        /// </summary>
        /// <param name="hospitalPatient">The hospital patient; its patient master is changed.</param>
        /// <param name="patientMaster">The patient master it moves to.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>Success when moved, else Fail.</returns>
        public HipsResponse Move(HospitalPatient hospitalPatient, PatientMaster patientMaster, SqlTransaction transaction)
        {
            hospitalPatient.PatientMasterId = patientMaster.PatientMasterId.Value;
            if (!Update(hospitalPatient, transaction))
            {
                return new HipsResponse(HipsResponseIndicator.Fail, ConstantsResource.ErrorMessageHospitalPatientMove);
            }

            return new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Inserts a hospital patient; it receives its key.
        /// </summary>
        /// <param name="item">The hospital patient.</param>
        /// <param name="transaction">If this is called in a transaction, this is the current transaction.</param>
        /// <returns>True when the hospital patient was inserted.</returns>
        public bool Insert(HospitalPatient item, SqlTransaction transaction = null)
        {
            using (SqlCommand command = GetSqlCommand("hips.HospitalPatientInsert", transaction))
            {
                return Insert(item, command);
            }
        }
    }
}
