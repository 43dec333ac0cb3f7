/*
 * Configures AutoMapper conversions between the lookup service's find-individual contract types
 * and the common result model. Outgoing search criteria become a FindProviderIndividualRequest;
 * the response comes back as an ActivityResult whose Messages and Status both come from its
 * service messages. Each returned individual DTO is flattened into a ProviderIndividual, and
 * status conversion is delegated to LookupProfile.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Lookup;
using Address = HIPS.P2P.Resource.Neps.Contract.Lookup.Address;
using AddressExtended = HIPS.P2P.Resource.Neps.Contract.Lookup.AddressExtended;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    internal class FindIndividualProfile: Profile
    {
        /// <summary>
        /// Returns the runtime type name, so a subclass would report its own name rather than this
        /// class's.
        /// </summary>
        public override string ProfileName
        {
            get
            {
                return this.GetType().Name;
            }
        }
        /// <summary>
        /// AutoMapper calls this when the profile is added to a configuration; members not named in
        /// a ForMember are left to its same-name matching.
        /// </summary>
        protected override void Configure()
        {
            CreateMap<NepsIndividualCriteria, FindProviderIndividualRequest>()
                .ForMember(dest => dest.identifier, opt => opt.MapFrom(src => src.Identifier))
                .ForMember(dest => dest.firstName, opt => opt.MapFrom(src => src.FirstNamePattern))
                .ForMember(dest => dest.lastName, opt => opt.MapFrom(src => src.LastNamePattern))
                .ForMember(dest => dest.serviceAddress, opt => opt.MapFrom(src => src.Address))
                .ForMember(dest => dest.taxonomyParam, opt => opt.MapFrom(src => src.Occupation))
                .ForMember(dest => dest.proximityData, opt => opt.MapFrom(src => src.ProximityRadius));

            // Maps the bare message block, so a result can carry Messages and Status with no
            // mapping given here for Result.
            CreateMap<serviceMessages, ActivityResult<List<ProviderIndividual>>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src)));

            // Result is filled by applying the findProviderIndividualDto map below to each element
            // of the returned collection.
            CreateMap<FindProviderIndividualResponse, ActivityResult<List<ProviderIndividual>>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.findProviderIndividualDtos))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src.serviceMessages)));

            // Lifts the nested providerIndividualDetails fields onto the top-level
            // ProviderIndividual; the individual's status goes through
            // LookupProfile.MapProviderStatus instead of a direct copy.
            CreateMap<findProviderIndividualDto, ProviderIndividual>()
                .ForMember(dest => dest.ProviderIndividualNames, opt => opt.MapFrom(src => src.providerIndividualDetails.individualName))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.providerIndividualDetails.lastName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(src => src.providerIndividualDetails.givenName))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(src => src.providerIndividualDetails.middleName))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.providerIndividualDetails.title))
                .ForMember(dest => dest.ProviderLinks, opt => opt.MapFrom(src => src.orgServiceInfos))
                .ForMember(dest => dest.ProviderIndividualIdentifiers, opt => opt.MapFrom(src => src.identifiers))
                .ForMember(dest => dest.ProviderIndividualContacts, opt => opt.MapFrom(src => src.contactDetails))
                .ForMember(dest => dest.ProviderOccupations, opt => opt.MapFrom(src => src.individualOccupation))
                .ForMember(dest => dest.ProviderStatusId, opt => opt.MapFrom(src => LookupProfile.MapProviderStatus(src.providerIndividualDetails.individualStatus)))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.providerIndividualDetails.gender));

            // The plain suburb string becomes a ReferenceItem whose Name and DisplayName hold the
            // same text, so suburb "X" gives Name "X" and DisplayName "X".
            CreateMap<AddressExtended, ProviderLocationAddress>()
                .ForMember(dest => dest.Suburb, opt => opt.MapFrom(src => new ReferenceItem() { Name = src.suburb, DisplayName = src.suburb}));
        }
    }
}
