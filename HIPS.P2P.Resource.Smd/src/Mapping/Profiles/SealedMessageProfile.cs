/*
 * Registers the AutoMapper maps between the internal sealed-message model and the SMD service
 * contract types. Outgoing, a SealedMessage becomes a SealedMessageType whose metadata carries
 * sender, receiver, times and transport entries. Returning, deliver replies and error faults
 * become ActivityResult<string> values with ActivityMessage entries. Encrypted payload XML is
 * turned into EncryptedPayloadType by XmlSerializer instances held in a static cache. The cache is
 * keyed by the document's root element name and namespace and shared by every instance of the
 * profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AutoMapper;
using HIPS.P2P.Common.Model;
using HIPS.SMD.Service.Contract.Types.Smd;
using System.Xml;
using System.Xml.Serialization;
using HIPS.P2P.Common.Extensions;
using HIPS.SMD.Service.Contract.Types;
using DeliverResponseClassType = HIPS.SMD.Service.Contract.Types.Trd.ResponseClassType;

namespace HIPS.P2P.Resource.Smd.Mapping.Profiles
{
    internal class SealedMessageProfile : Profile
    {
        #region Public Properties
        /// <summary>
        /// Uses the runtime type's name, so a subclass reports its own name rather than this
        /// class's.
        /// </summary>
        public override string ProfileName { get { return GetType().Name; } }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Every map is registered here when AutoMapper loads the profile; the maps that pass the
        /// whole source (MapFrom(src =&gt; src)) depend on the other maps set up in this method.
        /// </summary>
        protected override void Configure()
        {
            // Both members are built from the whole message, so AutoMapper converts it with
            // whichever maps exist for those destination types, such as the metadata map below.
            CreateMap<SealedMessage, SealedMessageType>()
                .ForMember(dest => dest.encryptedPayload, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.metadata, opt => opt.MapFrom(src => src));

            // The serializer is chosen by the document's own root element, so a payload whose root
            // has any name or namespace still deserializes. A document with no root element makes
            // DocumentElement null and the lookup throws. If the result is not an
            // EncryptedPayloadType, the as cast gives null.
            CreateMap<XmlDocument, EncryptedPayloadType>()
                .ConstructUsing(src =>
                {
                    return GetPayloadSerializer(src.DocumentElement.LocalName, src.DocumentElement.NamespaceURI)
                        .Deserialize(src.CreateNavigator().ReadSubtree()) as EncryptedPayloadType;
                });

            // Both times are converted to UTC. When ExpiryTime is absent, expiryTimeSpecified is
            // false, which by the XmlSerializer Specified convention keeps expiryTime out of the
            // XML even though it holds the current UTC time.
            CreateMap<SealedMessage, MessageMetadataType>()
                .ForMember(dest => dest.creationTime, opt => opt.MapFrom(src => src.CreationTime.ToUniversalTime()))
                .ForMember(dest => dest.expiryTime, opt => opt.MapFrom(src => src.ExpiryTime.HasValue ? src.ExpiryTime.Value.ToUniversalTime() : DateTime.UtcNow))
                .ForMember(dest => dest.expiryTimeSpecified, opt => opt.MapFrom(src => src.ExpiryTime.HasValue))
                .ForMember(dest => dest.invocationId, opt => opt.MapFrom(src => src.InvocationIdentifier))
                .ForMember(dest => dest.otherTransportMetadata, opt => opt.MapFrom(src => src.SealedMessageMetadatas))
                .ForMember(dest => dest.receiverIndividual, opt => opt.MapFrom(src => src.MessagePayload.ReceiverIndividualUri))
                .ForMember(dest => dest.receiverOrganisation, opt => opt.MapFrom(src => src.MessagePayload.ReceiverOrganisationUri))
                .ForMember(dest => dest.senderIndividual, opt => opt.MapFrom(src => src.MessagePayload.SenderIndividualUri))
                .ForMember(dest => dest.senderOrganisation, opt => opt.MapFrom(src => src.MessagePayload.SenderOrganisationUri))
                .ForMember(dest => dest.serviceCategory, opt => opt.MapFrom(src => src.MessagePayload.PayloadScheme.QualifiedIdentifier))
                .ForMember(dest => dest.serviceInterface, opt => opt.UseValue(@"http://ns.electronichealth.net.au/smd/intf/SealedMessageDelivery/TLS/2010"))
                .ForMember(dest => dest.otherTransportMetadata, opt => opt.MapFrom(src => src.SealedMessageMetadatas.Union(new List<SealedMessageMetadata>
                    {
                        new SealedMessageMetadata()
                        {
                            // Two entries are appended to the message's own metadata. One is the
                            // service endpoint, taken from the delegate's intermediary when one is
                            // set and otherwise from the interaction record. The other is the
                            // record's certificate. Both values are stored as UTF-8 bytes.
                            MetadataType = @"http://torvirix.hips.smd/smd/SealedMessageDelivery/serviceEndpoint",
                            MetadataValue = Encoding.UTF8.GetBytes(
                                src.InteractionRecord.Delegate.Intermediary == null 
                                ? src.InteractionRecord.ServiceEndpointUri 
                                : src.InteractionRecord.Delegate.Intermediary.ServiceEndpointUri)
                        },
                        new SealedMessageMetadata()
                        {
                            MetadataType = @"http://torvirix.hips.smd/smd/SealedMessageDelivery/certificate",
                            MetadataValue = Encoding.UTF8.GetBytes(src.InteractionRecord.Certificate)
                        } 
                    })));

            // Type and value are copied unchanged; the value stays a byte array, as built above.
            CreateMap<SealedMessageMetadata, OtherTransportMetadataEntryType>()
                .ForMember(dest => dest.metadataType, opt => opt.MapFrom(src => src.MetadataType))
                .ForMember(dest => dest.metadataValue, opt => opt.MapFrom(src => src.MetadataValue));

            // The interaction is filled from the same record through the InteractionRecord to
            // InteractionType map. Every route entry asks for intermediate responses.
            CreateMap<InteractionRecord, RouteRecordEntryType>()
                .ForMember(dest => dest.interaction, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.sendIntermediateResponses, opt => opt.UseValue(true));

            // Single() requires the provider organisation to have exactly one HPIO: zero or
            // several make the mapping throw. The target is that HPIO in qualified URI form.
            CreateMap<InteractionRecord, InteractionType>()
                .ForMember(dest => dest.serviceCategory, opt => opt.MapFrom(src => src.PayloadScheme.QualifiedIdentifier))
                .ForMember(dest => dest.serviceEndpoint, opt => opt.MapFrom(src => src.ServiceEndpointUri))
                .ForMember(dest => dest.serviceInterface, opt => opt.MapFrom(src => src.ServiceInterface.QualifiedIdentifier))
                .ForMember(dest => dest.serviceProvider, opt => opt.MapFrom(src => src.Delegate.QualifiedIdentifier))
                .ForMember(dest => dest.target, opt => opt.MapFrom(src => src.ProviderOrganisation.ProviderOrganisationHpios.Single().ToQualifiedUri()));

            // Any reply that reaches this map counts as OK, and the service's status text
            // becomes the result.
            CreateMap<deliverResponse1, ActivityResult<string>>()
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.deliverResponse.status))
                .ForMember(dest => dest.Status, opt => opt.UseValue(Common.ActivityStatus.OK));

            // Warning (retry) is reported as OK, so only Error and Information (a transient failure)
            // yield a failing status; any unlisted response class becomes None. The error itself
            // becomes the result's single message.
            CreateMap<DeliverErrorType, ActivityResult<string>>()
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => (DeliverResponseClassType)src.deliveryResponse.responseClass == DeliverResponseClassType.Error
                    ? Common.ActivityStatus.Error
                    : (DeliverResponseClassType)src.deliveryResponse.responseClass == DeliverResponseClassType.Information
                        ? Common.ActivityStatus.Error
                        : (DeliverResponseClassType)src.deliveryResponse.responseClass == DeliverResponseClassType.Warning
                            ? Common.ActivityStatus.OK
                            : (DeliverResponseClassType)src.deliveryResponse.responseClass == DeliverResponseClassType.Success
                                ? Common.ActivityStatus.OK
                                : Common.ActivityStatus.None))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => new[] { src }));

            // The level scale is independent of the status: Error is Error, Warning (retry) is
            // Warning, Information (a transient failure) is only Information, and Success or any
            // other class falls to None.
            CreateMap<DeliverErrorType, ActivityMessage>()
                .ForMember(dest => dest.Level, opt => opt.MapFrom(src => (DeliverResponseClassType)src.deliveryResponse.responseClass == DeliverResponseClassType.Error
                    ? Common.ActivityMessageLevel.Error
                    : (DeliverResponseClassType)src.deliveryResponse.responseClass == DeliverResponseClassType.Warning
                        ? Common.ActivityMessageLevel.Warning
                        : (DeliverResponseClassType)src.deliveryResponse.responseClass == DeliverResponseClassType.Information
                            ? Common.ActivityMessageLevel.Information
                            : Common.ActivityMessageLevel.None))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.deliveryResponse.responseCode))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.deliveryResponse.message))
                .ForMember(dest => dest.Origin, opt => opt.MapFrom(src => @"torvirix.hips.smd"));

            // A standard error is always an Error, and it is carried as one Error-level message.
            CreateMap<StandardErrorType, ActivityResult<string>>()
                .ForMember(dest => dest.Status, opt => opt.UseValue(Common.ActivityStatus.Error))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => new[] { src }));

            // The new[] { src } arrays in the result maps are converted element by element through
            // this map and the DeliverErrorType one above, so each result carries exactly one
            // message. The Origin is fixed, and the error's code and text are copied.
            CreateMap<StandardErrorType, ActivityMessage>()
                .ForMember(dest => dest.Level, opt => opt.UseValue(Common.ActivityMessageLevel.Error))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.errorCode))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.message))
                .ForMember(dest => dest.Origin, opt => opt.MapFrom(src => @"torvirix.hips.smd"));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// An XmlSerializer built with a custom XmlRootAttribute is not cached by the framework, so
        /// each new one generates fresh serialization code. Keeping one per root name and namespace
        /// pair avoids that cost on every payload. Entries are never removed, so the dictionary
        /// grows with each distinct root seen.
        /// </summary>
        private static readonly Dictionary<Tuple<string, string>, XmlSerializer> payloadSerializers = new Dictionary<Tuple<string, string>, XmlSerializer>();

        private static XmlSerializer GetPayloadSerializer(string localName, string namespaceUri)
        {
            // Tuple compares by value. For example, two documents whose root is
            // ("encryptedPayload", some namespace) share one key and therefore one serializer.
            var key = Tuple.Create(localName, namespaceUri);
            // The lock makes the lookup and the insert one step. Without it, two threads mapping
            // at once could both miss and then race on Add, since Dictionary is not safe for
            // concurrent writes.
            lock (payloadSerializers)
            {
                XmlSerializer serializer;
                if (!payloadSerializers.TryGetValue(key, out serializer))
                {
                    // The root override makes the serializer expect exactly this element name and
                    // namespace instead of the type's default root.
                    serializer = new XmlSerializer(typeof(EncryptedPayloadType), new XmlRootAttribute(localName)
                    {
                        Namespace = namespaceUri
                    });
                    payloadSerializers.Add(key, serializer);
                }
                return serializer;
            }
        }
        #endregion
    }
}
