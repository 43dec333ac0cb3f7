using System;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.CommonBusinessLogic.Ihi
{
    /// <summary>
    /// What an IHI search by number is made with (the patient's IHI, Medicare card or DVA file
    /// number, name, sex and date of birth), and what it found (the IHI, its statuses and when it
    /// was validated).
    /// </summary>
    public class IhiSearchCriteria
    {
        /// <summary>
        /// Gets or sets the IHI: the one searched with, and after the search the one found (null
        /// when none was found).
        /// </summary>
        public string Ihi { get; set; }

        /// <summary>
        /// Gets or sets the Medicare card number.
        /// </summary>
        public string MedicareNumber { get; set; }

        /// <summary>
        /// Gets or sets the individual reference number on the Medicare card.
        /// </summary>
        public string MedicareIrn { get; set; }

        /// <summary>
        /// Gets or sets the DVA file number.
        /// </summary>
        public string DvaNumber { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given name.
        /// </summary>
        public string GivenName { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        public SexEnumerator Sex { get; set; }

        /// <summary>
        /// Gets or sets the status of the IHI the search found.
        /// </summary>
        public IhiStatus ReturnedIhiStatus { get; set; }

        /// <summary>
        /// Gets or sets the record status of the IHI the search found.
        /// </summary>
        public IhiRecordStatus ReturnedIhiRecordStatus { get; set; }

        /// <summary>
        /// Gets or sets when the IHI was last validated with the HI Service.
        /// </summary>
        public DateTime? IhiLastUpdated { get; set; }
    }
}
