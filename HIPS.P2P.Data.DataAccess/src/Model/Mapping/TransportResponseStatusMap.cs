/*
 * Maps TransportResponseStatus to smd.TransportResponseStatus, a table holding an ID and a
 * Description of up to 64 characters. No relationships are declared in this map.
 */
using HIPS.P2P.Common.Model;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class TransportResponseStatusMap : EntityTypeConfiguration<TransportResponseStatus>
    {
        public TransportResponseStatusMap()
        {
            // Primary Key
            HasKey(t => t.TransportResponseStatusId);

            // Properties
            Property(t => t.TransportResponseStatusId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(t => t.Description)
                .IsRequired()
                .HasMaxLength(64);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("TransportResponseStatus", "smd");
            // Column names repeat the property names, so renaming a property leaves its column
            // unchanged.
            Property(t => t.TransportResponseStatusId).HasColumnName("TransportResponseStatusId");
            Property(t => t.Description).HasColumnName("Description");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");
        }
    }
}
