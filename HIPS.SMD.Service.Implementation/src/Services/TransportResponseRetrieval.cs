using System;
using System.ServiceModel;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Trr;
using HIPS.SMD.Service.Implementation.Client;
using HIPS.SMD.Service.Implementation.Configuration;
using HIPS.SMD.Service.Implementation.Data;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Services
{
    /// <summary>
    /// Implementation of the SMD Transport Response Retrieval service interface.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class TransportResponseRetrieval : SmdServiceBase, ITransportResponseRetrieval
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransportResponseRetrieval"/> class.
        /// </summary>
        public TransportResponseRetrieval() : base(true)
        {
        }

        /// <summary>
        /// This operation is used to retrieve the transport responses from the transport outbox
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
                // Validation runs inside the try so that a failed null or empty check, an
                // ArgumentException, maps to Item7, not Item1.
                ValidateRetrieveRequest(request);

                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0021", request.retrieve.limit));

                response = FileSystemDao.RetrieveTransportResponses(request.retrieve.limit);

                // Assumes response.list and its response array are both non-null.
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0022", response.list.response.Length, response.list.totalNumberAvailable));
            }
            catch (FaultException<RetrieveErrorType> f)
            {
                // Only retrieve-specific faults are passed through. Any other FaultException falls
                // into the generic handler and is re-wrapped as Item1.
                throw f;
            }
            catch (ArgumentException argumentException)
            {
                // Argument problems are reported to the client as code Item7, kept apart from the
                // Item1 used for internal errors.
                throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item7, argumentException.Message);
            }
            catch (Exception e)
            {
                throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item1, e.Message);
            }

            return new retrieveResponse1(response);
        }

        /// <summary>
        /// This operation is used by the requestor to assert that it has received the response
        /// </summary>
        /// <param name="request">InputAllowingFutureUnknownElementsType</param>
        /// <returns>The <see cref="removeResponse"/></returns>
        public removeResponse remove(removeRequest request)
        {
            removeResponse response = new removeResponse();

            try
            {
                // Validation runs inside the try so that a failed null or empty check, an
                // ArgumentException, maps to Item7, not Item1.
                ValidateRemoveRequest(request);

                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0023"));

                // The organisation is checked during validation. Only responseId is passed on to
                // the archive.
                response.removeResponse1 = FileSystemDao.ArchiveTransportResponses(request.remove.responseId);
            }
            catch (FaultException<RemoveErrorType> f)
            {
                // Remove faults are rethrown so that their response ID and code reach the client
                // intact.
                throw f;
            }
            catch (ArgumentException argumentException)
            {
                throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item7, argumentException.Message);
            }
            catch (Exception e)
            {
                throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item1, e.Message);
            }

            return response;
        }

        private void ValidateRetrieveRequest(retrieveRequest request)
        {
            ArgumentValidationUtility.CheckNotNull(request, "request");
            ArgumentValidationUtility.CheckNotNull(request.retrieve, "request.retrieve");
            ArgumentValidationUtility.CheckNotNullOrEmpty(request.retrieve.organisation, "organisation");

            // A non-empty but badly formatted organisation produces a retrieve fault with Item0,
            // not a standard fault.
            if (!HealthcareIdentifierUtility.IsValidFormat(request.retrieve.organisation))
            {
                string message = MessageUtility.GetMessage("E_0006", "organisation identifier", "retrieve", "Transport Response Retrieval");
                throw (FaultUtility.MakeRetrieveFault(RetrieveErrorCodeType.Item0, message));
            }
        }

        private void ValidateRemoveRequest(removeRequest request)
        {
            ArgumentValidationUtility.CheckNotNull(request, "request");
            ArgumentValidationUtility.CheckNotNull(request.remove, "request.remove");
            ArgumentValidationUtility.CheckNotNullOrEmpty(request.remove.organisation, "organisation");

            if (!HealthcareIdentifierUtility.IsValidFormat(request.remove.organisation))
            {
                string message = MessageUtility.GetMessage("E_0006", "organisation identifier", "remove", "Transport Response Retrieval");
                // No response ID is known at this point, so an empty string is passed to the
                // fault.
                throw (FaultUtility.MakeRemoveFault(string.Empty, Contract.Types.Trr.RemoveErrorCodeType.Item1, message));
            }
        }
    }
}
