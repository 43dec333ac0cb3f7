/*
 * Tells Entity Framework how the ProviderLocationContact entity maps to the
 * nhsd.ProviderLocationContact table. It sets the key, required and length limits on the text
 * columns, and explicit column names. It also sets three required links: one to the owning
 * provider location and two to reference items for contact purpose and contact type. All of it
 * runs in the constructor, which Entity Framework applies once the map is added to a model
 * builder's configurations.
 */
namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    using HIPS.P2P.Common.Model;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;

    public class ProviderLocationContactMap : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<ProviderLocationContact>
    {
        public ProviderLocationContactMap()
        {
            // Primary Key
            this.HasKey(t => t.ProviderLocationContactId);

            // Properties
            this.Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(250);

            // UserCreated and UserModified are both required and capped at 256 characters, so a
            // contact saved without audit user names fails validation.
            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("ProviderLocationContact", "nhsd");
            // Each column name is pinned explicitly, so renaming a C# property keeps it bound to
            // the same database column.
            this.Property(t => t.ProviderLocationContactId).HasColumnName("ProviderLocationContactId");
            this.Property(t => t.ProviderLocationId).HasColumnName("ProviderLocationId");
            this.Property(t => t.ContactPurposeReferenceItemId).HasColumnName("ContactPurposeReferenceItemId");
            this.Property(t => t.ContactTypeReferenceItemId).HasColumnName("ContactTypeReferenceItemId");
            this.Property(t => t.Value).HasColumnName("Value");
            this.Property(t => t.Preference).HasColumnName("Preference");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasRequired(t => t.ProviderLocation)
                .WithMany(t => t.ProviderLocationContacts)
                .HasForeignKey(d => d.ProviderLocationId);
            // Purpose and type are both required links, so neither reference item id may be left
            // empty when the contact is saved.
            this.HasRequired(t => t.ContactPurpose)
                .WithMany(t => t.ProviderLocationContacts)
                .HasForeignKey(d => d.ContactPurposeReferenceItemId);
            // This link pairs with ProviderLocationContacts1 rather than ProviderLocationContacts,
            // so each of the two reference item foreign keys has its own inverse collection and
            // the two relationships stay distinct.
            this.HasRequired(t => t.ContactType)
                .WithMany(t => t.ProviderLocationContacts1)
                .HasForeignKey(d => d.ContactTypeReferenceItemId);

        }
    }
}
