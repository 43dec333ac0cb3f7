/*
 * A message-only exception deriving from ExceptionBase, with no inner exception or extra data.
 */
namespace HIPS.P2P.Common.Exception
{
    using System;

    public class IdentifierValidationException : ExceptionBase
    {
        public IdentifierValidationException(string message)
            : base(message)
        {
        }
    }
}
