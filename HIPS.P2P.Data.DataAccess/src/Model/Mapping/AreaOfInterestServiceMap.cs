/*
 * Maps AreaOfInterestService as a link table in neps.AreaOfInterestService, joining one area of
 * interest to one service reference item. The two foreign keys together form the primary key. As a
 * result, each pairing can exist only once, and the caller, not the database, must set both ids.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class AreaOfInterestServiceMap : EntityTypeConfiguration<AreaOfInterestService>
    {
        public AreaOfInterestServiceMap()
        {
            // Primary Key
            this.HasKey(t => new { t.AreaOfInterestId, t.ServiceReferenceItemId });

            // Properties
            this.Property(t => t.AreaOfInterestId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // DatabaseGeneratedOption.None on both key parts stops Entity Framework from expecting
            // the database to generate them; their values come from the related area of interest
            // and service rows.
            this.Property(t => t.ServiceReferenceItemId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("AreaOfInterestService", "neps");
            this.Property(t => t.AreaOfInterestId).HasColumnName("AreaOfInterestId");
            this.Property(t => t.ServiceReferenceItemId).HasColumnName("ServiceReferenceItemId");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasRequired(t => t.AreaOfInterest)
                .WithMany(t => t.AreaOfInterestServices)
                .HasForeignKey(d => d.AreaOfInterestId);
            // Service's AreaOfInterestServices collection lists every area of interest linked to
            // that service reference item through this table.
            this.HasRequired(t => t.Service)
                .WithMany(t => t.AreaOfInterestServices)
                .HasForeignKey(d => d.ServiceReferenceItemId);

        }
    }
}
