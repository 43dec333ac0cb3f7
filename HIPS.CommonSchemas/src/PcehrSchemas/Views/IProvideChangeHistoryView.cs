using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;

namespace HIPS.PcehrSchemas.Views
{
    /// <summary>
    /// Reads the change history of a document on a patient's PCEHR: every version of it.
    /// </summary>
    public interface IProvideChangeHistoryView
    {
        /// <summary>
        /// Reads the versions of the document.
        /// </summary>
        /// <param name="patientIdentifier">The patient.</param>
        /// <param name="user">The user on whose behalf the history is read.</param>
        /// <param name="documentUniqueId">The unique id of any version of the document.</param>
        /// <returns>The versions of the document.</returns>
        ChangeHistoryViewResponse<PatientIdentifierBase> GetChangeHistoryView(PatientIdentifierBase patientIdentifier, UserDetails user, string documentUniqueId);
    }
}
