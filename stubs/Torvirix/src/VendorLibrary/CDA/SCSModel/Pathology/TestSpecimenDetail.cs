// Stand-in for the Torvirix vendor library (CDA model): the specimen of a pathology test result.
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Pathology
{
    /// <summary>
    /// A test specimen.
    /// </summary>
    public class TestSpecimenDetail
    {
        /// <summary>When the specimen was collected.</summary>
        public ISO8601DateTime CollectionDateTime { get; set; }
    }
}
