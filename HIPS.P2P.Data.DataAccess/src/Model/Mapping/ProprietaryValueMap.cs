/*
 * Configures how Entity Framework maps the ProprietaryValue entity onto the nhsd.ProprietaryValue
 * table: its key, two required audit user columns, explicit column names, and two optional lookups
 * whose foreign keys may be null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.Spatial;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ProprietaryValueMap : EntityTypeConfiguration<ProprietaryValue> 
    {
        /// <summary>
        /// ProprietaryValue Map
        /// </summary>
        public ProprietaryValueMap()
        {
            // Primary Key
            HasKey(t => t.ProprietaryValueId);

            // Properties
            Property(t => t.UserCreated).IsRequired().HasMaxLength(256);

            // Both audit user fields are required and capped at 256 characters, so the calling
            // code must fill them or the save is rejected.
            Property(t => t.UserModified).IsRequired().HasMaxLength(256);

            // Table & Column Mappings
            ToTable("ProprietaryValue", "nhsd");
            // Column names are spelled out even where they match the property, so renaming a
            // property leaves the database column unchanged.
            Property(t => t.ProprietaryValueId).HasColumnName("ProprietaryValueId");
            Property(t => t.ChannelTypeId).HasColumnName("ChannelTypeId");
            Property(t => t.ValueTypeReferenceItemId).HasColumnName("ValueTypeReferenceItemId");
            Property(t => t.Value).HasColumnName("Value");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasOptional(t => t.ChannelType)
                .WithMany(t => t.ProprietaryValues)
                .HasForeignKey(d => d.ChannelTypeId);
            // HasOptional lets ValueTypeReferenceItemId be null, so a value can be stored with no
            // value type.
            HasOptional(t => t.ReferenceItem)
                .WithMany(t => t.ProprietaryValues)
                .HasForeignKey(d => d.ValueTypeReferenceItemId);
        }
    }
}
