/*
 * Maps Setting to p2p.Setting, a standalone table of described values with audit columns. Its key
 * is supplied by the application rather than the database, so code that creates a Setting must
 * choose the SettingId itself.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class SettingMap : EntityTypeConfiguration<Setting>
    {
        public SettingMap()
        {
            // Primary Key
            HasKey(t => t.SettingId);

            // Properties
            Property(t => t.SettingId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(t => t.Description)
                .IsRequired()
                .HasMaxLength(200);

            // Value is required even when a setting has nothing meaningful to hold, so callers
            // must store a non-null string of at most 1000 characters.
            Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(1000);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("Setting", "p2p");
            // With database generation off, adding two settings that both carry SettingId 5 is
            // rejected as a duplicate key; neither one is given a fresh number.
            Property(t => t.SettingId).HasColumnName("SettingId");
            Property(t => t.Description).HasColumnName("Description");
            Property(t => t.Value).HasColumnName("Value");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");
        }
    }
}
