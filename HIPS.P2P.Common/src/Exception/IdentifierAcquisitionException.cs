/*
 * A message-only exception deriving from ExceptionBase, with no inner exception or extra data.
 */
namespace HIPS.P2P.Common.Exception
{
    using System;

    public class IdentifierAcquisitionException : ExceptionBase
    {
        public IdentifierAcquisitionException(string message)
            : base(message)
        {
        }
    }
}
