using System;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using UniversalPatientKey = HIPS.CommonSchemas.PatientIdentifier.UniversalPatientKey;
using HIPS.Common.DataStore.DataAccess;
namespace HIPS.CommonBusinessLogic.Ihi {
 ///<summary>
 /// Provide the functionality to deal with updating patient demographic(s)
 ///</summary>
 public class PatientDemographicUpdate {
  ///<summary>
  /// Update the supplied patient with new information, which will check existing patient information for changes
  /// against what the IHI staging server holds, and update (send HL7) accordingly.
  ///</summary>
  public void UpdatePatient(PatientMaster oldPatientMaster, PatientMaster patientMaster, Hospital hospital, UserDetails user) {
   // Fails before any comparison or service call if the user cannot be populated for this
   // hospital.
   if (User.PopulateAndValidateUser(hospital, user) == false) {
    throw (new Exception(ConstantsResource.InvalidUserDetails));
   }
   if (string.IsNullOrEmpty(patientMaster.Ihi) == false) {
    //Looking for a change in demographic data which may impact on the validity of the IHI - therefore must compare against existing data
    bool noChangeInLastName;
    bool noChangeInFirstName;
    //Note that initially IHI Trace will have some null registered given name and registered family name details
    if (string.IsNullOrEmpty(oldPatientMaster.RegisteredFamilyName) || string.IsNullOrEmpty(oldPatientMaster.RegisteredGivenName)) {
     noChangeInFirstName = false;
     noChangeInLastName = false;
    } else {
     //HL2008
     noChangeInFirstName = oldPatientMaster.CurrentName.GivenNames.ToUpper() == patientMaster.CurrentName.GivenNames.ToUpper();
     noChangeInLastName = oldPatientMaster.CurrentName.FamilyName.ToUpper() == patientMaster.CurrentName.FamilyName.ToUpper();
    }
    //HL2008
    bool noChangeInDateOfBirth = oldPatientMaster.DateOfBirth.Equals(patientMaster.DateOfBirth);
    //According to HL2008 documentation, change in gender is not important for the IHI - but we still look for changes and if so will send updates
    bool noChangeInGender = oldPatientMaster.CurrentSexId == patientMaster.CurrentSexId;
    // only call ihi update if medicare card number has changed 
    bool medicareNumberChanged = Medicare.ChangeNeedsIhiValidation(oldPatientMaster.MedicareNumber, patientMaster.MedicareNumber);
    bool noChangeInMedicareIrn = oldPatientMaster.MedicareIrn == patientMaster.MedicareIrn;
    //If the card number changes - but the person (and IRN) stays the same then IHI does not need to change.
    //if only the IRN has changed, then probably this has been updated in error, but we should update the demographic
    //without checking the (validity of the) IHI
    bool noChangeInDvaNumber = oldPatientMaster.DvaNumber == patientMaster.DvaNumber;
    // Medicare or DVA changes take priority and go through the Medicare/DVA revalidation instead
    // of the demographic path below.
    if (medicareNumberChanged || noChangeInMedicareIrn == false || noChangeInDvaNumber == false) {
     var ihi = new PatientIhiValidation();
     ihi.RevalidateMedicareDva(patientMaster, hospital, user);
    } else {
     //QU: We need to call update demographic in the following cases:
     //(1) If there is any changes in LastName, FirstName, DOB or gender, which will impact on the validity of the IHI
     //(2) If IhiValidationStatus == -1 (eg, due to IHI service downtime - we need to push the data)
     if (noChangeInLastName == false || noChangeInFirstName == false || noChangeInDateOfBirth == false || noChangeInGender == false
      || patientMaster.IhiStatusId == -1) {
      var ihi = new PatientIhiValidation();
      ihi.RevalidateIhi(patientMaster, hospital, user);
     }
    }
   } else {
    // no ihi, try to register
    var pr = new PatientRegistration();
    // note: patient has been updated at this stage!
    pr.RegisterPatient(patientMaster, hospital, user, true);
   }
  }
 }
}
