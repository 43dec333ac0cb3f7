namespace HIPS.P2P.Common.Exception
{
    using System;

    /// <summary>
    /// Identifier exception.
    /// </summary>
    public class ProviderIndividualIdentifierException : ExceptionBase
    {
        /// <summary>
        /// Same text that ModelExtensions.ToQualifiedUri passes when throwing, so callers can match
        /// on it; keep the two in step.
        /// </summary>
        public const string IDENTIFIER_LACKS_URI_QUALIFIER = "Identifier lacks URI qualifier.";

        /// <summary>
        /// Initialises a new instance of the ProviderIndividualIdentifierException class.
        /// </summary>
        /// <param name="message">A message to describe the exception.</param>
        public ProviderIndividualIdentifierException(string message) : base(message)
        {
        }
    }
}
