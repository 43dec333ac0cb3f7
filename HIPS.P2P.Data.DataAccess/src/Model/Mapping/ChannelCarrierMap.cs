/*
 * Configures how Entity Framework maps the ChannelCarrier entity to the ChannelCarrier table in
 * the nhsd schema. It sets the key, the required audit-user columns and explicit column names, and
 * links each carrier to a channel type and a reference item. The constructor does all of this, so
 * the settings take effect when the model is built.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	public class ChannelCarrierMap : EntityTypeConfiguration<ChannelCarrier>
	{
		public ChannelCarrierMap()
		{
			// Primary Key
			this.HasKey(t => t.ChannelCarrierId);

			// Properties
			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("ChannelCarrier", "nhsd");
			this.Property(t => t.ChannelCarrierId).HasColumnName("ChannelCarrierId");
			this.Property(t => t.ChannelTypeId).HasColumnName("ChannelTypeId");
			this.Property(t => t.ChannelCarrierReferenceItemId).HasColumnName("ChannelCarrierReferenceItemId");
			this.Property(t => t.Preference).HasColumnName("Preference");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Both links are optional, so ChannelTypeId and ChannelCarrierReferenceItemId may be
			// null and a carrier can exist without either parent.
			this.HasOptional(t => t.ChannelType)
				.WithMany(t => t.ChannelCarriers)
				.HasForeignKey(d => d.ChannelTypeId);
			this.HasOptional(t => t.ChannelCarrierReferenceItem)
				.WithMany(t => t.ChannelCarriers)
				.HasForeignKey(d => d.ChannelCarrierReferenceItemId);
		}
	}
}
