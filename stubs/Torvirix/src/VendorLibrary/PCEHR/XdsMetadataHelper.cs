// Stand-in for the Torvirix vendor library (PCEHR): the identifier, time and status forms of the
// PCEHR document registry (IHE XDS.b), and the reading of registry entries.
using System;
using System.Globalization;
using System.Linq;
using System.Numerics;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Converts identifiers, times and statuses to and from the forms of the PCEHR document
    /// registry, and reads the metadata of its document entries.
    /// </summary>
    public static class XdsMetadataHelper
    {
        /// <summary>Classification scheme of the class code of a document entry.</summary>
        public const string ClassCodeScheme = "urn:uuid:41a5887f-8865-4c09-adf7-e362475b143a";

        /// <summary>Classification scheme of the type code of a document entry.</summary>
        public const string TypeCodeScheme = "urn:uuid:f0306f51-975f-434e-a61c-c59651d33983";

        /// <summary>Classification scheme of the format code of a document entry.</summary>
        public const string FormatCodeScheme = "urn:uuid:a09d5840-386c-46f2-b5ad-9c3699a4309d";

        /// <summary>Classification scheme of the healthcare facility type code of a document entry.</summary>
        public const string HealthcareFacilityTypeCodeScheme = "urn:uuid:f33fb8ac-18af-42cc-ae0e-ed0b0bdb91e1";

        /// <summary>Classification scheme of the practice setting code of a document entry.</summary>
        public const string PracticeSettingCodeScheme = "urn:uuid:cccf5598-8b07-4b77-a05e-ae952c785ead";

        /// <summary>Classification scheme of the author of a document entry (slots authorPerson and authorInstitution).</summary>
        public const string AuthorScheme = "urn:uuid:93606bcf-9494-43ec-9b4e-a7748d1a838d";

        /// <summary>External identifier scheme of the unique id of a document entry.</summary>
        public const string UniqueIdScheme = "urn:uuid:2e82c1f6-a085-4c72-9da3-8640a32e42ab";

        /// <summary>External identifier scheme of the patient id (the IHI) of a document entry.</summary>
        public const string PatientIdScheme = "urn:uuid:58a6f841-87b3-4a3e-92fd-a8ffeff98427";

        /// <summary>Association type of a new version that replaces an old one.</summary>
        public const string ReplaceAssociationType = "urn:ihe:iti:2007:AssociationType:RPLC";

        /// <summary>Assigning authority of the IHI in an XDS patient id.</summary>
        public const string IhiAssigningAuthority = "1.2.36.1.2001.1003.0";

        private const string StatusPrefix = "urn:oasis:names:tc:ebxml-regrep:StatusType:";

        /// <summary>
        /// Converts a UUID to the OID form the PCEHR takes (the 2.25 arc followed by the UUID as one
        /// decimal number).
        /// </summary>
        /// <param name="uuid">The UUID, with or without a urn:uuid: prefix or braces.</param>
        /// <returns>The OID.</returns>
        public static string UuidToOid(string uuid)
        {
            if (uuid == null)
            {
                throw new ArgumentNullException("uuid");
            }

            string value = uuid.Trim();
            if (value.StartsWith("urn:uuid:", StringComparison.OrdinalIgnoreCase))
            {
                value = value.Substring("urn:uuid:".Length);
            }
            Guid guid = Guid.Parse(value);
            BigInteger number = BigInteger.Parse("0" + guid.ToString("N"), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return "2.25." + number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The XDS patient id of an IHI (IHI^^^&amp;1.2.36.1.2001.1003.0&amp;ISO).
        /// </summary>
        /// <param name="ihi">The bare IHI.</param>
        /// <returns>The patient id.</returns>
        public static string ToPatientId(string ihi)
        {
            return ihi + "^^^&" + IhiAssigningAuthority + "&ISO";
        }

        /// <summary>
        /// The registry status URN of a document status.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>The URN.</returns>
        public static string ToStatusUrn(DocumentStatus status)
        {
            return StatusPrefix + status;
        }

        /// <summary>
        /// The document status of a registry status URN.
        /// </summary>
        /// <param name="statusUrn">The URN.</param>
        /// <returns>The status.</returns>
        public static DocumentStatus ToDocumentStatus(string statusUrn)
        {
            string name = statusUrn == null ? string.Empty : statusUrn.Substring(statusUrn.LastIndexOf(':') + 1);
            return (DocumentStatus)Enum.Parse(typeof(DocumentStatus), name, true);
        }

        /// <summary>
        /// The registry form (HL7 date-time, UTC) of a time.
        /// </summary>
        /// <param name="value">The time.</param>
        /// <returns>The time as yyyyMMddHHmmss in UTC.</returns>
        public static string ToRegistryTime(DateTime value)
        {
            return value.ToUniversalTime().ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a time in HL7 date-time form (yyyy[MM[dd[HH[mm[ss[.f]]]]]][+/-zzzz], UTC when no
        /// offset is given) or in XML date-time form.
        /// </summary>
        /// <param name="value">The text.</param>
        /// <returns>The time in UTC, or null when the text is empty or not a time.</returns>
        public static DateTime? ParseTime(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            string text = value.Trim();
            DateTimeOffset parsed;
            if (text.Contains("-") && text.IndexOf('-') == 4)
            {
                return DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out parsed)
                    ? parsed.UtcDateTime : (DateTime?)null;
            }

            int offsetAt = text.IndexOfAny(new[] { '+', '-' });
            string offset = offsetAt < 0 ? "+0000" : text.Substring(offsetAt);
            string digits = offsetAt < 0 ? text : text.Substring(0, offsetAt);
            int fractionAt = digits.IndexOf('.');
            string fraction = fractionAt < 0 ? string.Empty : digits.Substring(fractionAt + 1);
            digits = fractionAt < 0 ? digits : digits.Substring(0, fractionAt);
            if (digits.Length < 4 || digits.Length > 14 || digits.Length % 2 != 0 || !digits.All(char.IsDigit) || offset.Length != 5)
            {
                return null;
            }

            DateTime local;
            int offsetHours, offsetMinutes;
            string full = digits + "0101000000".Substring(digits.Length - 4);
            if (!DateTime.TryParseExact(full, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out local)
                || !int.TryParse(offset.Substring(1, 2), out offsetHours) || !int.TryParse(offset.Substring(3, 2), out offsetMinutes))
            {
                return null;
            }

            TimeSpan shift = new TimeSpan(offsetHours, offsetMinutes, 0);
            DateTime result = DateTime.SpecifyKind(offset[0] == '-' ? local + shift : local - shift, DateTimeKind.Utc);
            double seconds;
            if (fraction.Length > 0 && double.TryParse("0." + fraction, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                result = result.AddSeconds(seconds);
            }
            return result;
        }

        /// <summary>
        /// The first value of the slot of the given name, or null.
        /// </summary>
        /// <param name="slots">The slots.</param>
        /// <param name="name">The name of the slot.</param>
        /// <returns>The value.</returns>
        public static string GetSlotValue(SlotType1[] slots, string name)
        {
            SlotType1 slot = (slots ?? new SlotType1[0]).FirstOrDefault(s => s.name == name);
            return slot == null || slot.ValueList == null || slot.ValueList.Value == null ? null : slot.ValueList.Value.FirstOrDefault();
        }

        /// <summary>
        /// The classification of the entry in the given scheme, or null.
        /// </summary>
        /// <param name="entry">The document entry.</param>
        /// <param name="scheme">The classification scheme.</param>
        /// <returns>The classification.</returns>
        public static ClassificationType GetClassification(ExtrinsicObjectType entry, string scheme)
        {
            return (entry.Classification ?? new ClassificationType[0]).FirstOrDefault(c => c.classificationScheme == scheme);
        }

        /// <summary>
        /// The value of the external identifier of the entry in the given scheme, or null.
        /// </summary>
        /// <param name="entry">The document entry.</param>
        /// <param name="scheme">The identification scheme.</param>
        /// <returns>The identifier.</returns>
        public static string GetExternalIdentifier(ExtrinsicObjectType entry, string scheme)
        {
            ExternalIdentifierType identifier = (entry.ExternalIdentifier ?? new ExternalIdentifierType[0]).FirstOrDefault(e => e.identificationScheme == scheme);
            return identifier == null ? null : identifier.value;
        }

        /// <summary>
        /// The text of a registry name, or null.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The text of its first localized string.</returns>
        public static string GetText(InternationalStringType name)
        {
            return name == null || name.LocalizedString == null || name.LocalizedString.Length == 0 ? null : name.LocalizedString[0].value;
        }
    }
}
