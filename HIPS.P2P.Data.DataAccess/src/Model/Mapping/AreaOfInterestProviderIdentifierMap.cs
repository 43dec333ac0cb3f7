/*
 * Maps AreaOfInterestProviderIdentifier rows in neps.AreaOfInterestProviderIdentifier, each
 * holding one required identifier value of a given type for one area of interest. Both links are
 * required, so a row needs an area of interest and a provider identifier type before it can be
 * saved.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class AreaOfInterestProviderIdentifierMap : EntityTypeConfiguration<AreaOfInterestProviderIdentifier>
    {
        public AreaOfInterestProviderIdentifierMap()
        {
            // Primary Key
            HasKey(t => t.AreaOfInterestProviderIdentifierId);

            // Properties
            Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(128);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("AreaOfInterestProviderIdentifier", "neps");
            Property(t => t.AreaOfInterestProviderIdentifierId).HasColumnName("AreaOfInterestProviderIdentifierId");
            Property(t => t.AreaOfInterestId).HasColumnName("AreaOfInterestId");
            // ProviderIdentifierTypeId and AreaOfInterestId are the foreign keys of the two
            // required relationships below, so neither may be null.
            Property(t => t.ProviderIdentifierTypeId).HasColumnName("ProviderIdentifierTypeId");
            Property(t => t.Value).HasColumnName("Value");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.AreaOfInterest)
                .WithMany(t => t.AreaOfInterestProviderIdentifiers)
                .HasForeignKey(d => d.AreaOfInterestId);
            // ProviderIdentifierType's AreaOfInterestProviderIdentifiers collection lists every
            // identifier of that type, across all areas of interest.
            HasRequired(t => t.ProviderIdentifierType)
                .WithMany(t => t.AreaOfInterestProviderIdentifiers)
                .HasForeignKey(d => d.ProviderIdentifierTypeId);

        }
    }
}
