/*
 * Configures Entity Framework storage of ProviderOrganisationHpio rows in the p2p schema, keyed by
 * a pair: a provider organisation and an accessing organisation network. Both key parts are also
 * the foreign keys of required links, so each row belongs to one organisation and one network, and
 * each pair can appear only once. The HPI-O Value is required, while legal name, ABN, ACN and
 * identifier status are optional.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    /// <summary>
    /// One row per provider organisation per accessing organisation network, held in the p2p
    /// schema rather than nhsd.
    /// </summary>
    public class ProviderOrganisationHpioMap : EntityTypeConfiguration<ProviderOrganisationHpio>
    {
        /// <summary>
        /// ProviderOrganisationHpio Map
        /// </summary>
        public ProviderOrganisationHpioMap()
        {
            // Primary Key
            HasKey(t => new { t.ProviderOrganisationId, t.AccessingOrganisationNetworkId });

            // Properties
            Property(t => t.ProviderOrganisationId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Neither key part is database generated; both come from the parent rows.
            Property(t => t.AccessingOrganisationNetworkId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Value holds up to 16 characters, the width also used for AccessingHpio in LogEntry
            // and Ihi in MessagePayload.
            Property(t => t.Value).IsRequired().HasMaxLength(16);

            // IsOptional is stated outright, and fluent settings take precedence over data
            // annotations, so these columns accept null.
            Property(t => t.LegalName).IsOptional().HasMaxLength(255);

            // ABN and ACN are free text of up to 128 characters, and nothing here checks their
            // format.
            Property(t => t.ABN).IsOptional().HasMaxLength(128);

            Property(t => t.ACN).IsOptional().HasMaxLength(128);

            Property(t => t.UserCreated).IsRequired().HasMaxLength(256);

            Property(t => t.UserModified).IsRequired().HasMaxLength(256);

            // Table & Column Mappings
            ToTable("ProviderOrganisationHpio", "p2p");
            // When the entity is looked up by key, for example with Find, the values go in the
            // order the anonymous type in HasKey lists them: ProviderOrganisationId first, then
            // AccessingOrganisationNetworkId.
            Property(t => t.ProviderOrganisationId).HasColumnName("ProviderOrganisationId");
            Property(t => t.AccessingOrganisationNetworkId).HasColumnName("AccessingOrganisationNetworkId");
            // ProviderIdentifierStatusId backs the optional status link, so a row may have no
            // status.
            Property(t => t.ProviderIdentifierStatusId).HasColumnName("ProviderIdentifierStatusId");
            Property(t => t.Value).HasColumnName("Value");
            Property(t => t.LegalName).HasColumnName("LegalName");
            Property(t => t.ABN).HasColumnName("ABN");
            Property(t => t.ACN).HasColumnName("ACN");
            // DateLastValidated only gets a column name; nothing in this mapping sets or checks
            // it.
            Property(t => t.DateLastValidated).HasColumnName("DateLastValidated");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasOptional(t => t.ProviderIdentifierStatus)
                .WithMany(t => t.ProviderOrganisationHpios)
                .HasForeignKey(d => d.ProviderIdentifierStatusId);
            // Both required links reuse the key columns. Entity Framework does not allow the key
            // values of a tracked entity to change, so set both ids before the first save.
            HasRequired(t => t.ProviderOrganisation)
                .WithMany(t => t.ProviderOrganisationHpios)
                .HasForeignKey(d => d.ProviderOrganisationId);
            HasRequired(t => t.AccessingOrganisationNetwork)
                .WithMany(t => t.ProviderOrganisationHpios)
                .HasForeignKey(d => d.AccessingOrganisationNetworkId);
        }
    }
}
