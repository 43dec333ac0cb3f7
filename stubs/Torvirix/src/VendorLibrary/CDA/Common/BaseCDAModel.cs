// Stand-in for the Torvirix vendor library (CDA model): what every CDA document model has (the
// document header: identifiers, creation time, patient, author, custodian, legal authenticator,
// encounter, and the attached document the CDA stands for), and the factories of the model's coded
// values and addresses.
using System.Collections.Generic;
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.CDA.Generator.Enums;
using Torvirix.VendorLibrary.CDA.SCSModel;
using Torvirix.VendorLibrary.CDA.SCSModel.Common;
using Torvirix.VendorLibrary.CDA.SCSModel.Common.Entities;
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.CDA.Common
{
    /// <summary>
    /// The base of the CDA document models.
    /// </summary>
    public abstract class BaseCDAModel
    {
        /// <summary>
        /// The document identifier: an OID or UUID, or "root^extension".
        /// </summary>
        public string DocumentId { get; set; }

        /// <summary>
        /// The identifier of the set of versions the document belongs to: an OID or UUID, or
        /// "root^extension"; none for a document without versions.
        /// </summary>
        public string SetId { get; set; }

        /// <summary>
        /// The version number within the set; 1 when a set is given without one.
        /// </summary>
        public int? Version { get; set; }

        /// <summary>
        /// When the document was created.
        /// </summary>
        public ISO8601DateTime DocumentCreationTime { get; set; }

        /// <summary>
        /// The patient.
        /// </summary>
        public SubjectOfCare SubjectOfCare { get; set; }

        /// <summary>
        /// The author of the document.
        /// </summary>
        public Practitioner Author { get; set; }

        /// <summary>
        /// The organisation that keeps the document; local identifiers in the document are
        /// qualified by its HPI-O.
        /// </summary>
        public ProviderOrganisation Custodian { get; set; }

        /// <summary>
        /// The provider who legally authenticated the document, if any.
        /// </summary>
        public Practitioner LegalAuthenticator { get; set; }

        /// <summary>
        /// The encounter the document belongs to, if any.
        /// </summary>
        public Encounter Encounter { get; set; }

        /// <summary>
        /// The attached document (e.g. the report's PDF) that the CDA document stands for.
        /// </summary>
        public ExternalData AttachedDocument { get; set; }

        /// <summary>
        /// Creates an empty address.
        /// </summary>
        /// <returns>The address.</returns>
        public static IAddress CreateAddress()
        {
            return new Address();
        }

        /// <summary>
        /// Creates a value known only as text.
        /// </summary>
        /// <param name="originalText">The text.</param>
        /// <returns>The value.</returns>
        public static ICodableText CreateCodableText(string originalText)
        {
            return new CodableText { OriginalText = originalText };
        }

        /// <summary>
        /// Creates an absent value.
        /// </summary>
        /// <param name="nullFlavour">Why the value is absent.</param>
        /// <returns>The value.</returns>
        public static ICodableText CreateCodableText(NullFlavour nullFlavour)
        {
            return new CodableText { NullFlavour = nullFlavour };
        }

        /// <summary>
        /// Creates a code from a known coding system.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="codingSystem">The coding system.</param>
        /// <param name="displayName">The display name.</param>
        /// <returns>The value.</returns>
        public static ICodableText CreateCodableText(string code, CodingSystem codingSystem, string displayName)
        {
            CodableText value = new CodableText { Code = code, DisplayName = displayName };
            SetCodingSystem(value, codingSystem);
            return value;
        }

        /// <summary>
        /// Creates a code from a coding system given by OID and name.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="codeSystemCode">The OID of the coding system.</param>
        /// <param name="codeSystemName">The name of the coding system.</param>
        /// <param name="codeSystemVersion">The version of the coding system.</param>
        /// <param name="originalText">The text the value was given as.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="translations">The value in other coding systems.</param>
        /// <returns>The value.</returns>
        public static ICodableText CreateCodableText(string code, string codeSystemCode, string codeSystemName, string codeSystemVersion, string originalText, string displayName, List<ICodableTranslation> translations)
        {
            return new CodableText
            {
                Code = code,
                CodeSystemCode = codeSystemCode,
                CodeSystemName = codeSystemName,
                CodeSystemVersion = codeSystemVersion,
                OriginalText = originalText,
                DisplayName = displayName,
                Translations = translations
            };
        }

        /// <summary>
        /// Creates the name of a test or examination result.
        /// </summary>
        /// <param name="code">The code; may be empty when the name is known only as text.</param>
        /// <param name="codingSystem">The coding system of the code, if known.</param>
        /// <param name="originalText">The text the name was given as.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="translations">The name in other coding systems.</param>
        /// <returns>The value.</returns>
        public static ICodableText CreateResultName(string code, CodingSystem? codingSystem, string originalText, string displayName, List<ICodableTranslation> translations)
        {
            CodableText value = new CodableText
            {
                Code = code,
                OriginalText = originalText,
                DisplayName = displayName,
                Translations = translations
            };
            if (codingSystem.HasValue)
            {
                SetCodingSystem(value, codingSystem.Value);
            }
            return value;
        }

        /// <summary>
        /// Creates a translation in a known coding system.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="codingSystem">The coding system, if known.</param>
        /// <param name="displayName">The display name.</param>
        /// <returns>The translation.</returns>
        public static ICodableTranslation CreateCodableTranslation(string code, CodingSystem? codingSystem, string displayName)
        {
            CodableText value = new CodableText { Code = code, DisplayName = displayName };
            if (codingSystem.HasValue)
            {
                SetCodingSystem(value, codingSystem.Value);
            }
            return value;
        }

        /// <summary>
        /// Creates a translation in a coding system given by OID and name.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="codeSystemCode">The OID of the coding system.</param>
        /// <param name="codeSystemName">The name of the coding system.</param>
        /// <param name="codeSystemVersion">The version of the coding system.</param>
        /// <param name="displayName">The display name.</param>
        /// <returns>The translation.</returns>
        public static ICodableTranslation CreateCodableTranslation(string code, string codeSystemCode, string codeSystemName, string codeSystemVersion, string displayName)
        {
            return new CodableText
            {
                Code = code,
                CodeSystemCode = codeSystemCode,
                CodeSystemName = codeSystemName,
                CodeSystemVersion = codeSystemVersion,
                DisplayName = displayName
            };
        }

        /// <summary>
        /// Creates a result status.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>The value, coded in the HL7 result status table.</returns>
        public static ICodableText CreateResultStatus(Hl7V3ResultStatus status)
        {
            return CreateCodableText(
                status.GetAttributeValue<NameAttribute, string>(a => a.Code),
                CodingSystem.HL7ResultStatus,
                status.GetAttributeValue<NameAttribute, string>(a => a.Name));
        }

        private static void SetCodingSystem(CodableText value, CodingSystem codingSystem)
        {
            value.CodeSystemCode = codingSystem.GetAttributeValue<NameAttribute, string>(a => a.Code);
            value.CodeSystemName = codingSystem.GetAttributeValue<NameAttribute, string>(a => a.Name);
        }
    }
}
