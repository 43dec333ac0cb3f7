namespace HIPS.P2P.Common.Exception
{
    using System;

    /// <summary>
    /// Represents an exception that occurs in service proxies when a service
    /// returns a result other than what is expected by the client code.
    /// </summary>
    public class UnexpectedResultException : ExceptionBase
    {
        /// <summary>
        /// Initialises a new instance of the UnexpectedResultException class.
        /// </summary>
        public UnexpectedResultException()
            : base("The requested activity returned an unexpected result.")
        {
        }

        /// <summary>
        /// Initialises a new instance of the UnexpectedResultException class.
        /// </summary>
        /// <param name="message">A message to describe the exception.</param>
        public UnexpectedResultException(string message)
            : base(message)
        {
        }
    }
}
