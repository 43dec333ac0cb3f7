using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.PatientIdentifier
{
    /// <summary>
    /// A patient identified by a key that is the same for the patient across every hospital.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UniversalPatientKey : PatientIdentifierBase
    {
    }
}
