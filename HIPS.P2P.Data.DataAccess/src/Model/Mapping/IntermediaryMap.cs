/*
 * Configures Entity Framework storage of Intermediary rows in the els schema: the key, a required
 * ServiceEndpointUri of up to 1024 characters, an optional Name and the audit columns. The link to
 * delegates is declared only in DelegateMap, whose WithMany names this type's Delegates
 * collection, so changes to that relationship belong there.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps Intermediary to els.Intermediary; the delegates that use it point back through their
	/// optional IntermediaryId.
	/// </summary>
	public class IntermediaryMap : EntityTypeConfiguration<Intermediary>
	{
		public IntermediaryMap()
		{
			// Primary Key
			this.HasKey(t => t.IntermediaryId);

			// Properties
			this.Property(t => t.ServiceEndpointUri)
				.IsRequired()
				.HasMaxLength(1024);

			this.Property(t => t.Name)
				.HasMaxLength(255);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("Intermediary", "els");
			this.Property(t => t.IntermediaryId).HasColumnName("IntermediaryId");
			// ServiceEndpointUri is held as plain text, and nothing in this mapping checks that it
			// is a well-formed URI.
			this.Property(t => t.ServiceEndpointUri).HasColumnName("ServiceEndpointUri");
			this.Property(t => t.Name).HasColumnName("Name");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");
		}
	}
}
