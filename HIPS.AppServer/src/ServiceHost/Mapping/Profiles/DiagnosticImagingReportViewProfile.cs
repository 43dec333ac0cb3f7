using AutoMapper;
using System;
using Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView;
using HIPS.ServiceContracts.Common.DTO.Views;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// Maps the electronic health record diagnostic imaging report view types onto the
    /// service-facing view types, as PathologyReportViewProfile does for pathology.
    /// </summary>
    internal class DiagnosticImagingReportViewProfile : Profile
    {
        /// <summary>
        /// Date texts are parsed with their offset and stored as UTC; the other members map by
        /// matching name.
        /// </summary>
        protected override void Configure()
        {
            CreateMap<diagnosticImagingReportViewResponseDiagnosticImagingReport, DiagnosticImagingReport>()
                .ForMember(dest => dest.DateAvailableToConsumer, opt => opt.MapFrom(src => DateTimeOffset.Parse(src.dateAvailableToConsumer).UtcDateTime))
                .ForMember(dest => dest.ImagingExaminationResult, opt => opt.MapFrom(src => src.imagingExaminationResult));
            CreateMap<diagnosticReportInformationDT, DiagnosticReportInformationDT>();
            CreateMap<diagnosticImagingReportViewResponseDiagnosticImagingReportImagingExaminationResult, ImagingExaminationResult>()
                .ForMember(dest => dest.ImagingServiceDateTime, opt => opt.MapFrom(src => DateTimeOffset.Parse(src.imagingServiceDateTime).UtcDateTime));
            CreateMap<providerInformationDT, ProviderInformationDT>();
            // The requester's identifier of the imaging request is the request identifier of the
            // contract type, which pathology shares.
            CreateMap<requesterInformationDT, RequesterInformationDT>()
                .ForMember(dest => dest.TestRequestId, opt => opt.MapFrom(src => src.imagingRequestId));
            CreateMap<Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView.CodedType, HIPS.ServiceContracts.Common.DTO.Views.CodedType>();
            CreateMap<nameTypeDT, NameTypeDT>();
        }
    }
}
