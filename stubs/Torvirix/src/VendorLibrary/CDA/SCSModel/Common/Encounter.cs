// Stand-in for the Torvirix vendor library (CDA model): the healthcare encounter a document
// belongs to.
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Common
{
    /// <summary>
    /// The encounter, written as the CDA encompassing encounter.
    /// </summary>
    public class Encounter
    {
        /// <summary>When the encounter (admission) began.</summary>
        public ISO8601DateTime AdmissionDateTime { get; set; }

        /// <summary>When the encounter ended (discharge), if it has.</summary>
        public ISO8601DateTime DischargeDateTime { get; set; }

        /// <summary>The facility where the encounter took place.</summary>
        public ProviderOrganisation Facility { get; set; }

        /// <summary>The health professional responsible for the patient during the encounter.</summary>
        public Practitioner ResponsibleHealthProfessional { get; set; }
    }
}
