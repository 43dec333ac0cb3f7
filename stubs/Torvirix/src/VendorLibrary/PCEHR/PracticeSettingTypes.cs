// Stand-in for the Torvirix vendor library (PCEHR): the clinical specialties a document on the
// PCEHR comes from.
using System;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The clinical specialties a document on the PCEHR comes from.
    /// </summary>
    [Serializable]
    public enum PracticeSettingTypes
    {
        /// <summary>
        /// A general hospital (code 8401-1).
        /// </summary>
        GeneralHospital,

        /// <summary>
        /// A psychiatric hospital (code 8402-1).
        /// </summary>
        PsychiatricHospital,

        /// <summary>
        /// A general practice (code 8511-3).
        /// </summary>
        GeneralPractice,

        /// <summary>
        /// A specialist medical practice (code 8512-1).
        /// </summary>
        SpecialistMedicalPractice,

        /// <summary>
        /// A pathology service (code 8520-1).
        /// </summary>
        PathologyService,

        /// <summary>
        /// A diagnostic imaging service (code 8520-2).
        /// </summary>
        DiagnosticImagingService,

        /// <summary>
        /// A community pharmacy (code 8531-1).
        /// </summary>
        CommunityPharmacy
    }
}
