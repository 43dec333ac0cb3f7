/*
 * Registers AutoMapper maps that turn stored sealed messages, with their payloads, metadata and
 * transport responses, into outbound or inbound contract DTOs, and turn inbound contract content
 * packages back into the messaging model. One SealedMessage source feeds both the outbound and the
 * inbound message maps. They share the same member rules, except that only the outbound map fills
 * InteractionRecord and each uses its own status conversion. Receiver and Sender come from the two
 * nested resolvers, which read the message payload and take each identity either from an attached
 * entity or from a URI. A URI is mapped with a ProviderIdentifierMappingContext found in the
 * mapping options items.
 */
using System;
using System.Linq;
using AutoMapper;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Implementation.Mapping.Context;
using HIPS.P2P.Service.Implementation.Utility;
using SealedMessage = HIPS.P2P.Common.Model.SealedMessage;
using ConsumerIdentity = HIPS.P2P.Service.Contract.Common.DTO.ConsumerIdentity;
using ProviderOrganisationIdentity = HIPS.P2P.Service.Contract.Common.DTO.ProviderOrganisationIdentity;
using ProviderIndividualIdentity = HIPS.P2P.Service.Contract.Common.DTO.ProviderIndividualIdentity;

namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    /// <summary>
    /// Messaging modelling mapping profile.
    /// Maps from the messaging abstraction models to the contact DTO models.
    /// </summary>
    class MessagingProfile : Profile
    {
        #region Implementation of Profile

        /// <summary>
        /// Profile name.
        /// </summary>
        public override string ProfileName
        {
            // we cant use Contract/DataModel reflection mapping due to no naming convention between abstraction models and DTOs
            get { return GetType().Name; }
        }

        /// <summary>
        /// Configuration method. Specifies mapping between models.
        /// </summary>
        protected override void Configure()
        {
            // attachment
            CreateMap<Common.Model.Attachment, Contract.Common.DTO.Attachment>();

            // cda messages
            CreateMap<Common.Model.CdaMessageContent, Contract.Common.DTO.CdaMessageContent>();

            // No member rules are given here, so every destination member is filled by
            // AutoMapper's name matching; this is the model-to-DTO direction of the map at 165.
            CreateMap<MessageContent, BinaryMessageContent>();

            // outbound messages
            CreateMap<SealedMessage, OutboundSealedMessage>()

                // invocation identifier
                .ForMember(d => d.InvocationIdentifier, o => o.MapFrom(s => s.InvocationIdentifier))

                // interaction record
                .ForMember(d => d.InteractionRecord, o => o.MapFrom(s => s.InteractionRecord))

                // message status
                .ForMember(d => d.MessageStatus, o => o.MapFrom(s => ((Common.MessageStatus) s.MessageStatusId).ToOutboundMessageStatus())) 
                // sets outbound status. If not mapped appropriately, this is either exception or invalid state ahead.

                // message timestamp
                .ForMember(d => d.MessageTimestamp, o => o.MapFrom(s => s.CreationTime))

                // other transport metadata
                .ForMember(d => d.OtherTransportMetadata, o => o.MapFrom(s => s.SealedMessageMetadatas))

                // payload scheme
                .ForMember(d => d.PayloadScheme, o => o.MapFrom(s => s.MessagePayload.PayloadScheme))

                // receiver
                .ForMember(d => d.Receiver, opt => opt.ResolveUsing<ReceiverResolver>())

                // sender
                .ForMember(d => d.Sender, opt => opt.ResolveUsing<SenderResolver>())

                // subject of care
                .ForMember(d => d.SubjectOfCare, o => o.MapFrom(s => s.MessagePayload))

                // timestamp
                .ForMember(d => d.Timestamp, o => o.MapFrom(s => s.DateModified))

                // (?)transport responses         
                .ForMember(d => d.TransportResponses, o => o.MapFrom(s => s.TransportResponses));

            // inbound messages
            CreateMap<SealedMessage, Contract.Common.DTO.InboundSealedMessage>()

                // invocation identifier
                .ForMember(d => d.InvocationIdentifier, o => o.MapFrom(s => s.InvocationIdentifier))

                // message status
                .ForMember(d => d.MessageStatus, o => o.MapFrom(s => ((Common.MessageStatus)s.MessageStatusId).ToInboundMessageStatus())) 
                // sets inbound status. If not mapped appropriately, this is either exception or invalid state ahead.

                // message timestamp
                .ForMember(d => d.MessageTimestamp, o => o.MapFrom(s => s.CreationTime))

                // other transport metadata
                .ForMember(d => d.OtherTransportMetadata, o => o.MapFrom(s => s.SealedMessageMetadatas))

                // payload scheme
                .ForMember(d => d.PayloadScheme, o => o.MapFrom(s => s.MessagePayload.PayloadScheme))

                // receiver
                .ForMember(d => d.Receiver, opt => opt.ResolveUsing<ReceiverResolver>())

                // sender
                .ForMember(d => d.Sender, opt => opt.ResolveUsing<SenderResolver>())

                // subject of care
                .ForMember(d => d.SubjectOfCare, o => o.MapFrom(s => s.MessagePayload))

                // timestamp
                .ForMember(d => d.Timestamp, o => o.MapFrom(s => s.DateModified))

                // (?)transport responses         
                .ForMember(d => d.TransportResponses, o => o.MapFrom(s => s.TransportResponses));

            // message metadata (both outbound/inbound)
            CreateMap<SealedMessageMetadata, OtherTransportMetadata>()
                .ForMember(d => d.MetadataType, o => o.MapFrom(s => new Uri(s.MetadataType, UriKind.RelativeOrAbsolute)))
                .ForMember(d => d.MetadataValue, o => o.MapFrom(s => ToXml(s.MetadataValue)))
                .ForMember(d => d.Timestamp, o => o.MapFrom(s => s.DateModified));

            // transport response metadata (both outbound/inbound)
            CreateMap<TransportResponseMetadata, OtherTransportMetadata>()
                .ForMember(d => d.MetadataType, o => o.MapFrom(s => new Uri(s.MetadataType, UriKind.RelativeOrAbsolute)))
                .ForMember(d => d.MetadataValue, o => o.MapFrom(s => ToXml(s.MetadataValue)))
                .ForMember(d => d.Timestamp, o => o.MapFrom(s => s.DateModified));

            // consumer identity
            CreateMap<MessagePayload, ConsumerIdentity>()
                .ForMember(d => d.DateOfBirth, o => o.MapFrom(s => s.DateOfBirth))
                .ForMember(d => d.FamilyName, o => o.MapFrom(s => s.FamilyName))
                .ForMember(d => d.GivenNames, o => o.MapFrom(s => s.GivenNames))
                .ForMember(d => d.Ihi, o => o.MapFrom(s => s.Ihi))
                .ForMember(d => d.Sex, o => o.MapFrom(s => s.Sex.Code));
                
            // (?)transport responses
            CreateMap<Common.Model.TransportResponse, Contract.Common.DTO.TransportResponse>()
                .ForMember(d => d.DigestValue, o => o.MapFrom(s => s.DigestValue))
                .ForMember(d => d.Final, o => o.MapFrom(s => s.Final))
                .ForMember(d => d.Message, o => o.MapFrom(s => s.Message))
                .ForMember(d => d.OtherTransportMetadata, o => o.MapFrom(s => s.TransportResponseMetadatas))
                .ForMember(d => d.ResponseClass, o => o.MapFrom(s => ((Common.TransportResponseClass)s.TransportResponseClassId).ToTransportResponseClass()))
                .ForMember(d => d.ResponseCode, o => o.MapFrom(s => s.ResponseCode))
                .ForMember(d => d.ResponseIdentifier, o => o.MapFrom(s => s.ResponseIdentifier))
                .ForMember(d => d.ResponseStatus, o => o.MapFrom(s => ((Common.TransportResponseStatus)s.TransportResponseStatusId).ToTransportResponseStatus()))
                .ForMember(d => d.ResponseTime, o => o.MapFrom(s => s.ResponseTime))
                .ForMember(d => d.Timestamp, o => o.MapFrom(s => s.DateModified));

            // addressee (for messaging system mapping against: contact/messaging model mapping)
            CreateMap<Contract.Common.DTO.MessageAddressee, Common.Model.MessageAddressee>()
                .ForMember(d => d.Organisation, o => o.MapFrom(s => s.Organisation))
                .ForMember(d => d.Individual, o => o.MapFrom(s => s.Individual));

            // binary message package - inbound
            CreateMap<Contract.Common.DTO.MessageContentPackageBase, Common.Model.MessageContentPackageBase>()
                .Include<Contract.Common.DTO.BinaryMessageContentPackage, Common.Model.BinaryMessageContentPackage>()
                .Include<Contract.Common.DTO.CdaMessageContentPackage, Common.Model.CdaMessageContentPackage>();

            // Reached directly or through the Include on the base package map above. That lets a
            // caller map a MessageContentPackageBase and still get the binary model type when the
            // runtime source is a binary package.
            CreateMap<Contract.Common.DTO.BinaryMessageContentPackage, Common.Model.BinaryMessageContentPackage>()
                .ForMember(d => d.Content, o => o.MapFrom(s => s.Content))
                .ForMember(d => d.PayloadScheme, o => o.MapFrom(s => s.PayloadScheme));

            // The DTO-to-model direction of the map at 45. Only Payload is named, and any other
            // matching member is still filled by convention.
            CreateMap<BinaryMessageContent, Common.Model.MessageContent>()
                .ForMember(d => d.Payload, o => o.MapFrom(s => s.Payload));

            // cda message package - inbound
            CreateMap<Contract.Common.DTO.CdaMessageContentPackage, Common.Model.CdaMessageContentPackage>()
                .ForMember(d => d.Content, o => o.MapFrom(s => s.Content))
                .ForMember(d => d.HospitalCode, o => o.MapFrom(s => s.HospitalCode))
                .ForMember(d => d.HospitalCodeSystem, o => o.MapFrom(s => s.HospitalCodeSystem));

            // Attachments is mapped element by element through the DTO-to-model Attachment map
            // that follows. A null or empty list is handled by AutoMapper's collection rules
            // rather than by code here.
            CreateMap<Contract.Common.DTO.CdaMessageContent, Common.Model.CdaMessageContent>()
                .ForMember(d => d.Attachments, o => o.MapFrom(s => s.Attachments));

            // The reverse of the Attachment map at the top of Configure, used for inbound CDA
            // content.
            CreateMap<Contract.Common.DTO.Attachment, Common.Model.Attachment>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Payload, o => o.MapFrom(s => s.Payload));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the given array itself as an object. The two metadata maps pass each
        /// MetadataValue through here, so the destination receives the same byte array, and a null
        /// source yields null.
        /// </summary>
        private object ToXml(byte[] source)
        {
            return source;
        }

        #endregion

        #region Nested type: ReceiverResolver

        /// <summary>
        /// Builds the Receiver addressee for both the outbound and inbound message maps.
        /// Organisation and individual are resolved independently, each from its entity when
        /// present and otherwise from its URI.
        /// </summary>
        internal class ReceiverResolver : IValueResolver
        {
            #region Implementation of IValueResolver

            /// <summary>
            /// source.Value holds the whole SealedMessage being mapped, since the resolver is
            /// attached without a source member. The result is a MessageAddressee built from the
            /// payload's receiver fields.
            /// </summary>
            public virtual ResolutionResult Resolve(ResolutionResult source)
            {
                // A null ResolutionResult stops mapping with an exception; a null message inside
                // it is handled next by returning a typed null addressee.
                if (source == null) throw new ArgumentNullException("source");

                // guard
                if (source.Value == null)
                    return source.New(null, typeof(Contract.Common.DTO.MessageAddressee));

                // evaluate payload
                MessagePayload payload = ((SealedMessage) source.Value).MessagePayload;

                // custom mapper (loader) context
                var providerIdentifierContext 
                    = source.Context.Options.Items.Values.OfType<ProviderIdentifierMappingContext>().SingleOrDefault();

                // The addressee is always created once the message is not null. When no receiver
                // entity or URI is set, the DTO gets an empty addressee rather than null.
                Contract.Common.DTO.MessageAddressee addressee = new Contract.Common.DTO.MessageAddressee();

                // An attached organisation entity takes precedence, and its URI is then ignored.
                if (payload.ReceiverOrganisation != null)
                    addressee.Organisation = ObjectMapper.Map<ProviderOrganisationIdentity>(payload.ReceiverOrganisation);

                // The URI is used only when no entity is attached and the string is non-empty. The
                // context found above is passed along, so it may be null when the options hold no
                // ProviderIdentifierMappingContext. SingleOrDefault throws if the options hold
                // more than one.
                if (payload.ReceiverOrganisation == null && !string.IsNullOrEmpty(payload.ReceiverOrganisationUri))
                    addressee.Organisation = ObjectMapper.Map<ProviderOrganisationIdentity>(payload.ReceiverOrganisationUri, providerIdentifierContext);

                // Same precedence as for the organisation: an entity wins over the URI.
                if (payload.ReceiverIndividual != null)
                    addressee.Individual = ObjectMapper.Map<ProviderIndividualIdentity>(payload.ReceiverIndividual);
                
                // For example, ReceiverIndividual null with a non-empty ReceiverIndividualUri maps
                // the URI here, while an empty or null URI leaves Individual unset.
                if (payload.ReceiverIndividual == null && !string.IsNullOrEmpty(payload.ReceiverIndividualUri))
                    addressee.Individual = ObjectMapper.Map<ProviderIndividualIdentity>(payload.ReceiverIndividualUri, providerIdentifierContext);

                // Wraps the built addressee as the resolved value for the Receiver member.
                return source.New(addressee);
            }

            #endregion
        }

        #endregion

        #region Nested type: SenderResolver

        /// <summary>
        /// Mirrors ReceiverResolver but reads the payload's sender fields, giving the Sender
        /// addressee for both outbound and inbound messages.
        /// </summary>
        internal class SenderResolver : IValueResolver
        {
            #region Implementation of IValueResolver

            /// <summary>
            /// Casts source.Value to SealedMessage, so the resolver fits only maps whose source
            /// type is SealedMessage.
            /// </summary>
            public virtual ResolutionResult Resolve(ResolutionResult source)
            {
                // Rejects a missing ResolutionResult before any member is read.
                if (source == null) throw new ArgumentNullException("source");

                // guard
                if (source.Value == null)
                    return source.New(null, typeof(Contract.Common.DTO.MessageAddressee));

                // evaluate payload
                MessagePayload payload = ((SealedMessage)source.Value).MessagePayload;

                // custom mapper (loader) context
                var providerIdentifierContext 
                    = source.Context.Options.Items.Values.OfType<ProviderIdentifierMappingContext>().SingleOrDefault();

                // Created for every non-null message, so Sender is at worst an addressee with both
                // members null.
                Contract.Common.DTO.MessageAddressee addressee = new Contract.Common.DTO.MessageAddressee();

                // An attached sender organisation is mapped directly and stops the URI branch
                // below from running.
                if (payload.SenderOrganisation != null)
                    addressee.Organisation = ObjectMapper.Map<ProviderOrganisationIdentity>(payload.SenderOrganisation);

                // Only when no organisation entity exists and the URI is non-empty is the URI
                // mapped, together with the possibly null identifier context.
                if (payload.SenderOrganisation == null && !string.IsNullOrEmpty(payload.SenderOrganisationUri))
                    addressee.Organisation = ObjectMapper.Map<ProviderOrganisationIdentity>(payload.SenderOrganisationUri, providerIdentifierContext);                   

                // The individual is decided separately from the organisation, so an addressee may
                // mix an entity-based organisation with a URI-based individual.
                if (payload.SenderIndividual != null)
                    addressee.Individual = ObjectMapper.Map<ProviderIndividualIdentity>(payload.SenderIndividual);

                // Falls back to the sender individual URI under the same non-empty rule. A blank
                // string leaves Individual null.
                if (payload.SenderIndividual == null && !string.IsNullOrEmpty(payload.SenderIndividualUri))
                    addressee.Individual = ObjectMapper.Map<ProviderIndividualIdentity>(payload.SenderIndividualUri, providerIdentifierContext);

                // Returns the sender addressee as the value for the Sender member.
                return source.New(addressee);
            }

            #endregion
        }

        #endregion
    }
}
