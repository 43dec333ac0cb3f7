/*
 * Maps the ProviderOrganisationIdentifier entity to nhsd.ProviderOrganisationIdentifier. Each row
 * holds one identifier value for a provider organisation, typed by a ProviderIdentifierType and
 * optionally given a status. Its type link is the other end of the ProviderOrganisationIdentifiers
 * collection used in the ProviderIdentifierType mapping.
 */
using HIPS.P2P.Common.Model;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProviderOrganisationIdentifierMap : EntityTypeConfiguration<ProviderOrganisationIdentifier>
    {
        public ProviderOrganisationIdentifierMap()
        {
            // Primary Key
            this.HasKey(t => t.ProviderOrganisationIdentifierId);

            // Properties
            this.Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(128);

            // Value, UserCreated and UserModified are all required. Value allows up to 128
            // characters, so a 129-character identifier breaks its limit.
            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("ProviderOrganisationIdentifier", "nhsd");
            // Names match the properties one for one, so the columns stay fixed if a property is
            // renamed.
            this.Property(t => t.ProviderOrganisationIdentifierId).HasColumnName("ProviderOrganisationIdentifierId");
            this.Property(t => t.ProviderOrganisationId).HasColumnName("ProviderOrganisationId");
            this.Property(t => t.ProviderIdentifierStatusId).HasColumnName("ProviderIdentifierStatusId");
            this.Property(t => t.ProviderIdentifierTypeId).HasColumnName("ProviderIdentifierTypeId");
            this.Property(t => t.Value).HasColumnName("Value");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasOptional(t => t.ProviderIdentifierStatus)
                .WithMany(t => t.ProviderOrganisationIdentifiers)
                .HasForeignKey(d => d.ProviderIdentifierStatusId);
            // The status link is optional, so ProviderIdentifierStatusId may be null. The type and
            // organisation links are required, so both of their keys must be set.
            this.HasRequired(t => t.ProviderIdentifierType)
                .WithMany(t => t.ProviderOrganisationIdentifiers)
                .HasForeignKey(d => d.ProviderIdentifierTypeId);
            this.HasRequired(t => t.ProviderOrganisation)
                .WithMany(t => t.ProviderOrganisationIdentifiers)
                .HasForeignKey(d => d.ProviderOrganisationId);

        }
    }
}
