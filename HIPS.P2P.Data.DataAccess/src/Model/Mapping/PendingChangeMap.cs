/*
 * Tells Entity Framework how the PendingChange entity is stored in the neps.PendingChange table.
 * It sets the key and marks the string columns as NOT NULL with their lengths. It names every
 * column explicitly and declares three required foreign keys: to Subscription, ChangeType and
 * ProviderIdentifierType. All of this is set in the constructor, so the mapping applies once an
 * instance is added to a DbModelBuilder's configurations.
 */
using HIPS.P2P.Common.Model;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class PendingChangeMap : EntityTypeConfiguration<PendingChange>
    {
        public PendingChangeMap()
        {
            // Primary Key
            HasKey(t => t.PendingChangeId);

            // Properties
            Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(128);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("PendingChange", "neps");
            // Each column name equals its property name, so renaming a property in code still
            // binds it to the same column.
            Property(t => t.PendingChangeId).HasColumnName("PendingChangeId");
            Property(t => t.NepsSubscriptionId).HasColumnName("NepsSubscriptionId");
            Property(t => t.ChangeTypeId).HasColumnName("ChangeTypeId");
            Property(t => t.ProviderIdentifierTypeId).HasColumnName("ProviderIdentifierTypeId");
            Property(t => t.Value).HasColumnName("Value");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.Subscription)
                .WithMany(t => t.PendingChanges)
                .HasForeignKey(d => d.NepsSubscriptionId);
            // Each HasRequired makes its foreign key column NOT NULL, so every PendingChange must
            // point at an existing Subscription, ChangeType and ProviderIdentifierType row. The
            // WithMany side exposes the PendingChanges collection on each of those entities.
            HasRequired(t => t.ChangeType)
                .WithMany(t => t.PendingChanges)
                .HasForeignKey(d => d.ChangeTypeId);
            HasRequired(t => t.ProviderIdentifierType)
                .WithMany(t => t.PendingChanges)
                .HasForeignKey(d => d.ProviderIdentifierTypeId);

        }
    }
}
