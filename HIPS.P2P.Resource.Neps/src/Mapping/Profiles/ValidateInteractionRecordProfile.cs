/*
 * Sets up AutoMapper maps between the internal interaction record model and the NEPS contract
 * types, in both directions. Outbound, an InteractionRecord becomes a
 * ValidateInteractionRecordRequest, and its nested interactionType is built by a second map from
 * the same record. Inbound, the validation response and its service messages become an
 * ActivityResult<bool>. An interactionTypeExtended is turned back into an InteractionRecord
 * through small maps that each wrap one string in a model object.
 */
namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    using System.Linq;

    using AutoMapper;

    using HIPS.P2P.Common;
    using HIPS.P2P.Common.Extensions;
    using HIPS.P2P.Common.Model;
    using HIPS.P2P.Resource.Neps.Contract;
    using HIPS.P2P.Resource.Neps.Contract.Lookup;

    using ProviderOrganisation = HIPS.P2P.Common.Model.ProviderOrganisation;
    using ProviderOrganisationIdentifier = HIPS.P2P.Common.Model.ProviderOrganisationIdentifier;

    internal class ValidateInteractionRecordProfile : Profile
    {
        /// <summary>
        /// The profile is named after the runtime class name.
        /// </summary>
        public override string ProfileName => GetType().Name;

        protected override void Configure()
        {
            // SingleOrDefault yields null when the organisation has no NHSDO identifier, and
            // throws when it has more than one.
            this.CreateMap<InteractionRecord, ValidateInteractionRecordRequest>()
                .ForMember(dest => dest.identifier, opt => opt.MapFrom(src => src.ProviderOrganisation.ProviderOrganisationIdentifiers.SingleOrDefault(i => i.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDO)))
                .ForMember(dest => dest.interactionType, opt => opt.MapFrom(src => src));

            // The target is built only from the first HPI-O in the organisation's list.
            this.CreateMap<InteractionRecord, InteractionType>()
                .ForMember(dest => dest.target, opt => opt.MapFrom(src => src.ProviderOrganisation.ProviderOrganisationHpios.FirstOrDefault().ToQualifiedUri()))
                .ForMember(dest => dest.@delegate, opt => opt.MapFrom(src => src.Delegate.QualifiedIdentifier))
                .ForMember(dest => dest.payloadScheme, opt => opt.MapFrom(src => src.PayloadScheme.QualifiedIdentifier))
                .ForMember(dest => dest.serviceEndpoint, opt => opt.MapFrom(src => src.ServiceEndpointUri))
                .ForMember(dest => dest.serviceInterface, opt => opt.MapFrom(src => src.ServiceInterface.QualifiedIdentifier))
                .ForMember(dest => dest.certRef, opt => opt.MapFrom(src => new ElsCertRefType[]
                {
                    new ElsCertRefType
                    {
                        useQualifier = "http://ns.electronichealth.net.au/smd/qcr/use/payload/keyenc/2010",
                        qualifiedCertRef = new QualifiedCertRefType
                        {
                            type = "http://ns.electronichealth.net.au/qcr/type/pem/2010",
                            value = src.Certificate
                        }
                    }
                }));

            // Status is worked out from the service messages by the shared LookupProfile helper.
            this.CreateMap<serviceMessages, ActivityResult<bool>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src)));

            this.CreateMap<ValidateInteractionRecordResponse, ActivityResult<bool>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.isValidSpecified && src.isValid))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src.serviceMessages)));

            // Each string member here is converted by the string-to-model maps further down, and
            // certRef by the array-to-string map.
            this.CreateMap<interactionTypeExtended, InteractionRecord>()
                .ForMember(dest => dest.Certificate, opt => opt.MapFrom(src => src.certRef))
                .ForMember(dest => dest.Delegate, opt => opt.MapFrom(src => src.@delegate))
                .ForMember(dest => dest.PayloadScheme, opt => opt.MapFrom(src => src.payloadScheme))
                .ForMember(dest => dest.ProviderOrganisation, opt => opt.MapFrom(src => src.target))
                .ForMember(dest => dest.ServiceEndpointUri, opt => opt.MapFrom(src => src.serviceEndpoint))
                .ForMember(dest => dest.ServiceInterface, opt => opt.MapFrom(src => src.serviceInterface));

            // Takes the first PEM reference whose qualifier is either the plain payload use or the
            // key-encryption use, so this accepts more than the outbound map writes.
            this.CreateMap<ElsCertRefType[], string>()
               .ConstructUsing(src => src.FirstOrDefault(certRef => (certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/2010" || certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/keyenc/2010") && certRef.qualifiedCertRef.type == "http://ns.electronichealth.net.au/qcr/type/pem/2010").qualifiedCertRef.value);

            this.CreateMap<string, Delegate>()
                .ForMember(dest => dest.QualifiedIdentifier, opt => opt.MapFrom(src => src));

            this.CreateMap<string, PayloadScheme>()
                .ForMember(dest => dest.QualifiedIdentifier, opt => opt.MapFrom(src => src));

            // The single target string becomes a one-element identifier list, and the map below
            // converts that element.
            this.CreateMap<string, ProviderOrganisation>()
                .ForMember(dest => dest.ProviderOrganisationIdentifiers, opt => opt.MapFrom(src => new[] { src }));

            // Each identifier made this way is tagged with the fixed HPI-O type, whatever the
            // string holds.
            this.CreateMap<string, ProviderOrganisationIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.UseValue(new ProviderIdentifierType { Code = "HPI-O", Description = "HPI-O" }));

            this.CreateMap<string, ServiceInterface>()
                .ForMember(dest => dest.QualifiedIdentifier, opt => opt.MapFrom(src => src));
        }
    }
}
