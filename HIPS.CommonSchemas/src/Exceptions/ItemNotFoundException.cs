using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when an item an operation refers to, such as a hospital or a patient, is not found.
    /// </summary>
    public class ItemNotFoundException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemNotFoundException"/> class.
        /// </summary>
        /// <param name="itemType">The kind of item that was not found.</param>
        /// <param name="scope">Where the item was looked for, such as the hospital code system or the hospital.</param>
        /// <param name="identifier">The identifier the item was looked for by.</param>
        public ItemNotFoundException(ItemType itemType, string scope, string identifier)
            : base(string.Format("No {0} with identifier {1} was found in {2}.", itemType, identifier, scope))
        {
        }

        /// <summary>
        /// The kinds of item that may not be found.
        /// </summary>
        public enum ItemType
        {
            /// <summary>
            /// A hospital, looked for by its code in a code system.
            /// </summary>
            Hospital,

            /// <summary>
            /// A patient, looked for by a patient identifier at a hospital.
            /// </summary>
            Patient
        }
    }
}
