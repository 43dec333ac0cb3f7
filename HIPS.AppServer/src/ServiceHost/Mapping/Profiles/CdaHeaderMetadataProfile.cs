using AutoMapper;
using Schema = HIPS.CommonSchemas.Cda;
using Dto = HIPS.ServiceContracts.Common.DTO;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// Maps the header details and attachments of a CDA document to be built from the service
    /// contract types to the common schema types, and built attachments back.
    /// </summary>
    internal class CdaHeaderMetadataProfile : Profile
    {
        /// <summary>
        /// The profile is named after its own type.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// The members share their names on both sides; the enumerations whose members differ
        /// are converted by EnumerationProfile.
        /// </summary>
        protected override void Configure()
        {
            CreateMap<Dto.CdaHeaderMetadata, Schema.CdaHeaderMetadata>();
            CreateMap<Dto.ParticipatingIndividual.ParticipatingProvider, Schema.ParticipatingIndividual.ParticipatingProvider>();
            CreateMap<Dto.Address, Schema.Address>();
            CreateMap<Dto.CdaAttachment, Schema.CdaAttachment>();
            CreateMap<Schema.CdaAttachment, Dto.CdaAttachment>();
        }
    }
}
