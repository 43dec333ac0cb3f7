/*
 * Configures Entity Framework storage of ReferenceSet rows in the nhsd schema. Each set must name
 * its ReferenceProfile and may point at another ReferenceSet through RelatedReferenceSetId. The
 * WithMany side of that self link, RelatedReferenceSets, lists the sets that point at this one.
 * The items of a set are linked from ReferenceItemMap, and the capped strings use the same widths
 * as reference items and profiles.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps ReferenceSet to nhsd.ReferenceSet. Every set belongs to a profile and may point at a
	/// related set.
	/// </summary>
	public class ReferenceSetMap : EntityTypeConfiguration<ReferenceSet>
	{
		public ReferenceSetMap()
		{
			// Primary Key
			this.HasKey(t => t.ReferenceSetId);

			// Properties
			this.Property(t => t.Uri)
				.HasMaxLength(1024);

			this.Property(t => t.Name)
				.HasMaxLength(256);

			this.Property(t => t.DisplayName)
				.HasMaxLength(256);

			this.Property(t => t.Status)
				.HasMaxLength(40);

			// RelationshipType and Category are free text of up to 64 characters, and nothing here
			// ties RelationshipType to the self link below.
			this.Property(t => t.RelationshipType)
				.HasMaxLength(64);

			this.Property(t => t.Category)
				.HasMaxLength(64);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("ReferenceSet", "nhsd");
			this.Property(t => t.ReferenceSetId).HasColumnName("ReferenceSetId");
			// ReferenceProfileId backs the required profile link, so the model treats it as always
			// present.
			this.Property(t => t.ReferenceProfileId).HasColumnName("ReferenceProfileId");
			// RelatedReferenceSetId backs the optional self link and may be null. If set B holds
			// set A's id here, B appears in A.RelatedReferenceSets, and nothing here stops a set
			// from pointing at itself.
			this.Property(t => t.RelatedReferenceSetId).HasColumnName("RelatedReferenceSetId");
			this.Property(t => t.Uri).HasColumnName("Uri");
			this.Property(t => t.Name).HasColumnName("Name");
			this.Property(t => t.DisplayName).HasColumnName("DisplayName");
			this.Property(t => t.Status).HasColumnName("Status");
			this.Property(t => t.RelationshipType).HasColumnName("RelationshipType");
			this.Property(t => t.Category).HasColumnName("Category");
			this.Property(t => t.Description).HasColumnName("Description");
			// UpdateFrequency and DateLastUpdated only receive column names; nothing in this
			// mapping derives one from the other.
			this.Property(t => t.UpdateFrequency).HasColumnName("UpdateFrequency");
			this.Property(t => t.DateLastUpdated).HasColumnName("DateLastUpdated");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasRequired(t => t.ReferenceProfile)
				.WithMany(t => t.ReferenceSets)
				.HasForeignKey(d => d.ReferenceProfileId);
			// The self link names RelatedReferenceSetId, so no extra key column is invented for
			// it.
			this.HasOptional(t => t.RelatedReferenceSet)
				.WithMany(t => t.RelatedReferenceSets)
				.HasForeignKey(d => d.RelatedReferenceSetId);
		}
	}
}
