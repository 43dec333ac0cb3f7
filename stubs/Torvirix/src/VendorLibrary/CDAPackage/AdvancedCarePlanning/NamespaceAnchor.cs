// Stand-in for the Torvirix vendor library (CDA packages of advance care planning): the namespace
// Torvirix.VendorLibrary.CDAPackage.AdvancedCarePlanning. Callers import it but use none of its members,
// so the stand-in holds nothing here but this type.
namespace Torvirix.VendorLibrary.CDAPackage.AdvancedCarePlanning
{
    /// <summary>
    /// Makes the namespace exist for the callers that import it.
    /// </summary>
    internal static class NamespaceAnchor
    {
    }
}
