/*
 * A message-only exception for provider location identifiers, with a constant message for an
 * identifier that has no URI qualifier.
 */
namespace HIPS.P2P.Common.Exception
{
    /// <summary>
    /// Identifier exception.
    /// </summary>
    public class ProviderLocationIdentifierException : ExceptionBase
    {
        public const string IDENTIFIER_LACKS_URI_QUALIFIER = "Identifier lacks URI qualifier.";

        public ProviderLocationIdentifierException(string message) : base(message)
        {
        }
    }
}
