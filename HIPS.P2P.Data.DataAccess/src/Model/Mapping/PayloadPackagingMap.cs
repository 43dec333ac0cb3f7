using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps PayloadPackaging to els.PayloadPackaging, the lookup of how a payload scheme packs its
	/// content.
	/// </summary>
	public class PayloadPackagingMap : EntityTypeConfiguration<PayloadPackaging>
	{
		public PayloadPackagingMap()
		{
			// Primary Key
			this.HasKey(t => t.PayloadPackagingId);

			// Do not autoincrement primary key in DB; the ids are the
			// values of the PayloadPackaging enum.
			this.Property(t => t.PayloadPackagingId)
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
			this.ToTable("PayloadPackaging", "els");
			this.Property(t => t.PayloadPackagingId).HasColumnName("PayloadPackagingId");
			this.Property(t => t.Description).HasColumnName("Description");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");
		}
	}
}
