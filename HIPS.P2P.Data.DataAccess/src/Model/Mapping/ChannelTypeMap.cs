/*
 * Configures the Entity Framework mapping of ChannelType to the nhsd.ChannelType table. Besides
 * the key, the required 256-character audit-user columns and explicit column names, it sets up
 * three optional links: a channel type reference item, a document channel and a document format.
 * Each link uses its own nullable foreign key.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	public class ChannelTypeMap : EntityTypeConfiguration<ChannelType>
	{
		public ChannelTypeMap()
		{
			// Primary Key
			this.HasKey(t => t.ChannelTypeId);

			// Properties
			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("ChannelType", "nhsd");
			this.Property(t => t.ChannelTypeId).HasColumnName("ChannelTypeId");
			this.Property(t => t.DocumentChannelId).HasColumnName("DocumentChannelId");
			this.Property(t => t.ChannelTypeReferenceItemId).HasColumnName("ChannelTypeReferenceItemId");
			this.Property(t => t.DocumentFormatReferenceItemId).HasColumnName("DocumentFormatReferenceItemId");
			this.Property(t => t.Preference).HasColumnName("Preference");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasOptional(t => t.ChannelTypeReferenceItem)
				.WithMany(t => t.ChannelTypes)
				.HasForeignKey(d => d.ChannelTypeReferenceItemId);
			this.HasOptional(t => t.DocumentChannel)
				.WithMany(t => t.ChannelTypes)
				.HasForeignKey(d => d.DocumentChannelId);
			// DocumentFormatReferenceItemId holds the DocumentFormat link, and its inverse
			// collection is ChannelTypes1. Naming that inverse ties both ends to this one foreign
			// key, so EF does not build a separate relationship for the collection.
			this.HasOptional(t => t.DocumentFormat)
				.WithMany(t => t.ChannelTypes1)
				.HasForeignKey(d => d.DocumentFormatReferenceItemId);
		}
	}
}
