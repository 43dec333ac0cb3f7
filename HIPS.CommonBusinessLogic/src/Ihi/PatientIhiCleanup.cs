/*
 * Works through every pending IHI/PCEHR lookup entry in random order. Patients whose IHI status is
 * ServiceUnavailable get their IHI revalidated; all others get a check for whether a PCEHR is
 * advertised. An entry is deleted when its call returns normally, or when none of the patient's
 * hospitals belongs to the entry's organisation. Cleanup keeps the success, failure and
 * consecutive-unavailable counters and passes them by reference to the two private helpers, then
 * logs a per-message failure summary and the totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Configuration;
using HIPS.IhiSchemas.Exceptions;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas.Exceptions;
namespace HIPS.CommonBusinessLogic.Ihi {
 ///<summary>
 /// Provides the functionality to clean up temporary ihi entries and invoke actual ihi service.
 ///</summary>
 public class PatientIhiCleanup {
  /// <summary>
  /// Once 20 service-unavailable exceptions (IHI or PCEHR) occur back to back, the loop stops
  /// early; any success or other exception resets the streak.
  /// </summary>
  private const int SERVICE_UNAVAILABLE_THRESHOLD = 20;
  private readonly UserDetails ihiCleanupUser;
  private readonly PatientAccess patientAccess;
  public PatientIhiCleanup() {
   // This fixed identity is used for data access and for every event log entry; the calls for each
   // patient use a separate user built from that patient's hospital.
   ihiCleanupUser = new UserDetails {
    Role = UserRole.AuthorisedEmployee, AuthorisedEmployeeUserId = "PatientIhiCleanupUserId", Name = "PatientIhiCleanupUserName"
   };
   this.patientAccess = new PatientAccess(ihiCleanupUser);
  }
  public void Cleanup() {
   var pendingIhiPcehrLookups = this.patientAccess.PendingIhiPcehrLookupDataAccess.GetAll();
   if (pendingIhiPcehrLookups.Count == 0) {
    return;
   }
   var rand = new Random();
   // Sorts on a random number drawn for each element, so each run visits the entries in a
   // different order.
   pendingIhiPcehrLookups = (from entry in from a in pendingIhiPcehrLookups orderby rand.Next() select a select entry).ToList();
   var patientIhiValidation = new PatientIhiValidation();
   string description = string.Format(ConstantsResource.NumberOfPatientsToClean, pendingIhiPcehrLookups.Count);
   EventLogger.WriteLog(ConstantsResource.InfoIhiCleanupStart, new Exception(description), ihiCleanupUser, LogMessage.IhiCleanupStarted);
   int numberCleaned = 0;
   int numberFailed = 0;
   int numberConsecutiveUnavailable = 0;
   Dictionary<string, int> failureMessages = new Dictionary<string, int>();
   foreach (var pendingLookup in pendingIhiPcehrLookups) {
    // An entry whose organisation is missing from the cached list is skipped but not deleted, so
    // it stays pending for a later run.
    var healthProviderOrganisation = ListSingleton.Instance.AllHealthProviderOrganisations.FirstOrDefault(hpo => hpo.HealthProviderOrganisationId.Value == pendingLookup.HealthProviderOrganisationId.Value);
    if (healthProviderOrganisation == null) {
     continue;
    }
    PatientMaster patientMaster;
    this.patientAccess.PatientMasterDataAccess.Get(pendingLookup.PatientMasterId.Value, healthProviderOrganisation.HealthProviderOrganisationNetworkId, out patientMaster);
    var hospitalPatients = this.patientAccess.HospitalPatientDataAccess.GetAll(default(int?), pendingLookup.PatientMasterId.Value) as IEnumerable<HospitalPatient>;
    // Joins the patient's hospital records with the cached hospitals and takes the first one whose
    // organisation matches the entry.
    var hospitalPatient = (from a in
     (from hp in hospitalPatients join h in ListSingleton.Instance.AllHospitals on hp.HospitalId equals h.HospitalId.Value select new {
      hp, h
     }) where a.h.HealthProviderOrganisationId == pendingLookup.HealthProviderOrganisationId.Value select a.hp).FirstOrDefault();
    if (hospitalPatient == null) {
     // This patient master should not be linked to this HPO. Remove the pending ihi look up entry.
     this.patientAccess.PendingIhiPcehrLookupDataAccess.Delete(pendingLookup);
     continue;
    }
    // Note: HospitalSingleton.Value.Find(..) will return the first hospital associated with a hospital.
    var hospital = HospitalSingleton.Value.Find(hospitalPatient.HospitalId);
    // Built anew for each patient and populated from that patient's hospital.
    var cleanupUser = new UserDetails();
    cleanupUser.Role = UserRole.AuthorisedEmployee;
    User.PopulateAndValidateUser(hospital, cleanupUser);
    try {
     // if the ihi service was unavailable try again with the ihi
     if (patientMaster.IhiStatusId == Convert.ToInt32(IhiStatus.ServiceUnavailable)) {
      patientIhiValidation.RevalidateIhi(patientMaster, hospital, cleanupUser);
      // The entry is deleted only after the call returns; if the call throws, the entry stays
      // pending.
      this.patientAccess.PendingIhiPcehrLookupDataAccess.Delete(pendingLookup);
      numberCleaned++;
      numberConsecutiveUnavailable = 0;
     } else {
      var doesPcehrExist = new DoesPcehrExist();
      var patientIdentifier = new PatientMasterId(patientMaster.PatientMasterId.Value, null, null, hospital.HospitalId);
      doesPcehrExist.IsPcehrAdvertised(patientIdentifier, patientMaster.DateOfBirth, cleanupUser, false);
      this.patientAccess.PendingIhiPcehrLookupDataAccess.Delete(pendingLookup);
      numberCleaned++;
      numberConsecutiveUnavailable = 0;
     }
    }
    catch (IhiServiceUnavailableException e) {
     HandleException(ref numberFailed, failureMessages, e);
     if (this.ReachedThresholdOnConsecutiveUnavailable(ref numberConsecutiveUnavailable)) {
      break;
     }
    }
    catch (PcehrServiceUnavailableException e) {
     HandleException(ref numberFailed, failureMessages, e);
     if (this.ReachedThresholdOnConsecutiveUnavailable(ref numberConsecutiveUnavailable)) {
      break;
     }
    }
    catch (Exception e) {
     // Other exceptions count as failures but are not service-unavailable, so the streak restarts
     // at zero.
     HandleException(ref numberFailed, failureMessages, e);
     // Reset the unavailable count skipping it.
     numberConsecutiveUnavailable = 0;
    }
   }
   // Writes one log entry for each distinct message; for example, message A thrown three times and
   // message B once give two entries, with counts 3 and 1.
   foreach (var h in failureMessages) {
    var error = string.Format(ConstantsResource.NumberOfPatientsWithError, h.Value, h.Key);
    EventLogger.WriteLog(ConstantsResource.ErrorIhiCleanupEncounteredError, new Exception(error), ihiCleanupUser, LogMessage.IhiCleanupEncounteredError);
   }
   description = string.Format(ConstantsResource.NumberOfPatientsCleanedAndFailed, numberCleaned, numberFailed);
   EventLogger.WriteLog(ConstantsResource.InfoIhiCleanupFinish, new Exception(description), ihiCleanupUser, LogMessage.IhiCleanupFinished);
  }
  /// <summary>
  /// Groups failures by exact message text and also raises the overall failure total by one.
  /// </summary>
  private static void HandleException(ref int numberFailed, Dictionary<string, int> failureMessages, Exception e) {
   if (failureMessages.ContainsKey(e.Message)) {
    failureMessages[e.Message]++;
   } else {
    failureMessages.Add(e.Message, 1);
   }
   numberFailed += 1;
  }
  /// <summary>
  /// Increments the streak and reports true from the 20th in a row onward; the 19th returns false,
  /// while the 20th logs the sleep message and returns true.
  /// </summary>
  private bool ReachedThresholdOnConsecutiveUnavailable(ref int numberConsecutiveUnavailable) {
   numberConsecutiveUnavailable += 1;
   if (numberConsecutiveUnavailable >= SERVICE_UNAVAILABLE_THRESHOLD) {
    var errorString = string.Format(ConstantsResource.TooManyConsecutiveServiceUnavailable, SERVICE_UNAVAILABLE_THRESHOLD);
    EventLogger.WriteLog(ConstantsResource.InfoIhiCleanupSleep, new Exception(errorString), ihiCleanupUser, LogMessage.IhiCleanupSleep);
    return true;
   }
   return false;
  }
 }
}
