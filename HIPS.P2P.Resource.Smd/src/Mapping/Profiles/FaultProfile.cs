/*
 * Registers the AutoMapper maps that turn WCF typed faults from the SMD delivery, retrieval and
 * removal contracts and from the decrypter contracts into SmdServiceException. Each of the seven
 * maps builds the exception with ConstructUsing from the fault's Message only, so the typed Detail
 * is not carried over. The services pass the caught fault in as object, so the engine picks a map
 * by the fault's runtime type. A fault type that is not listed here has no map in this profile.
 */
using AutoMapper;
using System.ServiceModel;


using Trd = HIPS.SMD.Service.Contract.Types.Trd;
using Trr = HIPS.SMD.Service.Contract.Types.Trr;
using SmdTypes = HIPS.SMD.Service.Contract.Types.Smd;
using Umr = HIPS.Decrypter.Service.Contract.Types.Umr;
using Standard = HIPS.SMD.Service.Contract.Types.StandardErrorType;
using DecrypterStandard = HIPS.Decrypter.Service.Contract.Types.StandardErrorType;

using HIPS.P2P.Common.Exception;

namespace HIPS.P2P.Resource.Smd.Mapping.Profiles
{
    internal class FaultProfile : Profile
    {
        /// <summary>
        /// Uses the runtime type name, "FaultProfile", as the profile name.
        /// </summary>
        public override string ProfileName => this.GetType().Name;

        protected override void Configure()
        {
            CreateMap<FaultException<Trd.DeliverErrorType>, SmdServiceException>()
                .ConstructUsing(src => new SmdServiceException(src.Message));

            CreateMap<FaultException<Trr.RetrieveErrorType>, SmdServiceException>()
                .ConstructUsing(src => new SmdServiceException(src.Message));

            CreateMap<FaultException<Trr.RemoveErrorType>, SmdServiceException>()
                .ConstructUsing(src => new SmdServiceException(src.Message));

            CreateMap<FaultException<SmdTypes.DeliverErrorType>, SmdServiceException>()
                .ConstructUsing(src => new SmdServiceException(src.Message));

            CreateMap<FaultException<Standard>, SmdServiceException>()
                .ConstructUsing(src => new SmdServiceException(src.Message));

            CreateMap<FaultException<Umr.RetrieveErrorType>, SmdServiceException>()
                .ConstructUsing(src => new SmdServiceException(src.Message));

            CreateMap<FaultException<DecrypterStandard>, SmdServiceException>()
                .ConstructUsing(src => new SmdServiceException(src.Message));
        }
    }
}
