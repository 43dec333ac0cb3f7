using System;
using System.Linq;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.CommonBusinessLogic.Ihi
{
    /// <summary>
    /// Builds the criteria of IHI searches from what HIPS holds for a patient.
    /// </summary>
    public static class SearchHelper
    {
        /// <summary>
        /// Builds the criteria of an IHI search by number for a patient: the IHI held, the
        /// Medicare card number and IRN, the DVA file number, the family name and first given
        /// name of the legal name, the date of birth and the sex.
        /// </summary>
        /// <param name="patientMaster">The patient.</param>
        /// <returns>The criteria.</returns>
        public static IhiSearchCriteria PopulateSearchDetails(PatientMaster patientMaster)
        {
            PatientMasterName name = patientMaster.LegalName;
            string givenNames = name == null ? null : name.GivenNames;
            return new IhiSearchCriteria
            {
                Ihi = patientMaster.Ihi,
                MedicareNumber = patientMaster.MedicareNumber,
                MedicareIrn = patientMaster.MedicareIrn,
                DvaNumber = patientMaster.DvaNumber,
                FamilyName = name == null ? null : name.FamilyName,
                GivenName = string.IsNullOrWhiteSpace(givenNames) ? null : givenNames.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First(),
                DateOfBirth = patientMaster.DateOfBirth,
                Sex = (SexEnumerator)patientMaster.CurrentSexId
            };
        }
    }
}
