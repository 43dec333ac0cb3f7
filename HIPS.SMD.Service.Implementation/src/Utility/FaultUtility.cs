using System.ServiceModel;
using HIPS.SMD.Service.Contract.Types;
using Smd = HIPS.SMD.Service.Contract.Types.Smd;
using Trd = HIPS.SMD.Service.Contract.Types.Trd;
using Trr = HIPS.SMD.Service.Contract.Types.Trr;

namespace HIPS.SMD.Service.Implementation.Utility
{
    /// <summary>
    /// Utility class. Builds the WCF faults the secure messaging services return. The overloads
    /// taking message metadata also record the error in the error store.
    /// </summary>
    public static class FaultUtility
    {
        /// <summary>
        /// Creates a standard fault.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <returns>The fault exception.</returns>
        public static FaultException<StandardErrorType> MakeStandardFault(StandardErrorCodeType errorCode, string faultMessage)
        {
            return new FaultException<StandardErrorType>(
                new StandardErrorType { errorCode = errorCode, message = faultMessage },
                new FaultReason(faultMessage));
        }

        /// <summary>
        /// Creates a standard fault about a sealed message and records it in the error store.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <param name="metadata">The metadata of the sealed message, or null when unknown.</param>
        /// <returns>The fault exception.</returns>
        public static FaultException<StandardErrorType> MakeStandardFault(StandardErrorCodeType errorCode, string faultMessage, Smd.MessageMetadataType metadata)
        {
            ErrorUtility.CreateErrorMessage(metadata, faultMessage);
            return MakeStandardFault(errorCode, faultMessage);
        }

        /// <summary>
        /// Creates a standard fault about a transport response and records it in the error store.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <param name="metadata">The metadata of the transport response, or null when unknown.</param>
        /// <returns>The fault exception.</returns>
        public static FaultException<StandardErrorType> MakeStandardFault(StandardErrorCodeType errorCode, string faultMessage, Trd.TransportResponseMetadataType metadata)
        {
            ErrorUtility.CreateErrorMessage(metadata, faultMessage);
            return MakeStandardFault(errorCode, faultMessage);
        }

        /// <summary>
        /// Creates a sealed message delivery fault.
        /// </summary>
        /// <param name="responseClass">The response class.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <returns>The fault exception.</returns>
        public static FaultException<Smd.DeliverErrorType> MakeDeliverFault(Trd.ResponseClassType responseClass, string faultMessage)
        {
            return new FaultException<Smd.DeliverErrorType>(
                new Smd.DeliverErrorType { deliveryResponse = new Trd.DeliveryResponseType { responseClass = responseClass, message = faultMessage } },
                new FaultReason(faultMessage));
        }

        /// <summary>
        /// Creates a sealed message delivery fault and records it in the error store.
        /// </summary>
        /// <param name="responseClass">The response class.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <param name="metadata">The metadata of the sealed message, or null when unknown.</param>
        /// <returns>The fault exception.</returns>
        public static FaultException<Smd.DeliverErrorType> MakeDeliverFault(Trd.ResponseClassType responseClass, string faultMessage, Smd.MessageMetadataType metadata)
        {
            ErrorUtility.CreateErrorMessage(metadata, faultMessage);
            return MakeDeliverFault(responseClass, faultMessage);
        }

        /// <summary>
        /// Creates a transport response delivery fault and records it in the error store.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <param name="metadata">The metadata of the transport response, or null when unknown.</param>
        /// <returns>The fault exception.</returns>
        public static FaultException<Trd.DeliverErrorType> MakeDeliverFault(Trd.DeliverErrorCodeType errorCode, string faultMessage, Trd.TransportResponseMetadataType metadata)
        {
            ErrorUtility.CreateErrorMessage(metadata, faultMessage);
            return new FaultException<Trd.DeliverErrorType>(
                new Trd.DeliverErrorType { errorCode = errorCode, message = faultMessage },
                new FaultReason(faultMessage));
        }

        /// <summary>
        /// Creates a transport response retrieval fault.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <returns>The fault exception.</returns>
        public static FaultException<Trr.RetrieveErrorType> MakeRetrieveFault(Trr.RetrieveErrorCodeType errorCode, string faultMessage)
        {
            return new FaultException<Trr.RetrieveErrorType>(
                new Trr.RetrieveErrorType { errorCode = errorCode, message = faultMessage },
                new FaultReason(faultMessage));
        }

        /// <summary>
        /// Creates a transport response removal fault.
        /// </summary>
        /// <param name="responseId">The id of the transport response concerned.</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <returns>The fault exception.</returns>
        public static FaultException<Trr.RemoveErrorType> MakeRemoveFault(string responseId, Trr.RemoveErrorCodeType errorCode, string faultMessage)
        {
            return new FaultException<Trr.RemoveErrorType>(
                new Trr.RemoveErrorType { responseId = responseId, errorCode = errorCode, message = faultMessage },
                new FaultReason(faultMessage));
        }
    }
}
