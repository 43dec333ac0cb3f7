/*
 * Configures how Entity Framework stores AccessingOrganisation in the p2p.AccessingOrganisation
 * table: its key, which text columns are required and how long they may be, the exact column
 * names, and its link to an owning network. The class holds no state of its own. It takes effect
 * only once it is added to a DbContext's model configuration.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class AccessingOrganisationMap : EntityTypeConfiguration<AccessingOrganisation>
    {
        public AccessingOrganisationMap()
        {
            // Primary Key
            HasKey(t => t.AccessingOrganisationId);

            // Properties
            Property(t => t.HpiO)
                .IsRequired()
                .HasMaxLength(16);

            Property(t => t.Name)
                .IsRequired()
                .HasMaxLength(100);

            // The three certificate serial columns share a 32-character limit and are all
            // required, so a row cannot be saved while any serial is null.
            Property(t => t.SmdClientCertSerial)
                .IsRequired()
                .HasMaxLength(32);

            Property(t => t.NepsClientCertSerial)
                .IsRequired()
                .HasMaxLength(32);

            Property(t => t.SmdPayloadEncryptionCertSerial)
                .IsRequired()
                .HasMaxLength(32);

            // AuthorisedEmployeeName and AuthorisedEmployeeUserId have no IsRequired, so as
            // strings they stay nullable columns and only their length is capped.
            Property(t => t.AuthorisedEmployeeName)
                .HasMaxLength(100);

            Property(t => t.AuthorisedEmployeeUserId)
                .HasMaxLength(30);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("AccessingOrganisation", "p2p");
            // Each HasColumnName repeats the property name, pinning the column so that renaming a
            // property in C# does not rename the database column.
            Property(t => t.AccessingOrganisationId).HasColumnName("AccessingOrganisationId");
            // AccessingOrganisationNetworkId is the foreign key of the required relationship at
            // the end of the constructor. Every organisation belongs to exactly one network, and
            // that network's AccessingOrganisations collection holds all of its organisations.
            Property(t => t.AccessingOrganisationNetworkId).HasColumnName("AccessingOrganisationNetworkId");
            Property(t => t.HpiO).HasColumnName("HpiO");
            Property(t => t.Name).HasColumnName("Name");
            Property(t => t.SmdClientCertSerial).HasColumnName("SmdClientCertSerial");
            Property(t => t.NepsClientCertSerial).HasColumnName("NepsClientCertSerial");
            Property(t => t.SmdPayloadEncryptionCertSerial).HasColumnName("SmdPayloadEncryptionCertSerial");
            Property(t => t.AuthorisedEmployeeName).HasColumnName("AuthorisedEmployeeName");
            Property(t => t.AuthorisedEmployeeUserId).HasColumnName("AuthorisedEmployeeUserId");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            HasRequired(t => t.AccessingOrganisationNetwork)
                .WithMany(t => t.AccessingOrganisations)
                .HasForeignKey(d => d.AccessingOrganisationNetworkId);

        }
    }
}
