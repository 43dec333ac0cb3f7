using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A name of a test result: its code in a code system, and the HL7 field it was read from.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TestResultName
    {
        /// <summary>
        /// Gets or sets the name of the test.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the code of the test.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the code of the code system, as given in the message.
        /// </summary>
        [DataMember]
        public string CodeSystem { get; set; }

        /// <summary>
        /// Gets or sets the position of the HL7 field the name was read from, such as OBR-4.3.
        /// </summary>
        [DataMember]
        public string HL7Field { get; set; }
    }
}
