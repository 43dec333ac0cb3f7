using System;
using System.ServiceModel;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Error;
using HIPS.SMD.Service.Implementation.Data;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Services
{
    /// <summary>
    /// Implementation of the Error Retrieval service interface.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class ErrorMessageRetrieval : SmdServiceBase, IErrorMessageRetrieval
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorMessageRetrieval"/> class.
        /// </summary>
        public ErrorMessageRetrieval() : base(true)
        {
        }

        /// <summary>
        /// This operation is used to retrieve Error messages.
        /// </summary>
        /// <param name="request">Complex type that contains a choice element of a retrieve (retrieveRequest1) or remove (removeRequest1) request with the detailed information required by the recipient (SMD Service) to process the request.</param>
        /// <returns>
        /// Complex type that contains a choice element of a success response (retrieveResponse),
        /// a wrapper response (retrieveResponse1), or remove response (removeResponse) with the detailed information provided by the provider (SMD Service) to indicate the outcome of the remove request.
        /// </returns>
        public retrieveResponse1 retrieve(retrieveRequest request)
        {
            retrieveResponse response = null;

            try
            {
                // A limit below zero becomes a fault with code Item7. Null arguments are reported
                // by the generic handler below.
                ValidateParameters(request);

                response = FileSystemDao.RetrieveErrorMessages(request.retrieve.limit);
            }
            catch (FaultException f)
            {
                // Faults are rethrown as they are so that their specific code is not replaced by
                // the generic Item1 fault.
                throw f;
            }
            catch (Exception e)
            {
                // Any other failure, including null argument checks, is reported as a standard
                // fault with code Item1 and the exception message.
                throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item1, e.Message);
            }

            return new retrieveResponse1(response);
        }

        private void ValidateParameters(retrieveRequest request)
        {
            ArgumentValidationUtility.CheckNotNull(request, "request");
            ArgumentValidationUtility.CheckNotNull(request.retrieve, "request.retrieve");
            // Zero passes this check and is handed on to the data layer unchanged.
            if (request.retrieve.limit < 0)
            {
                string message = MessageUtility.GetMessage("E_0007");
                throw (FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item7, message));
            }
        }
    }
}
