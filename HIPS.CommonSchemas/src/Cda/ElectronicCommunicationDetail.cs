using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A means of contacting a person electronically, such as a telephone number, in a CDA
    /// document.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ElectronicCommunicationDetail
    {
        /// <summary>
        /// Gets or sets the contact detail, such as the telephone number.
        /// </summary>
        [DataMember]
        public string Detail { get; set; }
    }
}
