/*
 * Names a kind of change and gathers the changes and pending changes of that kind.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class ChangeType : ModelBase
    {
        /// <summary>
        /// Both collections start empty, so a new change type can be used before any change is
        /// added.
        /// </summary>
        public ChangeType()
        {
            Changes = new List<Change>();
            PendingChanges = new List<PendingChange>();
        }

        public int ChangeTypeId { get; set; }
        public string Description { get; set; }
        public virtual ICollection<Change> Changes { get; set; }
        public virtual ICollection<PendingChange> PendingChanges { get; set; }
    }
}
