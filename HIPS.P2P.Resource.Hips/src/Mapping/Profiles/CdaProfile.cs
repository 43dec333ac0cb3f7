/*
 * Configures AutoMapper conversions between the P2P common model and the HIPS CDA service contract
 * DTOs, in both directions. Outgoing maps turn message content, attachments, payloads, addressees
 * and provider identities into HIPS DTOs, and turn HIPS package, unpackage and get-content
 * responses back into ActivityResult wrappers. Incoming maps turn HIPS packages, documents,
 * attachments, participants and codes back into P2P models. Many member maps lean on other maps
 * declared here, such as the status, package-format and sex-code conversions, so changing one map
 * can change several others.
 */
namespace HIPS.P2P.Resource.Hips.Mapping.Profiles
{
    using AutoMapper;
    using HIPS.P2P.Common;
    using HIPS.P2P.Common.Model;
    using HIPS.ServiceContracts.Cda.Message;
    using HIPS.ServiceContracts.Common;
    using HipsCommon = HIPS.ServiceContracts.Common.DTO;
    using P2pCommon = HIPS.P2P.Common.Model;
    using PayloadPackaging = HIPS.P2P.Common.PayloadPackaging;
    using Sex = HIPS.P2P.Common.Model.Sex;

    internal class CdaProfile : Profile
    {
        /// <summary>
        /// Uses the runtime type name, so a subclass would report its own name instead of
        /// "CdaProfile".
        /// </summary>
        public override string ProfileName
        {
            get { return this.GetType().Name; }
        }
        protected override void Configure()
        {
            // Outgoing CDAs
            this.CreateMap<CdaMessageContentPackage, HipsCommon.CdaDocument>()
                .ForMember(dest => dest.Content, opt => opt.MapFrom(src => src.Content.Document))
                .ForMember(dest => dest.Attachments, opt => opt.MapFrom(src => src.Content.Attachments));

            this.CreateMap<CdaMessageContent, HipsCommon.CdaDocument>()
                .ForMember(dest => dest.Content, opt => opt.MapFrom(src => src.Document))
                .ForMember(dest => dest.Attachments, opt => opt.MapFrom(src => src.Attachments));
            this.CreateMap<Attachment, HipsCommon.CdaAttachment>()
                .ForMember(dest => dest.Content, opt => opt.MapFrom(src => src.Payload))
                .ForMember(dest => dest.FileName, opt => opt.MapFrom(src => src.Name));
            // Format is built by casting the numeric PayloadPackagingId to PayloadPackaging, which
            // the PayloadPackaging-to-CdaPackageFormat map then converts.
            this.CreateMap<MessagePayload, HipsCommon.CdaPackage>()
                .ForMember(dest => dest.Content, opt => opt.MapFrom(src => src.Contents))
                .ForMember(dest => dest.Format, opt => opt.ResolveUsing(src => (PayloadPackaging)src.PayloadScheme.PayloadPackagingId));

            this.CreateMap<MessageAddressee, HipsCommon.MessageAddressee>()
                .ForMember(dest => dest.Organisation, opt => opt.MapFrom(src => src.Organisation))
                .ForMember(dest => dest.Individual, opt => opt.MapFrom(src => src.Individual));
            // Name is mapped from the whole identity object, so it goes through the
            // ProviderIndividualIdentity-to-IndividualName map; Identifier goes through the
            // Hpii-to-ProviderIdentifier map.
            this.CreateMap<ProviderIndividualIdentity, HipsCommon.ProviderIndividualIdentity>()
                .ForMember(dest => dest.Identifier, opt => opt.MapFrom(src => src.Hpii))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src));
            // Only the Hpio's Value is carried over, read through the Hpio member.
            this.CreateMap<ProviderOrganisationIdentity, HipsCommon.ProviderOrganisationIdentity>()
                .ForMember(dest => dest.HpiO, opt => opt.MapFrom(src => src.Hpio.Value))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.OrganisationName));
            // Type is built from the whole Hpii object through the next map, so every identifier
            // produced here is typed as HPII whatever its value.
            this.CreateMap<ProviderIndividualHpii, HipsCommon.ProviderIdentifier>()
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Value));
            // Code and Description are both the fixed text "HPII"; the source's contents are
            // ignored.
            this.CreateMap<ProviderIndividualHpii, HipsCommon.ProviderIdentifierType>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => "HPII"))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => "HPII"));
            this.CreateMap<ProviderIndividualIdentity, HipsCommon.IndividualName>()
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.FamilyName))
                .ForMember(dest => dest.GivenNames, opt => opt.MapFrom(src => src.GivenName));
            // XdmZip and Hl7Mdm map to their namesakes; any other value, including an undefined
            // cast from an unknown PayloadPackagingId, becomes None.
            this.CreateMap<PayloadPackaging, CdaPackageFormat>().ConstructUsing(src => src == PayloadPackaging.XdmZip ? CdaPackageFormat.XdmZip : src == PayloadPackaging.Hl7Mdm ? CdaPackageFormat.Hl7Mdm : CdaPackageFormat.None);
            // Only Success becomes OK; every other response status becomes Error.
            this.CreateMap<HIPS.ServiceContracts.Common.ResponseStatus, ActivityStatus>().ConstructUsing(src => src == HIPS.ServiceContracts.Common.ResponseStatus.Success ? ActivityStatus.OK : ActivityStatus.Error);

            // Status is converted through the ResponseStatus-to-ActivityStatus map above.
            this.CreateMap<PackageCdaResponse, ActivityResult<MessagePayload>>()
                    .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.Data))
                    .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.Status))
                    .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.Messages));

            // Incoming CDAs
            this.CreateMap<UnpackageCdaResponse, ActivityResult<CdaMessageContent>>()
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.Data))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.Status))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.Messages));

            this.CreateMap<GetCdaContentResponse, ActivityResult<CdaDocumentContent>>()
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.Data))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.Status))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.Messages));
            // The P2P Sex object is reduced to its Code for the HIPS consumer.
            this.CreateMap<P2pCommon.ParticipatingConsumer, HipsCommon.ParticipatingIndividual.ParticipatingConsumer>()
                .ForMember(d => d.Sex, s => s.MapFrom(src => src.Sex.Code));
            this.CreateMap<HipsCommon.CdaPackage, MessagePayload>()
                .ForMember(dest => dest.Contents, opt => opt.MapFrom(src => src.Content));
            this.CreateMap<HipsCommon.CdaDocument, CdaMessageContent>()
                .ForMember(dest => dest.Document, opt => opt.MapFrom(src => src.Content))
                .ForMember(dest => dest.Attachments, opt => opt.MapFrom(src => src.Attachments));
            this.CreateMap<HipsCommon.CdaAttachment, Attachment>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.FileName))
                .ForMember(dest => dest.Payload, opt => opt.MapFrom(src => src.Content));
            this.CreateMap<HipsCommon.CdaDocumentContent, CdaDocumentContent>();
            // Relies on same-name member matching; if the HIPS Sex member is a string it is turned
            // into a Sex through the string-to-Sex map below.
            this.CreateMap<HipsCommon.ParticipatingIndividual.ParticipatingConsumer, P2pCommon.ParticipatingConsumer>();
            this.CreateMap<HipsCommon.ParticipatingIndividual.ParticipatingProvider, P2pCommon.ParticipatingProvider>();
            // The HIPS DisplayName becomes the Description.
            this.CreateMap<HipsCommon.CdaCode, DocumentType>()
                .ForMember(d => d.Code, o => o.MapFrom(s => s.Code))
                .ForMember(d => d.Description, o => o.MapFrom(s => s.DisplayName));
            // The same code string fills both members: SexId goes through the string-to-int
            // converter, so "F" gives SexId 2 and Code "F".
            this.CreateMap<string, Sex>()
                .ForMember(d => d.SexId, o => o.MapFrom(s => s))
                .ForMember(d => d.Code, o => o.MapFrom(s => s));
            // This converter applies to every string-to-int member mapping in this configuration,
            // not only sex codes. Matching is exact and case-sensitive: "m", unknown codes and
            // null all fall through the switch and give 0.
            this.CreateMap<string, int>().ConvertUsing(src =>
                                                           {
                                                               switch (src)
                                                               {
                                                                   case "M": return 1;
                                                                   case "F": return 2;
                                                                   case "I": return 3;
                                                                   case "N": return 4;
                                                               }
                                                               return 0;
                                                           });

        }
    }
}
