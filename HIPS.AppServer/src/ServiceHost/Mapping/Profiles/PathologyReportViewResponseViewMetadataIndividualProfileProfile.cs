/*
 * Registers three AutoMapper maps that convert the vendor library's pathology report view metadata
 * types into the HIPS view DTOs used in the response. AutoMapper runs Configure when the profile
 * is added to its configuration, and the maps are then used whenever a mapper converts these
 * source types. Members set with ForMember take their values from the named source members, and
 * any others are left to AutoMapper's name-matching conventions.
 */
using AutoMapper;
using Torvirix.VendorLibrary.PCEHR.PathologyReportView;
using IndividualProfile = HIPS.ServiceContracts.Common.DTO.Views.IndividualProfile;
using IndividualTypeSupp = HIPS.ServiceContracts.Common.DTO.Views.IndividualTypeSupp;
using NameTypeSupp = HIPS.ServiceContracts.Common.DTO.Views.NameTypeSupp;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// Provides the mapping of PathologyReportView types to HIPS types for the response.
    /// </summary>
    internal class PathologyReportViewResponseViewMetadataIndividualProfileProfile : Profile
    {
        /// <summary>
        /// Configures this AutoMapper profile.
        /// </summary>
        protected override void Configure()
        {
            // Only IhiNumber is mapped explicitly here, and every other member of
            // IndividualProfile is left to AutoMapper's name matching.
            this.CreateMap<pathologyReportViewResponseViewMetadataIndividualProfile, IndividualProfile>()
                .ForMember(dest => dest.IhiNumber, opt => opt.MapFrom(src => src.ihiNumber));

            // Sex is converted with ToString, so the destination receives the text form of the
            // source value rather than the value itself, and DateOfBirth is copied directly.
            this.CreateMap<individualTypeSupp, IndividualTypeSupp>()
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.sex.ToString()))
                .ForMember(dest => dest.DateOfBirth, opt => opt.MapFrom(src => src.dateOfBirth));

            // Each optional part of the name is copied together with its matching Specified flag,
            // so the DTO keeps both the value and whether the source marked it as present.
            this.CreateMap<nameTypeSupp, NameTypeSupp>()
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
