using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps MessageDirection to smd.MessageDirection, the inbound / outbound lookup of sealed
	/// messages.
	/// </summary>
	public class MessageDirectionMap : EntityTypeConfiguration<MessageDirection>
	{
		public MessageDirectionMap()
		{
			// Primary Key
			this.HasKey(t => t.MessageDirectionId);

			// Do not autoincrement primary key in DB; the ids are the
			// values of the MessageDirection enum.
			this.Property(t => t.MessageDirectionId)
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
			this.ToTable("MessageDirection", "smd");
			this.Property(t => t.MessageDirectionId).HasColumnName("MessageDirectionId");
			this.Property(t => t.Description).HasColumnName("Description");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");
		}
	}
}
