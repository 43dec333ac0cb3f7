/*
 * A message-only exception deriving from ExceptionBase, with no extra data.
 */
namespace HIPS.P2P.Common.Exception
{
    public class PublishingServiceOperationException : ExceptionBase
    {
        public PublishingServiceOperationException(string message) : base(message)
        {
        }
    }
}
