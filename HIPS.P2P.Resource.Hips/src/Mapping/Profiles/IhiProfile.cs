/*
 * Converts between the consumer identity model and the HIPS patient identifier schemas in both
 * directions, and wraps a validated IHI response as an activity result. The ActivityResult map
 * builds its Result with the ValidatedIhiResponse to ConsumerIdentity map, and its Status and
 * Messages with the two HipsResponse maps. The two status fields travel as enum names: outbound
 * they are written with ToString, and inbound Enum.Parse reads them back, throwing if a string is
 * null or matches no member. The ValidatedIhi conversion passes the sex value through
 * ObjectMapper.Map to reach the nullable proxy sex type that the Sex maps at the end of the
 * profile convert to.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;

using HIPS.IhiSchemas.Schemas;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Resource.Hips.Mapping.Profiles
{
    using ProxyIhiStatus = HIPS.PcehrDataStore.Schemas.Enumerators.IhiStatus;
    using ProxyIhiRecordStatus = HIPS.PcehrDataStore.Schemas.Enumerators.IhiRecordStatus;
    using ProxySex = HIPS.PcehrDataStore.Schemas.Enumerators.SexEnumerator;

    using MrnSchema = HIPS.CommonSchemas.PatientIdentifier.Mrn;
    using ValidatedIhiSchema = HIPS.CommonSchemas.PatientIdentifier.ValidatedIhi;
    using HipsResponseIndicator = HIPS.CommonSchemas.HipsResponseIndicator;
    using Sex = HIPS.P2P.Common.Sex;

    /// <summary>
    /// Every map is registered in Configure; the class has no fields and keeps no state between
    /// conversions.
    /// </summary>
    internal class IhiProfile : Profile
    {
        public override string ProfileName
        {
            // GetType reads the runtime type, so a subclass would report its own name rather than
            // IhiProfile.
            get { return GetType().Name; }
        }

        /// <summary>
        /// Three maps use ConvertUsing, which replaces member-by-member mapping, so a destination
        /// field added later is filled only if the lambda sets it. The remaining maps pair members
        /// explicitly with ForMember.
        /// </summary>
        protected override void Configure()
        {
            // ConsumerIdentity to MRN
            CreateMap<ConsumerIdentity, MrnSchema>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Mrn))
                .ForMember(dest => dest.HospitalCode, opt => opt.MapFrom(src => src.HospitalCode))
                .ForMember(dest => dest.HospitalCodeSystem, opt => opt.MapFrom(src => src.HospitalCodeSystem));

            // ConsumerIdentity to ValidatedIhi
            CreateMap<ConsumerIdentity, ValidatedIhiSchema>()
                .ConvertUsing(src => new ValidatedIhiSchema(
                    src.Ihi,
                    (ProxyIhiStatus)Enum.Parse(typeof(ProxyIhiStatus), src.IhiStatus),
                    (ProxyIhiRecordStatus)Enum.Parse(typeof(ProxyIhiRecordStatus), src.IhiRecordStatus),
                    (DateTime)src.IhiLastValidated,
                    src.FamilyName,
                    src.GivenNames,
                    src.DateOfBirth,
                    (ProxySex)ObjectMapper.Map<ProxySex?>(src.Sex),
                    src.HospitalCode,
                    src.HospitalCodeSystem));

            // ValidatedIhiResponse to ActivityResult<ConsumerIdentity>
            CreateMap<ValidatedIhiResponse, ActivityResult<ConsumerIdentity>>()
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.HipsResponse))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.HipsResponse));

            // Only Success counts as OK; every other indicator value becomes Error.
            CreateMap<HIPS.CommonSchemas.HipsResponse, ActivityStatus>()
                .ConvertUsing(src => src.Status == HipsResponseIndicator.Success
                    ? ActivityStatus.OK
                    : ActivityStatus.Error);

            // Builds a response code message and an error text message, both at the same level,
            // then drops any whose Description is null or empty. A successful response with a code
            // description and no error text yields one Information message. A response with
            // neither text yields an empty list, not null.
            CreateMap<HIPS.CommonSchemas.HipsResponse, List<ActivityMessage>>()
                .ConvertUsing(src => new List<ActivityMessage>()
                {
                    new ActivityMessage()
                    {
                        // The second message never gets a Code, so the error text is the only
                        // thing it carries.
                        Code = src.ResponseCode,
                        Description = src.ResponseCodeDescription,
                        Level = (src.Status == HipsResponseIndicator.Success)
                            ? ActivityMessageLevel.Information
                            : ActivityMessageLevel.Error
                    },
                    new ActivityMessage
                    {
                        Description = src.HipsErrorMessage,
                        Level = (src.Status == HipsResponseIndicator.Success)
                            ? ActivityMessageLevel.Information
                            : ActivityMessageLevel.Error
                    }
                }.Where(am => !String.IsNullOrEmpty(am.Description)).ToList());

            // ValidatedIhiResponse to ConsumerIdentity
            CreateMap<ValidatedIhiResponse, ConsumerIdentity>()
                .ForMember(dest => dest.Mrn, opt => opt.MapFrom(src => src.Mrn.Value))
                .ForMember(dest => dest.HospitalCode, opt => opt.MapFrom(src => src.Mrn.HospitalCode))
                .ForMember(dest => dest.HospitalCodeSystem, opt => opt.MapFrom(src => src.Mrn.HospitalCodeSystem))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.ValidatedIhi.FamilyName))
                .ForMember(dest => dest.GivenNames, opt => opt.MapFrom(src => src.ValidatedIhi.GivenName))
                .ForMember(dest => dest.DateOfBirth, opt => opt.MapFrom(src => src.ValidatedIhi.DateOfBirth))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.ValidatedIhi.Sex))
                .ForMember(dest => dest.Ihi, opt => opt.MapFrom(src => src.ValidatedIhi.Ihi))
                .ForMember(dest => dest.IhiStatus, opt => opt.MapFrom(src => src.ValidatedIhi.IhiStatus.ToString()))
                .ForMember(dest => dest.IhiRecordStatus,
                    opt => opt.MapFrom(src => src.ValidatedIhi.IhiRecordStatus.ToString()))
                .ForMember(dest => dest.IhiLastValidated,
                    opt => opt.MapFrom(src => src.ValidatedIhi.IhiLastValidated));

            // A null source or any value outside the four listed cases falls through to
            // None, so NotStated maps to NotStatedOrInadequatelyDescribed rather than None.
            CreateMap<ProxySex?, Sex>()
                .ConvertUsing(src =>
                {
                    // Reading Value on an empty nullable would throw, so a null source skips the
                    // switch and falls through to the final return.
                    if (src != null)
                    {
                        // Copying to a non-nullable local lets the switch compare against the enum
                        // members directly.
                        var enumSource = src.Value;
                        switch (enumSource)
                        {
                            case ProxySex.NotStated:
                                return Sex.NotStatedOrInadequatelyDescribed;
                            case ProxySex.Male:
                                return Sex.Male;
                            case ProxySex.Female:
                                return Sex.Female;
                            case ProxySex.Intersex:
                                return Sex.IntersexOrIndeterminate;
                        }
                    }

                    // Reached both for a null source and for a value that matches none of the four
                    // cases, so the caller cannot tell these two apart from the result.
                    return Sex.None;
                });

            // NotStatedOrInadequatelyDescribed and every unlisted value, including None, become
            // NotStated, so the result is never null. A round trip therefore turns None into
            // NotStated and back into NotStatedOrInadequatelyDescribed.
            CreateMap<Sex, ProxySex?>()
                .ConvertUsing(src => src == Sex.Male ? ProxySex.Male
                                   : src == Sex.Female ? ProxySex.Female
                                   : src == Sex.IntersexOrIndeterminate ? ProxySex.Intersex
                                   : src == Sex.NotStatedOrInadequatelyDescribed ? (ProxySex?)ProxySex.NotStated
                                   : (ProxySex?)ProxySex.NotStated);
        }
    }
}
