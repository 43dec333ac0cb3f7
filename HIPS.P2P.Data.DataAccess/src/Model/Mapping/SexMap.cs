/*
 * Maps the Sex lookup to smd.Sex, with a required Code and Description and the usual audit
 * columns. It configures no relationships of its own, and its key is not generated by the
 * database.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class SexMap : EntityTypeConfiguration<Sex>
    {
        public SexMap()
        {
            // Primary Key
            HasKey(t => t.SexId);

            // Properties
            Property(t => t.SexId)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(10);

            Property(t => t.Description)
                .IsRequired()
                .HasMaxLength(100);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("Sex", "smd");
            // SexId values come from the caller because database generation is switched off, so
            // seeding or adding a row must state its id explicitly. Reusing an existing id is
            // rejected as a duplicate key.
            Property(t => t.SexId).HasColumnName("SexId");
            Property(t => t.Code).HasColumnName("Code");
            Property(t => t.Description).HasColumnName("Description");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");
        }
    }
}
