/*
 * Configures Entity Framework storage of ReferenceProfile rows in the nhsd schema: the key, capped
 * optional strings for URI, names, status, owner and version, an uncapped Description and the
 * audit columns. The link to reference sets is declared in ReferenceSetMap, which requires every
 * set to name a profile, and that declaration fills this type's ReferenceSets collection.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps ReferenceProfile to nhsd.ReferenceProfile, one row per downloaded profile version.
	/// </summary>
	public class ReferenceProfileMap : EntityTypeConfiguration<ReferenceProfile>
	{
		public ReferenceProfileMap()
		{
			// Primary Key
			this.HasKey(t => t.ReferenceProfileId);

			// Properties
			this.Property(t => t.Uri)
				.HasMaxLength(1024);

			this.Property(t => t.Name)
				.HasMaxLength(256);

			this.Property(t => t.DisplayName)
				.HasMaxLength(256);

			this.Property(t => t.Status)
				.HasMaxLength(40);

			this.Property(t => t.Owner)
				.HasMaxLength(256);

			// Version is a string of up to 64 characters, so any ordering done in the database is
			// by text; for example, "1.10" sorts before "1.9".
			this.Property(t => t.Version)
				.HasMaxLength(64);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("ReferenceProfile", "nhsd");
			this.Property(t => t.ReferenceProfileId).HasColumnName("ReferenceProfileId");
			this.Property(t => t.Uri).HasColumnName("Uri");
			this.Property(t => t.Name).HasColumnName("Name");
			this.Property(t => t.DisplayName).HasColumnName("DisplayName");
			this.Property(t => t.Status).HasColumnName("Status");
			this.Property(t => t.Owner).HasColumnName("Owner");
			this.Property(t => t.Version).HasColumnName("Version");
			// Description has no length cap in this mapping.
			this.Property(t => t.Description).HasColumnName("Description");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");
		}
	}
}
