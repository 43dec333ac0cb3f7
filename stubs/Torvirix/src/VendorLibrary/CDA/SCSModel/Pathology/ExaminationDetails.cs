// Stand-in for the Torvirix vendor library (CDA model): the details of an imaging examination.
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Pathology
{
    /// <summary>
    /// Imaging examination details.
    /// </summary>
    public class ExaminationDetails
    {
        /// <summary>When the images were taken.</summary>
        public ISO8601DateTime ImageDateTime { get; set; }
    }
}
