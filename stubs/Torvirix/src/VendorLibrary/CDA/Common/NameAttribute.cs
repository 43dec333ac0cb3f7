// Stand-in for the Torvirix vendor library (CDA): the code and display name that a member of one
// of the library's code enums stands for.
using System;

namespace Torvirix.VendorLibrary.CDA.Common
{
    /// <summary>
    /// The code and name of a code enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class NameAttribute : Attribute
    {
        /// <summary>
        /// The code, e.g. "F" for a result status or an OID for a coding system.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// The display name.
        /// </summary>
        public string Name { get; set; }
    }
}
