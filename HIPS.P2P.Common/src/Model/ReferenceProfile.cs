/*
 * Describes a named reference profile, with its URI, names, status, owner, version and
 * description, and holds the reference sets that belong to it.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    using System.Collections.Generic;
    
    public partial class ReferenceProfile : ModelBase
    {
        /// <summary>
        /// The set collection starts empty, so sets can be added to a new profile directly.
        /// </summary>
        public ReferenceProfile()
        {
            this.ReferenceSets = new List<ReferenceSet>();
        }
    
        public int ReferenceProfileId { get; set; }
        public string Uri { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Status { get; set; }
        public string Owner { get; set; }
        /// <summary>
        /// Version is a free-form string, so no ordering or format is enforced here.
        /// </summary>
        public string Version { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<ReferenceSet> ReferenceSets { get; set; }
    }
}
