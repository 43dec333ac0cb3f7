using AutoMapper;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// Profile to map the Diagnostic Imaging Report View IHI response from WSDL classes to our data contract defined classes that will be serialised to client
    /// Unfortunately, these can't be the same object becase a) thier namespace is different b) they are sealead and c) they don't have lists (instead using arrays)
    /// </summary>
    internal class DiagnosticImagingReportViewResponseViewMetadataIndividualProfileProfile : AutoMapper.Profile
    {
        /// <summary>
        /// Each nested type that the response reaches needs its own map, so individual, name and
        /// sex details are each mapped separately.
        /// </summary>
        protected override void Configure()
        {
            // Only the lowercase-to-PascalCase rename needs stating here; other members rely on
            // AutoMapper matching by name.
            CreateMap<Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView.diagnosticImagingReportViewResponseViewMetadataIndividualProfile, HIPS.ServiceContracts.Common.DTO.Views.IndividualProfile>()
                .ForMember(dest => dest.IhiNumber, opt => opt.MapFrom(src => src.ihiNumber));

            // Sex is sent to the client as the enum member's name text, so renaming a member of
            // the service enum changes the value clients receive.
            CreateMap<Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView.individualTypeSupp, HIPS.ServiceContracts.Common.DTO.Views.IndividualTypeSupp>()
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.sex.ToString()))
                .ForMember(dest => dest.DateOfBirth, opt => opt.MapFrom(src => src.dateOfBirth));

            // Each optional value travels with its Specified flag; the client needs both to tell
            // an absent value from a default such as false or zero.
            CreateMap<Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView.nameTypeSupp, HIPS.ServiceContracts.Common.DTO.Views.NameTypeSupp>()
                .ForMember(dest => dest.NameSuffix, opt => opt.MapFrom(src => src.nameSuffix))
                .ForMember(dest => dest.ConditionalUse, opt => opt.MapFrom(src => src.conditionalUse))
                .ForMember(dest => dest.ConditionalUseSpecified, opt => opt.MapFrom(src => src.conditionalUseSpecified))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.familyName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(src => src.givenName))
                .ForMember(dest => dest.NameSuffix, opt => opt.MapFrom(src => src.nameSuffix))
                .ForMember(dest => dest.NameSuffixSpecified, opt => opt.MapFrom(src => src.nameSuffixSpecified))
                .ForMember(dest => dest.NameTitle, opt => opt.MapFrom(src => src.nameTitle))
                .ForMember(dest => dest.NameTitleSpecified, opt => opt.MapFrom(src => src.nameTitleSpecified))
                .ForMember(dest => dest.Preferred, opt => opt.MapFrom(src => src.preferred))
                .ForMember(dest => dest.PreferredSpecified, opt => opt.MapFrom(src => src.preferredSpecified))
                .ForMember(dest => dest.Usage, opt => opt.MapFrom(src => src.usage))
                .ForMember(dest => dest.UsageSpecified, opt => opt.MapFrom(src => src.usageSpecified));
        }
    }
}
