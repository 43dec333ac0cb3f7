/*
 * Maps the vendor library's pathology report view response into the service's view DTOs. Each date
 * arrives as a string and is parsed with DateTimeOffset.Parse, then normalised to a UTC DateTime.
 * A null or unparsable value makes Parse throw during mapping. The report's list of test results
 * maps through the test-result map below.
 */
using AutoMapper;
using System;
using Torvirix.VendorLibrary.PCEHR.PathologyReportView;
using HIPS.ServiceContracts.Common.DTO.Views;


namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    class PathologyReportViewProfile : Profile
    {
        protected override void Configure()
        {
            // Normalising to UTC drops the offset; for example, a time of 09:00 at +10:00 becomes
            // 23:00 UTC on the previous day.
            CreateMap<pathologyReportViewResponsePathologyReport, PathologyReport>()
                .ForMember(dest => dest.DateAvailableToConsumer, opt => opt.MapFrom(src => DateTimeOffset.Parse(src.dateAvailableToConsumer).UtcDateTime))
                .ForMember(dest => dest.TestResults, opt => opt.MapFrom(src => src.pathologyTestResult));
            // All three timestamps on the report information go through the same parse and UTC
            // conversion.
            CreateMap<pathologyReportInformationDT, PathologyReportInformationDT>()
            .ForMember(dest => dest.CDAeffectiveTime, opt => opt.MapFrom(src => DateTimeOffset.Parse(src.CDAeffectiveTime).UtcDateTime))
            .ForMember(dest => dest.DateTimeReportAuthored, opt => opt.MapFrom(src => DateTimeOffset.Parse(src.dateTimeReportAuthored).UtcDateTime))
            .ForMember(dest => dest.DateTimeAuthorisation, opt => opt.MapFrom(src => DateTimeOffset.Parse(src.dateTimeAuthorisation).UtcDateTime));
            // The specimen collection date goes through the same parse and UTC conversion.
            CreateMap<pathologyReportViewResponsePathologyReportPathologyTestResult, PathologyTestReport>()
                 .ForMember(dest => dest.SpecimenCollectionDate, opt => opt.MapFrom(src => DateTimeOffset.Parse(src.specimenCollectionDate).UtcDateTime));
            // The provider, coded, requester and name types have no date members, so they are
            // copied by name.
            CreateMap<providerInformationDT, ProviderInformationDT>();
            CreateMap<Torvirix.VendorLibrary.PCEHR.PathologyReportView.CodedType, HIPS.ServiceContracts.Common.DTO.Views.CodedType>();
            CreateMap<requesterInformationDT, RequesterInformationDT>();
            CreateMap<nameTypeDT, NameTypeDT>();
        }
    }
}
