// Stand-in for the Torvirix vendor library (PCEHR): one individual's PCEHR in the stand-in's
// store, with the access the organisations hold to it.
using System;
using System.Collections.Generic;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// A PCEHR known to the stand-in.
    /// </summary>
    internal class StoredRecord
    {
        public StoredRecord()
        {
            Access = new List<StoredAccess>();
        }

        /// <summary>The IHI of the individual.</summary>
        internal string Ihi { get; set; }

        /// <summary>Whether the record is advertised to the organisations that ask whether it exists.</summary>
        internal bool Advertised { get; set; }

        /// <summary>The access code the individual set; null when access needs no code.</summary>
        internal string AccessCode { get; set; }

        /// <summary>When the record was registered through the stand-in; null for a record from the data file.</summary>
        internal DateTime? Registered { get; set; }

        /// <summary>The IHI of the representative who registered the dependant, if any.</summary>
        internal string RepresentativeIhi { get; set; }

        /// <summary>The identity verification code that activates a newly registered record.</summary>
        internal string IvcCode { get; set; }

        /// <summary>When the identity verification code expires.</summary>
        internal DateTime? IvcExpiry { get; set; }

        /// <summary>The access the organisations hold, one entry per HPI-O.</summary>
        internal List<StoredAccess> Access { get; private set; }
    }
}
