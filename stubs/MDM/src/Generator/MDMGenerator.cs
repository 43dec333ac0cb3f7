// Stand-in for the MDM library: writes an HL7 v2 MDM^T02 message (MSH, EVN, PID, PV1, TXA, OBX;
// segments ended by carriage returns, text escaped) from its segment model, the OBX value being the
// zipped CDA package as encapsulated data (^application^zip^Base64^...), and reads that package
// back out of a message.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MDM.Model.HL7Model;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.Common.Utility;

namespace MDM.Generator
{
    /// <summary>
    /// Creates and reads HL7 MDM messages.
    /// </summary>
    public static class MDMGenerator
    {
        private const char FieldSeparator = '|';

        private const char ComponentSeparator = '^';

        private const char RepetitionSeparator = '~';

        private const char EscapeCharacter = '\\';

        private const char SubcomponentSeparator = '&';

        private const string EncodingCharacters = "^~\\&";

        /// <summary>
        /// Writes the message for the model.
        /// </summary>
        /// <param name="model">The message model.</param>
        /// <returns>The message text, each segment ended by a carriage return.</returns>
        /// <exception cref="ValidationException">The model lacks required values.</exception>
        public static string CreateHL7Message(HL7Model model)
        {
            Validate(model);

            DateTime messageTime = model.MSH.DateTimeOfMessage ?? DateTime.Now;
            StringBuilder message = new StringBuilder();

            AppendSegment(message, "MSH", EncodingCharacters,
                HierarchicDesignator(model.MSH.SendingApplication),
                HierarchicDesignator(model.MSH.SendingFacility),
                HierarchicDesignator(model.MSH.ReceivingApplication),
                HierarchicDesignator(model.MSH.ReceivingFacility),
                Timestamp(messageTime),
                string.Empty,
                "MDM" + ComponentSeparator + "T02",
                Escape(model.MSH.MessageControlId),
                Escape(Default(model.MSH.ProcessingId, "P")),
                Escape(Default(model.MSH.VersionId, "2.4")));

            DateTime? recorded = model.EVN == null ? null : model.EVN.RecordedDateTime;
            AppendSegment(message, "EVN", "T02", Timestamp(recorded ?? messageTime));

            List<string> identifiers = new List<string>();
            if (!string.IsNullOrWhiteSpace(model.PID.Ihi))
            {
                identifiers.Add(Components(model.PID.Ihi, string.Empty, string.Empty, "AUSHIC", "NI"));
            }
            if (!string.IsNullOrWhiteSpace(model.PID.Mrn))
            {
                identifiers.Add(Components(model.PID.Mrn, string.Empty, string.Empty, model.PID.MrnAssigningAuthority, "MR"));
            }
            string[] givenNames = SplitGivenNames(model.PID.GivenNames);
            AppendSegment(message, "PID",
                "1",
                string.Empty,
                string.Join(RepetitionSeparator.ToString(), identifiers),
                string.Empty,
                Components(model.PID.FamilyName, givenNames[0], givenNames[1], string.Empty, model.PID.Title),
                string.Empty,
                model.PID.DateOfBirth.HasValue ? model.PID.DateOfBirth.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : string.Empty,
                Escape(model.PID.Sex));

            AppendSegment(message, "PV1", "1", Escape(Default(model.PV1 == null ? null : model.PV1.PatientClass, "N")));

            string[] authorNames = SplitGivenNames(model.TXA.AuthorGivenNames);
            string author = string.IsNullOrWhiteSpace(model.TXA.AuthorId) && string.IsNullOrWhiteSpace(model.TXA.AuthorFamilyName)
                ? string.Empty
                : Components(model.TXA.AuthorId, model.TXA.AuthorFamilyName, authorNames[0], authorNames[1], string.Empty, model.TXA.AuthorTitle, string.Empty, string.Empty, model.TXA.AuthorIdAssigningAuthority);
            DateTime? activity = model.TXA.ActivityDateTime;
            AppendSegment(message, "TXA",
                "1",
                Escape(model.TXA.DocumentType),
                "AP",
                activity.HasValue ? Timestamp(activity.Value) : string.Empty,
                author,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                Escape(model.TXA.UniqueDocumentNumber),
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                Escape(Default(model.TXA.DocumentCompletionStatus, "AU")),
                string.Empty,
                Escape(Default(model.TXA.DocumentAvailabilityStatus, "AV")));

            DateTime? observed = model.OBX.ObservationDateTime;
            AppendSegment(message, "OBX",
                "1",
                "ED",
                Components(model.OBX.ObservationIdentifierCode, model.OBX.ObservationIdentifierText, model.OBX.ObservationIdentifierCodingSystem),
                string.Empty,
                string.Join(ComponentSeparator.ToString(), string.Empty, "application", "zip", "Base64", model.OBX.ZipPackageAsBase64String.Trim()),
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                Escape(Default(model.OBX.ResultStatus, "F")),
                string.Empty,
                string.Empty,
                observed.HasValue ? Timestamp(observed.Value) : string.Empty);

            return message.ToString();
        }

        /// <summary>
        /// Reads the zipped package out of a message: the encapsulated data of its first OBX with
        /// value type ED.
        /// </summary>
        /// <param name="message">The message text.</param>
        /// <returns>The zip, or null when the message carries no encapsulated data.</returns>
        /// <exception cref="FormatException">The encapsulated data is not base64.</exception>
        public static byte[] ExtractZipFile(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return null;
            }

            foreach (string segment in message.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = segment.Split(FieldSeparator);
                if (fields[0] != "OBX" || fields.Length < 6 || fields[2] != "ED")
                {
                    continue;
                }
                string value = fields[5].Split(RepetitionSeparator)[0];
                string[] components = value.Split(ComponentSeparator);
                if (components.Length < 5)
                {
                    continue;
                }
                string data = Unescape(components[4]);
                string encoding = Unescape(components[3]);
                if (!string.Equals(encoding, "Base64", StringComparison.OrdinalIgnoreCase))
                {
                    throw new FormatException(string.Format("The encapsulated data is encoded as '{0}', not Base64.", encoding));
                }
                return Convert.FromBase64String(data.Trim());
            }
            return null;
        }

        private static void Validate(HL7Model model)
        {
            ValidationBuilder validation = new ValidationBuilder();
            if (validation.ArgumentRequiredCheck("HL7Model", model))
            {
                if (validation.ArgumentRequiredCheck("HL7Model.MSH", model.MSH))
                {
                    RequireDesignator(validation, "HL7Model.MSH.SendingFacility", model.MSH.SendingFacility);
                    RequireDesignator(validation, "HL7Model.MSH.ReceivingFacility", model.MSH.ReceivingFacility);
                    validation.ArgumentRequiredCheck("HL7Model.MSH.MessageControlId", model.MSH.MessageControlId);
                }
                if (validation.ArgumentRequiredCheck("HL7Model.PID", model.PID))
                {
                    validation.ArgumentRequiredCheck("HL7Model.PID.FamilyName", model.PID.FamilyName);
                    if (string.IsNullOrWhiteSpace(model.PID.Ihi) && string.IsNullOrWhiteSpace(model.PID.Mrn))
                    {
                        validation.AddValidationMessage("HL7Model.PID", "an IHI or a medical record number is required");
                    }
                }
                if (validation.ArgumentRequiredCheck("HL7Model.TXA", model.TXA))
                {
                    validation.ArgumentRequiredCheck("HL7Model.TXA.DocumentType", model.TXA.DocumentType);
                    validation.ArgumentRequiredCheck("HL7Model.TXA.UniqueDocumentNumber", model.TXA.UniqueDocumentNumber);
                }
                if (validation.ArgumentRequiredCheck("HL7Model.OBX", model.OBX)
                    && validation.ArgumentRequiredCheck("HL7Model.OBX.ZipPackageAsBase64String", model.OBX.ZipPackageAsBase64String))
                {
                    try
                    {
                        Convert.FromBase64String(model.OBX.ZipPackageAsBase64String.Trim());
                    }
                    catch (FormatException)
                    {
                        validation.AddValidationMessage("HL7Model.OBX.ZipPackageAsBase64String", "the value is not base64");
                    }
                }
            }
            validation.ThrowIfInvalid();
        }

        private static void RequireDesignator(ValidationBuilder validation, string path, HD designator)
        {
            if (validation.ArgumentRequiredCheck(path, designator)
                && string.IsNullOrWhiteSpace(designator.NamespaceId) && string.IsNullOrWhiteSpace(designator.UniversalId))
            {
                validation.AddValidationMessage(path, "a namespace ID or a universal ID is required");
            }
        }

        private static void AppendSegment(StringBuilder message, string name, params string[] fields)
        {
            message.Append(name);
            if (name == "MSH")
            {
                // MSH-1 is the field separator itself, so the encoding characters are MSH-2.
                message.Append(FieldSeparator).Append(string.Join(FieldSeparator.ToString(), fields));
            }
            else
            {
                foreach (string field in fields)
                {
                    message.Append(FieldSeparator).Append(field);
                }
            }
            message.Append('\r');
        }

        private static string HierarchicDesignator(HD designator)
        {
            return designator == null ? string.Empty : Components(designator.NamespaceId, designator.UniversalId, designator.UniversalIdType);
        }

        /// <summary>
        /// Escapes each value and joins them as components, leaving off empty trailing components.
        /// </summary>
        private static string Components(params string[] values)
        {
            return string.Join(ComponentSeparator.ToString(), values.Select(Escape)).TrimEnd(ComponentSeparator);
        }

        private static string[] SplitGivenNames(string givenNames)
        {
            string[] names = (givenNames ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return new[] { names.FirstOrDefault() ?? string.Empty, string.Join(" ", names.Skip(1)) };
        }

        private static string Timestamp(DateTime value)
        {
            TimeSpan offset = value.Kind == DateTimeKind.Utc ? TimeSpan.Zero : TimeZoneInfo.Local.GetUtcOffset(value);
            return value.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                + (offset < TimeSpan.Zero ? "-" : "+") + offset.Duration().ToString("hhmm", CultureInfo.InvariantCulture);
        }

        private static string Default(string value, string defaultValue)
        {
            return string.IsNullOrWhiteSpace(value) ? defaultValue : value;
        }

        /// <summary>
        /// Replaces the HL7 delimiters in a text value with their escape sequences.
        /// </summary>
        private static string Escape(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char c in value.Trim())
            {
                switch (c)
                {
                    case EscapeCharacter:
                        escaped.Append("\\E\\");
                        break;
                    case FieldSeparator:
                        escaped.Append("\\F\\");
                        break;
                    case ComponentSeparator:
                        escaped.Append("\\S\\");
                        break;
                    case SubcomponentSeparator:
                        escaped.Append("\\T\\");
                        break;
                    case RepetitionSeparator:
                        escaped.Append("\\R\\");
                        break;
                    case '\r':
                    case '\n':
                        escaped.Append("\\.br\\");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Replaces the HL7 escape sequences for the delimiters with the delimiters.
        /// </summary>
        private static string Unescape(string value)
        {
            if (value.IndexOf(EscapeCharacter) < 0)
            {
                return value;
            }
            return value.Replace("\\F\\", "|").Replace("\\S\\", "^").Replace("\\T\\", "&").Replace("\\R\\", "~")
                .Replace("\\.br\\", "\r").Replace("\\E\\", "\\");
        }
    }
}
