/*
 * Maps SealedMessageMetadata rows, which are type and value pairs attached to a sealed message,
 * onto smd.SealedMessageMetadata for Entity Framework 6. Each row needs a parent SealedMessage and
 * is reached back through that message's SealedMessageMetadatas collection.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;
namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
  public class SealedMessageMetadataMap : EntityTypeConfiguration<SealedMessageMetadata>
  {
    public SealedMessageMetadataMap()
        {
            // Primary Key
            this.HasKey(t => t.SealedMessageMetadataId);

            // Properties
            this.Property(t => t.MetadataType)
                .IsRequired()
                .HasMaxLength(1024);

            // MetadataValue has no length cap, unlike MetadataType's 1024 characters, but it still
            // cannot be null.
            this.Property(t => t.MetadataValue)
                .IsRequired();

            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("SealedMessageMetadata", "smd");
            this.Property(t => t.SealedMessageMetadataId).HasColumnName("SealedMessageMetadataId");
            // SealedMessageId backs the required relationship below, so it must match an existing
            // sealed message when the row is saved.
            this.Property(t => t.SealedMessageId).HasColumnName("SealedMessageId");
            this.Property(t => t.MetadataType).HasColumnName("MetadataType");
            this.Property(t => t.MetadataValue).HasColumnName("MetadataValue");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasRequired(t => t.SealedMessage)
                .WithMany(t => t.SealedMessageMetadatas)
                .HasForeignKey(d => d.SealedMessageId);

        }
    }

}
