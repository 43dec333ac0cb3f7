/*
 * Ranks one carrier, given as a reference item, within a channel type by a numeric preference.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class ChannelCarrier : ModelBase
    {
        public int ChannelCarrierId { get; set; }
        public int? ChannelTypeId { get; set; }
        public int? ChannelCarrierReferenceItemId { get; set; }
        /// <summary>
        /// A long, like ChannelType.Preference, so carriers and types are ranked on the same kind
        /// of number.
        /// </summary>
        public long Preference { get; set; }
        public virtual ChannelType ChannelType { get; set; }
        public virtual ReferenceItem ChannelCarrierReferenceItem { get; set; }

        /// <summary>
        /// No constructor sets this collection, so it is null on a new instance until assigned.
        /// </summary>
        public virtual ICollection<ChannelCarrierProprietaryValue> ChannelCarrierProprietaryValues { get; set; }

    }
}
