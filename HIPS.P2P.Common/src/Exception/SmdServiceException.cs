/*
 * A message-only exception deriving from ExceptionBase, with no extra data.
 */
namespace HIPS.P2P.Common.Exception
{
    public class SmdServiceException : ExceptionBase
    {
        public SmdServiceException(string message) : base(message)
        {
        }
    }
}
