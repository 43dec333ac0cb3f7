/*
 * Names a message direction and gathers the sealed messages sent that way.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class MessageDirection : ModelBase
    {
        /// <summary>
        /// Starts empty, so a direction without messages has a list, not null.
        /// </summary>
        public MessageDirection()
        {
            SealedMessages = new List<SealedMessage>();
        }

        public int MessageDirectionId { get; set; }
        public string Description { get; set; }
        public virtual ICollection<SealedMessage> SealedMessages { get; set; }

    }
}
