/*
 * Configures how Entity Framework maps the ProviderIdentifierType entity to the
 * nhsd.ProviderIdentifierType table, setting its key, string column limits, column names and two
 * foreign-key links. The constructor does all the work, and the model the context builds from it
 * is what rows are checked against when saved.
 */
using HIPS.P2P.Common.Model;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProviderIdentifierTypeMap : EntityTypeConfiguration<ProviderIdentifierType>
    {
        public ProviderIdentifierTypeMap()
        {
            // Primary Key
            this.HasKey(t => t.ProviderIdentifierTypeId);

            // Properties
            this.Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(40);

            // Description, UriQualifier and OidQualifier have a length cap but no IsRequired, so
            // null is accepted. Code is both required and capped, so a 41-character Code breaks
            // its 40-character limit.
            this.Property(t => t.Description)
                .HasMaxLength(256);

            this.Property(t => t.UriQualifier)
                .HasMaxLength(64);

            this.Property(t => t.OidQualifier)
                .HasMaxLength(64);

            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("ProviderIdentifierType", "nhsd");
            // Each column name is spelled out to match its property, so renaming a property in the
            // model does not rename the column it reads.
            this.Property(t => t.ProviderIdentifierTypeId).HasColumnName("ProviderIdentifierTypeId");
            this.Property(t => t.ProviderEntityTypeId).HasColumnName("ProviderEntityTypeId");
            this.Property(t => t.IdentifierTypeReferenceItemId).HasColumnName("IdentifierTypeReferenceItemId");
            this.Property(t => t.Code).HasColumnName("Code");
            this.Property(t => t.Description).HasColumnName("Description");
            this.Property(t => t.UriQualifier).HasColumnName("UriQualifier");
            this.Property(t => t.OidQualifier).HasColumnName("OidQualifier");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasRequired(t => t.ProviderEntityType)
                .WithMany(t => t.ProviderIdentifierTypes)
                .HasForeignKey(d => d.ProviderEntityTypeId);
            // IdentifierType is optional, so IdentifierTypeReferenceItemId may be null and a row
            // without it still loads. The ProviderEntityType link above is required, so
            // ProviderEntityTypeId must always hold a value.
            this.HasOptional(t => t.IdentifierType)
                .WithMany(t => t.ProviderIdentifierTypes)
                .HasForeignKey(d => d.IdentifierTypeReferenceItemId);

        }
    }
}
