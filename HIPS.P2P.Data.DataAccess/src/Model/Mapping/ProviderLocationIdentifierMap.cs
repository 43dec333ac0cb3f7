/*
 * Tells Entity Framework how the ProviderLocationIdentifier entity maps to the
 * nhsd.ProviderLocationIdentifier table. It sets the key, required and length limits on the text
 * columns, and explicit column names. It also sets three links: to the owning provider location,
 * to an identifier type and to an identifier status. Only the link to the status is optional. The
 * constructor holds all of the configuration.
 */
namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    using HIPS.P2P.Common.Model;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;

    public class ProviderLocationIdentifierMap : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<ProviderLocationIdentifier>
    {
        /// <summary>
        /// Value here is capped at 128 characters, against 250 for a contact value, so longer
        /// identifier strings fail validation before they reach the database.
        /// </summary>
        public ProviderLocationIdentifierMap()
        {
            // Primary Key
            this.HasKey(t => t.ProviderLocationIdentifierId);

            // Properties
            this.Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(128);

            // The audit user columns follow the same required, 256-character rule as in the
            // contact and location maps.
            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("ProviderLocationIdentifier", "nhsd");
            // Explicit column names keep the mapping fixed even if the entity's property names
            // change.
            this.Property(t => t.ProviderLocationIdentifierId).HasColumnName("ProviderLocationIdentifierId");
            this.Property(t => t.ProviderLocationId).HasColumnName("ProviderLocationId");
            // ProviderIdentifierStatusId backs the only optional relationship below, so an
            // identifier can exist with no status at all.
            this.Property(t => t.ProviderIdentifierStatusId).HasColumnName("ProviderIdentifierStatusId");
            this.Property(t => t.ProviderIdentifierTypeId).HasColumnName("ProviderIdentifierTypeId");
            this.Property(t => t.Value).HasColumnName("Value");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasOptional(t => t.ProviderIdentifierStatus)
                .WithMany(t => t.ProviderLocationIdentifiers)
                .HasForeignKey(d => d.ProviderIdentifierStatusId);
            // Type and location are required, so every identifier belongs to exactly one location
            // and carries exactly one identifier type.
            this.HasRequired(t => t.ProviderIdentifierType)
                .WithMany(t => t.ProviderLocationIdentifiers)
                .HasForeignKey(d => d.ProviderIdentifierTypeId);
            this.HasRequired(t => t.ProviderLocation)
                .WithMany(t => t.ProviderLocationIdentifiers)
                .HasForeignKey(d => d.ProviderLocationId);

        }
    }
}
