/*
 * Maps the ProviderIndividualContact entity to nhsd.ProviderIndividualContact. Each row is a
 * contact value for one provider individual, classified by a contact type and a contact purpose.
 * All three links are required, so every row carries three non-null foreign keys.
 */
using HIPS.P2P.Common.Model;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProviderIndividualContactMap : EntityTypeConfiguration<ProviderIndividualContact>
    {
        public ProviderIndividualContactMap()
        {
            // Primary Key
            this.HasKey(t => t.ProviderIndividualContactId);

            // Properties
            this.Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(250);

            // The audit user names are required and capped at 256 characters. Value above is
            // capped at 250, so a 251-character Value breaks its limit.
            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("ProviderIndividualContact", "nhsd");
            this.Property(t => t.ProviderIndividualContactId).HasColumnName("ProviderIndividualContactId");
            this.Property(t => t.ProviderIndividualId).HasColumnName("ProviderIndividualId");
            this.Property(t => t.ContactTypeReferenceItemId).HasColumnName("ContactTypeReferenceItemId");
            this.Property(t => t.ContactPurposeReferenceItemId).HasColumnName("ContactPurposeReferenceItemId");
            this.Property(t => t.Value).HasColumnName("Value");
            // Preference gets a column name but no other configuration, so whether it may be null
            // follows from its CLR type.
            this.Property(t => t.Preference).HasColumnName("Preference");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasRequired(t => t.ProviderIndividual)
                .WithMany(t => t.ProviderIndividualContacts)
                .HasForeignKey(d => d.ProviderIndividualId);
            this.HasRequired(t => t.ContactPurpose)
                .WithMany(t => t.ProviderIndividualContacts)
                .HasForeignKey(d => d.ContactPurposeReferenceItemId);
            // ContactPurpose and ContactType each name their own inverse collection,
            // ProviderIndividualContacts and ProviderIndividualContacts1. This keeps the two
            // foreign keys as separate relationships instead of being merged into one.
            this.HasRequired(t => t.ContactType)
                .WithMany(t => t.ProviderIndividualContacts1)
                .HasForeignKey(d => d.ContactTypeReferenceItemId);

        }
    }
}
