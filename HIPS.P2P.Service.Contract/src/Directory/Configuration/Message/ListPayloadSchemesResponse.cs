/*
 * Response returning payload schemes in Data; the constructor sets an empty list, so a response
 * with none sends an empty list rather than null.
 */
namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{
    using System.Collections.Generic;
    using System.ServiceModel;

    [MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.DIRECTORY_CONFIGURATION_V1)]
    public class ListPayloadSchemesResponse:HIPS.P2P.Service.Contract.Common.Message.DataResponseBase<List<HIPS.P2P.Service.Contract.Common.DTO.PayloadScheme>>
    {
        public ListPayloadSchemesResponse()
        {
            Data = new List<HIPS.P2P.Service.Contract.Common.DTO.PayloadScheme>();
        }

    }
}
