/*
 * Reads and updates a CDA XML document held by a CdaDocument. Load parses the Content bytes into
 * an XmlDocument, and the Get extension methods run XPath queries against it through one namespace
 * manager built in the static constructor. GetPerson reads names and identifiers, and
 * ToEntityIdentifier gives each identifier a qualified URI; GetPatientConsumer and
 * GetAuthorProvider then pick healthcare identifiers out by OID pattern. ProcessLogo is the path
 * that writes: it resolves the logo bytes, adds integrity-check attributes, saves the XML back
 * into Content and then checks the image size. Load must run first, because every other method
 * reads document.Document.
 */
namespace HIPS.CommonBusinessLogic.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using HIPS.CommonSchemas;
    using HIPS.CommonSchemas.Cda;
    using HIPS.CommonBusinessLogic.Pcehr;
    using HIPS.CommonSchemas.Exceptions;
    using HIPS.Configuration;
    using HIPS.HL7.Common;
    using HIPS.PcehrDataStore.Schemas.Enumerators;
    using HIPS.PcehrSchemas;
    using Torvirix.VendorLibrary.Common;

    /// <summary>
    /// Provides methods to extract information from the CDA.
    /// </summary>
    public static class CdaDocumentUtility
    {
        
        /// <summary>
        /// Maximum logo size in pixels, checked in ProcessLogo; a 400 by 100 image passes, while
        /// 401 by 100 or 400 by 101 is rejected.
        /// </summary>
        private const int PCEHR_LOGO_WIDTH = 400;

        private const int PCEHR_LOGO_HEIGHT = 100;

        /// <summary>
        /// Each OID pattern has a "prefix" group and a "value" group of six fixed digits plus ten
        /// more; callers pull out the 16-digit "value" group with ExtractRegExGroupValue.
        /// </summary>
        private const string OID_HI_REGEX_IHI = @"^(?<prefix>1.2.36.1.2001.1003.0.)(?<value>800360(\d){10})$";

        private const string OID_HI_REGEX_HPII = @"^(?<prefix>1.2.36.1.2001.1003.0.)(?<value>800361(\d){10})$";

        private const string OID_HI_REGEX_HPIO = @"^(?<prefix>1.2.36.1.2001.1003.0.)(?<value>800362(\d){10})$";

        /// <summary>
        /// Shared by every XPath query in this class, so any prefix used in an XmlStringMap XPath
        /// must be registered in the static constructor.
        /// </summary>
        private static XmlNamespaceManager cdaNamespaces;

        /// <summary>
        /// Initialises static members of the CdaDocumentUtility class.
        /// </summary>
        static CdaDocumentUtility()
        {
            // Registers the HL7 V3 and Australian CDA extension prefixes once per process; later
            // queries only read this manager.
            cdaNamespaces = new XmlNamespaceManager(new NameTable());
            cdaNamespaces.AddNamespace(
                XmlStringMap.HL7V3NamespaceAbbreviation,
                XmlStringMap.HL7V3Namespace);
            cdaNamespaces.AddNamespace(
                XmlStringMap.AustralianCdaExtensionsV3NamespaceAbbreviation,
                XmlStringMap.AustralianCdaExtensionsV3Namespace);
        }

        /// <summary>
        /// Loads the document from the XML content.
        /// </summary>
        /// <param name="document">The document.</param>
        internal static void Load(this CdaDocument document)
        {
            document.Document = new XmlDocument();
            // With a null resolver, the parser does not fetch external resources such as DTDs or
            // external entities that the document refers to.
            document.Document.XmlResolver = null;
            using (Stream stream = new MemoryStream(document.Content))
            {
                // Replaces any earlier parse; the XmlDocument is kept on the CdaDocument so that
                // later edits can be written back with Save.
                document.Document.Load(stream);
            }
        }


        /// <summary>
        /// Adds the OID prefix to the raw national healthcare identifier value.
        /// </summary>
        /// <param name="healthcareIdentifier">The healthcare identifier value without prefix.</param>
        /// <returns>The healthcare identifier value with prefix.</returns>
        internal static string AddOidPrefix(this string healthcareIdentifier)
        {
            // Accepts exactly 16 digits starting 80036 followed by 0, 1 or 2; a 15-digit value or
            // one starting 800363 throws ArgumentException.
            if (!Regex.IsMatch(healthcareIdentifier, "^80036[012][0-9]{10}$"))
            {
                throw new ArgumentException(string.Format("Healthcare identifier '{0}' has invalid format.", healthcareIdentifier));
            }
            return string.Format("{0}{1}", XmlStringMap.NationalHealthcareIdentifierOidPrefix, healthcareIdentifier);
        }
        internal static string RemoveOidPrefix(this string healthcareIdentifierOid)
        {
            // The prefix is checked before the digits, so an OID with a foreign prefix fails here
            // with the whole OID in the message.
            if (!healthcareIdentifierOid.StartsWith(XmlStringMap.NationalHealthcareIdentifierOidPrefix))
            {
                throw new ArgumentException(string.Format("Healthcare identifier OID '{0}' has invalid format.", healthcareIdentifierOid));
            }
            // Strips exactly the prefix length, so prefix plus a 16-digit value returns the 16
            // digits, which are then checked with the same pattern as AddOidPrefix.
            string identifier = healthcareIdentifierOid.Substring(XmlStringMap.NationalHealthcareIdentifierOidPrefix.Length);
            if (!Regex.IsMatch(identifier, "^80036[012][0-9]{10}$"))
            {
                throw new ArgumentException(string.Format("Healthcare identifier '{0}' has invalid format.", identifier));
            }
            return identifier;
        }

        /// <summary>
        /// Gets the document ID from the document
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns>
        /// The document ID.
        /// </returns>
        internal static string GetDocumentId(this CdaDocument document)
        {
            // Assumes the id node and its root attribute exist; a missing node makes the attribute
            // access below throw.
            XmlNode idNode = document.Document.SelectSingleNode(XmlStringMap.DocumentIdXPath, cdaNamespaces);
            string root = idNode.Attributes["root"].Value;
            // When there is no extension the root alone is the ID; otherwise the two are joined
            // with a caret, so root "1.2.3" and extension "abc" give "1.2.3^abc".
            if (idNode.Attributes["extension"] == null)
            {
                return root;
            }
            string extension = idNode.Attributes["extension"].Value;
            return string.Format("{0}^{1}", root, extension);
        }


        /// <summary>
        /// Gets the document type code from the document
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns>
        /// The document type code.
        /// </returns>
        internal static CdaCode GetDocumentTypeCode(this CdaDocument document)
        {
            // Each attribute is read separately, so a missing code node yields a CdaCode whose
            // three fields are all empty strings rather than null.
            string code = document.Document.AttributeValueOrEmpty(XmlStringMap.DocumentTypeCodeXPath, "code");
            string displayName = document.Document.AttributeValueOrEmpty(XmlStringMap.DocumentTypeCodeXPath, "displayName");
            string codeSystemName = document.Document.AttributeValueOrEmpty(XmlStringMap.DocumentTypeCodeXPath, "codeSystemName");
            return new CdaCode { Code = code, DisplayName = displayName, CodeSystemName = codeSystemName };
        }

        /// <summary>
        /// Finds the logo referenced by the document, attaching the hospital logo when none was supplied,
        /// writes its integrity check and verifies its dimensions.
        /// </summary>
        /// <param name="metadata">The CDA metadata.</param>
        internal static void ProcessLogo(CdaMetadata metadata)
        {
            // No logo reference means nothing to do, and the document and its attachments are left
            // unchanged.
            string logoFileName = metadata.Document.GetLogoFileName();
            if (logoFileName != null)
            {
                byte[] logoFile;
                // A logo already supplied as an attachment with the referenced file name takes
                // precedence over the hospital logo.
                Attachment logoAttachment = metadata.Document.Attachments.FirstOrDefault(a => a.FileName == logoFileName);
                if (logoAttachment != null)
                {
                    logoFile = logoAttachment.Contents;
                }
                else if (metadata.Hospital != null && metadata.Hospital.Logo != null)
                {
                    // The hospital logo is added as an attachment under the referenced name, so
                    // the package carries the file the document points to.
                    logoFile = metadata.Hospital.Logo;
                    metadata.Document.Attachments.Add(new Attachment { Contents = logoFile, FileName = logoFileName });
                }
                else
                {
                    // Thrown when the document references a logo but neither an attachment nor a
                    // hospital logo can supply it.
                    throw new CdaPackagingException(string.Format(ResponseStrings.LogoNotSupplied, logoFileName));
                }

                // The integrity check is written, and Content re-serialised, before the size
                // check, so Content already holds the new attributes even when the size check
                // below throws.
                metadata.Document.SetLogoIntegrityCheck(logoFile);
                using (MemoryStream stream = new MemoryStream(logoFile))
                {
                    // Image.FromStream throws if the bytes are not a readable image.
                    Image logo = Image.FromStream(stream);
                    // Either dimension above its limit rejects the logo, and the message reports
                    // the actual width and height.
                    if (logo.Height > PCEHR_LOGO_HEIGHT || logo.Width > PCEHR_LOGO_WIDTH)
                    {
                        // Without a hospital, the recipient organisation's name is used; otherwise
                        // the hospital description, falling back to its name when the description
                        // is null.
                        string organisationName = metadata.Hospital == null
                            ? metadata.Recipient.Organisation.Name
                            : (metadata.Hospital.Description ?? metadata.Hospital.Name);
                        throw new CdaPackagingException(string.Format(ResponseStrings.LogoTooLarge, organisationName, logo.Width, logo.Height));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the logo file name.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns>The logo file name, or null if the document references no logo.</returns>
        private static string GetLogoFileName(this CdaDocument document)
        {
            // Returns null both when the reference node is missing and when it has no value
            // attribute, and ProcessLogo treats both as no logo.
            XmlNode logoReference = document.Document.SelectSingleNode(XmlStringMap.LogoReferenceXPath, cdaNamespaces);
            if (logoReference != null)
            {
                XmlAttribute valueAttribute = logoReference.Attributes[XmlStringMap.ValueAttributeName];
                if (valueAttribute != null)
                {
                    return valueAttribute.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Calculates and writes the logo file integrity check value.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="logoFile">The logo file.</param>
        private static void SetLogoIntegrityCheck(this CdaDocument document, byte[] logoFile)
        {
            // The hash attributes go on the node at LogoValueXPath, which can differ from the
            // reference node read by GetLogoFileName.
            XmlNode logoNode = document.Document.SelectSingleNode(XmlStringMap.LogoValueXPath, cdaNamespaces);
            if (logoNode != null)
            {
                XmlAttribute integrityCheckAttribute = document.Document.CreateAttribute(XmlStringMap.IntegrityCheckAttributeName);
                // The check value is the Base64 text of the SHA-1 hash of the logo bytes, computed
                // over the exact bytes that will be packaged.
                integrityCheckAttribute.Value = Convert.ToBase64String(SHA1.Create().ComputeHash(logoFile));
                logoNode.Attributes.Append(integrityCheckAttribute);

                XmlAttribute integrityCheckAlgorithmAttribute = document.Document.CreateAttribute(XmlStringMap.IntegrityCheckAlgorithmAttributeName);
                integrityCheckAlgorithmAttribute.Value = XmlStringMap.IntegrityCheckAlgorithmAttributeValue;
                logoNode.Attributes.Append(integrityCheckAlgorithmAttribute);
            }

            // Runs whether or not the logo node was found, so Content is always re-serialised from
            // the XmlDocument here.
            Save(document);
        }

        /// <summary>
        /// Writes the XML document to the Content property.
        /// </summary>
        /// <param name="document">The document.</param>
        private static void Save(this CdaDocument document)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings writerSettings = new XmlWriterSettings();
                // UTF8Encoding(false) writes no byte order mark, so Content starts directly with
                // the XML text.
                writerSettings.Encoding = new UTF8Encoding(false);
                using (XmlWriter documentWriter = XmlWriter.Create(stream, writerSettings))
                {
                    document.Document.Save(documentWriter);
                }
                // The writer is disposed before ToArray, which flushes every buffered byte into
                // the stream first.
                document.Content = stream.ToArray();
            }
        }

        /// <summary>
        /// Gets the patient from the health record.
        /// </summary>
        /// <param name="document">The document to read the patient from.</param>
        /// <returns>
        /// The patient.
        /// </returns>
        internal static Participant GetPatient(this CdaDocument document)
        {
            return document.GetPerson(XmlStringMap.PatientXPath);
        }

        /// <summary>
        /// Gets the recipient individual from the health record.
        /// </summary>
        /// <param name="document">The document to read the recipient individual from.</param>
        /// <returns>
        /// The recipient individual.
        /// </returns>
        internal static Participant GetRecipientIndividual(this CdaDocument document)
        {
            return document.GetPerson(XmlStringMap.RecipientXPath);
        }

        /// <summary>
        /// Gets the author person from the document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns>The author.</returns>
        internal static Participant GetAuthor(this CdaDocument document)
        {
            return document.GetPerson(XmlStringMap.AuthorPersonXPath);
        }

        /// <summary>
        /// Gets the person from the specified XPath.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="xpath">The XPath to use.</param>
        /// <returns>The person qualified name and identifiers.</returns>
        private static Participant GetPerson(this CdaDocument document, string xpath)
        {
            // Each XPath points at a person's name element, and names and identifiers are read
            // relative to it; a missing name node gives null rather than an empty participant.
            XmlNode nameNode = document.Document.SelectSingleNode(xpath, cdaNamespaces);
            if (nameNode == null)
            {
                return null;
            }
            
            Participant person = new Participant();
            person.FamilyName = nameNode.InnerTextOrEmpty(XmlStringMap.NameFamilyXPath);
            // Given names, titles and suffixes keep every match in document order; only the family
            // name is reduced to one string, empty when absent.
            person.GivenNames = nameNode.SelectInnerText(XmlStringMap.NameGivenXPath);
            person.Titles = nameNode.SelectInnerText(XmlStringMap.NamePrefixXPath);
            person.Suffixes = nameNode.SelectInnerText(XmlStringMap.NameSuffixXPath);
            // Each identifier is converted by ToEntityIdentifier, which throws when a healthcare
            // identifier's root lacks the expected OID prefix or digits, so one bad identifier
            // fails the whole read.
            foreach (XmlNode identifierNode in nameNode.SelectNodes(XmlStringMap.EntityIdentifierXPath, cdaNamespaces))
            {
                EntityIdentifier id = identifierNode.ToEntityIdentifier();
                person.Identifiers.Add(id);
            }

            return person;
        }

        /// <summary>
        /// Builds a consumer from the patient's name, identifiers, sex and date of birth. The sex
        /// and date of birth are read before the null check on the patient.
        /// </summary>
        internal static CommonSchemas.Cda.ParticipatingIndividual.ParticipatingConsumer GetPatientConsumer(this CdaDocument document)
        {
            Participant patient = document.GetPatient();
            SexEnumerator sex = document.GetPatientSex();
            DateTime dateOfBirth = document.GetPatientDateOfBirth();
            if (patient == null)
            {
                return null;
            }
            var consumer = new CommonSchemas.Cda.ParticipatingIndividual.ParticipatingConsumer();
            consumer.DateOfBirth = dateOfBirth;
            consumer.FamilyName = patient.FamilyName;
            // Given names are joined with single spaces, so ["A", "B"] becomes "A B", and an empty
            // list gives an empty string.
            consumer.GivenNames = string.Join(" ", patient.GivenNames);
            // The IHI is the "value" group of the first identifier root matching the IHI OID
            // pattern; without a match, Ihi is not set.
            if (patient.Identifiers.Any(i => RegExUtility.IsMatch(i.Root, OID_HI_REGEX_IHI)))
            {
                consumer.Ihi = patient.Identifiers.Where(i => RegExUtility.IsMatch(i.Root, OID_HI_REGEX_IHI)).Select(i => RegExUtility.ExtractRegExGroupValue(i.Root, OID_HI_REGEX_IHI, "value")).FirstOrDefault();
            }
            // The local identifier is the extension of the first identifier whose code is "MR".
            if (patient.Identifiers.Any(i => i.Code.Code == "MR"))
            {
                consumer.LocalIdentifier = patient.Identifiers.Where(i => i.Code.Code == "MR").Select(i => i.Extension).FirstOrDefault();
            }
            consumer.Sex = sex;
            consumer.Suffix = patient.Suffixes.FirstOrDefault();
            consumer.Title = patient.Titles.FirstOrDefault();
            return consumer;
         }

        /// <summary>
        /// Builds a provider from the author's name and the author's HPI-I, plus the employer name
        /// and HPI-O read from the author's organisation; returns null when there is no author name
        /// node.
        /// </summary>
        internal static CommonSchemas.Cda.ParticipatingIndividual.ParticipatingProvider GetAuthorProvider(this CdaDocument document)
        {
            Participant author = document.GetAuthor();
            if (author == null)
            {
                return null;
            }
            var provider = new CommonSchemas.Cda.ParticipatingIndividual.ParticipatingProvider();
            // The employer values come from separate queries, so an author with no organisation
            // still gets a provider with an empty employer name and no HPI-O.
            provider.EmployerName = document.GetAuthorEmployerName();
            List<EntityIdentifier> employerIdentifiers = document.GetAuthorEmployerIdentifiers();
            if (employerIdentifiers.Any(i => RegExUtility.IsMatch(i.Root, OID_HI_REGEX_HPIO)))
            {
                provider.EmployerHpio = employerIdentifiers.Where(i => RegExUtility.IsMatch(i.Root, OID_HI_REGEX_HPIO)).Select(i => RegExUtility.ExtractRegExGroupValue(i.Root, OID_HI_REGEX_HPIO, "value")).FirstOrDefault();
            }
            provider.FamilyName = author.FamilyName;
            provider.GivenNames = string.Join(" ", author.GivenNames);
            if (author.Identifiers.Any(i => RegExUtility.IsMatch(i.Root, OID_HI_REGEX_HPII)))
            {
                provider.Hpii = author.Identifiers.Where(i => RegExUtility.IsMatch(i.Root, OID_HI_REGEX_HPII)).Select(i => RegExUtility.ExtractRegExGroupValue(i.Root, OID_HI_REGEX_HPII, "value")).FirstOrDefault();
            }
            // Always empty: no local provider identifier is taken from the document.
            provider.LocalIdentifier = string.Empty;
            provider.Suffix = author.Suffixes.FirstOrDefault();
            provider.Title = author.Titles.FirstOrDefault();

            return provider;
        }

        /// <summary>
        /// Returns an empty string both when the organisation node is missing and when it has no
        /// name.
        /// </summary>
        internal static string GetAuthorEmployerName(this CdaDocument document)
        {
            XmlNode orgNode = document.Document.SelectSingleNode(XmlStringMap.AuthorOrganisationXPath, cdaNamespaces);
            if (orgNode == null)
            {
                return string.Empty;
            }
            return orgNode.InnerTextOrEmpty(XmlStringMap.OrganisationNameXPath);
        }

        /// <summary>
        /// Returns an empty list, not null, when there is no author organisation, so callers can
        /// run Any without a null check.
        /// </summary>
        internal static List<EntityIdentifier> GetAuthorEmployerIdentifiers(this CdaDocument document)
        {
            List<EntityIdentifier> ids = new List<EntityIdentifier>();
            XmlNode orgNode = document.Document.SelectSingleNode(XmlStringMap.AuthorOrganisationXPath, cdaNamespaces);
            if (orgNode != null)
            {
                foreach (XmlNode identifierNode in orgNode.SelectNodes(XmlStringMap.EntityIdentifierXPath, cdaNamespaces))
                {
                    ids.Add(identifierNode.ToEntityIdentifier());
                }
            }
            return ids;
        }
        /// <summary>
        /// A missing creation time attribute becomes an empty string, which is then handed to
        /// HL7DateTime.Parse.
        /// </summary>
        internal static DateTime GetCreationTime(this CdaDocument document)
        {
            return HL7DateTime.Parse(document.Document.AttributeValueOrEmpty(XmlStringMap.DocumentCreationTimeXPath, "value")).Value;
        }
        /// <summary>
        /// Parsed the same way as the creation time, using the patient's birth time value.
        /// </summary>
        internal static DateTime GetPatientDateOfBirth(this CdaDocument document)
        {
            return HL7DateTime.Parse(document.Document.AttributeValueOrEmpty(XmlStringMap.PatientDateOfBirthXPath, "value")).Value;
        }
        /// <summary>
        /// Maps the single-letter administrative sex code; the comparison is case-sensitive, so "m"
        /// is not treated as Male.
        /// </summary>
        internal static SexEnumerator GetPatientSex(this CdaDocument document)
        {
                string sexCode = document.Document.AttributeValueOrEmpty(XmlStringMap.PatientSexXPath, "code");
                switch (sexCode)
                {
                    case "M":
                        return SexEnumerator.Male;
                    case "F":
                        return SexEnumerator.Female;
                    case "I":
                        return SexEnumerator.Intersex;
                    case "N":
                        return SexEnumerator.NotStated;
                // Anything other than the four codes, including an empty string for a missing
                // attribute, is reported as NotStated, the same result as "N".
                default:
                        return SexEnumerator.NotStated;
                }
        }


        /// <summary>
        /// Converts an XML node with extension identification and extension code to an entity identifier.
        /// </summary>
        /// <param name="eiNode">The entity identifier node.</param>
        /// <returns>The converted entity identification.</returns>
        private static EntityIdentifier ToEntityIdentifier(this XmlNode eiNode)
        {
            EntityIdentifier identifier = new EntityIdentifier();
            // Each attribute is read relative to the identifier node and becomes an empty string
            // when absent, so Root and Code fields are never null.
            identifier.Root = eiNode.AttributeValueOrEmpty(XmlStringMap.ExtIdXPath, XmlStringMap.RootAttributeName);
            identifier.Extension = eiNode.AttributeValueOrEmpty(XmlStringMap.ExtIdXPath, XmlStringMap.ExtensionAttributeName);
            identifier.AssigningAuthorityName = eiNode.AttributeValueOrEmpty(XmlStringMap.ExtIdXPath, XmlStringMap.AssigningAuthorityNameAttributeName);
            identifier.Code = new CdaCode();
            identifier.Code.Code = eiNode.AttributeValueOrEmpty(XmlStringMap.ExtCodeXPath, XmlStringMap.CodeAttributeName);
            identifier.Code.CodeSystem = eiNode.AttributeValueOrEmpty(XmlStringMap.ExtCodeXPath, XmlStringMap.CodeSystemAttributeName);
            identifier.Code.CodeSystemName = eiNode.AttributeValueOrEmpty(XmlStringMap.ExtCodeXPath, XmlStringMap.CodeSystemNameAttributeName);
            identifier.Code.DisplayName = eiNode.AttributeValueOrEmpty(XmlStringMap.ExtCodeXPath, XmlStringMap.DisplayNameAttributeName);

            // The assigning authority name picks the qualifier: IHI, HPI-I and HPI-O roots are
            // stripped of their OID prefix and appended to the matching qualifier, and the Uri
            // constructor throws if the result is not an absolute URI.
            if (identifier.AssigningAuthorityName == "IHI")
            {
                identifier.QualifiedIdentifier = new Uri(HIQualifiers.IHIQualifier + identifier.Root.RemoveOidPrefix());
            }
            else if (identifier.AssigningAuthorityName == "HPI-I")
            {
                identifier.QualifiedIdentifier = new Uri(HIQualifiers.HPIIQualifier + identifier.Root.RemoveOidPrefix());
            }
            else if (identifier.AssigningAuthorityName == "HPI-O")
            {
                identifier.QualifiedIdentifier = new Uri(HIQualifiers.HPIOQualifier + identifier.Root.RemoveOidPrefix());
            }
            else
            {
                // Any other authority uses the configured format with the extension substituted
                // for {0}; for example, "x:/{0}" with extension "123" gives "x:/123".
                string qualifier = Settings.Instance.CdaUserIdQualifierFormat;
                identifier.QualifiedIdentifier = new Uri(string.Format(qualifier, identifier.Extension));
            }
            return identifier;
        }
        /// <summary>
        /// Reads the patient's first and second street lines, city, postcode, country and state;
        /// every field except the state comes from XPath relative to the address node.
        /// </summary>
        internal static Address GetPatientAddress(this CdaDocument document)
        {
            XmlNode addrNode = document.Document.SelectSingleNode(XmlStringMap.PatientAddressXPath, cdaNamespaces);
            Address address = new Address
            {
                AddressLine1 = addrNode.SelectInnerText(XmlStringMap.AddressStreetAddressLineXPath).FirstOrDefault(),
                AddressLine2 = addrNode.SelectInnerText(XmlStringMap.AddressStreetAddressLineXPath).Skip(1).FirstOrDefault(),
                PlaceName = addrNode.InnerTextOrEmpty(XmlStringMap.AddressCityXPath),
                Postcode = addrNode.InnerTextOrEmpty(XmlStringMap.AddressPostcodeXPath),
                CountryName = addrNode.InnerTextOrEmpty(XmlStringMap.AddressCountryXPath)
            };
            string stateName = addrNode.InnerTextOrEmpty(XmlStringMap.AddressStateXPath);
            AustralianState australianState;
            // Enum.TryParse matches enum names case-sensitively and also accepts numeric strings;
            // any text it cannot parse, including an empty state, goes to InternationalStateCode
            // instead.
            if (Enum.TryParse(stateName, out australianState)) {
                address.AustralianState = australianState;
            } else {
                address.InternationalStateCode = stateName;
            }
            return address;
        }
        #region XmlHelpers

        /// <summary>
        /// Gets the inner text of the node at the given index among those selected by the XPath expression.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="xpath">The XPath.</param>
        /// <param name="index">The index of the selected node.</param>
        /// <returns>
        /// The inner text, or string.Empty if there is no node at that index.
        /// </returns>
        private static string InnerTextOrEmpty(this XmlNode node, string xpath, int index)
        {
            // The index is zero-based, so index 1 with a single match returns an empty string.
            XmlNodeList results = node.SelectNodes(xpath, cdaNamespaces);
            if (results.Count > index)
            {
                return results[index].InnerText;
            }
            return string.Empty;
        }

        /// <summary>
        /// Selects all text nodes using the XPath expression.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="xpath">The XPath expression.</param>
        /// <returns>A list of text nodes.</returns>
        private static List<string> SelectInnerText(this XmlNode element, string xpath)
        {
            // Returns an empty list when nothing matches, and keeps document order, which is why
            // callers take FirstOrDefault and Skip(1) for first and second values.
            XmlNodeList textNodes = element.SelectNodes(xpath, cdaNamespaces);
            List<string> innerText = new List<string>();
            foreach (XmlNode node in textNodes)
            {
                innerText.Add(node.InnerText);
            }

            return innerText;
        }

        /// <summary>
        /// Gets the inner text of the node selected by the XPath expression.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="xpath">The XPath.</param>
        /// <returns>
        /// The inner text, or string.Empty if the node does not exist.
        /// </returns>
        private static string InnerTextOrEmpty(this XmlNode node, string xpath)
        {
            // Only the first match is used, and an element with no text content also gives an
            // empty string.
            XmlNode result = node.SelectSingleNode(xpath, cdaNamespaces);
            if (result != null)
            {
                return result.InnerText;
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the attribute value of the node selected by the XPath expression.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="xpath">The XPath.</param>
        /// <param name="attribute">The attribute.</param>
        /// <returns>
        /// The attribute value or string.Empty if node or attribute do not exist.
        /// </returns>
        private static string AttributeValueOrEmpty(this XmlNode node, string xpath, string attribute)
        {
            // The XPath is evaluated relative to the node, and because XmlDocument is an XmlNode,
            // callers can pass the whole document with absolute paths.
            XmlNode result = node.SelectSingleNode(xpath, cdaNamespaces);
            if (result != null)
            {
                XmlAttribute attr = result.Attributes[attribute];
                if (attr != null)
                {
                    return attr.Value;
                }
            }
            return string.Empty;
        }
        #endregion XmlHelpers
    }
}
