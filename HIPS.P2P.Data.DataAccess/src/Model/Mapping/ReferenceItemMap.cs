/*
 * Configures Entity Framework storage of ReferenceItem rows in the nhsd schema. It sets the key,
 * capped optional strings for code, sub code, URI, names and status, an uncapped Description, and
 * an optional link to the ReferenceSet that holds the item. Other maps point at reference items,
 * such as DocumentChannelMap for a channel's document type, and those links are declared in those
 * maps.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps ReferenceItem to nhsd.ReferenceItem. The many links from directory rows to reference
	/// items are configured on those rows' maps; only the owning reference set is set here.
	/// </summary>
	public class ReferenceItemMap : EntityTypeConfiguration<ReferenceItem>
	{
		public ReferenceItemMap()
		{
			// Primary Key
			this.HasKey(t => t.ReferenceItemId);

			// Properties
			this.Property(t => t.Code)
				.HasMaxLength(128);

			// Code and SubCode are each capped at 128 characters, and nothing here makes the pair
			// unique.
			this.Property(t => t.SubCode)
				.HasMaxLength(128);

			this.Property(t => t.Uri)
				.HasMaxLength(1024);

			this.Property(t => t.Name)
				.HasMaxLength(256);

			this.Property(t => t.DisplayName)
				.HasMaxLength(256);

			// Status allows 40 characters, the same width that ReferenceProfile and ReferenceSet
			// use.
			this.Property(t => t.Status)
				.HasMaxLength(40);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("ReferenceItem", "nhsd");
			this.Property(t => t.ReferenceItemId).HasColumnName("ReferenceItemId");
			// ReferenceSetId backs the optional link below, so an item can be stored outside any
			// set.
			this.Property(t => t.ReferenceSetId).HasColumnName("ReferenceSetId");
			this.Property(t => t.Code).HasColumnName("Code");
			this.Property(t => t.SubCode).HasColumnName("SubCode");
			this.Property(t => t.Uri).HasColumnName("Uri");
			this.Property(t => t.Name).HasColumnName("Name");
			this.Property(t => t.DisplayName).HasColumnName("DisplayName");
			this.Property(t => t.Status).HasColumnName("Status");
			// Description has no cap set in this mapping.
			this.Property(t => t.Description).HasColumnName("Description");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasOptional(t => t.ReferenceSet)
				.WithMany(t => t.ReferenceItems)
				.HasForeignKey(d => d.ReferenceSetId);
		}
	}
}
