/*
 * Maps the SealedMessage entity onto smd.SealedMessage for Entity Framework 6, once an instance is
 * added to a model builder's configurations. It sets the key, the string limits, a column for each
 * scalar property and four foreign keys. One of these is optional and three are required, tying
 * each message to a direction, a status, a payload and, when present, an interaction record.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;
namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
  public class SealedMessageMap : EntityTypeConfiguration<SealedMessage>
  {
    public SealedMessageMap()
        {
            // Primary Key
            this.HasKey(t => t.SealedMessageId);

            // Properties
            this.Property(t => t.DigestValue)
                .HasMaxLength(64);

            // InvocationIdentifier is NOT NULL and capped at 1024 characters, while DigestValue
            // above may be null and holds at most 64.
            this.Property(t => t.InvocationIdentifier)
                .IsRequired()
                .HasMaxLength(1024);

            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("SealedMessage", "smd");
            this.Property(t => t.SealedMessageId).HasColumnName("SealedMessageId");
            this.Property(t => t.MessageDirectionId).HasColumnName("MessageDirectionId");
            this.Property(t => t.MessageStatusId).HasColumnName("MessageStatusId");
            this.Property(t => t.MessagePayloadId).HasColumnName("MessagePayloadId");
            this.Property(t => t.InteractionRecordId).HasColumnName("InteractionRecordId");
            // RetryCount, CreationTime and ExpiryTime get no extra facets, so their nullability
            // follows their CLR property types.
            this.Property(t => t.RetryCount).HasColumnName("RetryCount");
            this.Property(t => t.DigestValue).HasColumnName("DigestValue");
            this.Property(t => t.CreationTime).HasColumnName("CreationTime");
            this.Property(t => t.ExpiryTime).HasColumnName("ExpiryTime");
            this.Property(t => t.InvocationIdentifier).HasColumnName("InvocationIdentifier");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasOptional(t => t.InteractionRecord)
                .WithMany(t => t.SealedMessages)
                .HasForeignKey(d => d.InteractionRecordId);
            // The optional relationship above allows a null InteractionRecordId. The three
            // required ones from here on mean a message cannot be saved without valid direction,
            // status and payload keys.
            this.HasRequired(t => t.MessageDirection)
                .WithMany(t => t.SealedMessages)
                .HasForeignKey(d => d.MessageDirectionId);
            this.HasRequired(t => t.MessagePayload)
                .WithMany(t => t.SealedMessages)
                .HasForeignKey(d => d.MessagePayloadId);
            this.HasRequired(t => t.MessageStatus)
                .WithMany(t => t.SealedMessages)
                .HasForeignKey(d => d.MessageStatusId);

        }
    }

}
