using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps ProviderStatus to nhsd.ProviderStatus, the status lookup of provider individuals and
	/// organisations.
	/// </summary>
	public class ProviderStatusMap : EntityTypeConfiguration<ProviderStatus>
	{
		public ProviderStatusMap()
		{
			// Primary Key
			this.HasKey(t => t.ProviderStatusId);

			// Do not autoincrement primary key in DB; the ids are the
			// values of the ProviderStatus enum.
			this.Property(t => t.ProviderStatusId)
				.HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

			// Properties
			this.Property(t => t.Code)
				.IsRequired()
				.HasMaxLength(40);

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
			this.ToTable("ProviderStatus", "nhsd");
			this.Property(t => t.ProviderStatusId).HasColumnName("ProviderStatusId");
			this.Property(t => t.Code).HasColumnName("Code");
			this.Property(t => t.Description).HasColumnName("Description");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");
		}
	}
}
