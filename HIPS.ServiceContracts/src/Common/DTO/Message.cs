using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A message returned with a response or fault.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class Message
    {
        /// <summary>
        /// Gets or sets the code of the message.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the text of the message.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the severity of the message.
        /// </summary>
        [DataMember]
        public MessageLevel Level { get; set; }

        /// <summary>
        /// Gets or sets where the message came from, such as a service the operation called.
        /// </summary>
        [DataMember]
        public string Origin { get; set; }
    }
}
