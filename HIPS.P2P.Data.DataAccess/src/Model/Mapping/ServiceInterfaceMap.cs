/*
 * Maps ServiceInterface to els.ServiceInterface with no relationships, so it is loaded and saved
 * on its own. QualifiedIdentifier is the only required business column. Name and
 * AdditionalComments are optional strings with length caps, and PriorityNumber is mapped by name
 * with no further rules.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ServiceInterfaceMap : EntityTypeConfiguration<ServiceInterface>
    {
        public ServiceInterfaceMap()
        {
            // Primary Key
            HasKey(t => t.ServiceInterfaceId);

            // Properties
            Property(t => t.QualifiedIdentifier)
                .IsRequired()
                .HasMaxLength(900);

            Property(t => t.Name)
                .HasMaxLength(255);

            Property(t => t.AdditionalComments)
                .HasMaxLength(1024);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("ServiceInterface", "els");
            // No DatabaseGeneratedOption is set for ServiceInterfaceId, so its generation is left
            // to Entity Framework's key conventions. SettingMap and SexMap, by contrast, turn
            // database generation off for their keys.
            Property(t => t.ServiceInterfaceId).HasColumnName("ServiceInterfaceId");
            Property(t => t.QualifiedIdentifier).HasColumnName("QualifiedIdentifier");
            Property(t => t.Name).HasColumnName("Name");
            Property(t => t.AdditionalComments).HasColumnName("AdditionalComments");
            Property(t => t.PriorityNumber).HasColumnName("PriorityNumber");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");
        }
    }
}
