using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// How the identity verification code of a new PCEHR reaches the patient, with the address
    /// or number the channel needs.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RegistrationCorrespondenceChannel
    {
        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        [DataMember]
        public IvcCorrespondenceChannel Channel { get; set; }

        /// <summary>
        /// Gets or sets the email address, for the email channel.
        /// </summary>
        [DataMember]
        public string email { get; set; }

        /// <summary>
        /// Gets or sets the Australian mobile phone number, for the SMS channel.
        /// </summary>
        [DataMember]
        public string phoneNumber { get; set; }
    }
}
