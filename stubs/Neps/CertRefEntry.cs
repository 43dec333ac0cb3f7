// Stand-in for the NEPS national provider directory: a certificate reference of an interaction record in the data file.
using System.IO;
using System.Xml.Serialization;

namespace Neps
{
    /// <summary>
    /// A qualified certificate reference. The value is given in the data file, or read from a PEM
    /// file when the record is answered (the certificates are made on the machine at set-up time).
    /// </summary>
    public class CertRefEntry
    {
        [XmlAttribute("useQualifier")]
        public string UseQualifier { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("pemFile")]
        public string PemFile { get; set; }

        [XmlText]
        public string Value { get; set; }

        /// <summary>
        /// The reference value, or null when its PEM file is named but missing.
        /// </summary>
        public string Resolve()
        {
            if (string.IsNullOrEmpty(PemFile))
            {
                return Value;
            }
            return File.Exists(PemFile) ? File.ReadAllText(PemFile).Trim() : null;
        }
    }
}
