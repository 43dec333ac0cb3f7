using System;
using System.Runtime.Serialization;
using HIPS.PcehrSchemas.Views.eHealth;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The base of the requests for a view of a patient's PCEHR; each kind of view has its own
    /// request with the parameters of that view.
    /// </summary>
    [Serializable]
    [KnownType(typeof(PathologyReportViewRequest))]
    [KnownType(typeof(DiagnosticImagingReportViewRequest))]
    [KnownType(typeof(HealthRecordOverviewViewRequest))]
    [DataContract]
    public abstract class ViewRequestBase
    {
    }
}
