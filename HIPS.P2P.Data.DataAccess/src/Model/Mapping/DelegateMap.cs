/*
 * Configures how Entity Framework stores Delegate rows in the els schema: the key, which strings
 * are required and how long they may be, the name of every column, and the optional link to an
 * Intermediary through IntermediaryId. The constructor only records settings. They take effect
 * when a model built with this configuration is created, and they also shape the columns if the
 * database is generated from that model.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps Delegate to els.Delegate. The intermediary link is optional, so a delegate may stand
	/// without one.
	/// </summary>
	public class DelegateMap : EntityTypeConfiguration<Delegate>
	{
		/// <summary>
		/// Each Property call on the same member adds to one configuration. QualifiedIdentifier,
		/// for example, ends up required, capped at 900 characters and named QualifiedIdentifier,
		/// even though those settings are made in two places.
		/// </summary>
		public DelegateMap()
		{
			// Primary Key
			this.HasKey(t => t.DelegateId);

			// Properties
			this.Property(t => t.QualifiedIdentifier)
				.IsRequired()
				.HasMaxLength(900);

			// Name and AdditionalComments are not marked required here, so only their lengths are
			// capped.
			this.Property(t => t.Name)
				.HasMaxLength(255);

			this.Property(t => t.AdditionalComments)
				.HasMaxLength(1024);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("Delegate", "els");
			this.Property(t => t.DelegateId).HasColumnName("DelegateId");
			// IntermediaryId is the key of the optional relationship declared below, so a delegate
			// with no intermediary keeps it null.
			this.Property(t => t.IntermediaryId).HasColumnName("IntermediaryId");
			this.Property(t => t.QualifiedIdentifier).HasColumnName("QualifiedIdentifier");
			this.Property(t => t.Name).HasColumnName("Name");
			this.Property(t => t.AdditionalComments).HasColumnName("AdditionalComments");
			this.Property(t => t.IsActive).HasColumnName("IsActive");
			// IsActive and PriorityNumber get only column names; this mapping puts no limit on
			// their values.
			this.Property(t => t.PriorityNumber).HasColumnName("PriorityNumber");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");

			// Relationships
			this.HasOptional(t => t.Intermediary)
				.WithMany(t => t.Delegates)
				.HasForeignKey(d => d.IntermediaryId);
		}
	}
}
