/*
 * Response returning delegates in Data; the constructor sets an empty list, so a response with no
 * delegates sends an empty list rather than null.
 */
namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    [MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.DIRECTORY_CONFIGURATION_V1)]
    public class ListDelegatesResponse : HIPS.P2P.Service.Contract.Common.Message.DataResponseBase<List<HIPS.P2P.Service.Contract.Common.DTO.Delegate>>
    {
        public ListDelegatesResponse()
        {
            Data = new List<HIPS.P2P.Service.Contract.Common.DTO.Delegate>();
        }

	}
}
