using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// Whether a source document is final or still preliminary.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum SourceDocumentStatus
    {
        [EnumMember]
        Final,

        [EnumMember]
        Preliminary
    }
}
