using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A locally stored uploaded document: its metadata and the CDA package that was uploaded.
    /// </summary>
    [Serializable]
    [KnownType(typeof(LocalClinicalDocument))]
    [DataContract]
    public class LocalClinicalDocument
    {
        [DataMember]
        public LocalClinicalDocumentMetaData LocalClinicalDocumentMetaData { get; set; }

        /// <summary>
        /// The CDA package as uploaded; null when no document was found.
        /// </summary>
        [DataMember]
        public byte[] Package { get; set; }
    }
}
