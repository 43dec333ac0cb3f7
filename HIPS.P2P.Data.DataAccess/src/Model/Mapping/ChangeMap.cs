/*
 * Configures how Entity Framework 6 maps the Change entity to the p2p.Change table, once an
 * instance is added to a model builder's configurations. It sets the key, limits the audit user
 * columns, names a column for each scalar property, and declares five foreign keys: four optional
 * links to provider records and one required change type.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;
namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
  public class ChangeMap : EntityTypeConfiguration<Change>
  {
    public ChangeMap()
        {
            // Primary Key
            this.HasKey(t => t.ChangeId);

            // Properties
            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            // Both audit user columns are NOT NULL with a 256 character limit, so a 300 character
            // user name fails when the change is saved.
            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("Change", "p2p");
            this.Property(t => t.ChangeId).HasColumnName("ChangeId");
            this.Property(t => t.ChangeTypeId).HasColumnName("ChangeTypeId");
            this.Property(t => t.ProviderOrganisationId).HasColumnName("ProviderOrganisationId");
            this.Property(t => t.ProviderLocationId).HasColumnName("ProviderLocationId");
            this.Property(t => t.ProviderLinkId).HasColumnName("ProviderLinkId");
            this.Property(t => t.ProviderIndividualId).HasColumnName("ProviderIndividualId");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasOptional(t => t.ProviderIndividual)
                .WithMany(t => t.Changes)
                .HasForeignKey(d => d.ProviderIndividualId);
            // Optional relationships need a nullable key property, so a null ProviderLinkId leaves
            // the change with no link; each inverse Changes collection gathers the changes that
            // point at that record.
            this.HasOptional(t => t.ProviderLink)
                .WithMany(t => t.Changes)
                .HasForeignKey(d => d.ProviderLinkId);
            this.HasOptional(t => t.ProviderLocation)
                .WithMany(t => t.Changes)
                .HasForeignKey(d => d.ProviderLocationId);
            this.HasOptional(t => t.ProviderOrganisation)
                .WithMany(t => t.Changes)
                .HasForeignKey(d => d.ProviderOrganisationId);
            // ChangeTypeId is the only required key here, so every change must name an existing
            // change type before it can be saved.
            this.HasRequired(t => t.ChangeType)
                .WithMany(t => t.Changes)
                .HasForeignKey(d => d.ChangeTypeId);

        }
    }

}
