/*
 * Maps the ProviderIndividualAlias entity to nhsd.ProviderIndividualAlias through a class named
 * ProviderIndividualNameMap. Each alias must belong to one ProviderIndividual and carry a
 * KnownAsType. Both parents list their aliases in a collection called ProviderIndividualNames, so
 * navigation names differ from the entity name.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProviderIndividualNameMap : EntityTypeConfiguration<ProviderIndividualAlias>
    {
        public ProviderIndividualNameMap()
        {
            // Primary Key
            HasKey(t => t.ProviderIndividualAliasId);

            // Properties
            Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(160);

            // These are the same 256-character audit user columns as in the other maps in this
            // namespace, and both are needed even on the first insert.
            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("ProviderIndividualAlias", "nhsd");
            Property(t => t.ProviderIndividualAliasId).HasColumnName("ProviderIndividualAliasId");
            Property(t => t.ProviderIndividualId).HasColumnName("ProviderIndividualId");
            Property(t => t.KnownAsTypeReferenceItemId).HasColumnName("KnownAsTypeReferenceItemId");
            Property(t => t.Value).HasColumnName("Value");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.ProviderIndividual)
                .WithMany(t => t.ProviderIndividualNames)
                .HasForeignKey(d => d.ProviderIndividualId);

            // This link is required, so KnownAsTypeReferenceItemId is non-nullable and every alias
            // row names a type. The type is a separate related entity, not a text column on the
            // alias.
            HasRequired(t => t.KnownAsType)
                .WithMany(t => t.ProviderIndividualNames)
                .HasForeignKey(d => d.KnownAsTypeReferenceItemId);
        }
    }
}
