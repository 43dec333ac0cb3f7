/*
 * A message-only exception deriving from ExceptionBase, with no extra data.
 */
namespace HIPS.P2P.Common.Exception
{
    public class ItemAlreadyExistsException : ExceptionBase
    {
        public ItemAlreadyExistsException(string message)
            : base(message)
        {
        }
    }
}
