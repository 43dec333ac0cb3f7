using System.ServiceModel;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Smr;
using HIPS.SMD.Service.Implementation.Data;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Services
{
    /// <summary>
    /// Implementation of the SMR Sealed Message Retrieval service interface.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class SealedMessageRetrieval : SmdServiceBase, ISealedMessageRetrieval
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SealedMessageRetrieval"/> class.
        /// </summary>
        public SealedMessageRetrieval() : base(true)
        {
        }

        /// <summary>
        /// This operation is used to retrieve Sealed messages.
        /// </summary>
        /// <param name="request">Complex type that contains a choice element of a retrieve (retrieveRequest1) or remove (removeRequest1) request with the detailed information required by the recipient (SMD Service) to process the request.</param>
        /// <returns>
        /// Complex type that contains a choice element of a success response (retrieveResponse),
        /// a wrapper response (retrieveResponse1), or remove response (removeResponse) with the detailed information provided by the provider (SMD Service) to indicate the outcome of the remove request.
        /// </returns>
        public retrieveResponse1 retrieve(retrieveRequest request)
        {
            // There is no null check on request or request.retrieve here. A null value raises an
            // exception that is not turned into a standard fault.
            if (request.retrieve.limit < 0)
            {
                string message = MessageUtility.GetMessage("E_0007");
                throw (FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item7, message));
            }

            LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0019", request.retrieve.limit));
            retrieveResponse response = FileSystemDao.RetrieveSealedMessages(request.retrieve.limit);
            // Reads response.message.Length, so the data layer must never return a null message
            // array.
            LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0020", response.message.Length, response.totalNumberAvailable));

            return new retrieveResponse1(response);
        }
    }
}
