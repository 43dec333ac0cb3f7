/*
 * Names an intermediary with its service endpoint and lists the delegates reached through it.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class Intermediary : ModelBase
    {
        /// <summary>
        /// Starts empty, so an intermediary with no delegates has a list, not null.
        /// </summary>
        public Intermediary()
        {
            Delegates = new List<Delegate>();
        }

        public int IntermediaryId { get; set; }
        public string ServiceEndpointUri { get; set; }
        public string Name { get; set; }
        public virtual ICollection<Delegate> Delegates { get; set; }
    }
}
