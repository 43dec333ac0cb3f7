/*
 * Registers AutoMapper mappings from the PCEHR pathology and participant view schemas to their
 * service contract view DTOs, copying properties whose names match.
 */
using AutoMapper;
using PathologyReportView = HIPS.ServiceContracts.Common.DTO.Views.PathologyReport;

namespace HIPS.AppServer.HIPSServiceHost.Mapping.Profiles
{
    class ViewProfile : Profile
    {
        protected override void Configure()
        {
            // Full type names are written out because the PathologyReportView alias refers to the
            // DTO, not to the schema type.
            CreateMap<HIPS.CommonSchemas.Pcehr.PathologyReportView, HIPS.ServiceContracts.Common.DTO.Views.PathologyReport>();
            CreateMap<HIPS.CommonSchemas.Pcehr.ParticipantView, HIPS.ServiceContracts.Common.DTO.Views.ParticipantDetails>();
            CreateMap<HIPS.CommonSchemas.Pcehr.PathologyTestView, HIPS.ServiceContracts.Common.DTO.Views.PathologyTestReport>();
        }
    }
}
