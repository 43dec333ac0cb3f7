/*
 * A message-only exception deriving from ExceptionBase, with no extra data.
 */
namespace HIPS.P2P.Common.Exception
{
    public class ItemRelationshipException : ExceptionBase
    {
        public ItemRelationshipException(string message)
            : base(message)
        {
        }
    }
}
