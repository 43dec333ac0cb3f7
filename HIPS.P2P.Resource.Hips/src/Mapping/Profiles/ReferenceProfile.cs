/*
 * Maps the data store's Hospital and HospitalCode types to the matching common model types.
 */
namespace HIPS.P2P.Resource.Hips.Mapping.Profiles
{
    using AutoMapper;

    using model = HIPS.P2P.Common.Model;
    using dataStore = HIPS.PcehrDataStore.Schemas;

    internal class ReferenceProfile : Profile
    {
        public override string ProfileName
        {
            get
            {
                return this.GetType().Name;
            }
        }

        protected override void Configure()
        {
            // No members are configured, so each map relies on AutoMapper matching members by
            // name.
            this.CreateMap<dataStore.Hospital, model.Hospital>();

            this.CreateMap<dataStore.HospitalCode, model.HospitalCode>();
        }
    }
}
