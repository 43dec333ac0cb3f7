// Stand-in for the Torvirix vendor library (CDA model): a healthcare provider organisation.
namespace Torvirix.VendorLibrary.CDA.SCSModel.Common
{
    /// <summary>
    /// A healthcare provider organisation: the custodian, a facility, or a provider's employer.
    /// </summary>
    public class ProviderOrganisation
    {
        /// <summary>The organisation's HPI-O, 16 digits.</summary>
        public string Hpio { get; set; }

        /// <summary>The organisation's name.</summary>
        public string Name { get; set; }
    }
}
