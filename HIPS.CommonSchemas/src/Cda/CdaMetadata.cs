using System;
using System.Runtime.Serialization;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// What is needed to package a CDA document for sending: the document, the package format, the
    /// sending hospital and the addressees.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CdaMetadata
    {
        /// <summary>
        /// Gets or sets the document to package.
        /// </summary>
        [DataMember]
        public CdaDocument Document { get; set; }

        /// <summary>
        /// Gets or sets the format of the package.
        /// </summary>
        [DataMember]
        public CdaPackageFormat Format { get; set; }

        /// <summary>
        /// Gets or sets the code of the sending hospital.
        /// </summary>
        [DataMember]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Gets or sets the code system of the hospital code.
        /// </summary>
        [DataMember]
        public string HospitalCodeSystem { get; set; }

        /// <summary>
        /// Gets or sets the sending hospital, as looked up from its code.
        /// </summary>
        [DataMember]
        public Hospital Hospital { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the secure message delivery invocation that carries the
        /// package.
        /// </summary>
        [DataMember]
        public string SmdInvocationIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the sender of the document.
        /// </summary>
        [DataMember]
        public MessageAddressee Sender { get; set; }

        /// <summary>
        /// Gets or sets the recipient of the document.
        /// </summary>
        [DataMember]
        public MessageAddressee Recipient { get; set; }
    }
}
