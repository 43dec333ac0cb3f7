/*
 * Registers an AutoMapper mapping that turns ActivityMessage objects into Message DTOs.
 */
using AutoMapper;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Service.Contract.Common.DTO;

namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    internal class MessageProfile : Profile
    {
        public override string ProfileName => GetType().Name;

        protected override void Configure()
        {
            // With no member rules, members are matched by name by AutoMapper convention.
            CreateMap<ActivityMessage, Message>();
        }
    }
}
