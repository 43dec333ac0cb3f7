// Stand-in for the MDM library: the HL7 v2 patient visit segment.
namespace MDM.Model.HL7Model
{
    /// <summary>
    /// The patient visit (PV1).
    /// </summary>
    public class PV1
    {
        /// <summary>PV1-2, the patient class (I, O, E, N, ...); "N" (not applicable) when not given.</summary>
        public string PatientClass { get; set; }
    }
}
