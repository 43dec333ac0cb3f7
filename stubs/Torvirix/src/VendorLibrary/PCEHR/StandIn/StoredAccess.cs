// Stand-in for the Torvirix vendor library (PCEHR): the access one organisation holds to a PCEHR
// in the stand-in's store.
using System;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// The access an organisation (HPI-O) gained to a PCEHR.
    /// </summary>
    internal class StoredAccess
    {
        /// <summary>The kind of access granted without a code.</summary>
        internal const string WithoutCode = "WithoutCode";

        /// <summary>The kind of access granted with the individual's access code.</summary>
        internal const string WithCode = "WithCode";

        /// <summary>The kind of access granted in an emergency, for a limited time.</summary>
        internal const string Emergency = "Emergency";

        /// <summary>The HPI-O of the organisation.</summary>
        internal string Organisation { get; set; }

        /// <summary>How the access was gained.</summary>
        internal string Kind { get; set; }

        /// <summary>When the access was gained.</summary>
        internal DateTime Granted { get; set; }

        /// <summary>When the access ends; null when it does not.</summary>
        internal DateTime? Expires { get; set; }

        /// <summary>When the organisation last read the health record overview; null before it first did.</summary>
        internal DateTime? LastOverview { get; set; }

        /// <summary>Whether the access is in force at the given time.</summary>
        internal bool IsValidAt(DateTime now)
        {
            return !Expires.HasValue || Expires.Value > now;
        }
    }
}
