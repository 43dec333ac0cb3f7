/*
 * A message-only exception deriving from ExceptionBase, with no extra data.
 */
namespace HIPS.P2P.Common.Exception
{
    public class InvalidReferenceDataException : ExceptionBase
    {
        public InvalidReferenceDataException(string message)
            : base(message)
        {
        }
    }
}
