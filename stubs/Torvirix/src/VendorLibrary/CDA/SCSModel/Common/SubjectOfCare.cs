// Stand-in for the Torvirix vendor library (CDA model): the patient a document is about.
using System.Collections.Generic;
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Common
{
    /// <summary>
    /// The subject of care, written as the CDA record target.
    /// </summary>
    public class SubjectOfCare
    {
        /// <summary>The patient's IHI, 16 digits.</summary>
        public string Ihi { get; set; }

        /// <summary>The patient's medical record number at the custodian organisation.</summary>
        public string Mrn { get; set; }

        /// <summary>The name of the organisation that assigned the medical record number.</summary>
        public string MrnAssigningAuthorityName { get; set; }

        /// <summary>The patient's names; the first is the main one.</summary>
        public List<PersonName> Names { get; set; }

        /// <summary>The date of birth.</summary>
        public ISO8601DateTime DateOfBirth { get; set; }

        /// <summary>The sex.</summary>
        public Sex Sex { get; set; }

        /// <summary>The Indigenous status.</summary>
        public IndigenousStatus IndigenousStatus { get; set; }

        /// <summary>The patient's addresses.</summary>
        public List<IAddress> Addresses { get; set; }

        /// <summary>The patient's electronic communication addresses.</summary>
        public List<Telecom> Telecoms { get; set; }
    }
}
