/*
 * Configures the Entity Framework mapping of InteractionRecord to the InteractionRecord table in
 * the els schema. Each record must point to a provider organisation, a delegate, a payload scheme
 * and a service interface. It must also carry an endpoint URI of up to 1024 characters and a
 * certificate. The constructor sets the key, the required columns, explicit column names and the
 * four required relationships.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	public class InteractionRecordMap : EntityTypeConfiguration<InteractionRecord>
	{
		public InteractionRecordMap()
		{
			// Primary Key
			this.HasKey(t => t.InteractionRecordId);

			// Properties
			this.Property(t => t.ServiceEndpointUri)
				.IsRequired()
				.HasMaxLength(1024);

			// For Certificate, only the required rule is set here; unlike the other required
			// columns, it has no maximum length.
			this.Property(t => t.Certificate)
				.IsRequired();

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("InteractionRecord", "els");
			this.Property(t => t.InteractionRecordId).HasColumnName("InteractionRecordId");
			this.Property(t => t.ProviderOrganisationId).HasColumnName("ProviderOrganisationId");
			this.Property(t => t.DelegateId).HasColumnName("DelegateId");
			this.Property(t => t.PayloadSchemeId).HasColumnName("PayloadSchemeId");
			this.Property(t => t.ServiceInterfaceId).HasColumnName("ServiceInterfaceId");
			this.Property(t => t.ServiceEndpointUri).HasColumnName("ServiceEndpointUri");
			this.Property(t => t.Certificate).HasColumnName("Certificate");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasRequired(t => t.Delegate)
				.WithMany(t => t.InteractionRecords)
				.HasForeignKey(d => d.DelegateId);
			this.HasRequired(t => t.PayloadScheme)
				.WithMany(t => t.InteractionRecords)
				.HasForeignKey(d => d.PayloadSchemeId);
			this.HasRequired(t => t.ProviderOrganisation)
				.WithMany(t => t.InteractionRecords)
				.HasForeignKey(d => d.ProviderOrganisationId);
			this.HasRequired(t => t.ServiceInterface)
				.WithMany(t => t.InteractionRecords)
				.HasForeignKey(d => d.ServiceInterfaceId);
		}
	}
}
