/*
 * Maps the ResourceAudit entity to p2p.ResourceAudit, which holds a request and its response,
 * keyed by ResourceAuditId. Unlike the neps maps, it declares no relationships. LocalTableName and
 * LocalPrimaryKey name a row in some other table by table name and key value, so the database
 * enforces no link to that row. Only string columns get lengths here, and only those marked
 * IsRequired become NOT NULL.
 */
using HIPS.P2P.Common.Model;
using System.Data.Entity.ModelConfiguration;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
    public class ResourceAuditMap : EntityTypeConfiguration<ResourceAudit>
    {
        public ResourceAuditMap()
        {
            // Primary Key
            HasKey(t => t.ResourceAuditId);

            // Properties
            Property(t => t.LocalTableName)
                .IsRequired()
                .HasMaxLength(256);

            // Columns without IsRequired stay nullable where the property type allows null. This
            // identifier is capped at 16 characters.
            Property(t => t.NationalHealthcareIdentifier)
                .HasMaxLength(16);

            Property(t => t.RequestAction)
                .HasMaxLength(256);

            Property(t => t.RequestMessageId)
                .HasMaxLength(256);

            Property(t => t.ResponseAction)
                .HasMaxLength(256);

            Property(t => t.ResponseMessageId)
                .HasMaxLength(256);

            // AccessingHpio and UserName are required, so every audit row must have both values
            // set before it is saved.
            Property(t => t.AccessingHpio)
                .IsRequired()
                .HasMaxLength(16);

            Property(t => t.UserName)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            ToTable("ResourceAudit", "p2p");
            Property(t => t.ResourceAuditId).HasColumnName("ResourceAuditId");
            Property(t => t.LocalTableName).HasColumnName("LocalTableName");
            Property(t => t.LocalPrimaryKey).HasColumnName("LocalPrimaryKey");
            Property(t => t.NationalHealthcareIdentifier).HasColumnName("NationalHealthcareIdentifier");
            // Request and Response get no HasMaxLength, so EF uses the default size for their
            // type; if they are strings, that is nvarchar(max).
            Property(t => t.Request).HasColumnName("Request");
            Property(t => t.RequestAction).HasColumnName("RequestAction");
            Property(t => t.RequestMessageId).HasColumnName("RequestMessageId");
            Property(t => t.Response).HasColumnName("Response");
            Property(t => t.ResponseAction).HasColumnName("ResponseAction");
            Property(t => t.ResponseMessageId).HasColumnName("ResponseMessageId");
            Property(t => t.IsResponseFault).HasColumnName("IsResponseFault");
            Property(t => t.AccessingHpio).HasColumnName("AccessingHpio");
            Property(t => t.UserName).HasColumnName("UserName");
            Property(t => t.DateCreated).HasColumnName("DateCreated");
            Property(t => t.UserCreated).HasColumnName("UserCreated");
            Property(t => t.DateModified).HasColumnName("DateModified");
            Property(t => t.UserModified).HasColumnName("UserModified");
        }
    }
}
