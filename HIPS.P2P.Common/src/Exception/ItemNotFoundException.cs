namespace HIPS.P2P.Common.Exception
{
    /// <summary>
    /// Represents an exception that occurs in service implementations when an
    /// item referenced by an operation is not found.
    /// </summary>
    public class ItemNotFoundException : ExceptionBase
    {
        /// <summary>
        /// Initialises a new instance of the ItemNotFoundException class.
        /// </summary>
        /// <param name="message">A message to describe the exception.</param>
        public ItemNotFoundException(string message)
            : base(message)
        {
        }
    }
}
