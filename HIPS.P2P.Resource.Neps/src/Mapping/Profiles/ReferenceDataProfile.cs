/*
 * Configures AutoMapper translations from the NEPS reference-data service contract into the
 * program's common model. Three kinds of local user become NEPS credentials; they differ only in
 * which field supplies the user id. A reference-data response becomes an ActivityResult whose
 * result, messages and status are filled from its reference data and service messages. Faults and
 * standalone service-message blocks also become results, and each message's detail elements become
 * nested activity messages. MapStatus and MapSubCode are called from inside map expressions each
 * time a mapping runs, not when Configure registers the maps.
 */
namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    using System;
    using System.Linq;
    using System.ServiceModel;
    using System.Xml;

    using AutoMapper;

    using HIPS.P2P.Common;
    using P2P.Common.Model;
    using P2P.Common.Model.UserIdentity;
    using Contract;
    using ContractReference = HIPS.P2P.Resource.Neps.Contract.ReferenceData;
    using ReferenceSet = HIPS.P2P.Common.Model.ReferenceSet;

    internal class ReferenceDataProfile : Profile
    {
        #region Public Properties

        public override string ProfileName
        {
            // The name is taken from the runtime type, so a subclass would report its own name.
            get { return this.GetType().Name; }
        }

        #endregion

        #region Internals

        /// <summary>
        /// Reduces a service-message block to one status by reading only its highestSeverity. Error
        /// and Fatal both give Error, Informational gives OK and Warning gives Warning.
        /// </summary>
        internal static ActivityStatus MapStatus(serviceMessages src)
        {
            // A response that carries no service-message block counts as success.
            if (src == null)
            {
                return ActivityStatus.OK;
            }

            switch (src.highestSeverity)
            {
                case SeverityType.Error:
                    return ActivityStatus.Error;
                case SeverityType.Fatal:
                    return ActivityStatus.Error;
                case SeverityType.Informational:
                    return ActivityStatus.OK;
                case SeverityType.Warning:
                    return ActivityStatus.Warning;
            }

            // Reached only when highestSeverity is none of the four handled values.
            return ActivityStatus.None;
        }

        #endregion

        #region Configurations

        /// <summary>
        /// Service messages map their details.Any elements through the XmlElement map, so each
        /// detail becomes a message coded by element name and described by its inner XML, with
        /// level None. Message severity follows the same split as MapStatus, except that
        /// Informational becomes Information rather than OK.
        /// </summary>
        protected override void Configure()
        {
            // The user id joins login and domain with "@", so Login "user1" and Domain "site" give
            // "user1@site". All three credential maps take HPIO from AccessingHpio.
            this.CreateMap<LocalUser, ContractReference.NepsCredentials>().
                ForMember(dest => dest.UserId, opt => opt.MapFrom(src => src.Login + "@" + src.Domain)).
                ForMember(dest => dest.HPIO, opt => opt.MapFrom(src => src.AccessingHpio));

            // A responsible user's Identifier is passed through unchanged as the user id.
            this.CreateMap<ResponsibleUser, ContractReference.NepsCredentials>().
                ForMember(dest => dest.UserId, opt => opt.MapFrom(src => src.Identifier)).
                ForMember(dest => dest.HPIO, opt => opt.MapFrom(src => src.AccessingHpio));

            // A provider user is identified by its HpiI value.
            this.CreateMap<ProviderUser, ContractReference.NepsCredentials>().
                ForMember(dest => dest.UserId, opt => opt.MapFrom(src => src.HpiI)).
                ForMember(dest => dest.HPIO, opt => opt.MapFrom(src => src.AccessingHpio));

            // A response's status follows the highest severity of its service messages.
            this.CreateMap<ContractReference.GetReferenceDataResponse, ActivityResult<ReferenceSet>>().
                ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.referenceData)).
                ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage)).
                ForMember(dest => dest.Status, opt => opt.MapFrom(src => MapStatus(src.serviceMessages)));

            // Set-level fields are read from the nested referenceSet, and items come from the
            // result array through the result-to-ReferenceItem map. ReferenceProfile is built by
            // passing the whole source through the referenceData-to-ReferenceProfile map.
            this.CreateMap<ContractReference.referenceData, ReferenceSet>().
                ForMember(dest => dest.Category, opt => opt.MapFrom(src => src.referenceSet.setCategory)).
                ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.referenceSet.setDescription)).
                ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.referenceSet.setDisplayName)).
                ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.referenceSet.setName)).
                ForMember(dest => dest.ReferenceItems, opt => opt.MapFrom(src => src.result)).
                ForMember(dest => dest.ReferenceProfile, opt => opt.MapFrom(src => src)).
                ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src.referenceSet.setUri));

            // The profile keeps only its Uri, read from the set's profileUri.
            this.CreateMap<ContractReference.referenceData, ReferenceProfile>().
                ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src.referenceSet.profileUri));

            // SubCode is computed by MapSubCode rather than copied from a field.
            this.CreateMap<ContractReference.result, ReferenceItem>().
                ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.itemCode)).
                ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.itemDescription)).
                ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.itemDisplayName)).
                ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.itemName)).
                ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.itemStatus)).
                ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src.itemUri)).
                ForMember(dest => dest.SubCode, opt => opt.MapFrom(src => MapSubCode(src)));

            // The fault is wrapped as the single message, converted by the
            // FaultException-to-ActivityMessage map. Status is always Error, and Result is not
            // mapped.
            this.CreateMap<FaultException, ActivityResult<ReferenceSet>>().
                ForMember(dest => dest.Messages, opt => opt.MapFrom(src => new[] { src })).
                ForMember(dest => dest.Status, opt => opt.MapFrom(src => ActivityStatus.Error));

            // The code is the fault code's Name, and the origin is the same fixed "hda.neps" used
            // by the other message maps.
            this.CreateMap<FaultException, ActivityMessage>().
                ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Code.Name)).
                ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.Message)).
                ForMember(dest => dest.Origin, opt => opt.MapFrom(src => "hda.neps")).
                ForMember(dest => dest.Level, opt => opt.MapFrom(src => ActivityMessageLevel.Error));

            // Handles a service-message block that arrives without reference data; its status
            // follows the same rule as a full response.
            this.CreateMap<serviceMessages, ActivityResult<ReferenceSet>>().
                ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage)).
                ForMember(dest => dest.Status, opt => opt.MapFrom(src => MapStatus(src)));

            // Mapping for NEPS Service Message
            this.CreateMap<ServiceMessageType, ActivityMessage>().
                ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code)).
                ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.details.Any)).
                ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.reason)).
                ForMember(dest => dest.Level, opt => opt.MapFrom(src => src.severity == SeverityType.Error ? ActivityMessageLevel.Error : src.severity == SeverityType.Fatal ? ActivityMessageLevel.Error : src.severity == SeverityType.Informational ? ActivityMessageLevel.Information : src.severity == SeverityType.Warning ? ActivityMessageLevel.Warning : ActivityMessageLevel.None)).
                ForMember(dest => dest.Origin, opt => opt.MapFrom(src => "hda.neps"));

            // Mapping for NEPS Service Message Details
            this.CreateMap<XmlElement, ActivityMessage>().
                ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Name)).
                ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.InnerXml)).
                ForMember(dest => dest.Level, opt => opt.MapFrom(src => ActivityMessageLevel.None)).
                ForMember(dest => dest.Origin, opt => opt.MapFrom(src => "hda.neps"));
        }

        #endregion

        /// <summary>
        /// Only items whose referenceSetName is "Suburb" get a sub code; every other item gets
        /// null. The sub code is the last semicolon-separated segment of itemUri, left-padded with
        /// zeros to four characters, so "a;b;200" gives "0200". A segment longer than four
        /// characters keeps its full length.
        /// </summary>
        private static string MapSubCode(ContractReference.result src)
        {
            string subCode = null;
            if (src.referenceSetName == "Suburb")
            {
                subCode = src.itemUri.Split(';').Last().PadLeft(4, '0');
            }

            return subCode;
        }
    }
}
