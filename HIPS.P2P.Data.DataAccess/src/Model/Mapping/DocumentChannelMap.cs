/*
 * Configures Entity Framework storage of DocumentChannel rows in the nhsd schema. Each row ties a
 * document type reference item to a provider organisation, a provider location or neither. The
 * constructor sets the key, caps the one optional string, names each column and declares three
 * foreign keys. Only the document type link is required, so every channel carries a
 * DocumentTypeReferenceItemId.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps DocumentChannel to nhsd.DocumentChannel. A channel belongs to an organisation or a
	/// location (both optional) and always names its document type reference item.
	/// </summary>
	public class DocumentChannelMap : EntityTypeConfiguration<DocumentChannel>
	{
		public DocumentChannelMap()
		{
			// Primary Key
			this.HasKey(t => t.DocumentChannelId);

			// Properties
			this.Property(t => t.DocumentChannelPreferenceIdentifier)
				.HasMaxLength(128);

			// UserCreated and UserModified are required and capped at 256 characters, the same
			// rule every map here applies to its audit columns.
			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("DocumentChannel", "nhsd");
			this.Property(t => t.DocumentChannelId).HasColumnName("DocumentChannelId");
			this.Property(t => t.ProviderOrganisationId).HasColumnName("ProviderOrganisationId");
			this.Property(t => t.ProviderLocationId).HasColumnName("ProviderLocationId");
			// This is the column for the required document type link below. Because HasForeignKey
			// names it outright, Entity Framework uses this column rather than adding one of its
			// own.
			this.Property(t => t.DocumentTypeReferenceItemId).HasColumnName("DocumentTypeReferenceItemId");
			this.Property(t => t.DocumentChannelPreferenceIdentifier).HasColumnName("DocumentChannelPreferenceIdentifier");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasRequired(t => t.DocumentType)
				.WithMany(t => t.DocumentChannels)
				.HasForeignKey(d => d.DocumentTypeReferenceItemId);
			// The location and organisation links are optional and independent. The shown code
			// allows both, one or neither to be set, and nothing here requires exactly one of
			// them.
			this.HasOptional(t => t.ProviderLocation)
				.WithMany(t => t.DocumentChannels)
				.HasForeignKey(d => d.ProviderLocationId);
			this.HasOptional(t => t.ProviderOrganisation)
				.WithMany(t => t.DocumentChannels)
				.HasForeignKey(d => d.ProviderOrganisationId);
		}
	}
}
