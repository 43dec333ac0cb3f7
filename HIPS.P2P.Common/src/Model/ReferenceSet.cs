/*
 * Models a reference set inside a profile: it owns reference items and may point to one related
 * set, which is how sets form parent and child links. It also records an update frequency and the
 * time it was last updated.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    using System.Collections.Generic;
    
    public partial class ReferenceSet : ModelBase
    {
        /// <summary>
        /// Both collections start empty, so a new set can take items and related sets without a
        /// null check.
        /// </summary>
        public ReferenceSet()
        {
            this.ReferenceItems = new List<ReferenceItem>();
            this.RelatedReferenceSets = new List<ReferenceSet>();
        }
    
        public int ReferenceSetId { get; set; }
        /// <summary>
        /// The profile id is a non-nullable int, so every set belongs to a profile.
        /// </summary>
        public int ReferenceProfileId { get; set; }
        /// <summary>
        /// A null related set id means no related set; the set's RelatedReferenceSets collection
        /// holds the sets that point back to it.
        /// </summary>
        public Nullable<int> RelatedReferenceSetId { get; set; }
        public string Uri { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// RelationshipType and Category are free strings with no allowed values enforced here.
        /// </summary>
        public string RelationshipType { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public int UpdateFrequency { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public System.DateTime DateLastUpdated { get; set; }
    
        public virtual ICollection<ReferenceItem> ReferenceItems { get; set; }
        public virtual ReferenceProfile ReferenceProfile { get; set; }
        public virtual ICollection<ReferenceSet> RelatedReferenceSets { get; set; }
        public virtual ReferenceSet RelatedReferenceSet { get; set; }
    }
}
