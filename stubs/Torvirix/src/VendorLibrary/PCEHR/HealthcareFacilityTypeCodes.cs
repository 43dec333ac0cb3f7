// Stand-in for the Torvirix vendor library (PCEHR): the kinds of facility a document on the PCEHR
// comes from.
using System;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The kinds of healthcare facility a document on the PCEHR comes from.
    /// </summary>
    [Serializable]
    public enum HealthcareFacilityTypeCodes
    {
        /// <summary>
        /// A hospital other than a psychiatric hospital (code 8401).
        /// </summary>
        Hospitals,

        /// <summary>
        /// A psychiatric hospital (code 8402).
        /// </summary>
        PsychiatricHospitals,

        /// <summary>
        /// A general practice (code 8511).
        /// </summary>
        GeneralPracticeMedicalServices,

        /// <summary>
        /// A specialist medical service (code 8512).
        /// </summary>
        SpecialistMedicalServices,

        /// <summary>
        /// A pathology service (code 8520).
        /// </summary>
        PathologyServices,

        /// <summary>
        /// A pharmacy (code 8531).
        /// </summary>
        PharmaceuticalServices
    }
}
