/*
 * Describes one channel type of a document channel, with its type and document format given as
 * reference items. Carriers and proprietary values hang off each channel type, and Preference
 * ranks it against others.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class ChannelType : ModelBase
    {
        /// <summary>
        /// Both child collections start empty, so a new channel type can take carriers and values
        /// at once.
        /// </summary>
        public ChannelType()
        {
            ChannelCarriers = new List<ChannelCarrier>();
            ProprietaryValues = new List<ProprietaryValue>();
        }

        public int ChannelTypeId { get; set; }
        /// <summary>
        /// Nullable, so a channel type may exist without a document channel.
        /// </summary>
        public int? DocumentChannelId { get; set; }
        public int? ChannelTypeReferenceItemId { get; set; }
        /// <summary>
        /// Backs the DocumentFormat navigation property; the names differ, so match them by type
        /// and position, not by name.
        /// </summary>
        public int? DocumentFormatReferenceItemId { get; set; }
        public long Preference { get; set; }
        public virtual ICollection<ChannelCarrier> ChannelCarriers { get; set; }
        public virtual ReferenceItem ChannelTypeReferenceItem { get; set; }
        public virtual DocumentChannel DocumentChannel { get; set; }
        public virtual ReferenceItem DocumentFormat { get; set; }
        public virtual ICollection<ProprietaryValue> ProprietaryValues { get; set; }
    }
}
