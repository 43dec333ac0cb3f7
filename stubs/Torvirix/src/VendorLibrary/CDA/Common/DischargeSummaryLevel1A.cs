// Stand-in for the Torvirix vendor library (CDA model): the model of a level 1A discharge summary,
// a CDA header around an attached document (its PDF) that forms the whole body.
namespace Torvirix.VendorLibrary.CDA.Common
{
    /// <summary>
    /// A level 1A discharge summary; the encounter gives the admission, discharge and facility,
    /// and the attached document is the summary itself.
    /// </summary>
    public class DischargeSummaryLevel1A : BaseCDAModel
    {
    }
}
