using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps MessageStatus to smd.MessageStatus, the lookup of the inbound and outbound message states.
	/// </summary>
	public class MessageStatusMap : EntityTypeConfiguration<MessageStatus>
	{
		public MessageStatusMap()
		{
			// Primary Key
			this.HasKey(t => t.MessageStatusId);

			// Do not autoincrement primary key in DB; the ids are the
			// values of the MessageStatus enum.
			this.Property(t => t.MessageStatusId)
				.HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

			// Properties
			this.Property(t => t.Description)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("MessageStatus", "smd");
			this.Property(t => t.MessageStatusId).HasColumnName("MessageStatusId");
			this.Property(t => t.Description).HasColumnName("Description");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");
		}
	}
}
