using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps ChannelCarrierProprietaryValue to nhsd.ChannelCarrierProprietaryValue; both links are
	/// optional, so a value may exist without a carrier or a value type.
	/// </summary>
	public class ChannelCarrierProprietaryValueMap : EntityTypeConfiguration<ChannelCarrierProprietaryValue>
	{
		public ChannelCarrierProprietaryValueMap()
		{
			// Primary Key
			this.HasKey(t => t.ChannelCarrierProprietaryValueId);

			// Properties
			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("ChannelCarrierProprietaryValue", "nhsd");
			this.Property(t => t.ChannelCarrierProprietaryValueId).HasColumnName("ChannelCarrierProprietaryValueId");
			this.Property(t => t.ChannelCarrierId).HasColumnName("ChannelCarrierId");
			this.Property(t => t.ValueTypeReferenceItemId).HasColumnName("ValueTypeReferenceItemId");
			this.Property(t => t.Value).HasColumnName("Value");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasOptional(t => t.ChannelCarrier)
				.WithMany(t => t.ChannelCarrierProprietaryValues)
				.HasForeignKey(d => d.ChannelCarrierId);
			// The value type is named by ValueTypeReferenceItemId, not by the navigation's own
			// name, so the key is given here.
			this.HasOptional(t => t.ReferenceItem)
				.WithMany(t => t.ChannelCarrierProprietaryValues)
				.HasForeignKey(d => d.ValueTypeReferenceItemId);
		}
	}
}
