using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas
{
    /// <summary>
    /// The user on whose behalf an operation runs; recorded in the event log and passed to the
    /// national services.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserDetails
    {
        /// <summary>
        /// Gets or sets the capacity in which the user acts.
        /// </summary>
        [DataMember]
        public UserRole Role { get; set; }

        /// <summary>
        /// Gets or sets the user id of the authorised employee.
        /// </summary>
        [DataMember]
        public string AuthorisedEmployeeUserId { get; set; }

        /// <summary>
        /// Gets or sets the user's name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the network domain of a local user's login.
        /// </summary>
        [DataMember]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets the login of a local user within <see cref="Domain"/>.
        /// </summary>
        [DataMember]
        public string Login { get; set; }

        /// <summary>
        /// Gets or sets the HPI-I of a provider user.
        /// </summary>
        [DataMember]
        public string HpiI { get; set; }
    }
}
