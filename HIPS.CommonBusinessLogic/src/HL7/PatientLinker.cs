/*
 * Resolves which hospital, hospital patient and patient master an incoming MRN and state patient
 * ID belong to, building unsaved objects where none exist. FindAndLinkPatient finds the hospital
 * from the MRN's assigning authority and looks up the hospital patient by MRN. It then either
 * reconciles a differing state patient ID by merging into or moving to another master, or builds a
 * new hospital patient. The private steps share their results through instance fields guarded by
 * the lock, and every database call uses the transaction given to the constructor.
 */
using System.Data.SqlClient;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Exceptions;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Exceptions;
using HIPS.PcehrDataStore.Schemas;
using PatientMaster = HIPS.PcehrDataStore.Schemas.PatientMaster;

namespace HIPS.CommonBusinessLogic.HL7
{
    /// <summary>
    /// Function pulled out of the PatientLoader to establish which Hospital Patient / Patient Master the information is
    /// associated with.  These can be new where they do not yet exist; Hospital Patients and 
    /// Patient Masters are passed out each time to allow 1 chance to save the full object tree.
    /// </summary>
    public class PatientLinker
    {
        // Derived from the Mrn and Patient Id
        private Hospital hospital;
        private HospitalPatient hospitalPatient;
        private PatientAccess patientAccess;
        private PatientMaster patientMaster;
        private SqlTransaction transaction;
        /// <summary>
        /// Serialises FindAndLinkPatient on one instance, since its steps read and overwrite the
        /// shared fields.
        /// </summary>
        private readonly object syncRoot = new object();
        private UserDetails user;

        public PatientLinker(UserDetails user, SqlTransaction transaction)
        {
            patientAccess = new PatientAccess(user);
            this.user = user;
            this.transaction = transaction;
        }

        /// <summary>
        /// New hospital patients and masters built here are returned unsaved, except the master
        /// that MoveToEnterpriseRecord inserts.
        /// </summary>
        public void FindAndLinkPatient(CX mrn, CX statePatientId, out Hospital finalHospital, out HospitalPatient finalHospitalPatient, out PatientMaster finalPatientMaster)
        {
            lock (syncRoot)
            {
                FindHospital(mrn);

                // patient is already known
                if (FindPatientByMrn(mrn))
                {
                    GetPatientMaster();

                    // if already known check message doesn't have match to state patient ID
                    if (statePatientId != null && !string.IsNullOrEmpty(statePatientId.ID) && patientMaster.StatePatientId != statePatientId.ID)
                    {
                        if (string.IsNullOrEmpty(patientMaster.StatePatientId))
                        {
                            MergeIntoEnterpriseRecord(statePatientId);
                        }
                        else
                        {
                            // patient currently links to one Enterprise Record
                            MoveToEnterpriseRecord(statePatientId);
                        }
                    }
                }
                else
                {
                    NewHospitalPatient(mrn, statePatientId);
                }

                // set up output variables
                finalHospital = hospital;
                finalHospitalPatient = hospitalPatient;
                finalPatientMaster = patientMaster;
            }
        }

        private void FindHospital(CX mrn)
        {
            // The hospital is keyed by the assigning authority's namespace ID within the PAS
            // hospital code system, and a missing authority or an unknown hospital throws.
            if (mrn == null || mrn.assigningauthority == null)
            {
                throw new HL7MessageErrorException(ConstantsResource.NoMrnForPatient);
            }

            var codeSystem = ConstantsResource.PatientAdministrationSystemHospitalCodeSystem;
            hospital = HospitalSingleton.Value.Find(mrn.assigningauthority.namespaceID, codeSystem);
            if (hospital == null)
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.CannotFindHospital, mrn.assigningauthority.namespaceID, codeSystem));
            }
        }

        /// <summary>
        /// The same pattern holds for the lookups below: Success returns true, Fail throws with the
        /// data access message, and any other status returns false as not found. The out value is
        /// written into the field either way.
        /// </summary>
        private bool FindPatientByMrn(CX mrn)
        {
            var response = patientAccess.HospitalPatientDataAccess.Get(hospital.HospitalId.Value, mrn.ID, out hospitalPatient, transaction);
            if (response.Status == HipsResponseIndicator.Success)
            {
                return true;
            }
            if (response.Status == HipsResponseIndicator.Fail)
            {
                throw new HL7MessageErrorException(response.HipsErrorMessage);
            }
            return false;
        }

        /// <summary>
        /// The out parameter overwrites the patientMaster field whether or not a match is found,
        /// which is why callers that need the current master save it first.
        /// </summary>
        private bool FindPatientByStatePatientId(CX statePatientId)
        {
            var response = patientAccess.PatientMasterDataAccess.GetByStatePatientId(
                statePatientId.ID, hospital.HealthProviderOrganisationNetworkId, out patientMaster, transaction);
            if (response.Status == HipsResponseIndicator.Success)
            {
                return true;
            }
            if (response.Status == HipsResponseIndicator.Fail)
            {
                throw new HL7MessageErrorException(response.HipsErrorMessage);
            }
            return false;
        }

        private bool GetPatientMaster()
        {
            var response = patientAccess.PatientMasterDataAccess.Get(
                hospitalPatient.PatientMasterId, hospital.HealthProviderOrganisationNetworkId, out patientMaster, transaction);
            if (response.Status == HipsResponseIndicator.Success)
            {
                return true;
            }
            if (response.Status == HipsResponseIndicator.Fail)
            {
                throw new HL7MessageErrorException(response.HipsErrorMessage);
            }
            return false;
        }

        /// <summary>
        /// Used when the current master has no state ID. If a master in the same network already
        /// holds the ID, the hospital patient is re-pointed to it and Merge is called with the old
        /// master and then the found one, throwing on false. Otherwise the saved master gets the
        /// ID, which this class does not save.
        /// </summary>
        private void MergeIntoEnterpriseRecord(CX statePatientId)
        {
            var oldPatientMaster = patientMaster;

            // patient measter already exists so link to it and ignore other references
            if (FindPatientByStatePatientId(statePatientId))
            {
                hospitalPatient.PatientMasterId = patientMaster.PatientMasterId.Value;
                if (!patientAccess.PatientMasterDataAccess.Merge(oldPatientMaster, patientMaster, hospital.HealthProviderOrganisationNetworkId, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError,
                        patientAccess.PatientMasterDataAccess.GetType().FullName));
                }
            }
            // no record with this state patient ID, so patch it into the existing record
            else
            {
                // Restores the master that the failed lookup overwrote.
                patientMaster = oldPatientMaster;
                patientMaster.StatePatientId = statePatientId.ID;
            }
        }

        /// <summary>
        /// Used when the current master holds a different state ID, and the old master is left
        /// unchanged. A master found by the new ID receives the hospital patient through Move.
        /// Otherwise a copy of the old master carrying the new ID is inserted first, so Move has a
        /// saved target.
        /// </summary>
        private void MoveToEnterpriseRecord(CX statePatientId)
        {
            var oldPatientMaster = patientMaster;

            // create new Patient Master from now state patient identifier
            if (FindPatientByStatePatientId(statePatientId))
            {
                // use existing patient record
                var response = patientAccess.HospitalPatientDataAccess.Move(hospitalPatient, patientMaster, transaction);
                if (response.Status != HipsResponseIndicator.Success)
                {
                    throw new HL7MessageErrorException(response.HipsErrorMessage);
                }
            }
            else
            {
                patientMaster = (oldPatientMaster).CloneToNewStatePatientId(statePatientId.ID);
                if (!patientAccess.PatientMasterDataAccess.Insert(patientMaster, transaction))
                {
                    throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError, patientAccess.PatientMasterDataAccess.GetType().FullName));
                }

                // move hospital patient record
                var response = patientAccess.HospitalPatientDataAccess.Move(hospitalPatient, patientMaster, transaction);
                if (response.Status != HipsResponseIndicator.Success)
                {
                    throw new HL7MessageErrorException(response.HipsErrorMessage);
                }
            }
        }

        /// <summary>
        /// The new hospital patient has an MRN and a hospital but no PatientId, which PasLoader
        /// reads as newly created. When a state ID matches an existing master, it is linked by that
        /// master's ID. When the state ID is unmatched or absent, a new unsaved master is built and
        /// PatientMasterId is left unset.
        /// </summary>
        private void NewHospitalPatient(CX mrn, CX statePatientId)
        {
            hospitalPatient = new HospitalPatient();
            hospitalPatient.Mrn = mrn.ID;
            hospitalPatient.HospitalId = hospital.HospitalId.Value;

            // create a new patient master
            if (statePatientId != null && !string.IsNullOrEmpty(statePatientId.ID))
            {
                if (FindPatientByStatePatientId(statePatientId))
                {
                    hospitalPatient.PatientMasterId = patientMaster.PatientMasterId.Value;
                }
                else
                {
                    patientMaster = new PatientMaster { StatePatientId = statePatientId.ID };
                }
            }
            else
            {
                patientMaster = new PatientMaster();
            }
        }
    }
}
