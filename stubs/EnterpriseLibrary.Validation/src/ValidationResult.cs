// Stand-in for Enterprise Library Validation: one failed check, with its message, the object
// that holds the checked value and the key (the member name) the failure is reported under.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// One validation failure.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResult(string message, object target, string key, string tag, Validator validator)
        {
            Message = message;
            Target = target;
            Key = key;
            Tag = tag;
            Validator = validator;
        }

        /// <summary>
        /// Text that says what is wrong.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// The object whose member failed, or the object itself for a self validation.
        /// </summary>
        public object Target { get; private set; }

        /// <summary>
        /// The member name the failure is reported under.
        /// </summary>
        public string Key { get; private set; }

        public string Tag { get; private set; }

        /// <summary>
        /// The validator that reported the failure; null for a self validation.
        /// </summary>
        public Validator Validator { get; private set; }
    }
}
