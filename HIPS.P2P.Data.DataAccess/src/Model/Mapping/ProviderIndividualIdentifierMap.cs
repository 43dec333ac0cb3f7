/*
 * Tells Entity Framework how ProviderIndividualIdentifier rows are stored in
 * nhsd.ProviderIndividualIdentifier: the key, column names and sizes, and three foreign-key links.
 * Each link names the inverse collection ProviderIndividualIdentifiers on the other entity, so
 * both ends of an association share one foreign key. Of the three links only the status may be
 * absent. The type and the owning individual must always be present.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProviderIndividualIdentifierMap : EntityTypeConfiguration<ProviderIndividualIdentifier>
    {
        public ProviderIndividualIdentifierMap()
        {
            // Primary Key
            HasKey(t => t.ProviderIndividualIdentifierId);

            // Properties
            Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(128);

            // UserCreated and UserModified are NOT NULL, so both must be filled before the first
            // save, not only when a row is later edited.
            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("ProviderIndividualIdentifier", "nhsd");
            // Each column name here matches its property name, so these calls spell out the
            // mapping rather than change it.
            Property(t => t.ProviderIndividualIdentifierId).HasColumnName("ProviderIndividualIdentifierId");
            Property(t => t.ProviderIndividualId).HasColumnName("ProviderIndividualId");
            Property(t => t.ProviderIdentifierStatusId).HasColumnName("ProviderIdentifierStatusId");
            Property(t => t.ProviderIdentifierTypeId).HasColumnName("ProviderIdentifierTypeId");
            Property(t => t.Value).HasColumnName("Value");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasOptional(t => t.ProviderIdentifierStatus)
                .WithMany(t => t.ProviderIndividualIdentifiers)
                .HasForeignKey(d => d.ProviderIdentifierStatusId);

            // Because this link is required, ProviderIdentifierTypeId is non-nullable.
            // ProviderIdentifierStatusId is on an optional link above and must be nullable, so an
            // identifier can exist without a status.
            HasRequired(t => t.ProviderIdentifierType)
                .WithMany(t => t.ProviderIndividualIdentifiers)
                .HasForeignKey(d => d.ProviderIdentifierTypeId);

            HasRequired(t => t.ProviderIndividual)
                .WithMany(t => t.ProviderIndividualIdentifiers)
                .HasForeignKey(d => d.ProviderIndividualId);
        }
    }
}
