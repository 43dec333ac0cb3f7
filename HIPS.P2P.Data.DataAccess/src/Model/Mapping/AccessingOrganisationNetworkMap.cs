/*
 * Maps AccessingOrganisationNetwork onto p2p.AccessingOrganisationNetwork, setting its key, its
 * required text columns and lengths, and its column names. It declares no relationships itself:
 * the link to organisations is configured from the organisation side, which also fills the
 * AccessingOrganisations collection.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class AccessingOrganisationNetworkMap : EntityTypeConfiguration<AccessingOrganisationNetwork>
    {
        public AccessingOrganisationNetworkMap()
        {
            // Primary Key
            HasKey(t => t.AccessingOrganisationNetworkId);

            // Properties
            Property(t => t.SeedHpio)
                .IsRequired()
                .HasMaxLength(16);

            // SeedName allows 256 characters, more than the 100 allowed for an organisation's
            // Name, so a long seed name may not fit if it is copied into an organisation.
            Property(t => t.SeedName)
                .IsRequired()
                .HasMaxLength(256);

            // The audit user columns are required and capped at 256 characters, matching the other
            // tables in this model.
            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("AccessingOrganisationNetwork", "p2p");
            Property(t => t.AccessingOrganisationNetworkId).HasColumnName("AccessingOrganisationNetworkId");
            Property(t => t.SeedHpio).HasColumnName("SeedHpio");
            Property(t => t.SeedName).HasColumnName("SeedName");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");
        }
    }
}
