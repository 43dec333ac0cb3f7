/*
 * Configures Entity Framework storage of LogEntry rows in the p2p schema. Level and Logger are
 * required, the call context fields are optional with fixed caps, and Message and Exception get no
 * length cap. No relationships are declared, so a log row stands alone and can be written without
 * loading any other entity.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
	/// <summary>
	/// Maps LogEntry to p2p.LogEntry, one row per logged event with the SOAP action, message id,
	/// accessing HPI-O and user of the call that logged it.
	/// </summary>
	public class LogEntryMap : EntityTypeConfiguration<LogEntry>
	{
		public LogEntryMap()
		{
			// Primary Key
			this.HasKey(t => t.LogEntryId);

			// Properties
			this.Property(t => t.Level)
				.IsRequired()
				.HasMaxLength(50);

			this.Property(t => t.Logger)
				.IsRequired()
				.HasMaxLength(255);

			this.Property(t => t.Action)
				.HasMaxLength(256);

			this.Property(t => t.MessageId)
				.HasMaxLength(256);

			// AccessingHpio allows 16 characters, the same width as ProviderOrganisationHpio.Value
			// and MessagePayload.Ihi.
			this.Property(t => t.AccessingHpio)
				.HasMaxLength(16);

			this.Property(t => t.UserName)
				.HasMaxLength(256);

			this.Property(t => t.UserCreated)
				.IsRequired()
				.HasMaxLength(256);

			this.Property(t => t.UserModified)
				.IsRequired()
				.HasMaxLength(256);

			// Table & Column Mappings
			this.ToTable("LogEntry", "p2p");
			this.Property(t => t.LogEntryId).HasColumnName("LogEntryId");
			this.Property(t => t.Level).HasColumnName("Level");
			this.Property(t => t.Logger).HasColumnName("Logger");
			// Message and Exception have no HasMaxLength call, so long messages and exception text
			// are not capped by this mapping.
			this.Property(t => t.Message).HasColumnName("Message");
			this.Property(t => t.Exception).HasColumnName("Exception");
			this.Property(t => t.Action).HasColumnName("Action");
			this.Property(t => t.MessageId).HasColumnName("MessageId");
			this.Property(t => t.AccessingHpio).HasColumnName("AccessingHpio");
			this.Property(t => t.UserName).HasColumnName("UserName");
			this.Property(t => t.DateCreated).HasColumnName("DateCreated");
			this.Property(t => t.UserCreated).HasColumnName("UserCreated");
			this.Property(t => t.DateModified).HasColumnName("DateModified");
			this.Property(t => t.UserModified).HasColumnName("UserModified");
		}
	}
}
