using System;
using System.Runtime.Serialization;

namespace HIPS.PatientSchemas
{
    /// <summary>
    /// A patient admitted to a hospital, as the admitted patient list shows it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AdmittedPatient : PatientInHospital
    {
    }
}
