using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using HIPS.CommonSchemas;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Pcehr.Message;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// Maps the outcome of a business operation (its HipsResponse and texts) to the status and
    /// messages of a contract response, and an exception to a failed HipsResponse.
    /// </summary>
    internal class MessageProfile : Profile
    {
        /// <summary>
        /// The profile is named after its own type.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Only a Success indicator is a successful status; the texts of a HipsResponse become
        /// messages in the order error message, response code description, details, empty ones
        /// left out.
        /// </summary>
        protected override void Configure()
        {
            // A text of the business layer becomes the description of one message.
            CreateMap<string, Message>()
                .ConvertUsing(src => new Message { Description = src, Level = MessageLevel.Information });

            CreateMap<HipsResponse, ResponseStatus>()
                .ConvertUsing(src => src.Status == HipsResponseIndicator.Success ? ResponseStatus.Success : ResponseStatus.Fail);

            CreateMap<HipsResponse, List<Message>>()
                .ConvertUsing(src => MessagesOf(src));

            CreateMap<HipsResponse, UploadOrRemovePathologyResponse>()
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src));

            CreateMap<HipsResponse, UploadOrRemoveImagingResponse>()
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src));

            // The exception's type is the response code, as the business layer reports an
            // exception it catches.
            CreateMap<Exception, HipsResponse>()
                .ConvertUsing(src => new HipsResponse(src));
        }

        /// <summary>
        /// Gives the non-empty texts of a HipsResponse as messages.
        /// </summary>
        /// <param name="response">The outcome.</param>
        /// <returns>The messages; empty when there is no outcome or no text.</returns>
        internal static List<Message> MessagesOf(HipsResponse response)
        {
            if (response == null)
            {
                return new List<Message>();
            }

            return new[] { response.HipsErrorMessage, response.ResponseCodeDescription, response.ResponseCodeDetails }
                .Where(text => !string.IsNullOrEmpty(text))
                .Select(text => new Message { Description = text, Level = MessageLevel.Information })
                .ToList();
        }
    }
}
