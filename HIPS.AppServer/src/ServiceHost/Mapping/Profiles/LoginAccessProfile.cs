/*
 * Configures AutoMapper conversions from the vendor login access response and its nested status
 * classes into the service contract view DTOs.
 */
using AutoMapper;
using System;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    internal class LoginAccessProfile : Profile
    {
        protected override void Configure()
        {
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.LoginAccess.loginAccessResponse, ServiceContracts.Common.DTO.Views.LoginAccess>()
                .ForMember(dest => dest.AccessFlag, opt => opt.MapFrom(src => System.Convert.ToBoolean(((src.accessFlag == null) ? "False" : ((src.accessFlag == "Y") ? "True" : "False")))));
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.LoginAccess.viewStatus, ServiceContracts.Common.DTO.Views.ViewStatus>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.LoginAccess.loginAccessResponseViewMetadata, ServiceContracts.Common.DTO.Views.ViewMetaData>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.LoginAccess.loginAccessResponseViewMetadataRecordStatus, ServiceContracts.Common.DTO.Views.RecordStatus>();
        }
    }
}
