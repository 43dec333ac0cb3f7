/*
 * Maps AreaOfInterest to neps.AreaOfInterest, with a required code and description and a required
 * link to its subscription through NepsSubscriptionId. Geographical areas, provider identifiers
 * and services each point back to it from their own mappings, and those mappings fill its
 * collections.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class AreaOfInterestMap : EntityTypeConfiguration<AreaOfInterest>
    {
        public AreaOfInterestMap()
        {
            // Primary Key
            HasKey(t => t.AreaOfInterestId);

            // Properties
            Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(64);

            // Code allows 64 characters and Description 256; because both are required, neither
            // can be null when saved.
            Property(t => t.Description)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("AreaOfInterest", "neps");
            Property(t => t.AreaOfInterestId).HasColumnName("AreaOfInterestId");
            // NepsSubscriptionId is the foreign key for the required Subscription relationship
            // below. One subscription owns many areas of interest through its AreaOfInterests
            // collection.
            Property(t => t.NepsSubscriptionId).HasColumnName("NepsSubscriptionId");
            Property(t => t.Code).HasColumnName("Code");
            Property(t => t.Description).HasColumnName("Description");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.Subscription)
                .WithMany(t => t.AreaOfInterests)
                .HasForeignKey(d => d.NepsSubscriptionId);

        }
    }
}
