// Stand-in for the MDM library: the HL7 v2 observation segment that carries the document.
using System;

namespace MDM.Model.HL7Model
{
    /// <summary>
    /// The observation (OBX) whose encapsulated data (ED) value is the zipped CDA package.
    /// </summary>
    public class OBX
    {
        /// <summary>OBX-3, the code of what the observation is, e.g. the document type code.</summary>
        public string ObservationIdentifierCode { get; set; }

        /// <summary>OBX-3, the text of what the observation is.</summary>
        public string ObservationIdentifierText { get; set; }

        /// <summary>OBX-3, the coding system of the code.</summary>
        public string ObservationIdentifierCodingSystem { get; set; }

        /// <summary>OBX-5, the zipped CDA package as base64.</summary>
        public string ZipPackageAsBase64String { get; set; }

        /// <summary>OBX-11, the result status; "F" (final) when not given.</summary>
        public string ResultStatus { get; set; }

        /// <summary>OBX-14, when the observation was made.</summary>
        public DateTime? ObservationDateTime { get; set; }
    }
}
