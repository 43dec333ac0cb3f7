/*
 * Registers AutoMapper maps that turn data-store patient, episode and PCEHR-existence records into
 * the schema and service-contract objects the service host returns. The three PatientInHospital
 * maps share identical member overrides. Participation status comes from a nested resolver that
 * reads the whole source record, registered sex from a nullable-int resolver, and current sex, IHI
 * status and IHI record status from direct enum casts. The response maps derive their status and
 * message list from the embedded HipsResponse.
 */
using AutoMapper;
using HIPS.CommonSchemas;
using HIPS.ConsentSchemas;
using HIPS.PatientSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Patient.Message;
using HIPS.ServiceContracts.Pcehr.Message;
using System;
using System.Collections.Generic;
using System.Linq;
using PatientInHospital = HIPS.PcehrDataStore.Schemas.PatientInHospital;


namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    class PatientProfile : Profile
    {
        protected override void Configure()
        {
            CreateMap<PatientInHospitalEpisode, HIPS.PatientSchemas.PatientEpisode>();

            CreateMap<PatientInHospital, HIPS.PatientSchemas.PatientInHospital>()
                .ForMember(dest => dest.ParticipationStatus, opt => opt.ResolveUsing<ParticipationStatusResolver>().FromMember(src => src))
                .ForMember(dest => dest.RegisteredSex, opt => opt.ResolveUsing<SexEnumeratorResolver>().FromMember(src => src.RegisteredSexId))
                .ForMember(dest => dest.CurrentSex, opt => opt.ResolveUsing(src => (HIPS.PcehrDataStore.Schemas.Enumerators.SexEnumerator)src.CurrentSexId))
                .ForMember(dest => dest.IhiStatus, opt => opt.ResolveUsing(src => (HIPS.PcehrDataStore.Schemas.Enumerators.IhiStatus)(src.IhiStatusId == 0 ? -1 : src.IhiStatusId)))
                .ForMember(dest => dest.IhiRecordStatus, opt => opt.ResolveUsing(src => (HIPS.PcehrDataStore.Schemas.Enumerators.IhiRecordStatus)(src.IhiRecordStatusId == 0 ? -1 : src.IhiRecordStatusId)));

            CreateMap<PatientInHospital, HIPS.ServiceContracts.Common.DTO.PatientInHospitalV2>()
                .ForMember(dest => dest.ParticipationStatus, opt => opt.ResolveUsing<ParticipationStatusResolver>().FromMember(src => src))
                .ForMember(dest => dest.RegisteredSex, opt => opt.ResolveUsing<SexEnumeratorResolver>().FromMember(src => src.RegisteredSexId))
                .ForMember(dest => dest.CurrentSex, opt => opt.ResolveUsing(src => (HIPS.PcehrDataStore.Schemas.Enumerators.SexEnumerator)src.CurrentSexId))
                .ForMember(dest => dest.IhiStatus, opt => opt.ResolveUsing(src => (HIPS.PcehrDataStore.Schemas.Enumerators.IhiStatus)(src.IhiStatusId == 0 ? -1 : src.IhiStatusId)))
                .ForMember(dest => dest.IhiRecordStatus, opt => opt.ResolveUsing(src => (HIPS.PcehrDataStore.Schemas.Enumerators.IhiRecordStatus)(src.IhiRecordStatusId == 0 ? -1 : src.IhiRecordStatusId)));

            CreateMap<PatientInHospital, HIPS.PatientSchemas.AdmittedPatient>()
                .ForMember(dest => dest.ParticipationStatus, opt => opt.ResolveUsing<ParticipationStatusResolver>().FromMember(src => src))
                .ForMember(dest => dest.RegisteredSex, opt => opt.ResolveUsing<SexEnumeratorResolver>().FromMember(src => src.RegisteredSexId))
                .ForMember(dest => dest.CurrentSex, opt => opt.ResolveUsing(src => (HIPS.PcehrDataStore.Schemas.Enumerators.SexEnumerator)src.CurrentSexId))
                .ForMember(dest => dest.IhiStatus, opt => opt.ResolveUsing(src => (HIPS.PcehrDataStore.Schemas.Enumerators.IhiStatus)(src.IhiStatusId == 0 ? -1 : src.IhiStatusId)))
                .ForMember(dest => dest.IhiRecordStatus, opt => opt.ResolveUsing(src => (HIPS.PcehrDataStore.Schemas.Enumerators.IhiRecordStatus)(src.IhiRecordStatusId == 0 ? -1 : src.IhiRecordStatusId)));

            CreateMap<EpisodePatientExtendedDetails, EpisodePatientDetailsResponse>()
                .ForMember(dest => dest.CurrentSex, opt => opt.ResolveUsing(src=>(HIPS.PcehrDataStore.Schemas.Enumerators.SexEnumerator)src.CurrentSexId));

            CreateMap<PatientDisclosureDetails, PatientDisclosureDetailsResponse>()
                .ForMember(dest => dest.AdmittedPatient, opt => opt.MapFrom<PatientInHospital>(src=>src.PatientInHospital));

            // The list itself becomes Data, and each element is converted by the element map
            // declared on the next line.
            CreateMap<List<PatientInHospitalEpisode>, ListPatientEpisodesInHospitalResponse>()
                .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src));
            CreateMap<PatientInHospitalEpisode, HIPS.ServiceContracts.Common.DTO.PatientEpisode>();

            CreateMap<DoesPcehrExistResponse, IsPcehrAdvertisedLocalResponse>()
                .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Status, opt => opt.ResolveUsing(src=>src.HipsResponse.Status == HipsResponseIndicator.Success ? ResponseStatus.Success : ResponseStatus.Fail))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => new List<string>()
                {
                    src.HipsResponse.HipsErrorMessage,
                    src.HipsResponse.ResponseCodeDescription,
                    src.HipsResponse.ResponseCodeDetails,
                }.Where(message => !string.IsNullOrEmpty(message))));

            CreateMap<DoesPcehrExistResponse, HIPS.ServiceContracts.Common.DTO.IsPcehrAdvertisedLocal>()
                .ForMember(dest => dest.AccessCodeRequired, opt => opt.MapFrom(src => (int)src.AccessCodeRequired))
                .ForMember(dest => dest.PcehrExists, opt => opt.MapFrom(src => src.PcehrExists));
        }

        public override string ProfileName
        {
            get
            {
                // This is the runtime type name, so a subclass would register under its own name.
                return GetType().Name;
            }
        }

        /// <summary>
        /// This resolver receives the whole record because the status depends on the IHI, its
        /// status and both PCEHR flags together.
        /// </summary>
        internal class ParticipationStatusResolver : ValueResolver<PatientInHospital, ParticipationStatus>
        {
            protected override ParticipationStatus ResolveCore(PatientInHospital source)
            {
                // Participation requires a non-empty IHI and an IhiStatusId of exactly 1. Zero is
                // normalised to -1 first, so it never matches and falls through to UndefinedError.
                if (!String.IsNullOrEmpty(source.Ihi) && ((source.IhiStatusId == 0? -1: source.IhiStatusId) == 1))
                {
                    // The advertised flag is checked before the disclosed flag, so a record with
                    // both set to true gives ParticipatingDisclosed. A null flag counts as false.
                    if (source.PcehrAdvertised.HasValue && source.PcehrAdvertised.Value)
                        return ParticipationStatus.ParticipatingDisclosed;
                    if (source.PcehrDisclosed.HasValue && source.PcehrDisclosed.Value)
                        return ParticipationStatus.ParticipatingDeclared;
                    return ParticipationStatus.Participating;
                }

                return ParticipationStatus.UndefinedError;
            }
        }

        internal class SexEnumeratorResolver : ValueResolver<int?, HIPS.PcehrDataStore.Schemas.Enumerators.SexEnumerator>
        {
                protected override SexEnumerator ResolveCore(int? source)
            {
                // A null input gives Unspecfied. Any other value is cast without a range check, so
                // 2 becomes (SexEnumerator)2 even if no member has that value.
                return source.HasValue? (SexEnumerator)source.Value : SexEnumerator.Unspecfied;
            }
        }
    }
}
