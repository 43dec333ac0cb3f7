/*
 * Maps SubscriptionMemberOrganisation to neps.SubscriptionMemberOrganisation, a join table that
 * links a Subscription to the ProviderOrganisations it covers.
 */
using HIPS.P2P.Common.Model;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class SubscriptionMemberOrganisationMap : EntityTypeConfiguration<SubscriptionMemberOrganisation>
    {
        public SubscriptionMemberOrganisationMap()
        {
            // Primary Key
            HasKey(t => new { t.NepsSubscriptionId, t.ProviderOrganisationId });

            // Properties
            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("SubscriptionMemberOrganisation", "neps");
            Property(t => t.NepsSubscriptionId).HasColumnName("NepsSubscriptionId");
            Property(t => t.ProviderOrganisationId).HasColumnName("ProviderOrganisationId");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.Subscription)
                .WithMany(t => t.SubscriptionMemberOrganisations)
                .HasForeignKey(d => d.NepsSubscriptionId);
            HasRequired(t => t.ProviderOrganisation)
                .WithMany(t => t.SubscriptionMemberOrganisations)
                .HasForeignKey(d => d.ProviderOrganisationId);

        }
    }
}
