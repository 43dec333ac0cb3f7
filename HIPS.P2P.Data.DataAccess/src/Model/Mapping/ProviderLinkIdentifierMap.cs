/*
 * Configures the Entity Framework mapping of ProviderLinkIdentifier to the
 * nhsd.ProviderLinkIdentifier table. Each identifier row holds a required Value of up to 128
 * characters. It belongs to exactly one provider link, one identifier status and one identifier
 * type, and all three are required relationships with non-nullable foreign keys.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	public class ProviderLinkIdentifierMap : EntityTypeConfiguration<ProviderLinkIdentifier>
	{
		public ProviderLinkIdentifierMap()
		{
			// Primary Key
			this.HasKey(t => t.ProviderLinkIdentifierId);

			// Properties
			this.Property(t => t.Value)
				.IsRequired()
				.HasMaxLength(128);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("ProviderLinkIdentifier", "nhsd");
			// Column names are set explicitly, so renaming a property keeps it mapped to the same
			// column.
			this.Property(t => t.ProviderLinkIdentifierId).HasColumnName("ProviderLinkIdentifierId");
			this.Property(t => t.ProviderLinkId).HasColumnName("ProviderLinkId");
			this.Property(t => t.ProviderIdentifierStatusId).HasColumnName("ProviderIdentifierStatusId");
			this.Property(t => t.ProviderIdentifierTypeId).HasColumnName("ProviderIdentifierTypeId");
			this.Property(t => t.Value).HasColumnName("Value");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasRequired(t => t.ProviderIdentifierStatus)
				.WithMany(t => t.ProviderLinkIdentifiers)
				.HasForeignKey(d => d.ProviderIdentifierStatusId);
			this.HasRequired(t => t.ProviderIdentifierType)
				.WithMany(t => t.ProviderLinkIdentifiers)
				.HasForeignKey(d => d.ProviderIdentifierTypeId);
			this.HasRequired(t => t.ProviderLink)
				.WithMany(t => t.ProviderLinkIdentifiers)
				.HasForeignKey(d => d.ProviderLinkId);
		}
	}
}
