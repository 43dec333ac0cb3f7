namespace HIPS.CommonBusinessLogic.Utility
{
    using System;
    using HIPS.CommonSchemas.Cda;
    using HIPS.CommonSchemas.Cda.ParticipatingIndividual;
    using HIPS.PcehrDataStore.Schemas.Enumerators;
    using MDM.Model.HL7Model;

    /// <summary>
    /// Converts the metadata of a CDA package into the model of the HL7 MDM message that carries
    /// the package.
    /// </summary>
    internal static class MdmModelUtility
    {
        /// <summary>
        /// The assigning authority of the national healthcare identifiers in the message.
        /// </summary>
        private const string HealthIdentifierAssigningAuthority = "AUSHIC";

        /// <summary>
        /// Converts the metadata to the model of the MDM message: the sender and the recipient
        /// organisations, the invocation identifier as the message control id, and the patient,
        /// author, type, id and time of the (loaded) CDA document. The package itself is added to
        /// the observation by the caller.
        /// </summary>
        /// <param name="metadata">The metadata of the package.</param>
        /// <returns>The model of the message.</returns>
        internal static HL7Model ToMdmModel(CdaMetadata metadata)
        {
            CdaDocument document = metadata.Document;
            ParticipatingConsumer patient = document.GetPatientConsumer();
            ParticipatingProvider author = document.GetAuthorProvider();
            CdaCode documentType = document.GetDocumentTypeCode();
            DateTime creationTime = document.GetCreationTime();
            return new HL7Model
            {
                MSH = new MSH
                {
                    SendingFacility = ToDesignator(metadata.Sender),
                    ReceivingFacility = ToDesignator(metadata.Recipient),
                    DateTimeOfMessage = DateTime.Now,
                    MessageControlId = metadata.SmdInvocationIdentifier ?? Guid.NewGuid().ToString()
                },
                EVN = new EVN { RecordedDateTime = creationTime },
                PID = patient == null ? new PID() : new PID
                {
                    Ihi = patient.Ihi,
                    Mrn = patient.LocalIdentifier,
                    MrnAssigningAuthority = metadata.Hospital == null ? null : metadata.Hospital.Name,
                    FamilyName = patient.FamilyName,
                    GivenNames = patient.GivenNames,
                    Title = patient.Title,
                    DateOfBirth = patient.DateOfBirth,
                    Sex = ToSexCode(patient.Sex)
                },
                TXA = new TXA
                {
                    DocumentType = documentType.Code,
                    ActivityDateTime = creationTime,
                    AuthorId = author == null ? null : author.Hpii,
                    AuthorIdAssigningAuthority = author == null || string.IsNullOrEmpty(author.Hpii) ? null : HealthIdentifierAssigningAuthority,
                    AuthorFamilyName = author == null ? null : author.FamilyName,
                    AuthorGivenNames = author == null ? null : author.GivenNames,
                    AuthorTitle = author == null ? null : author.Title,
                    UniqueDocumentNumber = document.GetDocumentId()
                },
                OBX = new OBX
                {
                    ObservationIdentifierCode = documentType.Code,
                    ObservationIdentifierText = documentType.DisplayName,
                    ObservationIdentifierCodingSystem = documentType.CodeSystemName,
                    ObservationDateTime = creationTime
                }
            };
        }

        /// <summary>
        /// The organisation of an addressee as a facility: its name and HPI-O.
        /// </summary>
        private static HD ToDesignator(MessageAddressee addressee)
        {
            if (addressee == null || addressee.Organisation == null)
            {
                return null;
            }

            return new HD { NamespaceId = addressee.Organisation.Name, UniversalId = addressee.Organisation.HpiO };
        }

        /// <summary>
        /// The code of a sex in the message, as the CDA document codes it.
        /// </summary>
        private static string ToSexCode(SexEnumerator sex)
        {
            switch (sex)
            {
                case SexEnumerator.Male:
                    return "M";
                case SexEnumerator.Female:
                    return "F";
                case SexEnumerator.Intersex:
                    return "I";
                default:
                    return "N";
            }
        }
    }
}
