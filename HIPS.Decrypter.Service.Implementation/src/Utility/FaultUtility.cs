/*
 * Builds typed WCF faults whose detail holds an error code and message, and whose FaultReason
 * repeats the same message text. The methods only create the exception, so callers must throw it
 * themselves. Decrypt and retrieve throw the standard kind, and retrieve catches it per message.
 */
using System.ServiceModel;
using HIPS.Decrypter.Service.Contract.Types;
using HIPS.Decrypter.Service.Contract.Types.Umr;

namespace HIPS.Decrypter.Service.Implementation.Utility
{
    public static class FaultUtility
    {
        /// <summary>
        /// Creates an WCF exception representing a build-in error.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <returns></returns>
        public static FaultException<StandardErrorType> MakeStandardFault(StandardErrorCodeType errorCode, string faultMessage)
        {
            // The message goes into both the detail and the reason, so clients that read only the
            // FaultReason still see the text.
            return new FaultException<StandardErrorType>(
                new StandardErrorType
                {
                    errorCode = errorCode,
                    message = faultMessage,
                },
                new FaultReason(faultMessage));
        }

        /// <summary>
        /// Creates an WCF exception representing a retrieval-specific error.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="faultMessage">The fault message.</param>
        /// <returns></returns>
        public static FaultException<RetrieveErrorType> MakeUmrRetrieveFault(RetrieveErrorCodeType errorCode, string faultMessage)
        {
            // This builds the same shape as MakeStandardFault, but the detail uses
            // RetrieveErrorType and its invocationId is left unset.
            return new FaultException<RetrieveErrorType>(
                new RetrieveErrorType
                {
                    errorCode = errorCode,
                    message = faultMessage,
                },
                new FaultReason(faultMessage));
        }
    }
}
