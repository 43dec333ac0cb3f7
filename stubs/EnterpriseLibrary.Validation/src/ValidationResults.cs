// Stand-in for Enterprise Library Validation: the failures gathered by one validation run.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The failures of one validation run, in the order they were found. Empty means valid.
    /// </summary>
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        /// <summary>
        /// True while no failure has been added.
        /// </summary>
        public bool IsValid
        {
            get { return results.Count == 0; }
        }

        public int Count
        {
            get { return results.Count; }
        }

        public void AddResult(ValidationResult validationResult)
        {
            results.Add(validationResult);
        }

        public void AddAllResults(IEnumerable<ValidationResult> sourceValidationResults)
        {
            results.AddRange(sourceValidationResults);
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
