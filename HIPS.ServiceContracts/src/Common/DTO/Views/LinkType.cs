using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    /// <summary>
    /// The kind of a link in a health record overview. The members are those of the PCEHR
    /// system's overview response, which maps onto this type by name.
    /// </summary>
    [DataContract]
    public enum LinkType
    {
        [EnumMember]
        DocumentList,

        [EnumMember]
        PathologyReportView,

        [EnumMember]
        DiagnosticImagingReportView
    }
}
