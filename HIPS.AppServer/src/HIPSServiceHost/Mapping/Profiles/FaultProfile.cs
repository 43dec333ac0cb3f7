/*
 * Registers AutoMapper maps that turn server-side exceptions and validation results into typed WCF
 * fault exceptions. Each kind of error has two maps. The first map builds the FaultException. Its
 * constructor calls ObjectMapper back into this profile to fill in the fault detail object. It
 * then adds a resource message and a SOAP fault code named after the fault type. Every detail
 * object gets a fresh GUID as its FaultIdentifier.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using AutoMapper;
using HIPS.AppServer.ServiceHost.Mapping;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Exceptions;
using HIPS.HL7.Common.Exceptions;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Fault;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace HIPS.AppServer.HIPSServiceHost.Mapping.Profiles
{
    internal class FaultProfile : Profile
    {
        /// <summary>
        /// Uses the runtime type name, so this instance reports "FaultProfile" as its profile name.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Each pair registers the detail map under the FaultException map that relies on it at
        /// mapping time.
        /// </summary>
        protected override void Configure()
        {
            // A receiver fault code marks the fault as a server-side failure. The fault code is
            // named after the fault type within the service namespace.
            CreateMap<Exception, FaultException<ServiceOperationFault>>()
                .ConstructUsing(src => new FaultException<ServiceOperationFault>(ObjectMapper.Map<ServiceOperationFault>(src),
                    Properties.Resources.MESSAGE_ERROR_SERVICE_OPERATION,
                    FaultCode.CreateReceiverFaultCode(new FaultCode(typeof(ServiceOperationFault).Name, "http://services.example/2014/03"))));
            // The client sees the fixed resource text as Message, while the inner exception's
            // message becomes Description. The GUID resolver runs on each map call, so two faults
            // never share an identifier.
            CreateMap<Exception, ServiceOperationFault>()
                .ForMember(dest => dest.Message, opt => opt.UseValue(Properties.Resources.MESSAGE_ERROR_SERVICE_OPERATION))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.InnerException.Message))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // This is the only map in the file that builds a sender fault code, which puts the
            // blame on the caller's request rather than the server.
            CreateMap<ValidationResults, FaultException<InvalidRequestFault>>()
                .ConstructUsing(src => new FaultException<InvalidRequestFault>(ObjectMapper.Map<InvalidRequestFault>(src), Properties.Resources.MESSAGE_ERROR_INVALID_REQUEST,
                    FaultCode.CreateSenderFaultCode(new FaultCode(typeof(InvalidRequestFault).Name, "http://services.example/2014/03"))));
            // Messages is filled by mapping the whole ValidationResults collection to
            // List<Message>, which uses the per-result map below.
            CreateMap<ValidationResults, InvalidRequestFault>()
                .ForMember(dest => dest.Message, opt => opt.UseValue(Properties.Resources.MESSAGE_ERROR_INVALID_REQUEST))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(s => ObjectMapper.Map<List<Message>>(s)));
            // For example, a result with Key "Mrn" and Message "is required" becomes Description
            // "Mrn: is required" at level Error. Every message gets the same fixed Origin.
            CreateMap<ValidationResult, Message>()
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => string.Format("{0}: {1}", src.Key, src.Message)))
                .ForMember(dest => dest.Level, opt => opt.UseValue(MessageLevel.Error))
                .ForMember(dest => dest.Origin, opt => opt.UseValue("services.example"));

            // Only FaultIdentifier is set explicitly here. Any other members of ItemNotFoundFault
            // are left to AutoMapper's name matching against the exception.
            CreateMap<ItemNotFoundException, FaultException<ItemNotFoundFault>>()
                .ConstructUsing(src => new FaultException<ItemNotFoundFault>(ObjectMapper.Map<ItemNotFoundFault>(src),
                    Properties.Resources.MESSAGE_ERROR_ITEM_NOT_FOUND,
                    FaultCode.CreateReceiverFaultCode(new FaultCode(typeof(ItemNotFoundFault).Name, "http://services.example/2014/03"))));
            // A new GUID is generated per call, so it cannot be used to match repeated faults.
            CreateMap<ItemNotFoundException, ItemNotFoundFault>()
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // The caller gets the invalid-user resource message and a receiver code named after
            // InvalidUserFault.
            CreateMap<InvalidUserException, FaultException<InvalidUserFault>>()
                .ConstructUsing(src => new FaultException<InvalidUserFault>(ObjectMapper.Map<InvalidUserFault>(src),
                    Properties.Resources.MESSAGE_ERROR_INVALID_USER,
                    FaultCode.CreateReceiverFaultCode(new FaultCode(typeof(InvalidUserFault).Name, "http://services.example/2014/03"))));
            // As with the other exception maps, only the identifier is set explicitly here.
            CreateMap<InvalidUserException, InvalidUserFault>()
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // A subcode is nested under the fault code and carries the service's ResponseCode in
            // its own namespace. When ResponseCode is null, the fault type name "HiServiceFault"
            // is used instead, so the subcode name is never null.
            CreateMap<HiServiceException, FaultException<HiServiceFault>>()
                .ConstructUsing(src => new FaultException<HiServiceFault>(ObjectMapper.Map<HiServiceFault>(src), Properties.Resources.MESSAGE_ERROR_HI_SERVICE,
                    FaultCode.CreateReceiverFaultCode(new FaultCode(typeof(HiServiceFault).Name, "http://services.example/2014/03",
                        new FaultCode(src.ResponseCode == null ? typeof(HiServiceFault).Name : src.ResponseCode, "http://services.example/2014/03/ihi")))));
            // The remaining members are copied by matching names from the exception.
            CreateMap<HiServiceException, HiServiceFault>()
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // This mirrors the HI service map but uses its own subcode namespace. A null
            // ResponseCode falls back to "PcehrServiceFault".
            CreateMap<PcehrServiceException, FaultException<PcehrServiceFault>>()
                .ConstructUsing(src => new FaultException<PcehrServiceFault>(ObjectMapper.Map<PcehrServiceFault>(src), Properties.Resources.MESSAGE_ERROR_PCEHR_SERVICE,
                    FaultCode.CreateReceiverFaultCode(new FaultCode(typeof(PcehrServiceFault).Name, "http://services.example/2014/03",
                        new FaultCode(src.ResponseCode == null ? typeof(PcehrServiceFault).Name : src.ResponseCode, "http://services.example/2014/03/pcehr")))));
            // Apart from the new identifier, members come from AutoMapper's name matching against
            // the exception.
            CreateMap<PcehrServiceException, PcehrServiceFault>()
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // The subcode name is the string form of Detail.Status, so the Status value can be
            // read from the fault code without opening the detail.
            CreateMap<HipsResponseException, FaultException<ServiceOperationFault>>()
                .ConstructUsing(src => new FaultException<ServiceOperationFault>(ObjectMapper.Map<ServiceOperationFault>(src), Properties.Resources.MESSAGE_ERROR_SERVICE_OPERATION,
                    FaultCode.CreateReceiverFaultCode(new FaultCode(typeof(ServiceOperationFault).Name, "http://services.example/2014/03",
                        new FaultCode(src.Detail.Status.ToString(), "http://services.example/2014/03")))));
            // Every explicit member except FaultIdentifier is read from Detail, so Message here is
            // the error message from Detail rather than a resource string.
            CreateMap<HipsResponseException, ServiceOperationFault>()
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.Detail.Status))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Detail.ResponseCode))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.Detail.ResponseCodeDescription))
                .ForMember(dest => dest.Details, opt => opt.MapFrom(src => src.Detail.ResponseCodeDetails))
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => src.Detail.HipsErrorMessage))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // Parse failures are reported under the generic service-operation fault and resource
            // message, with no subcode.
            CreateMap<HL7ParseException, FaultException<ServiceOperationFault>>()
                .ConstructUsing(src => new FaultException<ServiceOperationFault>(ObjectMapper.Map<ServiceOperationFault>(src), Properties.Resources.MESSAGE_ERROR_SERVICE_OPERATION,
                    FaultCode.CreateReceiverFaultCode(new FaultCode(typeof(ServiceOperationFault).Name, "http://services.example/2014/03"))));
            // Type holds the exception's runtime class name, and Message keeps the parser's own
            // text instead of the resource string.
            CreateMap<HL7ParseException, ServiceOperationFault>()
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.GetType().Name))
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => src.Message))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));
        }
    }
}
