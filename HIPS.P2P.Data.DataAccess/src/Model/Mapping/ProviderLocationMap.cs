/*
 * Tells Entity Framework how the ProviderLocation entity maps to the nhsd.ProviderLocation table.
 * It sets the key, length limits, explicit column names and a required link to the owning provider
 * organisation. The location's contact and identifier collections are wired from the contact and
 * identifier maps, not here.
 */
namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    using HIPS.P2P.Common.Model;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;

    public class ProviderLocationMap : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<ProviderLocation>
    {
        public ProviderLocationMap()
        {
            // Primary Key
            this.HasKey(t => t.ProviderLocationId);

            // Properties
            this.Property(t => t.Name)
                .HasMaxLength(256);

            // Name and Description carry only a 256-character limit, without IsRequired, so this
            // map does not force them to be non-null.
            this.Property(t => t.Description)
                .HasMaxLength(256);

            // The audit user columns are required and capped at 256 characters, so a location
            // saved without them fails validation.
            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("ProviderLocation", "nhsd");
            // Column names are pinned one by one, so a property rename in the model does not move
            // the mapping to a new column.
            this.Property(t => t.ProviderLocationId).HasColumnName("ProviderLocationId");
            this.Property(t => t.ProviderOrganisationId).HasColumnName("ProviderOrganisationId");
            this.Property(t => t.Name).HasColumnName("Name");
            this.Property(t => t.Description).HasColumnName("Description");
            this.Property(t => t.LocationActiveEnd).HasColumnName("LocationActiveEnd");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasRequired(t => t.ProviderOrganisation)
                .WithMany(t => t.ProviderLocations)
                .HasForeignKey(d => d.ProviderOrganisationId);

        }
    }
}
