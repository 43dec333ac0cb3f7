/*
 * Maps AreaOfInterestGeographicalArea rows in neps.AreaOfInterestGeographicalArea, each tying one
 * area of interest to an optional state and an optional suburb. The area-of-interest link is
 * required. Both place links are optional, so a row may name a state, a suburb, both, or neither.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class AreaOfInterestGeographicalAreaMap : EntityTypeConfiguration<AreaOfInterestGeographicalArea>
    {
        public AreaOfInterestGeographicalAreaMap()
        {
            // Primary Key
            HasKey(t => t.AreaOfInterestGeographicalAreaId);

            // Properties
            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("AreaOfInterestGeographicalArea", "neps");
            Property(t => t.AreaOfInterestGeographicalAreaId).HasColumnName("AreaOfInterestGeographicalAreaId");
            Property(t => t.AreaOfInterestId).HasColumnName("AreaOfInterestId");
            // StateReferenceItemId and SuburbReferenceItemId back the optional relationships
            // below, so each must be a nullable key; a null value means no state or no suburb.
            Property(t => t.StateReferenceItemId).HasColumnName("StateReferenceItemId");
            Property(t => t.SuburbReferenceItemId).HasColumnName("SuburbReferenceItemId");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.AreaOfInterest)
                .WithMany(t => t.AreaOfInterestGeographicalAreas)
                .HasForeignKey(d => d.AreaOfInterestId);
            HasOptional(t => t.State)
                .WithMany(t => t.AreaOfInterestGeographicalAreas)
                .HasForeignKey(d => d.StateReferenceItemId);
            // Suburb points at its own inverse collection, AreaOfInterestGeographicalAreas1,
            // separate from the one State uses, so the two foreign keys remain two distinct
            // relationships.
            HasOptional(t => t.Suburb)
                .WithMany(t => t.AreaOfInterestGeographicalAreas1)
                .HasForeignKey(d => d.SuburbReferenceItemId);

        }
    }
}
