/*
 * A message-only exception deriving from ExceptionBase, with no inner exception or extra data.
 */
namespace HIPS.P2P.Common.Exception
{
    using System;

    public class ScheduledServiceException : ExceptionBase
    {
        public ScheduledServiceException(string message)
            : base(message)
        {
        }
    }
}
