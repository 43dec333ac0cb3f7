// Stand-in for the Torvirix vendor library (PCEHR): reads the CDA document of an uploaded package
// (an IHE XDM zip whose root document is CDA_ROOT.XML) and the header values the PCEHR stand-in
// keeps as registry metadata and shows in its views.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// The CDA document of a package, read with XPath in the HL7 v3 namespace (prefix hl7).
    /// </summary>
    internal class CdaDocumentReader
    {
        private const string IdentifierOidPrefix = "1.2.36.1.2001.1003.0.";

        private readonly XmlNamespaceManager namespaces;

        private CdaDocumentReader(XmlDocument document)
        {
            Document = document;
            namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("hl7", "urn:hl7-org:v3");
        }

        /// <summary>The CDA document.</summary>
        internal XmlDocument Document { get; private set; }

        /// <summary>
        /// Reads the CDA document of a package.
        /// </summary>
        /// <exception cref="PcehrFault">The package is not a zip with a CDA_ROOT.XML that is a CDA document.</exception>
        internal static CdaDocumentReader FromPackage(byte[] package)
        {
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(package), ZipArchiveMode.Read))
                {
                    ZipArchiveEntry root = zip.Entries.FirstOrDefault(e => e.Name.Equals("CDA_ROOT.XML", StringComparison.OrdinalIgnoreCase));
                    if (root == null)
                    {
                        throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_3001, "The package has no CDA_ROOT.XML.");
                    }

                    XmlDocument document = new XmlDocument { XmlResolver = null };
                    using (Stream stream = root.Open())
                    {
                        document.Load(stream);
                    }
                    if (document.DocumentElement.LocalName != "ClinicalDocument" || document.DocumentElement.NamespaceURI != "urn:hl7-org:v3")
                    {
                        throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_3001, "CDA_ROOT.XML is not a CDA document.");
                    }
                    return new CdaDocumentReader(document);
                }
            }
            catch (InvalidDataException ex)
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_3001, "The package is not a zip file: " + ex.Message);
            }
            catch (XmlException ex)
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_3001, "CDA_ROOT.XML is not well formed: " + ex.Message);
            }
        }

        /// <summary>The text of the first node the XPath selects, or null.</summary>
        internal string Value(string xpath, XmlNode context = null)
        {
            XmlNode node = (context ?? Document).SelectSingleNode(xpath, namespaces);
            if (node == null)
            {
                return null;
            }
            string text = node.NodeType == XmlNodeType.Attribute ? node.Value : node.InnerText;
            return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
        }

        /// <summary>The nodes the XPath selects.</summary>
        internal XmlNodeList Nodes(string xpath, XmlNode context = null)
        {
            return (context ?? Document).SelectNodes(xpath, namespaces);
        }

        /// <summary>
        /// The IHI of the patient (the document's record target), preferably the patient's entity
        /// identifier rather than an identifier of the patient role.
        /// </summary>
        internal string PatientIhi
        {
            get
            {
                return Identifier("/hl7:ClinicalDocument/hl7:recordTarget/hl7:patientRole/hl7:patient", "800360")
                    ?? Identifier("/hl7:ClinicalDocument/hl7:recordTarget", "800360");
            }
        }

        /// <summary>The unique id of the document: the OID form of a UUID id, else root^extension or root.</summary>
        internal string UniqueId
        {
            get
            {
                string root = Value("/hl7:ClinicalDocument/hl7:id/@root");
                string extension = Value("/hl7:ClinicalDocument/hl7:id/@extension");
                Guid guid;
                if (root != null && extension == null && Guid.TryParse(root, out guid))
                {
                    return XdsMetadataHelper.UuidToOid(root);
                }
                return extension == null ? root : root + "^" + extension;
            }
        }

        /// <summary>The id of the document set, which every version of the document shares.</summary>
        internal string SetId
        {
            get
            {
                string root = Value("/hl7:ClinicalDocument/hl7:setId/@root");
                string extension = Value("/hl7:ClinicalDocument/hl7:setId/@extension");
                return extension == null ? root : root + "^" + extension;
            }
        }

        /// <summary>The version number of the document.</summary>
        internal string Version
        {
            get { return Value("/hl7:ClinicalDocument/hl7:versionNumber/@value"); }
        }

        /// <summary>The code of the kind of document.</summary>
        internal string TypeCode
        {
            get { return Value("/hl7:ClinicalDocument/hl7:code/@code"); }
        }

        /// <summary>The display name of the kind of document.</summary>
        internal string TypeName
        {
            get { return Value("/hl7:ClinicalDocument/hl7:code/@displayName"); }
        }

        /// <summary>The title of the document.</summary>
        internal string Title
        {
            get { return Value("/hl7:ClinicalDocument/hl7:title"); }
        }

        /// <summary>When the document took effect.</summary>
        internal DateTime? EffectiveTime
        {
            get { return XdsMetadataHelper.ParseTime(Value("/hl7:ClinicalDocument/hl7:effectiveTime/@value")); }
        }

        /// <summary>When the service the document records started.</summary>
        internal DateTime? ServiceStartTime
        {
            get { return ServiceTime("low"); }
        }

        /// <summary>When the service the document records ended.</summary>
        internal DateTime? ServiceStopTime
        {
            get { return ServiceTime("high"); }
        }

        /// <summary>When the author wrote the document.</summary>
        internal DateTime? AuthorTime
        {
            get { return XdsMetadataHelper.ParseTime(Value("/hl7:ClinicalDocument/hl7:author/hl7:time/@value")); }
        }

        /// <summary>When the document was authorised (legally authenticated).</summary>
        internal DateTime? AuthorisationTime
        {
            get { return XdsMetadataHelper.ParseTime(Value("/hl7:ClinicalDocument/hl7:legalAuthenticator/hl7:time/@value")); }
        }

        /// <summary>The name of the author, given names first.</summary>
        internal string AuthorName
        {
            get { return Name(Document.SelectSingleNode("/hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor/hl7:assignedPerson/hl7:name", namespaces)); }
        }

        /// <summary>The family name of the author.</summary>
        internal string AuthorFamilyName
        {
            get { return Value("/hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:family"); }
        }

        /// <summary>The given names of the author.</summary>
        internal string[] AuthorGivenNames
        {
            get { return Texts("/hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:given"); }
        }

        /// <summary>The titles of the author.</summary>
        internal string[] AuthorTitles
        {
            get { return Texts("/hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor/hl7:assignedPerson/hl7:name/hl7:prefix"); }
        }

        /// <summary>The HPI-I of the author.</summary>
        internal string AuthorHpii
        {
            get { return Identifier("/hl7:ClinicalDocument/hl7:author", "800361"); }
        }

        /// <summary>The role (occupation) of the author.</summary>
        internal string AuthorRole
        {
            get { return Value("/hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor/hl7:code/@displayName"); }
        }

        /// <summary>The organisation of the author, or else the custodian.</summary>
        internal string AuthorOrganisationName
        {
            get
            {
                return Value("/hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor/hl7:representedOrganization/hl7:name")
                    ?? Value("/hl7:ClinicalDocument/hl7:author//hl7:employerOrganization//hl7:name")
                    ?? Value("/hl7:ClinicalDocument/hl7:custodian//hl7:name");
            }
        }

        /// <summary>The HPI-O of the author's organisation, or else of the custodian.</summary>
        internal string AuthorHpio
        {
            get { return Identifier("/hl7:ClinicalDocument/hl7:author", "800362") ?? Identifier("/hl7:ClinicalDocument/hl7:custodian", "800362"); }
        }

        /// <summary>The text of the document's narrative blocks, section by section.</summary>
        internal string NarrativeText
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (XmlNode section in Nodes("//hl7:section/hl7:text"))
                {
                    string part = string.Join(" ", section.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
                    if (part.Length > 0)
                    {
                        text.Append(text.Length > 0 ? " " : string.Empty).Append(part);
                    }
                }
                return text.ToString();
            }
        }

        /// <summary>The name in a CDA name element, given names first.</summary>
        internal string Name(XmlNode name)
        {
            if (name == null)
            {
                return null;
            }
            string[] parts = Texts("hl7:prefix", name).Concat(Texts("hl7:given", name)).Concat(Texts("hl7:family", name)).ToArray();
            return parts.Length == 0 ? Value(".", name) : string.Join(" ", parts);
        }

        /// <summary>The texts of the nodes the XPath selects.</summary>
        internal string[] Texts(string xpath, XmlNode context = null)
        {
            return Nodes(xpath, context).Cast<XmlNode>().Select(n => n.InnerText.Trim()).Where(t => t.Length > 0).ToArray();
        }

        private DateTime? ServiceTime(string bound)
        {
            return XdsMetadataHelper.ParseTime(
                Value("/hl7:ClinicalDocument/hl7:documentationOf/hl7:serviceEvent/hl7:effectiveTime/hl7:" + bound + "/@value")
                ?? Value("/hl7:ClinicalDocument/hl7:componentOf/hl7:encompassingEncounter/hl7:effectiveTime/hl7:" + bound + "/@value"));
        }

        /// <summary>
        /// The healthcare identifier of the given kind (800360 IHI, 800361 HPI-I, 800362 HPI-O)
        /// under the element, written either as the root OID 1.2.36.1.2001.1003.0.{number} or as
        /// that root's extension.
        /// </summary>
        private string Identifier(string under, string prefix)
        {
            string root = Value(under + "//*[starts-with(@root,'" + IdentifierOidPrefix + prefix + "')]/@root");
            if (root != null)
            {
                return root.Substring(IdentifierOidPrefix.Length);
            }
            return Value(under + "//*[@root='" + IdentifierOidPrefix.TrimEnd('.') + "' and starts-with(@extension,'" + prefix + "')]/@extension");
        }
    }
}
