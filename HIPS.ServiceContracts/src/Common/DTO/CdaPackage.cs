using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A packaged CDA document.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class CdaPackage
    {
        /// <summary>
        /// Gets or sets the package.
        /// </summary>
        [DataMember]
        public byte[] Content { get; set; }

        /// <summary>
        /// Gets or sets the format of the package.
        /// </summary>
        [DataMember]
        public CdaPackageFormat Format { get; set; }
    }
}
