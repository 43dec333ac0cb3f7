/*
 * Maps Subscription to neps.Subscription. The key is assigned by the application, and
 * SubscriptionSystemIdentifier is required at up to 64 characters. The update frequency is split
 * into separate day, hour and minute columns, and each Subscription has a required link to one
 * AccessingOrganisation, which in turn holds many Subscriptions. The PendingChange and
 * SubscriptionMember maps point their NepsSubscriptionId foreign keys back at this key.
 */
using HIPS.P2P.Common.Model;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class SubscriptionMap : EntityTypeConfiguration<Subscription>
    {
        public SubscriptionMap()
        {
            // Primary Key
            HasKey(t => t.NepsSubscriptionId);

            // Properties
            Property(t => t.NepsSubscriptionId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(t => t.SubscriptionSystemIdentifier)
                .IsRequired()
                .HasMaxLength(64);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("Subscription", "neps");
            Property(t => t.NepsSubscriptionId).HasColumnName("NepsSubscriptionId");
            Property(t => t.AccessingOrganisationId).HasColumnName("AccessingOrganisationId");
            Property(t => t.LastSynchronisationCompleted).HasColumnName("LastSynchronisationCompleted");
            Property(t => t.UpdateFrequencyInDays).HasColumnName("UpdateFrequencyInDays");
            Property(t => t.UpdateFrequencyInHours).HasColumnName("UpdateFrequencyInHours");
            Property(t => t.UpdateFrequencyInMinutes).HasColumnName("UpdateFrequencyInMinutes");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.AccessingOrganisation)
                .WithMany(t => t.Subscriptions)
                .HasForeignKey(d => d.AccessingOrganisationId);

        }
    }
}
