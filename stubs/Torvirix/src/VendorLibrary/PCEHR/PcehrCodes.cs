// Stand-in for the Torvirix vendor library (PCEHR): the codes, display names and coding schemes
// of the class, facility type and practice setting values of the PCEHR document registry.
using System.Collections.Generic;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The registry codes of the coded values a document search or upload names.
    /// </summary>
    internal static class PcehrCodes
    {
        /// <summary>The coding scheme of the document class codes.</summary>
        internal const string ClassCodeScheme = "LOINC";

        /// <summary>The coding scheme of the facility type and practice setting codes.</summary>
        internal const string FacilityCodeScheme = "ANZSIC";

        private static readonly Dictionary<ClassCodes, string[]> Classes = new Dictionary<ClassCodes, string[]>
        {
            { ClassCodes.DischargeSummary, new[] { "18842-5", "Discharge Summary" } },
            { ClassCodes.EventSummary, new[] { "34133-9", "Event Summary" } },
            { ClassCodes.SpecialistLetter, new[] { "51852-2", "Specialist Letter" } },
            { ClassCodes.SharedHealthSummary, new[] { "60591-5", "Shared Health Summary" } },
            { ClassCodes.PathologyReport, new[] { "100.32001", "Pathology Report" } },
            { ClassCodes.DiagnosticImagingReport, new[] { "100.16957", "Diagnostic Imaging Report" } },
            { ClassCodes.PrescriptionRecord, new[] { "100.16764", "Prescription Record" } },
            { ClassCodes.DispenseRecord, new[] { "100.16765", "Dispense Record" } }
        };

        private static readonly Dictionary<HealthcareFacilityTypeCodes, string[]> Facilities = new Dictionary<HealthcareFacilityTypeCodes, string[]>
        {
            { HealthcareFacilityTypeCodes.Hospitals, new[] { "8401", "Hospitals (except Psychiatric Hospitals)" } },
            { HealthcareFacilityTypeCodes.PsychiatricHospitals, new[] { "8402", "Psychiatric Hospitals" } },
            { HealthcareFacilityTypeCodes.GeneralPracticeMedicalServices, new[] { "8511", "General Practice Medical Services" } },
            { HealthcareFacilityTypeCodes.SpecialistMedicalServices, new[] { "8512", "Specialist Medical Services" } },
            { HealthcareFacilityTypeCodes.PathologyServices, new[] { "8520", "Pathology and Diagnostic Imaging Services" } },
            { HealthcareFacilityTypeCodes.PharmaceuticalServices, new[] { "8531", "Pharmacy Services" } }
        };

        private static readonly Dictionary<PracticeSettingTypes, string[]> Practices = new Dictionary<PracticeSettingTypes, string[]>
        {
            { PracticeSettingTypes.GeneralHospital, new[] { "8401-1", "General Hospital" } },
            { PracticeSettingTypes.PsychiatricHospital, new[] { "8402-1", "Psychiatric Hospital" } },
            { PracticeSettingTypes.GeneralPractice, new[] { "8511-3", "General Practice" } },
            { PracticeSettingTypes.SpecialistMedicalPractice, new[] { "8512-1", "Specialist Medical Practice" } },
            { PracticeSettingTypes.PathologyService, new[] { "8520-1", "Pathology Service" } },
            { PracticeSettingTypes.DiagnosticImagingService, new[] { "8520-2", "Diagnostic Imaging Service" } },
            { PracticeSettingTypes.CommunityPharmacy, new[] { "8531-1", "Community Pharmacy" } }
        };

        /// <summary>The code and display name of a document class.</summary>
        internal static string[] Of(ClassCodes value)
        {
            return Classes[value];
        }

        /// <summary>The code and display name of a facility type.</summary>
        internal static string[] Of(HealthcareFacilityTypeCodes value)
        {
            return Facilities[value];
        }

        /// <summary>The code and display name of a practice setting.</summary>
        internal static string[] Of(PracticeSettingTypes value)
        {
            return Practices[value];
        }

        /// <summary>The document class of a class code, or null when the code is not one of them.</summary>
        internal static ClassCodes? ClassOf(string code)
        {
            foreach (KeyValuePair<ClassCodes, string[]> entry in Classes)
            {
                if (entry.Value[0] == code)
                {
                    return entry.Key;
                }
            }
            return null;
        }
    }
}
