/*
 * Builds vendor CDA external-data entries and PCEHR attachment records from CDA attachments. The
 * external-data map chooses a media type from the attachment type, stores a SHA-1 hash of the
 * content as the digest and uses the file name as the path. The PCEHR map carries the content
 * bytes across.
 */
using System.Security.Cryptography;
using AutoMapper;
using HIPS.CommonSchemas.Cda;
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.CDA.Generator.Enums;
using Torvirix.VendorLibrary.CDA.SCSModel.Common.Entities;

namespace HIPS.CommonBusinessLogic.Mapping.Profiles
{
    /// <summary>
    /// A <see cref="Profile"/> for mapping <see cref="CdaAttachment"/> data.
    /// </summary>
    internal class AttachmentProfile : Profile
    {
        /// <summary>
        /// Configures the profile.
        /// </summary>
        protected override void Configure()
        {
            // DigestValue is the 20-byte SHA-1 hash of Content, computed with a new SHA1 instance
            // on each mapping. DigestCheckAlgorithm is always set to None, whatever digest was
            // computed. Caption is copied as is, and FileName becomes Path.
            CreateMap<CdaAttachment, ExternalData>()
                .ForMember(
                    dest => dest.Caption,
                    opt => opt.MapFrom(src => src.Caption))
                .ForMember(
                    dest => dest.ExternalDataMediaType,
                    opt =>
                    {
                        opt.ResolveUsing(src =>
                        {
                            // StructuredKeyValue gets the same PDF media type as EncapsulatedPdf,
                            // and both text kinds give plain text. Any attachment type not listed
                            // here gives MediaType.Default.
                            switch (src.AttachmentType)
                            {
                                case AttachmentType.EncapsulatedPdf:
                                case AttachmentType.StructuredKeyValue:
                                    return MediaType.Application_Pdf;

                                case AttachmentType.PNG:
                                    return MediaType.Image_Png;

                                case AttachmentType.JPG:
                                    return MediaType.Image_Jpeg;

                                case AttachmentType.Text:
                                case AttachmentType.TextMessage:
                                    return MediaType.Text_Plain;

                                case AttachmentType.Excel:
                                    return MediaType.Application_Xls;

                                default:
                                    return MediaType.Default;
                            }
                        });
                    })
                .ForMember(dest => dest.DigestValue, opt => opt.MapFrom(src => SHA1.Create().ComputeHash(src.Content)))
                .ForMember(dest => dest.DigestCheckAlgorithm, opt => opt.UseValue(DigestCheckAlgorithm.None))
                .ForMember(dest => dest.Path, opt => opt.MapFrom(src => src.FileName));

            // Content is mapped into Contents explicitly because the member names differ. All
            // other members are left to AutoMapper's matching by name.
            CreateMap<CdaAttachment, PcehrSchemas.Attachment>()
                .ForMember(
                    dest => dest.Contents,
                    opt => opt.MapFrom(src => src.Content));
        }
    }
}
