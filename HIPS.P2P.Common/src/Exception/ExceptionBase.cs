/*
 * Defines the abstract base for the library's exceptions, which takes a message and an optional
 * inner exception, plus CdaServiceException, which takes only a message.
 */
namespace HIPS.P2P.Common.Exception
{
    using System;

    public abstract class ExceptionBase : System.Exception
    {
        public ExceptionBase(string message)
            : base(message)
        {
        }

        public ExceptionBase(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class CdaServiceException : ExceptionBase
    {
        public CdaServiceException(string message)
            : base(message)
        {
        }
    }
}
