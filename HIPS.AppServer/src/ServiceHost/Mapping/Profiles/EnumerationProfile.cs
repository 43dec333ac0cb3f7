using AutoMapper;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Common;
using SchemaAttachmentType = HIPS.CommonSchemas.Cda.AttachmentType;
using SchemaAustralianState = HIPS.CommonSchemas.Cda.AustralianState;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// Converts the enumerations whose members are named differently in the service contracts
    /// and in the HIPS schemas, so they cannot be mapped by name.
    /// </summary>
    internal class EnumerationProfile : Profile
    {
        /// <summary>
        /// The profile is named after its own type.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// A value with no counterpart becomes the unset value of the other side.
        /// </summary>
        protected override void Configure()
        {
            CreateMap<Sex, SexEnumerator>().ConvertUsing(src =>
                src == Sex.Male ? SexEnumerator.Male
                : src == Sex.Female ? SexEnumerator.Female
                : src == Sex.IntersexOrIndeterminate ? SexEnumerator.Intersex
                : src == Sex.NotStatedOrInadequatelyDescribed ? SexEnumerator.NotStated
                : SexEnumerator.Unspecfied);

            CreateMap<SexEnumerator, Sex>().ConvertUsing(src =>
                src == SexEnumerator.Male ? Sex.Male
                : src == SexEnumerator.Female ? Sex.Female
                : src == SexEnumerator.Intersex ? Sex.IntersexOrIndeterminate
                : src == SexEnumerator.NotStated ? Sex.NotStatedOrInadequatelyDescribed
                : Sex.Undefined);

            CreateMap<AustralianState, SchemaAustralianState>().ConvertUsing(src =>
                src == AustralianState.NSW ? SchemaAustralianState.New_South_Wales
                : src == AustralianState.VIC ? SchemaAustralianState.Victoria
                : src == AustralianState.QLD ? SchemaAustralianState.Queensland
                : src == AustralianState.SA ? SchemaAustralianState.South_Australia
                : src == AustralianState.WA ? SchemaAustralianState.Western_Australia
                : src == AustralianState.TAS ? SchemaAustralianState.Tasmania
                : src == AustralianState.NT ? SchemaAustralianState.Northern_Territory
                : src == AustralianState.ACT ? SchemaAustralianState.Australian_Capital_Territory
                : SchemaAustralianState.Default);

            // The contract names the picture format of an attached image; the schema knows PNG
            // and JPEG by name and any other picture as an image.
            CreateMap<AttachmentType, SchemaAttachmentType>().ConvertUsing(src =>
                src == AttachmentType.AttachedDocumentPdf ? SchemaAttachmentType.EncapsulatedPdf
                : src == AttachmentType.AttachedImagePng || src == AttachmentType.OrganisationalLogoPng ? SchemaAttachmentType.PNG
                : src == AttachmentType.AttachedImageJpeg ? SchemaAttachmentType.JPG
                : src == AttachmentType.AttachedImageTiff || src == AttachmentType.AttachedImageGif ? SchemaAttachmentType.Image
                : default(SchemaAttachmentType));

            CreateMap<SchemaAttachmentType, AttachmentType>().ConvertUsing(src =>
                src == SchemaAttachmentType.EncapsulatedPdf ? AttachmentType.AttachedDocumentPdf
                : src == SchemaAttachmentType.PNG ? AttachmentType.AttachedImagePng
                : src == SchemaAttachmentType.JPG ? AttachmentType.AttachedImageJpeg
                : AttachmentType.None);
        }
    }
}
