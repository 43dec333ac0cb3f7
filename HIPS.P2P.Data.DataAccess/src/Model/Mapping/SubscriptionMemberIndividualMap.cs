/*
 * Maps SubscriptionMemberIndividual to neps.SubscriptionMemberIndividual, a join table that links
 * a Subscription to the ProviderIndividuals it covers.
 */
using HIPS.P2P.Common.Model;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class SubscriptionMemberIndividualMap : EntityTypeConfiguration<SubscriptionMemberIndividual>
    {
        public SubscriptionMemberIndividualMap()
        {
            // Primary Key
            HasKey(t => new { t.NepsSubscriptionId, t.ProviderIndividualId });

            // Properties
            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("SubscriptionMemberIndividual", "neps");
            Property(t => t.NepsSubscriptionId).HasColumnName("NepsSubscriptionId");
            Property(t => t.ProviderIndividualId).HasColumnName("ProviderIndividualId");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.Subscription)
                .WithMany(t => t.SubscriptionMemberIndividuals)
                .HasForeignKey(d => d.NepsSubscriptionId);
            HasRequired(t => t.ProviderIndividual)
                .WithMany(t => t.SubscriptionMemberIndividuals)
                .HasForeignKey(d => d.ProviderIndividualId);

        }
    }
}
