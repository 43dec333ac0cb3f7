/*
 * Maps TransportResponseMetadata rows, which are type and value pairs belonging to a transport
 * response, onto smd.TransportResponseMetadata for Entity Framework 6, in the same shape as the
 * sealed message metadata mapping. Each row must reference a TransportResponse and appears in that
 * response's TransportResponseMetadatas collection.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;
namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
  public class TransportResponseMetadataMap : EntityTypeConfiguration<TransportResponseMetadata>
  {
    public TransportResponseMetadataMap()
        {
            // Primary Key
            this.HasKey(t => t.TransportResponseMetadataId);

            // Properties
            this.Property(t => t.MetadataType)
                .IsRequired()
                .HasMaxLength(1024);

            // MetadataValue must be present but has no length limit, while MetadataType above
            // stops at 1024 characters.
            this.Property(t => t.MetadataValue)
                .IsRequired();

            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("TransportResponseMetadata", "smd");
            this.Property(t => t.TransportResponseMetadataId).HasColumnName("TransportResponseMetadataId");
            // TransportResponseId backs the required relationship below, so every metadata row
            // must name an existing response before it can be saved.
            this.Property(t => t.TransportResponseId).HasColumnName("TransportResponseId");
            this.Property(t => t.MetadataType).HasColumnName("MetadataType");
            this.Property(t => t.MetadataValue).HasColumnName("MetadataValue");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasRequired(t => t.TransportResponse)
                .WithMany(t => t.TransportResponseMetadatas)
                .HasForeignKey(d => d.TransportResponseId);

        }
    }

}
