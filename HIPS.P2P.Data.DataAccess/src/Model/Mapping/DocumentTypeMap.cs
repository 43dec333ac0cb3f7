/*
 * Configures Entity Framework storage of DocumentType rows in the els schema: the key, a required
 * Code of up to 64 characters, an optional Description and the audit columns. No relationship is
 * declared here. PayloadSchemeMap declares the link from schemes to their document type, and that
 * link fills the PayloadSchemes collection on this type.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps DocumentType to els.DocumentType, the document types that payload schemes carry.
	/// </summary>
	public class DocumentTypeMap : EntityTypeConfiguration<DocumentType>
	{
		public DocumentTypeMap()
		{
			// Primary Key
			this.HasKey(t => t.DocumentTypeId);

			// Properties
			this.Property(t => t.Code)
				.IsRequired()
				.HasMaxLength(64);

			// Description is not marked required, so a type can be stored with only its Code.
			this.Property(t => t.Description)
				.HasMaxLength(256);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("DocumentType", "els");
			this.Property(t => t.DocumentTypeId).HasColumnName("DocumentTypeId");
			this.Property(t => t.Code).HasColumnName("Code");
			this.Property(t => t.Description).HasColumnName("Description");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");
		}
	}
}
