/*
 * Names a way of packaging payloads and lists the payload schemes that use it.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class PayloadPackaging : ModelBase
    {
        /// <summary>
        /// Starts empty, so a packaging with no schemes yet has a list, not null.
        /// </summary>
        public PayloadPackaging()
        {
            PayloadSchemes = new List<PayloadScheme>();
        }

        public int PayloadPackagingId { get; set; }
        public string Description { get; set; }
        public virtual ICollection<PayloadScheme> PayloadSchemes { get; set; }
    }
}
