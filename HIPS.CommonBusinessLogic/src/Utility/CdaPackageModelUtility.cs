namespace HIPS.CommonBusinessLogic.Utility
{
    using Torvirix.VendorLibrary.CDAPackage;

    /// <summary>
    /// Converts CDA package attributes into model attributes.
    /// </summary>
    internal static class CdaPackageModelUtility
    {
        /// <summary>
        /// Converts CDA package Author to model Approver.
        /// </summary>
        /// <param name="participant">The author.</param>
        /// <returns>Returns the Converted Approver</returns>
        internal static Approver ToApprover(this CommonSchemas.Participant participant)
        {
            return new Approver
            {
                PersonGivenNames = participant.GivenNames,
                PersonFamilyName = participant.FamilyName,
                PersonTitles = participant.Titles,
                PersonNameSuffixes = participant.Suffixes,
                PersonId = participant.Identifiers[0].QualifiedIdentifier
            };
        }
    }
}
