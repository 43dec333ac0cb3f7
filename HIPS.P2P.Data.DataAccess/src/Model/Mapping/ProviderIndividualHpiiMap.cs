/*
 * Maps the ProviderIndividualHpii entity to p2p.ProviderIndividualHpii, where each row holds one
 * identifier value for a provider individual as seen by one accessing organisation network. The
 * table is keyed on the pair of parent ids, so an individual can have one row per network but
 * never two in the same network. Names and AHPRA may be missing, while the identifier value and
 * the audit users are required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.Spatial;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProviderIndividualHpiiMap : EntityTypeConfiguration<ProviderIndividualHpii> 
    {
        /// <summary>
        /// ProviderIndividualHpii Map
        /// </summary>
        public ProviderIndividualHpiiMap()
        {
            // Primary Key
            HasKey(t => new { t.ProviderIndividualId, t.AccessingOrganisationNetworkId });

            // Properties
            Property(t => t.ProviderIndividualId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Neither key column is generated by the database; both are also foreign keys, so
            // callers must set them to existing parent ids before saving.
            Property(t => t.AccessingOrganisationNetworkId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(t => t.FamilyName).IsOptional().HasMaxLength(160);

            Property(t => t.GivenNames).IsOptional().HasMaxLength(160);

            Property(t => t.AHPRA).IsOptional().HasMaxLength(128);

            // Value is required and limited to 16 characters; a longer or null string is rejected
            // on save.
            Property(t => t.Value).IsRequired().HasMaxLength(16);

            Property(t => t.UserCreated).IsRequired().HasMaxLength(256);

            Property(t => t.UserModified).IsRequired().HasMaxLength(256);

            // Table & Column Mappings
            ToTable("ProviderIndividualHpii", "p2p");
            Property(t => t.ProviderIndividualId).HasColumnName("ProviderIndividualId");
            Property(t => t.AccessingOrganisationNetworkId).HasColumnName("AccessingOrganisationNetworkId");
            // ProviderIdentifierStatusId has no rule of its own; the optional relationship below
            // lets it be null.
            Property(t => t.ProviderIdentifierStatusId).HasColumnName("ProviderIdentifierStatusId");
            Property(t => t.FamilyName).HasColumnName("FamilyName");
            Property(t => t.GivenNames).HasColumnName("GivenNames");
            Property(t => t.AHPRA).HasColumnName("AHPRA");
            Property(t => t.Value).HasColumnName("Value");
            Property(t => t.DateLastValidated).HasColumnName("DateLastValidated");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasOptional(t => t.ProviderIdentifierStatus)
                .WithMany(t => t.ProviderIndividualHpiis)
                .HasForeignKey(d => d.ProviderIdentifierStatusId);
            // The two required relationships reuse the key columns as foreign keys, so a row
            // cannot exist without both its provider individual and its network.
            HasRequired(t => t.ProviderIndividual)
                .WithMany(t => t.ProviderIndividualHpiis)
                .HasForeignKey(d => d.ProviderIndividualId);
            HasRequired(t => t.AccessingOrganisationNetwork)
                .WithMany(t => t.ProviderIndividualHpiis)
                .HasForeignKey(d => d.AccessingOrganisationNetworkId);
        }
    }
}
