/*
 * Configures AutoMapper maps that turn a ProviderOrganisationHpio into a ValidateHPIORequest, and
 * turn either the response or a bare serviceMessages back into an
 * ActivityResult<ProviderOrganisationHpio>. Identifier type URIs are read at map time from the
 * static Context, so any map that uses them needs Context assigned first. Status comes from
 * LookupProfile.MapStatus over the service messages. The result's HPIO, ABN and ACN are pulled out
 * of the returned organisation's identifiers by GetIdentifierValue.
 */
using System;
using System.Linq;
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Lookup;


namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    internal class ValidateHpioProfile : Profile
    {
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// One static value shared by every mapping through this profile; the lambdas read it each
        /// time a map runs.
        /// </summary>
        internal static MappingContext Context { get; set; }

        protected override void Configure()
        {
            CreateMap<ProviderOrganisationHpio, ValidateHPIORequest>()
                .ForMember(dest => dest.identifier, opt => opt.MapFrom(src => src));

            CreateMap<ProviderOrganisationHpio, identifier>()
                .ForMember(dest => dest.identifierName, opt => opt.UseValue("HPIO"))
                .ForMember(dest => dest.identifierType, opt => opt.MapFrom(src => new refUriAttr {Value = Context.HpioType.IdentifierType.Uri}))
                .ForMember(dest => dest.identifierValue, opt => opt.MapFrom(src => "http://ns.electronichealth.net.au/id/hi/hpio/1.0/" + src.Value));

            CreateMap<serviceMessages, ActivityResult<ProviderOrganisationHpio>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src)));
            
            CreateMap<ValidateHPIOResponse, ActivityResult<ProviderOrganisationHpio>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.providerOrganisations.FirstOrDefault()))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src.serviceMessages)));

            CreateMap<providerOrganisation, ProviderOrganisationHpio>()
                .ForMember(dest => dest.LegalName, opt => opt.MapFrom(src => src.providerOrganisationDetails.legalName))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => GetIdentifierValue(src.identifiers, null, "http://ns.electronichealth.net.au/id/hi/hpio/1.0")))
                .ForMember(dest => dest.ABN, opt => opt.MapFrom(src => GetIdentifierValue(src.identifiers, Context.AbnType.IdentifierType.Uri, null)))
                .ForMember(dest => dest.ACN, opt => opt.MapFrom(src => GetIdentifierValue(src.identifiers, Context.AcnType.IdentifierType.Uri, null)));

        }
        
        /// <summary>
        /// Matches on type URI when one is given, even if a qualifier is also passed, and falls
        /// back to the value prefix otherwise.
        /// </summary>
        private static string GetIdentifierValue(identifier[] identifiers, string typeUri, string qualifier)
        {
            if (typeUri != null)
            {
                // SingleOrDefault gives null when nothing matches and throws if two identifiers
                // share the type.
                var match = identifiers.SingleOrDefault(i => i.identifierType != null && i.identifierType.Value == typeUri);
                if (match != null)
                {
                    return match.identifierValue;
                }
                return null;
            }

            if (qualifier != null)
            {
                var match = identifiers.SingleOrDefault(i => i.identifierValue.StartsWith(qualifier));
                // Removing "qualifier/" turns ".../hpio/1.0/123" back into "123".
                return match.identifierValue.Replace(qualifier + "/", string.Empty);
            }

            throw new ArgumentException("Requires typeUri or qualifier");
        }

    }
}
