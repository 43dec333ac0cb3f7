/*
 * Names a message status and gathers the sealed messages that carry it.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class MessageStatus : ModelBase
    {
        /// <summary>
        /// Starts empty, so a status without messages has a list, not null.
        /// </summary>
        public MessageStatus()
        {
            SealedMessages = new List<SealedMessage>();
        }

        public int MessageStatusId { get; set; }
        public string Description { get; set; }
        public virtual ICollection<SealedMessage> SealedMessages { get; set; }
    }
}
