/*
 * Configures Entity Framework storage of PayloadScheme rows in the els schema and ties each scheme
 * to one DocumentType and one PayloadPackaging. Both links are required, and their WithMany calls
 * fill the PayloadSchemes collections on those types. The MessagePayloads collection on this type
 * is filled through MessagePayloadMap. The column layout matches DelegateMap: a required qualified
 * identifier of up to 900 characters, an optional name and comments, an active flag and a priority
 * number.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps PayloadScheme to els.PayloadScheme. Both links are required, so a scheme cannot be
	/// saved without its packaging and document type.
	/// </summary>
	public class PayloadSchemeMap : EntityTypeConfiguration<PayloadScheme>
	{
		public PayloadSchemeMap()
		{
			// Primary Key
			this.HasKey(t => t.PayloadSchemeId);

			// Properties
			this.Property(t => t.QualifiedIdentifier)
				.IsRequired()
				.HasMaxLength(900);

			this.Property(t => t.Name)
				.HasMaxLength(255);

			this.Property(t => t.AdditionalComments)
				.HasMaxLength(1024);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("PayloadScheme", "els");
			this.Property(t => t.PayloadSchemeId).HasColumnName("PayloadSchemeId");
			// PayloadPackagingId and DocumentTypeId are the keys of the two required links below,
			// so neither may be missing.
			this.Property(t => t.PayloadPackagingId).HasColumnName("PayloadPackagingId");
			this.Property(t => t.DocumentTypeId).HasColumnName("DocumentTypeId");
			this.Property(t => t.QualifiedIdentifier).HasColumnName("QualifiedIdentifier");
			this.Property(t => t.Name).HasColumnName("Name");
			this.Property(t => t.AdditionalComments).HasColumnName("AdditionalComments");
			// IsActive and PriorityNumber carry no constraints in this mapping; any value the
			// entity holds is stored.
			this.Property(t => t.IsActive).HasColumnName("IsActive");
			this.Property(t => t.PriorityNumber).HasColumnName("PriorityNumber");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasRequired(t => t.DocumentType)
				.WithMany(t => t.PayloadSchemes)
				.HasForeignKey(d => d.DocumentTypeId);
			this.HasRequired(t => t.PayloadPackaging)
				.WithMany(t => t.PayloadSchemes)
				.HasForeignKey(d => d.PayloadPackagingId);
		}
	}
}
