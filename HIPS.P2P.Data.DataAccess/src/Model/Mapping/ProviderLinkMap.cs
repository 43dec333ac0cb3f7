/*
 * Configures the Entity Framework mapping of ProviderLink to the nhsd.ProviderLink table, pairing
 * one provider individual with one provider location. Both links are required, so each row needs
 * both foreign keys. The audit-user columns are required and capped at 256 characters.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	public class ProviderLinkMap : EntityTypeConfiguration<ProviderLink>
	{
		public ProviderLinkMap()
		{
			// Primary Key
			this.HasKey(t => t.ProviderLinkId);

			// Properties
			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("ProviderLink", "nhsd");
			this.Property(t => t.ProviderLinkId).HasColumnName("ProviderLinkId");
			this.Property(t => t.ProviderLocationId).HasColumnName("ProviderLocationId");
			this.Property(t => t.ProviderIndividualId).HasColumnName("ProviderIndividualId");
			// LinkActiveEnd is only given a column name; no required rule or length is set for it
			// here.
			this.Property(t => t.LinkActiveEnd).HasColumnName("LinkActiveEnd");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasRequired(t => t.ProviderIndividual)
				.WithMany(t => t.ProviderLinks)
				.HasForeignKey(d => d.ProviderIndividualId);
			this.HasRequired(t => t.ProviderLocation)
				.WithMany(t => t.ProviderLinks)
				.HasForeignKey(d => d.ProviderLocationId);
		}
	}
}
