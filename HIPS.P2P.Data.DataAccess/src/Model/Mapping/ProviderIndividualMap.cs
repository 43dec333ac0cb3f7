/*
 * Maps ProviderIndividual to nhsd.ProviderIndividualWithFullName for reads. Inserts, updates and
 * deletes go to three nhsd stored procedures instead of SQL generated against that table. Name
 * parts, audit fields and two optional lookups, status and sex, are configured here. Identifiers
 * and aliases point back to this entity from their own maps, through ProviderIndividualIdentifiers
 * and ProviderIndividualNames.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProviderIndividualMap : EntityTypeConfiguration<ProviderIndividual>
    {
        public ProviderIndividualMap()
        {
            // Primary Key
            HasKey(t => t.ProviderIndividualId);

            // Properties
            Property(t => t.FullName)
                .IsOptional()
                .HasMaxLength(255);

            // FamilyName is the only required name part. FullName is explicitly optional, and
            // GivenName, MiddleName and Title have no IsRequired call, so they follow the string
            // convention and accept null.
            Property(t => t.FamilyName)
                .IsRequired()
                .HasMaxLength(80);

            Property(t => t.GivenName)
                .HasMaxLength(80);

            Property(t => t.MiddleName)
                .HasMaxLength(80);

            Property(t => t.Title)
                .HasMaxLength(80);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("ProviderIndividualWithFullName", "nhsd");
            Property(t => t.ProviderIndividualId).HasColumnName("ProviderIndividualId");
            Property(t => t.ProviderStatusId).HasColumnName("ProviderStatusId");
            Property(t => t.SexReferenceItemId).HasColumnName("SexReferenceItemId");
            Property(t => t.DateOfBirth).HasColumnName("DateOfBirth");
            Property(t => t.IsInSubscription).HasColumnName("IsInSubscription");
            Property(t => t.FullName).HasColumnName("FullName");
            Property(t => t.FamilyName).HasColumnName("FamilyName");
            Property(t => t.GivenName).HasColumnName("GivenName");
            Property(t => t.MiddleName).HasColumnName("MiddleName");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasOptional(t => t.ProviderStatus)
                .WithMany(t => t.ProviderIndividuals)
                .HasForeignKey(d => d.ProviderStatusId);

            // This link is optional, so SexReferenceItemId must be nullable, and an individual
            // with no recorded sex is stored with null there.
            HasOptional(t => t.Sex)
                .WithMany(t => t.ProviderIndividuals)
                .HasForeignKey(d => d.SexReferenceItemId);

            // Stored Procedures

            MapToStoredProcedures(s =>
            {
                s.Delete(d => d.HasName("ProviderIndividual_Delete", "nhsd"));
                // Entity Framework expects the insert procedure to return any store-generated
                // values, such as a database-assigned key, so it can read them back into the saved
                // entity. Changing the key's generation therefore changes what this procedure must
                // return.
                s.Insert(i => i.HasName("ProviderIndividual_Insert", "nhsd"));
                s.Update(u => u.HasName("ProviderIndividual_Update", "nhsd"));
            });
        }
    }
}
