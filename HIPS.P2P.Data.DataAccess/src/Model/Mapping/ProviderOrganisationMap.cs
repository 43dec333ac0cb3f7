/*
 * Maps the ProviderOrganisation entity to nhsd.ProviderOrganisation, setting its key, string
 * limits, column names and one optional link to a provider status. Other tables point here through
 * their own mappings, such as the required organisation key in ProviderOrganisationIdentifier.
 */
using HIPS.P2P.Common.Model;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProviderOrganisationMap : EntityTypeConfiguration<ProviderOrganisation>
    {
        public ProviderOrganisationMap()
        {
            // Primary Key
            this.HasKey(t => t.ProviderOrganisationId);

            // Properties
            this.Property(t => t.OrganisationDescription)
                .HasMaxLength(200);

            // OrganisationDescription and LegalName are optional text capped at 200 and 255
            // characters. Only the audit user names are required.
            this.Property(t => t.LegalName)
                .HasMaxLength(255);

            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("ProviderOrganisation", "nhsd");
            this.Property(t => t.ProviderOrganisationId).HasColumnName("ProviderOrganisationId");
            this.Property(t => t.ProviderStatusId).HasColumnName("ProviderStatusId");
            this.Property(t => t.OrganisationDescription).HasColumnName("OrganisationDescription");
            this.Property(t => t.LegalName).HasColumnName("LegalName");
            // IsInSubscription and the date columns get names only, so their nullability comes
            // from their CLR types. The status link configured below is optional, so
            // ProviderStatusId may be null.
            this.Property(t => t.IsInSubscription).HasColumnName("IsInSubscription");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasOptional(t => t.ProviderStatus)
                .WithMany(t => t.ProviderOrganisations)
                .HasForeignKey(d => d.ProviderStatusId);

        }
    }
}
