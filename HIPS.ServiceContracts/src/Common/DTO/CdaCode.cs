using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A coded value from a CDA document.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class CdaCode
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the text shown for the code.
        /// </summary>
        [DataMember]
        public string DisplayName { get; set; }
    }
}
