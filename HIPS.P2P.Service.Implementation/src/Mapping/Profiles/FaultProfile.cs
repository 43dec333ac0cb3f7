/*
 * Converts exceptions and validation results into WCF fault contracts by registering AutoMapper
 * maps in pairs. Each FaultException map builds its detail by calling ObjectMapper for the detail
 * type, so it depends on the matching detail map registered in this same method. Each detail map
 * gives the fault a new GUID string as its FaultIdentifier. The detail Message is either copied
 * from the exception or set to a fixed resource text.
 */
namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    #region

    using System;
    using System.ServiceModel;
    using System.ServiceModel.Security;

    using AutoMapper;

    using global::HIPS.P2P.Common.Exception;
    using global::HIPS.P2P.Service.Contract.Common;
    using global::HIPS.P2P.Service.Contract.Common.DTO;
    using global::HIPS.P2P.Service.Contract.Common.Fault;
    using global::HIPS.P2P.Service.Implementation.Properties;

    using Microsoft.Practices.EnterpriseLibrary.Validation;

    #endregion

    /// <summary>
    /// Fault profile in AutoMapper.
    /// </summary>
    internal class FaultProfile : Profile
    {
        #region Public Properties

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string ProfileName
        {
            get
            {
                // The name comes from the runtime type, so a subclass registers under its own
                // class name.
                return this.GetType().Name;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Configures the mappings from exceptions and validation results to faults.
        /// </summary>
        protected override void Configure()
        {
            // The fault reason is the fixed service-operation resource text, not the exception's
            // message.
            this.CreateMap<Exception, FaultException<ServiceOperationFault>>()
                .ConstructUsing(src => new FaultException<ServiceOperationFault>(ObjectMapper.Map<ServiceOperationFault>(src), Resources.MESSAGE_ERROR_SERVICE_OPERATION));

            // Any exception mapped here gets the fixed resource message, so its own message text
            // is not copied into the fault.
            this.CreateMap<Exception, ServiceOperationFault>()
                .ForMember(dest => dest.Message, opt => opt.UseValue(Resources.MESSAGE_ERROR_SERVICE_OPERATION))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // Unlike the general exception map, this copies the exception's own message.
            // Guid.NewGuid runs on each map call, so mapping the same exception twice yields two
            // different identifiers.
            this.CreateMap<ProviderIndividualIdentifierException, ServiceOperationFault>()
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => src.Message))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            this.CreateMap<IdentifierResolvedValidationException, ServiceOperationFault>()
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => src.Message))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // Exceptions deriving from ExceptionBase keep their own message in the fault.
            this.CreateMap<ExceptionBase, ServiceOperationFault>()
                .ForMember(dest => dest.Message, opt => opt.MapFrom(s => s.Message))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // The reason is the fixed invalid-request resource text; the individual validation
            // failures travel in the detail's Messages list.
            this.CreateMap<ValidationResults, FaultException<InvalidRequestFault>>()
               .ConstructUsing(src => new FaultException<InvalidRequestFault>(ObjectMapper.Map<InvalidRequestFault>(src), Resources.MESSAGE_ERROR_INVALID_REQUEST));

            // Messages maps the whole results collection to a List<Message>, one element per
            // ValidationResult, using the ValidationResult map below.
            this.CreateMap<ValidationResults, InvalidRequestFault>()
               .ForMember(dest => dest.Message, opt => opt.UseValue(Resources.MESSAGE_ERROR_INVALID_REQUEST))
               .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()))
               .ForMember(dest => dest.Messages, opt => opt.MapFrom(s => ObjectMapper.Map<System.Collections.Generic.List<Message>>(s)));

            // Description joins key and message: a result with key "Name" and message "is
            // required" becomes "Name: is required". Level is fixed to Error and Origin to a
            // constant string.
            this.CreateMap<ValidationResult, Message>()
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => string.Format("{0}: {1}", src.Key, src.Message)))
                .ForMember(dest => dest.Level, opt => opt.UseValue(MessageLevel.Error))
                .ForMember(dest => dest.Origin, opt => opt.UseValue("torvirix.hips.p2p"));

            // Unlike the service-operation and invalid-request maps, the fault reason here is the
            // exception's own message.
            this.CreateMap<IdentifierAcquisitionException, FaultException<IdentifierAcquisitionFault>>()
                .ConstructUsing(src => new FaultException<IdentifierAcquisitionFault>(
                    ObjectMapper.Map<IdentifierAcquisitionFault>(src), src.Message));

            this.CreateMap<IdentifierAcquisitionException, IdentifierAcquisitionFault>()
                .ForMember(dest => dest.Message, opt => opt.MapFrom(s => s.Message))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // As with acquisition errors, the reason and the detail message both come from the
            // exception.
            this.CreateMap<IdentifierValidationException, FaultException<IdentifierValidationFault>>()
                .ConstructUsing(src => new FaultException<IdentifierValidationFault>(
                    ObjectMapper.Map<IdentifierValidationFault>(src), src.Message));

            this.CreateMap<IdentifierValidationException, IdentifierValidationFault>()
                .ForMember(dest => dest.Message, opt => opt.MapFrom(s => s.Message))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // This shares InvalidRequestFault with validation results. The reason stays the fixed
            // resource text, while the detail map below copies the exception's message.
            this.CreateMap<UnsupportedCriteriaException, FaultException<InvalidRequestFault>>()
                .ConstructUsing(src => new FaultException<InvalidRequestFault>(ObjectMapper.Map<InvalidRequestFault>(src), Resources.MESSAGE_ERROR_INVALID_REQUEST));

            // No Messages list is mapped here; only Message and FaultIdentifier are set
            // explicitly.
            this.CreateMap<UnsupportedCriteriaException, InvalidRequestFault>()
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => src.Message))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));

            // Security failures get the unauthorised-organisation resource text instead of the
            // exception's message.
            this.CreateMap<MessageSecurityException, ServiceOperationFault>()
                .ForMember(dest => dest.Message, opt => opt.UseValue(Resources.MESSAGE_ERROR_UNAUTHORISED_ORGANISATION))
                .ForMember(dest => dest.FaultIdentifier, opt => opt.ResolveUsing(val => Guid.NewGuid().ToString()));
        }

        #endregion
    }
}
