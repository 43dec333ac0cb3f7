/*
 * Describes a delegate reached through an intermediary, with an active flag and a priority number,
 * and gathers its interaction records.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    /// <summary>
    /// Inside this namespace the simple name Delegate refers to this class, not to System.Delegate.
    /// </summary>
    public class Delegate : ModelBase
    {
        public Delegate()
        {
            // Starts empty, so a delegate without records has a list, not null.
            InteractionRecords = new List<InteractionRecord>();
        }

        public int DelegateId { get; set; }
        /// <summary>
        /// Nullable, so a delegate need not belong to any intermediary.
        /// </summary>
        public int? IntermediaryId { get; set; }
        public string QualifiedIdentifier { get; set; }
        public string Name { get; set; }
        public string AdditionalComments { get; set; }
        public bool IsActive { get; set; }
        public int PriorityNumber { get; set; }
        public virtual Intermediary Intermediary { get; set; }
        public virtual ICollection<InteractionRecord> InteractionRecords { get; set; }

    }
}
