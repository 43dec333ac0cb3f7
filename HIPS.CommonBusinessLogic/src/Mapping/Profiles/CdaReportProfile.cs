using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using AutoMapper;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using Torvirix.VendorLibrary.CDA;
using Torvirix.VendorLibrary.CDA.Common;
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.CDA.SCSModel;
using Torvirix.VendorLibrary.CDA.SCSModel.Common;
using Torvirix.VendorLibrary.CDA.SCSModel.Common.Entities;
using Torvirix.VendorLibrary.CDA.SCSModel.Pathology;
using Torvirix.VendorLibrary.Common;
using PathologyTestResult = Torvirix.VendorLibrary.CDA.SCSModel.Pathology.PathologyTestResult;
using Sex = Torvirix.VendorLibrary.CDA.Common.Enums.Sex;

namespace HIPS.CommonBusinessLogic.Mapping.Profiles
{
    /// <summary>
    /// A <see cref="Profile"/> for mapping the details of a document to the CDA document models
    /// the generator writes: the pathology result report, the diagnostic imaging report and the
    /// level 1A discharge summary.
    /// </summary>
    internal class CdaReportProfile : Profile
    {
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Configures the profile.
        /// </summary>
        protected override void Configure()
        {
            MappingExpression<CdaPathDIDocumentDetails, PathologyResultReport> pathology = CreateMap<CdaPathDIDocumentDetails, PathologyResultReport>();
            MapHeader(pathology, src => src.CdaDocumentDetails, DocumentTypeCodes.PathologyReport, src => src.OrderDetails == null ? null : src.OrderDetails.OrderIdentifier);
            pathology
                .ForMember(dest => dest.PathologyTestResults, opt => opt.MapFrom(src => src.PathologyTestResult.Select(r => ObjectMapper.Map<PathologyTestResult>(r)).ToList()))
                .ForMember(dest => dest.ReportStatus, opt => opt.ResolveUsing<ResultProfile.ResultStatusResolver>()
                    .FromMember(src => new TestResult { Status = src.RelatedDocumentDetails == null ? null : src.RelatedDocumentDetails.ResultStatus }))
                .ForMember(dest => dest.Requester, opt => opt.MapFrom(src => src.OrderDetails == null ? null : ToPractitioner(src.OrderDetails.Requester)))
                .ForMember(dest => dest.OrderIdentifier, opt => opt.MapFrom(src => src.OrderDetails == null ? null : src.OrderDetails.OrderIdentifier))
                .ForMember(dest => dest.RequestedTestName, opt => opt.MapFrom(src => src.OrderDetails == null ? null : src.OrderDetails.PathologyRequestedTestName))
                .ForMember(dest => dest.NarrativeText, opt => opt.MapFrom(src => src.CdaDocumentDetails.EventNarrativeText))
                .ForMember(dest => dest.Attachments, opt => opt.MapFrom(src => FurtherAttachments(src.CdaDocumentDetails)));

            MappingExpression<CdaPathDIDocumentDetails, DiagnosticImagingReport> imaging = CreateMap<CdaPathDIDocumentDetails, DiagnosticImagingReport>();
            MapHeader(imaging, src => src.CdaDocumentDetails, DocumentTypeCodes.DiagnosticImagingReport, src => src.OrderDetails == null ? null : src.OrderDetails.OrderIdentifier);
            imaging
                .ForMember(dest => dest.ImagingExaminationResults, opt => opt.MapFrom(src => src.ImagingExamResult.Select(r => ObjectMapper.Map<IDiagnosticImagingExaminationResult>(r)).ToList()))
                .ForMember(dest => dest.ReportStatus, opt => opt.ResolveUsing<ResultProfile.ResultStatusResolver>()
                    .FromMember(src => new TestResult { Status = src.RelatedDocumentDetails == null ? null : src.RelatedDocumentDetails.ResultStatus }))
                .ForMember(dest => dest.Requester, opt => opt.MapFrom(src => src.OrderDetails == null ? null : ToPractitioner(src.OrderDetails.Requester)))
                .ForMember(dest => dest.OrderIdentifier, opt => opt.MapFrom(src => src.OrderDetails == null ? null : src.OrderDetails.OrderIdentifier))
                .ForMember(dest => dest.AccessionNumber, opt => opt.MapFrom(src => src.OrderDetails == null ? null : src.OrderDetails.DiagnosticImagingAccessionNumber))
                .ForMember(dest => dest.NarrativeText, opt => opt.MapFrom(src => src.CdaDocumentDetails.EventNarrativeText))
                .ForMember(dest => dest.Attachments, opt => opt.MapFrom(src => FurtherAttachments(src.CdaDocumentDetails)));

            MapHeader(CreateMap<CdaDocumentDetails, DischargeSummaryLevel1A>(), src => src, DocumentTypeCodes.DischargeSummary, src => null);
        }

        /// <summary>
        /// Maps the header of a document from its details: a new document id; the id of the
        /// document set, which stays the same for every document of the type made for the
        /// episode (and the order) so that a new document supersedes the last; the patient,
        /// author, custodian (the hospital's organisation), legal authenticator and encounter;
        /// and the document the CDA stands for (the first attachment).
        /// </summary>
        private static void MapHeader<TSource, TDestination>(MappingExpression<TSource, TDestination> map, Func<TSource, CdaDocumentDetails> details, string documentTypeCode, Func<TSource, string> orderIdentifier)
            where TDestination : BaseCDAModel
        {
            map
                .ForMember(dest => dest.DocumentId, opt => opt.MapFrom(src => Guid.NewGuid().ToString()))
                .ForMember(dest => dest.SetId, opt => opt.MapFrom(src => SetId(details(src), documentTypeCode, orderIdentifier(src))))
                .ForMember(dest => dest.DocumentCreationTime, opt => opt.MapFrom(src => new ISO8601DateTime(details(src).Metadata.DocumentCreationDateTime ?? DateTime.Now)))
                .ForMember(dest => dest.SubjectOfCare, opt => opt.MapFrom(src => ToSubjectOfCare(details(src))))
                .ForMember(dest => dest.Author, opt => opt.MapFrom(src => ToPractitioner(details(src).Metadata.DocumentAuthor)))
                .ForMember(dest => dest.Custodian, opt => opt.MapFrom(src => new ProviderOrganisation { Hpio = details(src).Hospital.HpiO, Name = details(src).Hospital.HpioName }))
                .ForMember(dest => dest.LegalAuthenticator, opt => opt.MapFrom(src => ToPractitioner(details(src).Metadata.LegalAuthenticator)))
                .ForMember(dest => dest.Encounter, opt => opt.MapFrom(src => ToEncounter(details(src))))
                .ForMember(dest => dest.AttachedDocument, opt => opt.MapFrom(src => details(src).Attachments == null ? null : ObjectMapper.Map<ExternalData>(details(src).Attachments.FirstOrDefault())));
        }

        /// <summary>
        /// The id of the document set of the hospital's documents of the type for the episode
        /// and the order: a UUID made from these, so that every document made for them gets the
        /// same set id.
        /// </summary>
        private static string SetId(CdaDocumentDetails details, string documentTypeCode, string orderIdentifier)
        {
            string name = string.Join("/", details.Hospital.HpiO, details.Episode.EpisodeId, documentTypeCode, orderIdentifier);
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).ToString();
            }
        }

        /// <summary>
        /// The patient: the IHI, the medical record number at the hospital, the names (legal
        /// first), the registered date of birth, the sex, the indigenous status (its METeOR
        /// code), the address and the contact detail.
        /// </summary>
        private static SubjectOfCare ToSubjectOfCare(CdaDocumentDetails details)
        {
            PatientMaster patient = details.PatientMaster;
            return new SubjectOfCare
            {
                Ihi = patient.Ihi,
                Mrn = details.Mrn,
                MrnAssigningAuthorityName = details.Hospital.Name,
                Names = (details.PatientNames ?? new List<IndividualName>()).Select(ToPersonName).ToList(),
                DateOfBirth = new ISO8601DateTime(patient.RegisteredDateOfBirth.Date, ISO8601DateTime.Precision.Day),
                Sex = ToSex((SexEnumerator)patient.CurrentSexId),
                IndigenousStatus = Enum.GetValues(typeof(IndigenousStatus)).Cast<IndigenousStatus>()
                    .FirstOrDefault(s => s != IndigenousStatus.Default && s.GetAttributeValue<NameAttribute, string>(a => a.Code) == details.PatientIndigenousStatus),
                Addresses = details.Metadata.PatientAddress == null ? null : new List<IAddress> { ObjectMapper.Map<IAddress>(details.Metadata.PatientAddress) },
                Telecoms = details.Metadata.PatientContactDetails == null || string.IsNullOrEmpty(details.Metadata.PatientContactDetails.Detail)
                    ? null
                    : new List<Telecom> { new Telecom { Medium = TelecomMedium.Telephone, Usage = TelecomUse.Personal, Address = details.Metadata.PatientContactDetails.Detail } }
            };
        }

        private static Sex ToSex(SexEnumerator sex)
        {
            switch (sex)
            {
                case SexEnumerator.Male:
                    return Sex.Male;
                case SexEnumerator.Female:
                    return Sex.Female;
                case SexEnumerator.Intersex:
                    return Sex.IntersexOrIndeterminate;
                case SexEnumerator.NotStated:
                    return Sex.NotStatedOrInadequatelyDescribed;
                default:
                    return Sex.Default;
            }
        }

        private static PersonName ToPersonName(IndividualName name)
        {
            return new PersonName
            {
                FamilyName = name.FamilyName,
                GivenNames = SplitNames(name.GivenNames),
                NameUsage = name.Usage == IndividualNameUsage.Legal ? NameUsage.Legal : NameUsage.UsualOrKnownBy
            };
        }

        /// <summary>
        /// A provider: the name, HPI-I, local identifier, and the employer when one is named.
        /// </summary>
        private static Practitioner ToPractitioner(ParticipatingProvider provider)
        {
            if (provider == null)
            {
                return null;
            }

            return new Practitioner
            {
                Name = new PersonName
                {
                    Titles = SplitNames(provider.Title),
                    GivenNames = SplitNames(provider.GivenNames),
                    FamilyName = provider.FamilyName,
                    NameSuffix = SplitNames(provider.Suffix)
                },
                Hpii = provider.Hpii,
                LocalIdentifier = provider.LocalIdentifier,
                Employer = string.IsNullOrEmpty(provider.EmployerHpio) && string.IsNullOrEmpty(provider.EmployerName)
                    ? null
                    : new ProviderOrganisation { Hpio = provider.EmployerHpio, Name = provider.EmployerName }
            };
        }

        /// <summary>
        /// The encounter: the admission and discharge times, the hospital as the facility, and
        /// the responsible health professional.
        /// </summary>
        private static Encounter ToEncounter(CdaDocumentDetails details)
        {
            CdaHeaderMetadata metadata = details.Metadata;
            return new Encounter
            {
                AdmissionDateTime = new ISO8601DateTime(metadata.AdmissionDateTime),
                DischargeDateTime = metadata.DischargeDateTime == default(DateTime) ? null : new ISO8601DateTime(metadata.DischargeDateTime),
                Facility = new ProviderOrganisation { Hpio = details.Hospital.HpiO, Name = details.Hospital.Name },
                ResponsibleHealthProfessional = ToPractitioner(metadata.ResponsibleHealthProfessional)
            };
        }

        /// <summary>
        /// The attachments after the first, which is the document the CDA stands for.
        /// </summary>
        private static List<ExternalData> FurtherAttachments(CdaDocumentDetails details)
        {
            return (details.Attachments ?? new List<CdaAttachment>()).Skip(1).Select(a => ObjectMapper.Map<ExternalData>(a)).ToList();
        }

        private static List<string> SplitNames(string names)
        {
            return (names ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
