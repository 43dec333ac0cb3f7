// Stand-in for Enterprise Library Validation: the entry point that hands out the validator
// factory reading the validation attributes.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Gives the shared validator factory.
    /// </summary>
    public static class ValidationFactory
    {
        private static readonly ValidatorFactory DefaultFactory = new ValidatorFactory();

        /// <summary>
        /// The factory that builds validators from the attributes on the validated types.
        /// </summary>
        public static ValidatorFactory DefaultCompositeValidatorFactory
        {
            get { return DefaultFactory; }
        }
    }
}
