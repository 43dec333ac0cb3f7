/*
 * Converts CDA data between the internal schema types and the service contract DTOs in both
 * directions, using AutoMapper. Outbound maps turn internal documents, attachments and
 * participants into DTOs. Inbound maps turn DTOs and a packaging request back into internal types.
 * Most members match by name; the explicit rules handle the attachment payload's different member
 * names and the sex and format enums, which need extension conversions.
 */
using AutoMapper;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;
using HIPS.PcehrSchemas;
using HIPS.ServiceContracts.Cda.Message;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.AppServer.ServiceHost.Utility;
using CdaAttachment = HIPS.ServiceContracts.Common.DTO.CdaAttachment;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    class CdaDocumentProfile : Profile
    {
        protected override void Configure()
        {
            // Members are matched by name; where a member's type differs between the two sides,
            // AutoMapper relies on the other maps registered here.
            CreateMap<HIPS.CommonSchemas.Cda.CdaDocument, ServiceContracts.Common.DTO.CdaDocument>();


            // The internal attachment calls its payload Contents and the DTO calls it Content, so
            // the member must be wired by hand; the inbound map below does the reverse.
            CreateMap<HIPS.PcehrSchemas.Attachment, CdaAttachment>()
                .ForMember(dest => dest.Content, opt => opt.MapFrom(src => src.Contents));

            CreateMap<HIPS.CommonSchemas.Cda.CdaDocumentContent, ServiceContracts.Common.DTO.CdaDocumentContent>();
            CreateMap<HIPS.CommonSchemas.Cda.CdaCode, ServiceContracts.Common.DTO.CdaCode>();
  
            // Sex uses a different enum on each side, so the ToService extension converts it; the
            // inbound consumer map uses ToSexEnumerator instead.
            CreateMap<HIPS.CommonSchemas.Cda.ParticipatingIndividual.ParticipatingConsumer, ServiceContracts.Common.DTO.ParticipatingIndividual.ParticipatingConsumer>()
               .ForMember(d => d.Sex, o => o.MapFrom(s => s.Sex.ToService()));


            CreateMap<HIPS.CommonSchemas.Cda.ParticipatingIndividual.ParticipatingProvider, ServiceContracts.Common.DTO.ParticipatingIndividual.ParticipatingProvider>();

            // This starts the inbound direction, used when DTOs come in with a request; content,
            // code and provider maps are registered only in the outbound direction in this
            // profile.
            CreateMap<ServiceContracts.Common.DTO.CdaDocument, HIPS.CommonSchemas.Cda.CdaDocument>();

            CreateMap<ServiceContracts.Common.DTO.CdaAttachment, HIPS.PcehrSchemas.Attachment>()
                .ForMember(dest => dest.Contents, opt => opt.MapFrom(src => src.Content));
            
            // Format is converted with ToCommonModel, and the other metadata members are copied
            // from the request by name.
            CreateMap<PackageCdaRequest, CdaMetadata>()
                .ForMember(dest => dest.Format, opt => opt.MapFrom(src => src.Format.ToCommonModel()));

            // These identity, name and addressee types are copied member for member by name, with
            // no custom rules.
            CreateMap<ServiceContracts.Common.DTO.MessageAddressee, HIPS.CommonSchemas.Cda.MessageAddressee>();
            CreateMap<ServiceContracts.Common.DTO.ProviderIndividualIdentity, HIPS.CommonSchemas.Cda.ProviderIndividualIdentity>();
            CreateMap<ServiceContracts.Common.DTO.ProviderOrganisationIdentity, HIPS.CommonSchemas.Cda.ProviderOrganisationIdentity>();
            CreateMap<ServiceContracts.Common.DTO.IndividualName,HIPS.CommonSchemas.Cda.IndividualName>();
            CreateMap<ServiceContracts.Common.DTO.ProviderIdentifier, HIPS.CommonSchemas.Cda.ProviderIdentifier>();
            CreateMap<ServiceContracts.Common.DTO.ProviderIdentifierType, HIPS.CommonSchemas.Cda.ProviderIdentifierType>();
  
            CreateMap<ServiceContracts.Common.DTO.ParticipatingIndividual.ParticipatingConsumer, HIPS.CommonSchemas.Cda.ParticipatingIndividual.ParticipatingConsumer>()
                .ForMember(d => d.Sex, opt => opt.MapFrom(src => src.Sex.ToSexEnumerator()));           
        }

    }
}
