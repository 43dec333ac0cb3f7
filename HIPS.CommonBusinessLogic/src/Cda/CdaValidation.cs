using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using HIPS.PcehrDataStore.Schemas;
using HIPS.HL7.Common;
using HIPS.CommonBusinessLogic.Singleton;

namespace HIPS.CommonBusinessLogic.Cda
{
    /// <summary>
    /// Class for validating values in outgoing CDA documents
    /// </summary>
    public class CdaValidation
    {
        /// <summary>
        /// Sync root for thread safety
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Parameters for validation relating to HPI-I
        /// </summary>
        private readonly HiValidationParameters hpiiParams = new HiValidationParameters { FirstSixDigits = "800361", Description = "HPI-I", Type = HiType.HpiI };

        /// <summary>
        /// Parameters for validation relating to HPI-O
        /// </summary>
        private readonly HiValidationParameters hpioParams = new HiValidationParameters { FirstSixDigits = "800362", Description = "HPI-O", Type = HiType.HpiO };

        /// <summary>
        /// Parameters for validation relating to IHI
        /// </summary>
        private readonly HiValidationParameters ihiParams = new HiValidationParameters { FirstSixDigits = "800360", Description = "IHI", Type = HiType.Ihi };

        /// <summary>
        /// Prefix for healthcare identifier OIDs
        /// </summary>
        private const string HI_OID_PREFIX = "1.2.36.1.2001.1003.0.";

        /// <summary>
        /// Regex for ensuring that the remainder of an OID after the prefix is a 16-digit HI
        /// </summary>
        private const string SIXTEEN_DIGIT_REGEX = "^\\d{16}$";

        // Some checks usually only relate to a specific document type so store this away for use by specific methods
        private DocumentType documentType;
        private Hospital hospital;
        private PatientMaster patient;
        private XmlDocument xmlDoc;
        private XmlNamespaceManager xnm;

        /// <summary>
        /// Validates a document
        /// </summary>
        /// <param name="xmlDoc">The document</param>
        /// <param name="xnm">The XML navigator</param>
        /// <param name="documentType">The document type</param>
        /// <param name="hospital">The hospital</param>
        /// <param name="patient">The patient</param>
        public void Validate(XmlDocument xmlDoc, XmlNamespaceManager xnm, DocumentType documentType, Hospital hospital, PatientMaster patient)
        {
            // The document, namespace manager, type, hospital and patient are kept in instance
            // fields that the helper methods read. The lock stops two concurrent Validate calls on
            // one instance from mixing each other's fields.
            lock (syncRoot)
            {
                // Store all these away for use by specific methods
                this.xmlDoc = xmlDoc;
                this.xnm = xnm;
                this.documentType = documentType;
                this.hospital = hospital;
                this.patient = patient;

                // Each check throws on its first problem, so the order here decides which error is
                // reported. HPI-Os are checked first, then HPI-Is, the IHI, the date of birth and
                // the creation time.
                ValidateHpiOs();
                ValidateHpiIs();
                ValidateIhi();

                // The date of birth comparison reads this.patient, so a null patient throws
                // NullReferenceException here rather than a validation message.
                ValidateDateOfBirth();
                ValidateCreationTime();

            }
        }

        /// <summary>
        /// Validates the creation timestamp (effective time of the document usually)
        /// </summary>
        private void ValidateCreationTime()
        {
            string creationTimeXpath = "/x:ClinicalDocument/x:effectiveTime";
            this.ValidateTimestamp(creationTimeXpath, "Creation Time");
        }

        /// <summary>
        /// Validates the Date of Birth of a patient
        /// </summary>
        private void ValidateDateOfBirth()
        {
            string dobXpath = "/x:ClinicalDocument/x:recordTarget/x:patientRole/x:patient/x:birthTime";

           // Only the date parts are compared, so a birthTime that carries a time of day still
           // matches the registered date.
           DateTime documentDateOfBirth=this.ValidateTimestamp(dobXpath, "Patient DOB");

            if (documentDateOfBirth.Date != this.patient.RegisteredDateOfBirth.Date)
            {
                throw new Exception(string.Format(
                    "The patient DOB {0} in the document does not match the Registered DOB {1} in HIPS demographics.", 
                    documentDateOfBirth.ToShortDateString(),
                    this.patient.RegisteredDateOfBirth.ToShortDateString()));
            }

        }

        /// <summary>
        /// Validates a healthcare identifier node e.g. for HPI-O or HPI-I or IHI
        /// </summary>
        /// <param name="type">The type of healthcare identifier node</param>
        /// <param name="subject">The subject e.g. Facility, Patient, Author</param>
        /// <param name="xpath">The XPATH of the node</param>
        /// <param name="isMandatory">Whether the node is mandatory in the document</param>
        /// <param name="allowAnyConfiguredHpio">Whether to allow any configured HPI-O to match</param>
        /// <returns>The string digits of the healthcare identifier</returns>
        private string ValidateHealthcareIdentifierNode(HiValidationParameters type, string subject, string xpath, bool isMandatory = true, bool allowAnyConfiguredHpio = false)
        {
            XmlNode healthcareIdNode = this.xmlDoc.SelectSingleNode(xpath, this.xnm);

            // An optional identifier that is absent is accepted. A node that is present but has no
            // root attribute is still rejected below, even when the node is optional.
            if (healthcareIdNode == null && !isMandatory)
            {
                return null;
            }

            if (healthcareIdNode == null || healthcareIdNode.Attributes["root"] == null)
            {
                throw new Exception(string.Format("{0} {1} was not found in the CDA document at the path {2}.", subject, type.Description, xpath));
            }

            string oid = healthcareIdNode.Attributes["root"].Value;
            // The root must be the HI OID prefix followed directly by the identifier. For example,
            // "1.2.36.1.2001.1003.0.8003621234567890" leaves "8003621234567890" once the prefix is
            // removed.
            if (!oid.StartsWith(HI_OID_PREFIX))
            {
                throw new Exception(string.Format("{0} {1} does not start with {2} and so is not a valid {1}.", subject, type.Description, HI_OID_PREFIX));
            }

            // Chop off the HI_OID_PREFIX at the beginning of the OID
            oid = oid.Substring(HI_OID_PREFIX.Length);

            // Validate that that the remainder of the OID consists of 16 digits
            if (!Regex.IsMatch(oid, SIXTEEN_DIGIT_REGEX))
            {
                throw new Exception(string.Format("{0} {1} {2} does not consist of 16 digits and so is not a valid {1}.", subject, type.Description, oid));
            }

            // Validate the six-digit prefix inside the remainder
            if (!oid.StartsWith(type.FirstSixDigits))
            {
                throw new Exception(string.Format("{0} {1} {2} does not start with {3} and so is not a valid {1}.", subject, type.Description, oid, type.FirstSixDigits));
            }

            // Validate the HPI-O against the hospital in the HIPS configuration
            if (!allowAnyConfiguredHpio && type.Type == HiType.HpiO && oid != this.hospital.HpiO)
            {
                throw new Exception(string.Format("{0} {1} {2} in document does not match {1} {3} in HIPS configuration for hospital {4}", subject, type.Description, oid, this.hospital.HpiO, hospital.Description));
            }

            // This builds the list of HPI-Os from the singleton's organisation list on each call.
            if (allowAnyConfiguredHpio && type.Type == HiType.HpiO && !ListSingleton.Instance.AllHealthProviderOrganisations.Select(hpo => hpo.Hpio).Contains(oid))
            {
                throw new Exception(string.Format("{0} HPI-O {1} in document does not match any HPI-O in HIPS configuration", subject, oid));
            }

            // Return the 16 digits
            return oid; 
        }

        /// <summary>
        /// Validates the author's HPI-I
        /// </summary>
        private void ValidateHpiIs()
        {
            // HPI-Is are validated on all documents
            string authorHpiiXpath = "/x:ClinicalDocument/x:author/x:assignedAuthor/x:assignedPerson/ext:asEntityIdentifier/ext:id[@assigningAuthorityName='HPI-I']";
            // The author HPI-I is optional, but when it is present it must be well-formed.
            this.ValidateHealthcareIdentifierNode(hpiiParams, "Author", authorHpiiXpath, false, false);
        }

        /// <summary>
        /// Validates the HPI-Os in the various places where they may go
        /// </summary>
        private void ValidateHpiOs()
        {
            // Discharge summary and PCEHR Prescription and Dispense Records come from a hospital which may contain facilities
            // Note that for PCEHR Prescription and Dispense records, they are generated by HIPS and a Shared Health Summary doesn't contain the originating facility so wouldn't validate
            string[] documentTypesWithHospitalOriginatingFacility = new[] { DocumentTypeCodes.DischargeSummary, DocumentTypeCodes.PcehrPrescriptionRecord, DocumentTypeCodes.PcehrDispenseRecord };

            // These document types come from a specialist or GP organisation without facilities, the author should come from an organisation that we know about
            string[] documentTypesWithoutHospitalOriginatingFacility = new[] {DocumentTypeCodes.DischargeSummary, DocumentTypeCodes.EventSummary, DocumentTypeCodes.SpecialistLetter, DocumentTypeCodes.SharedHealthSummary };

            // A document type code may fall in both lists. A discharge summary, for example, has
            // both its facility HPI-O and its author HPI-O checked.
            string documentTypeCode = this.documentType.Code;

            // Validate the custodian
            string custodianHpiOXpath = "/x:ClinicalDocument/x:custodian/x:assignedCustodian/x:representedCustodianOrganization/ext:asEntityIdentifier/ext:id[@assigningAuthorityName='HPI-O']";
            // The custodian HPI-O is optional. When present, it may belong to any configured
            // organisation, not only the hospital passed in.
            this.ValidateHealthcareIdentifierNode(hpioParams, "Custodian", custodianHpiOXpath, false, true);

            // Validate the facility
            if (documentTypesWithHospitalOriginatingFacility.Contains(documentTypeCode))
            {
                // Developer note: Having extra white space around concatenated xml strings can cause the method call to fail. Don't remove the @ symbol at the start of the string.
                string facilityHpiOXpath = @"/x:ClinicalDocument/x:componentOf/x:encompassingEncounter/x:location/x:healthCareFacility/x:serviceProviderOrganization/x:asOrganizationPartOf/x:wholeOrganization/ext:asEntityIdentifier/ext:id[@assigningAuthorityName='HPI-O']";
                // The facility HPI-O is mandatory for these types and must match this hospital's
                // configured HPI-O.
                this.ValidateHealthcareIdentifierNode(hpioParams, "Facility", facilityHpiOXpath);
            }

            // Validate the author
            if (documentTypesWithoutHospitalOriginatingFacility.Contains(documentTypeCode))
            {
                // Developer note: Having extra white space around concatenated xml strings can cause the method call to fail. Don't remove the @ symbol at the start of the string.
                string authorHpiOXpath = @"/x:ClinicalDocument/x:author/x:assignedAuthor/x:assignedPerson/ext:asEmployment/ext:employerOrganization/x:asOrganizationPartOf/x:wholeOrganization/ext:asEntityIdentifier/ext:id[@assigningAuthorityName='HPI-O']";
                // The author organisation HPI-O is optional, but when present it must equal this
                // hospital's HPI-O.
                this.ValidateHealthcareIdentifierNode(hpioParams, "Author", authorHpiOXpath, false, false);
            }
        }

        /// <summary>
        /// Validates the patient's IHI
        /// </summary>
        private void ValidateIhi()
        {
            string ihiXpath = "/x:ClinicalDocument/x:recordTarget/x:patientRole/x:patient/ext:asEntityIdentifier/ext:id[@assigningAuthorityName='IHI']";
            // The patient IHI is mandatory on every document type.
            this.ValidateHealthcareIdentifierNode(ihiParams, "Patient", ihiXpath);
        }

        /// <summary>
        /// Validates a timestamp
        /// </summary>
        /// <param name="xpath">The XPATH of the timestamp node</param>
        /// <param name="itemName">The name of the item</param>
        /// <returns>The DateTime representing the timestamp</returns>
        private DateTime ValidateTimestamp(string xpath, string itemName)
        {
            XmlNode timestampNode = this.xmlDoc.SelectSingleNode(xpath, this.xnm);

            if (timestampNode == null || timestampNode.Attributes["value"] == null)
            {
                throw new Exception(string.Format("{0} was not found in the document at the path {1}.", itemName, xpath));
            }

            string timeString = timestampNode.Attributes["value"].Value;
            DateTime? time = null;
            try
            {
                // Any parse exception is replaced with a format message, so the original exception
                // detail is not passed on.
                time = HL7DateTime.Parse(timeString);
            }
            catch (Exception)
            {
                throw new Exception(string.Format("The {0} {1} in the document does not have the expected format.", itemName, timeString));
            }

            // A successful parse that yields no value is reported separately from a format error.
            if (!time.HasValue)
            {
                throw new Exception(string.Format("The {0} in the document was empty", itemName));
            }

            return time.Value;
        }

    }
}
