/*
 * Maps the ProviderLocationAddress entity to nhsd.ProviderLocationAddress. An address belongs to
 * one provider location and has a required contact purpose. Every other part is optional, whether
 * structured (flat, level, lot, street, postal delivery) or free text in UnstructuredAddressLine.
 * Each coded part, such as flat type, street type, suburb or state, is stored as a nullable
 * foreign key to a lookup. Text columns have size limits, and only the audit users are required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.Spatial;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProviderLocationAddressMap : EntityTypeConfiguration<ProviderLocationAddress> 
    {
        /// <summary>
        /// ProviderLocationAddress Map
        /// </summary>
        public ProviderLocationAddressMap()
        {
            // Primary Key
            HasKey(t => t.ProviderLocationAddressId);

            // Properties
            Property(t => t.UnstructuredAddressLine).HasMaxLength(120);

            // String properties not marked IsRequired stay nullable, so these parts may all be
            // null; only their length is bounded, so a 33-character street name fails validation.
            Property(t => t.AddressSiteName).HasMaxLength(32);

            Property(t => t.FlatNumber).HasMaxLength(32);

            Property(t => t.LevelNumber).HasMaxLength(32);

            Property(t => t.LotNumber).HasMaxLength(32);

            Property(t => t.StreetNumber).HasMaxLength(32);

            Property(t => t.StreetName).HasMaxLength(32);

            // PostalDeliveryNumber allows 11 characters, fewer than the 32 allowed for the other
            // address parts.
            Property(t => t.PostalDeliveryNumber).HasMaxLength(11);

            Property(t => t.UserCreated).IsRequired().HasMaxLength(256);

            Property(t => t.UserModified).IsRequired().HasMaxLength(256);

            // Table & Column Mappings
            ToTable("ProviderLocationAddress", "nhsd");
            // Each column name matches its property, which keeps the table layout fixed if a
            // property is renamed later.
            Property(t => t.ProviderLocationAddressId).HasColumnName("ProviderLocationAddressId");
            Property(t => t.ProviderLocationId).HasColumnName("ProviderLocationId");
            Property(t => t.ContactPurposeReferenceItemId).HasColumnName("ContactPurposeReferenceItemId");
            Property(t => t.FlatTypeReferenceItemId).HasColumnName("FlatTypeReferenceItemId");
            Property(t => t.LevelTypeReferenceItemId).HasColumnName("LevelTypeReferenceItemId");
            Property(t => t.StreetTypeReferenceItemId).HasColumnName("StreetTypeReferenceItemId");
            Property(t => t.StreetSuffixReferenceItemId).HasColumnName("StreetSuffixReferenceItemId");
            Property(t => t.PostalDeliveryTypeReferenceItemId).HasColumnName("PostalDeliveryTypeReferenceItemId");
            Property(t => t.SuburbReferenceItemId).HasColumnName("SuburbReferenceItemId");
            Property(t => t.StateReferenceItemId).HasColumnName("StateReferenceItemId");
            Property(t => t.UnstructuredAddressLine).HasColumnName("UnstructuredAddressLine");
            Property(t => t.AddressSiteName).HasColumnName("AddressSiteName");
            Property(t => t.FlatNumber).HasColumnName("FlatNumber");
            Property(t => t.LevelNumber).HasColumnName("LevelNumber");
            Property(t => t.LotNumber).HasColumnName("LotNumber");
            Property(t => t.StreetNumber).HasColumnName("StreetNumber");
            Property(t => t.StreetName).HasColumnName("StreetName");
            Property(t => t.PostalDeliveryNumber).HasColumnName("PostalDeliveryNumber");
            // Latitude and Longitude get only a column name, so their type and precision come from
            // the property types and Entity Framework defaults.
            Property(t => t.Latitude).HasColumnName("Latitude");
            Property(t => t.Longitude).HasColumnName("Longitude");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.ProviderLocation)
                .WithMany(t => t.ProviderLocationAddresses)
                .HasForeignKey(d => d.ProviderLocationId);
            // ContactPurpose is required, so ContactPurposeReferenceItemId must point to an
            // existing row whenever an address is saved.
            HasRequired(t => t.ContactPurpose)
                .WithMany(t => t.ProviderLocationAddresses)
                .HasForeignKey(d => d.ContactPurposeReferenceItemId);
            // Each optional lookup pairs with its own numbered inverse collection. A navigation
            // can be the inverse of only one relationship, so each of these foreign keys needs a
            // separate collection.
            HasOptional(t => t.FlatType)
                .WithMany(t => t.ProviderLocationAddresses1)
                .HasForeignKey(d => d.FlatTypeReferenceItemId);
            HasOptional(t => t.LevelType)
                .WithMany(t => t.ProviderLocationAddresses2)
                .HasForeignKey(d => d.LevelTypeReferenceItemId);
            HasOptional(t => t.PostalDeliveryType)
                .WithMany(t => t.ProviderLocationAddresses3)
                .HasForeignKey(d => d.PostalDeliveryTypeReferenceItemId);
            HasOptional(t => t.State)
                .WithMany(t => t.ProviderLocationAddresses4)
                .HasForeignKey(d => d.StateReferenceItemId);
            HasOptional(t => t.StreetSuffix)
                .WithMany(t => t.ProviderLocationAddresses5)
                .HasForeignKey(d => d.StreetSuffixReferenceItemId);
            HasOptional(t => t.StreetType)
                .WithMany(t => t.ProviderLocationAddresses6)
                .HasForeignKey(d => d.StreetTypeReferenceItemId);
            // Suburb and State are separate optional links, and nothing here ties a suburb to its
            // state, so a row may carry either, both or neither.
            HasOptional(t => t.Suburb)
                .WithMany(t => t.ProviderLocationAddresses7)
                .HasForeignKey(d => d.SuburbReferenceItemId);
        }
    }
}
