/*
 * A message-only exception deriving from ExceptionBase, carrying no inner exception or extra data.
 */
namespace HIPS.P2P.Common.Exception
{
    using System;

    public class IdentifierResolvedValidationException : ExceptionBase
    {
        public IdentifierResolvedValidationException(string message)
            : base(message)
        {
        }
    }
}
