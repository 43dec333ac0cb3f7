using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A name of a person in a CDA document, with what it is used for.
    /// </summary>
    [Serializable]
    [DataContract]
    public class IndividualName
    {
        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given names, separated by spaces.
        /// </summary>
        [DataMember]
        public string GivenNames { get; set; }

        /// <summary>
        /// Gets or sets what the name is used for.
        /// </summary>
        [DataMember]
        public IndividualNameUsage Usage { get; set; }

        /// <summary>
        /// Tells whether this name differs from another in a way that matters: in the family name
        /// or the given names, ignoring case and surrounding spaces.
        /// </summary>
        /// <param name="other">The name to compare with; null differs from any name.</param>
        /// <returns>True when the names differ.</returns>
        public bool IsMateriallyDifferentFrom(IndividualName other)
        {
            if (other == null)
            {
                return true;
            }

            return !SameText(FamilyName, other.FamilyName) || !SameText(GivenNames, other.GivenNames);
        }

        /// <summary>
        /// Compares two name parts ignoring case and surrounding spaces; null equals empty.
        /// </summary>
        private static bool SameText(string first, string second)
        {
            return string.Equals((first ?? string.Empty).Trim(), (second ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
