/*
 * Configures AutoMapper to turn stored local clinical document metadata into two outward shapes,
 * one in the PCEHR schemas and one in the service contract DTOs. Both maps take the document type
 * from its description text and work out Status through the nested resolver, which reads the queue
 * operation, queue status and clinical document status identifiers together.
 */
using AutoMapper;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    internal class ClinicalDocumentProfile : Profile
    {
        protected override void Configure()
        {
            // Both maps use the same two member rules, and other destination members are matched
            // by name. FromMember(src => src) passes the whole source object to the resolver
            // because the status depends on three of its fields.
            CreateMap<HIPS.PcehrDataStore.Schemas.LocalClinicalDocumentMetaData, HIPS.PcehrSchemas.LocalClinicalDocumentMetaData>()
                    .ForMember(dest => dest.Status, opt => opt.ResolveUsing<DocumentStatusResolver>().FromMember(src => src))
                    .ForMember(dest => dest.DocumentType, opt => opt.ResolveUsing(src => src.DocumentTypeDescription));

            CreateMap<HIPS.PcehrDataStore.Schemas.LocalClinicalDocumentMetaData, HIPS.ServiceContracts.Common.DTO.LocalClinicalDocumentMetaData>()
                .ForMember(dest => dest.Status, opt => opt.ResolveUsing<DocumentStatusResolver>().FromMember(src => src))
                .ForMember(dest => dest.DocumentType, opt => opt.ResolveUsing(src => src.DocumentTypeDescription));
        }

        /// <summary>
        /// Names the profile after its runtime type, here ClinicalDocumentProfile.
        /// </summary>
        public override string ProfileName => GetType().Name;

        internal class DocumentStatusResolver : ValueResolver<HIPS.PcehrDataStore.Schemas.LocalClinicalDocumentMetaData, LocalDocumentStatus>
        {
            /// <summary>
            /// Outstanding queue work takes priority over the stored document status. A queued
            /// operation 1 or 2 decides the result from QueueStatusId alone, so QueueOperationId 2
            /// with QueueStatusId 3 gives RemovePending even when ClinicalDocumentStatusId is 1.
            /// </summary>
            protected override LocalDocumentStatus ResolveCore(HIPS.PcehrDataStore.Schemas.LocalClinicalDocumentMetaData source)
            {
                switch (source.QueueOperationId)
                {
                    case 1:// Upload
                        switch (source.QueueStatusId)
                        {
                            case 1:
                                return LocalDocumentStatus.Failed;
                            case 2:
                                return LocalDocumentStatus.Success;
                            case 3:
                                return LocalDocumentStatus.Pending;
                            // An unrecognised queue status leaves the outer switch and yields
                            // None, and ClinicalDocumentStatusId is not consulted in that case.
                            default:
                                {
                                    break;
                                }
                        }
                        break;
                    case 2:// Remove
                        switch (source.QueueStatusId)
                        {
                            case 1:
                                return LocalDocumentStatus.RemoveFailed;
                            case 2:
                                return LocalDocumentStatus.RemoveSuccess;
                            case 3:
                                return LocalDocumentStatus.RemovePending;
                            default:
                                {
                                    break;
                                }
                        }
                        break;

                    // Any other operation id, including zero, falls back to the document's own
                    // status: 1 maps to Success and 2 maps to RemoveSuccess.
                    default: //ie. no outstanding operations
                        switch (source.ClinicalDocumentStatusId)
                        {
                            case 1:
                                return LocalDocumentStatus.Success;
                            case 2:
                                return LocalDocumentStatus.RemoveSuccess;
                            default:
                                {
                                    break;
                                }
                        }
        break;
    }
            // Every combination not matched above ends here, so the mapped Status is None rather
            // than an exception.
            return LocalDocumentStatus.None;
}
        }
    }
}
