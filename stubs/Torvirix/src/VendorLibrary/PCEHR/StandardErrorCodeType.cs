// Stand-in for the Torvirix vendor library (PCEHR): the error codes of the PCEHR services.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The error codes the PCEHR services return, in their SOAP faults and registry error lists.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/common/1.0")]
    public enum StandardErrorCodeType
    {
        /// <summary>
        /// The request header is incomplete or not valid: no user, no HPI-O or an HPI-O that is not
        /// valid.
        /// </summary>
        PCEHR_ERROR_0002,

        /// <summary>
        /// The IHI in the request is not a valid IHI.
        /// </summary>
        PCEHR_ERROR_0003,

        /// <summary>
        /// There is no PCEHR for the IHI.
        /// </summary>
        PCEHR_ERROR_0004,

        /// <summary>
        /// The document does not exist on the PCEHR.
        /// </summary>
        PCEHR_ERROR_0008,

        /// <summary>
        /// The document is not current: it was removed or replaced.
        /// </summary>
        PCEHR_ERROR_0009,

        /// <summary>
        /// The organisation did not write the document, so it may not remove or replace it.
        /// </summary>
        PCEHR_ERROR_0010,

        /// <summary>
        /// The individual to register could not be identified from the details given.
        /// </summary>
        PCEHR_ERROR_0501,

        /// <summary>
        /// The individual already has a PCEHR.
        /// </summary>
        PCEHR_ERROR_0502,

        /// <summary>
        /// The representative is missing or does not meet the rules for registering a dependant.
        /// </summary>
        PCEHR_ERROR_0503,

        /// <summary>
        /// The individual is too young to register without a representative, or too old to be
        /// registered as a dependant.
        /// </summary>
        PCEHR_ERROR_0504,

        /// <summary>
        /// The individual cannot be registered: the IHI is not active.
        /// </summary>
        PCEHR_ERROR_0505,

        /// <summary>
        /// The registration assertions are incomplete: the terms and conditions were not accepted
        /// or a consent is missing.
        /// </summary>
        PCEHR_ERROR_0506,

        /// <summary>
        /// The uploaded package or its CDA document could not be read.
        /// </summary>
        PCEHR_ERROR_3001,

        /// <summary>
        /// The CDA document is about another individual than the PCEHR it was uploaded to.
        /// </summary>
        PCEHR_ERROR_3002,

        /// <summary>
        /// The document to replace is not of the same document set.
        /// </summary>
        PCEHR_ERROR_3003,

        /// <summary>
        /// The organisation has not gained access to the PCEHR.
        /// </summary>
        PCEHR_ERROR_5101,

        /// <summary>
        /// The PCEHR needs an access code and none was given.
        /// </summary>
        PCEHR_ERROR_5102,

        /// <summary>
        /// The access code given is wrong.
        /// </summary>
        PCEHR_ERROR_5103,

        /// <summary>
        /// The view requested is not one the PCEHR provides.
        /// </summary>
        PCEHR_ERROR_5104
    }
}
