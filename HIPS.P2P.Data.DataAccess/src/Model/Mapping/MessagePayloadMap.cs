/*
 * Configures Entity Framework storage of MessagePayload rows in the smd schema. Each row holds
 * required Contents, a required payload scheme, optional sender and receiver parties and optional
 * patient details. The constructor first caps the string lengths, then names every column, then
 * declares six relationships. A payload must carry a PayloadSchemeId, while sex and all four
 * parties may be null. Each party appears twice, as a foreign key id and as a URI string of up to
 * 1024 characters, and nothing here keeps the two in step.
 */
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
  /// <summary>
  /// Entity Framework mapping for a message payload row in the smd schema: the contents, the
  /// payload scheme and the sending and receiving parties, plus the patient details.
  /// </summary>
  public class MessagePayloadMap : EntityTypeConfiguration<MessagePayload>
  {
    /// <summary>
    /// Calls on the same member merge into one configuration. Contents, for example, ends up
    /// required, uncapped and named Contents.
    /// </summary>
    public MessagePayloadMap()
        {
            // Primary Key
            this.HasKey(t => t.MessagePayloadId);

            // Properties
            this.Property(t => t.SenderOrganisationUri)
                .HasMaxLength(1024);

            // The receiver and individual URIs share the 1024 limit of the sender organisation
            // URI. ReferenceItem.Uri and Intermediary.ServiceEndpointUri use the same limit.
            this.Property(t => t.ReceiverOrganisationUri)
                .HasMaxLength(1024);

            this.Property(t => t.SenderIndividualUri)
                .HasMaxLength(1024);

            this.Property(t => t.ReceiverIndividualUri)
                .HasMaxLength(1024);

            // Contents is required but has no HasMaxLength, so its size is not limited by this
            // mapping.
            this.Property(t => t.Contents)
                .IsRequired();

            // Ihi and the name fields are optional, so a payload can be stored without patient
            // identification. Ihi shares the 16-character width of the HPI-O columns.
            this.Property(t => t.Ihi)
                .HasMaxLength(16);

            this.Property(t => t.FamilyName)
                .HasMaxLength(80);

            this.Property(t => t.GivenNames)
                .HasMaxLength(160);

            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("MessagePayload", "smd");
            this.Property(t => t.MessagePayloadId).HasColumnName("MessagePayloadId");
            // PayloadSchemeId backs the one required relationship below, so the model treats it as
            // always present.
            this.Property(t => t.PayloadSchemeId).HasColumnName("PayloadSchemeId");
            this.Property(t => t.SenderOrganisationId).HasColumnName("SenderOrganisationId");
            this.Property(t => t.ReceiverOrganisationId).HasColumnName("ReceiverOrganisationId");
            this.Property(t => t.SenderIndividualId).HasColumnName("SenderIndividualId");
            this.Property(t => t.ReceiverIndividualId).HasColumnName("ReceiverIndividualId");
            // SexId and the four party ids are the keys of the optional relationships below, so
            // each may be null.
            this.Property(t => t.SexId).HasColumnName("SexId");
            this.Property(t => t.SenderOrganisationUri).HasColumnName("SenderOrganisationUri");
            this.Property(t => t.ReceiverOrganisationUri).HasColumnName("ReceiverOrganisationUri");
            this.Property(t => t.SenderIndividualUri).HasColumnName("SenderIndividualUri");
            this.Property(t => t.ReceiverIndividualUri).HasColumnName("ReceiverIndividualUri");
            this.Property(t => t.Contents).HasColumnName("Contents");
            this.Property(t => t.Ihi).HasColumnName("Ihi");
            this.Property(t => t.FamilyName).HasColumnName("FamilyName");
            this.Property(t => t.GivenNames).HasColumnName("GivenNames");
            this.Property(t => t.DateOfBirth).HasColumnName("DateOfBirth");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasRequired(t => t.PayloadScheme)
                .WithMany(t => t.MessagePayloads)
                .HasForeignKey(d => d.PayloadSchemeId);
            // Sex is optional, so a payload with no recorded sex keeps SexId null.
            this.HasOptional(t => t.Sex)
                .WithMany(t => t.MessagePayloads)
                .HasForeignKey(d => d.SexId);
            // Each party has its own key column and its own collection on the other side, so the
            // four links are given their keys here rather than left to naming conventions.
            this.HasOptional(t => t.SenderOrganisation)
                .WithMany(t => t.SenderMessagePayloads)
                .HasForeignKey(d => d.SenderOrganisationId);
            // The receiver links pair with the ReceiverMessagePayloads collections. If a WithMany
            // here named the sender collection instead, payloads would appear in the wrong list on
            // the organisation or individual.
            this.HasOptional(t => t.ReceiverOrganisation)
                .WithMany(t => t.ReceiverMessagePayloads)
                .HasForeignKey(d => d.ReceiverOrganisationId);
            this.HasOptional(t => t.SenderIndividual)
                .WithMany(t => t.SenderMessagePayloads)
                .HasForeignKey(d => d.SenderIndividualId);
            this.HasOptional(t => t.ReceiverIndividual)
                .WithMany(t => t.ReceiverMessagePayloads)
                .HasForeignKey(d => d.ReceiverIndividualId);
        }
    }
}
