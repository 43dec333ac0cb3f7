/*
 * Two entities holding a typed string value, one owned by a channel carrier and the other by a
 * channel type. In each, ValueTypeReferenceItemId and the ReferenceItem navigation give the
 * value's type, and both foreign keys are nullable.
 */
namespace HIPS.P2P.Common.Model
{
	public class ChannelCarrierProprietaryValue : ModelBase
	{
		public int ChannelCarrierProprietaryValueId { get; set; }
		public int? ChannelCarrierId { get; set; }
		public int? ValueTypeReferenceItemId { get; set; }
		public string Value { get; set; }

		public virtual ChannelCarrier ChannelCarrier { get; set; }
		public virtual ReferenceItem ReferenceItem { get; set; }
	}

	public class ProprietaryValue : ModelBase
	{
		public int ProprietaryValueId { get; set; }
		public int? ChannelTypeId { get; set; }
		public int? ValueTypeReferenceItemId { get; set; }
		public string Value { get; set; }

		public virtual ChannelType ChannelType { get; set; }
		public virtual ReferenceItem ReferenceItem { get; set; }
	}
}
