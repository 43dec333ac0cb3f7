// Stand-in for the Torvirix vendor library (CDA generator): the checks a document model must pass
// before it is written: the values a CDA header needs, identifiers in their national form, and
// attached files that can be referenced from the package.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Torvirix.VendorLibrary.CDA.Common;
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.CDA.Generator.Enums;
using Torvirix.VendorLibrary.CDA.SCSModel;
using Torvirix.VendorLibrary.CDA.SCSModel.Common;
using Torvirix.VendorLibrary.CDA.SCSModel.Common.Entities;
using Torvirix.VendorLibrary.Common.Utility;

namespace Torvirix.VendorLibrary.CDA.Generator
{
    /// <summary>
    /// Validates document models into a <see cref="ValidationBuilder"/>.
    /// </summary>
    internal static class CdaModelValidator
    {
        private const string IhiPattern = "^800360[0-9]{10}$";

        private const string HpiiPattern = "^800361[0-9]{10}$";

        private const string HpioPattern = "^800362[0-9]{10}$";

        /// <summary>
        /// Checks the header values every document needs.
        /// </summary>
        internal static void ValidateHeader(ValidationBuilder validation, string path, BaseCDAModel model, bool encounterRequired)
        {
            validation.ArgumentRequiredCheck(path + ".DocumentId", model.DocumentId);
            validation.ArgumentRequiredCheck(path + ".DocumentCreationTime", model.DocumentCreationTime);
            if (model.Version.HasValue && model.Version.Value < 1)
            {
                validation.AddValidationMessage(path + ".Version", "the version number must be 1 or more");
            }

            ValidateSubjectOfCare(validation, path + ".SubjectOfCare", model.SubjectOfCare);
            if (validation.ArgumentRequiredCheck(path + ".Author", model.Author))
            {
                ValidateProvider(validation, path + ".Author", model.Author);
            }
            if (validation.ArgumentRequiredCheck(path + ".Custodian", model.Custodian))
            {
                ValidateOrganisation(validation, path + ".Custodian", model.Custodian);
            }
            if (model.LegalAuthenticator != null)
            {
                ValidateProvider(validation, path + ".LegalAuthenticator", model.LegalAuthenticator);
            }

            if (encounterRequired)
            {
                validation.ArgumentRequiredCheck(path + ".Encounter", model.Encounter);
            }
            if (model.Encounter != null)
            {
                string encounterPath = path + ".Encounter";
                validation.ArgumentRequiredCheck(encounterPath + ".AdmissionDateTime", model.Encounter.AdmissionDateTime);
                if (encounterRequired)
                {
                    validation.ArgumentRequiredCheck(encounterPath + ".DischargeDateTime", model.Encounter.DischargeDateTime);
                    validation.ArgumentRequiredCheck(encounterPath + ".Facility", model.Encounter.Facility);
                }
                if (model.Encounter.Facility != null)
                {
                    ValidateOrganisation(validation, encounterPath + ".Facility", model.Encounter.Facility);
                }
                if (model.Encounter.ResponsibleHealthProfessional != null)
                {
                    ValidateProvider(validation, encounterPath + ".ResponsibleHealthProfessional", model.Encounter.ResponsibleHealthProfessional);
                }
            }

            if (validation.ArgumentRequiredCheck(path + ".AttachedDocument", model.AttachedDocument))
            {
                ValidateExternalData(validation, path + ".AttachedDocument", model.AttachedDocument);
            }
        }

        /// <summary>
        /// Checks the requester of a report, when there is one: a provider known by name.
        /// </summary>
        internal static void ValidateRequester(ValidationBuilder validation, string path, Practitioner requester)
        {
            if (requester == null)
            {
                return;
            }
            if (validation.ArgumentRequiredCheck(path + ".Name", requester.Name))
            {
                validation.ArgumentRequiredCheck(path + ".Name.FamilyName", requester.Name.FamilyName);
            }
            CheckPattern(validation, path + ".Hpii", requester.Hpii, HpiiPattern, "HPI-I");
            if (requester.Employer != null)
            {
                CheckPattern(validation, path + ".Employer.Hpio", requester.Employer.Hpio, HpioPattern, "HPI-O");
            }
        }

        /// <summary>
        /// Checks further attached files, when there are any.
        /// </summary>
        internal static void ValidateAttachments(ValidationBuilder validation, string path, List<ExternalData> attachments)
        {
            if (attachments == null)
            {
                return;
            }
            for (int i = 0; i < attachments.Count; i++)
            {
                string attachmentPath = string.Format("{0}[{1}]", path, i);
                if (validation.ArgumentRequiredCheck(attachmentPath, attachments[i]))
                {
                    ValidateExternalData(validation, attachmentPath, attachments[i]);
                }
            }
        }

        /// <summary>
        /// Checks that a coded value is given: a code, a text or a null flavour.
        /// </summary>
        internal static void ValidateCode(ValidationBuilder validation, string path, ICodableText value)
        {
            if (!validation.ArgumentRequiredCheck(path, value))
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(value.Code) && string.IsNullOrWhiteSpace(value.OriginalText)
                && string.IsNullOrWhiteSpace(value.DisplayName) && !value.NullFlavour.HasValue)
            {
                validation.AddValidationMessage(path, "a code, a text or a null flavour is required");
            }
            if (!string.IsNullOrWhiteSpace(value.Code) && string.IsNullOrWhiteSpace(value.CodeSystemCode))
            {
                validation.AddValidationMessage(path + ".CodeSystemCode", "a code needs the OID of its coding system");
            }
        }

        private static void ValidateSubjectOfCare(ValidationBuilder validation, string path, SubjectOfCare subject)
        {
            if (!validation.ArgumentRequiredCheck(path, subject))
            {
                return;
            }

            if (validation.ArgumentRequiredCheck(path + ".Ihi", subject.Ihi))
            {
                CheckPattern(validation, path + ".Ihi", subject.Ihi, IhiPattern, "IHI");
            }
            if (validation.ArgumentRequiredCheck(path + ".Names", subject.Names))
            {
                for (int i = 0; i < subject.Names.Count; i++)
                {
                    string namePath = string.Format("{0}.Names[{1}]", path, i);
                    if (validation.ArgumentRequiredCheck(namePath, subject.Names[i]))
                    {
                        validation.ArgumentRequiredCheck(namePath + ".FamilyName", subject.Names[i].FamilyName);
                    }
                }
            }
            validation.ArgumentRequiredCheck(path + ".DateOfBirth", subject.DateOfBirth);
            if (subject.Sex == Sex.Default)
            {
                validation.AddValidationMessage(path + ".Sex", "a value is required");
            }
            if (subject.Addresses != null)
            {
                for (int i = 0; i < subject.Addresses.Count; i++)
                {
                    IAddress address = subject.Addresses[i];
                    if (address != null && address.AustralianAddress == null && address.InternationalAddress == null)
                    {
                        validation.AddValidationMessage(string.Format("{0}.Addresses[{1}]", path, i), "an Australian or an international address is required");
                    }
                }
            }
        }

        /// <summary>
        /// A provider taking part in the document is identified by an HPI-I or a local identifier.
        /// </summary>
        private static void ValidateProvider(ValidationBuilder validation, string path, Practitioner provider)
        {
            if (string.IsNullOrWhiteSpace(provider.Hpii) && string.IsNullOrWhiteSpace(provider.LocalIdentifier))
            {
                validation.AddValidationMessage(path, "an HPI-I or a local identifier is required");
            }
            CheckPattern(validation, path + ".Hpii", provider.Hpii, HpiiPattern, "HPI-I");
            if (provider.Employer != null)
            {
                CheckPattern(validation, path + ".Employer.Hpio", provider.Employer.Hpio, HpioPattern, "HPI-O");
            }
        }

        /// <summary>
        /// An organisation in the header (custodian, facility) is named and identified by its HPI-O.
        /// </summary>
        private static void ValidateOrganisation(ValidationBuilder validation, string path, ProviderOrganisation organisation)
        {
            validation.ArgumentRequiredCheck(path + ".Name", organisation.Name);
            if (validation.ArgumentRequiredCheck(path + ".Hpio", organisation.Hpio))
            {
                CheckPattern(validation, path + ".Hpio", organisation.Hpio, HpioPattern, "HPI-O");
            }
        }

        private static void ValidateExternalData(ValidationBuilder validation, string path, ExternalData file)
        {
            if (validation.ArgumentRequiredCheck(path + ".Path", file.Path)
                && (file.Path.IndexOf('/') >= 0 || file.Path.IndexOf('\\') >= 0))
            {
                validation.AddValidationMessage(path + ".Path", "the file name must not contain a folder");
            }
            if (file.ExternalDataMediaType == MediaType.Default)
            {
                validation.AddValidationMessage(path + ".ExternalDataMediaType", "a value is required");
            }
        }

        private static void CheckPattern(ValidationBuilder validation, string path, string value, string pattern, string description)
        {
            if (!string.IsNullOrEmpty(value) && !Regex.IsMatch(value, pattern))
            {
                validation.AddValidationMessage(path, string.Format("'{0}' is not a valid {1}", value, description));
            }
        }
    }
}
