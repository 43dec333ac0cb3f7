/*
 * Defines AutoMapper mappings from stored provider records to the HPI-I service contract types.
 * Custom resolvers convert the numeric HPI-I status and the deactivation date, while name-matching
 * properties are copied directly.
 */
using System;
using AutoMapper;

using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Hpii.DTO;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.AppServer.HIPSServiceHost.Mapping.Profiles
{
    public class LocalProviderProfile : Profile
    {
        protected override void Configure()
        {
            // Name fields are mapped explicitly. HpiiStatus and Active are computed from
            // differently named source members through the resolvers below.
            CreateMap<HealthProviderIndividual, LocalProvider>()
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.FamilyName))
                .ForMember(dest => dest.GivenNames, opt => opt.MapFrom(src => src.GivenNames))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Title))
                .ForMember(dest => dest.Suffix, opt => opt.MapFrom(src => src.Suffix))
                .ForMember(dest => dest.HpiiStatus, opt => opt.ResolveUsing<HpiiStatusResolver>().FromMember(src => src.HpiiStatusId))
                .ForMember(dest => dest.Active, opt => opt.ResolveUsing<LocalProviderStatusResolver>().FromMember(src => src.DeactivatedDate))
                ;
            // Relies only on AutoMapper matching property names between the two types.
            CreateMap<HospitalHealthProviderIndividual, LocalProviderIdentifier>(); 
        }

        /// <summary>
        /// Stored status ids map as 1 to Active, 2 to Inactive and 3 to Suspended. Null or any
        /// other value becomes Unknown.
        /// </summary>
        internal class HpiiStatusResolver : ValueResolver<int?, HpiiStatus>
        {
            protected override HpiiStatus ResolveCore(int? source)
            {
                switch (source)
                {
                    case 1:
                        return HpiiStatus.Active;
                    case 2:
                        return HpiiStatus.Inactive;
                }
                if (source == 3)
                {
                    return HpiiStatus.Suspended;
                }
                return HpiiStatus.Unknown;
            }
        }

        /// <summary>
        /// A provider is active when it has no deactivation date or that date is still in the
        /// future, compared with local time. For example, a date tomorrow yields true, while an
        /// earlier hour today yields false.
        /// </summary>
        internal class LocalProviderStatusResolver : ValueResolver<DateTime?, bool>
        {
            protected override bool ResolveCore(DateTime? source)
            {
                if (source.HasValue)
                {
                    if (source.Value <= DateTime.Now)
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }
        }
    }
}
