/*
 * Maps the TransportResponse entity onto smd.TransportResponse for Entity Framework 6, once an
 * instance is added to a model builder's configurations. Each response holds its sender, receiver
 * and source organisations as required URI strings. Sender and receiver are also stored as
 * optional foreign keys to organisation records. A response may point to a sealed message and must
 * carry a class and a status. The constructor sets the string limits, renames the URI columns and
 * declares five relationships.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;
using HIPS.P2P.Common.Model;
namespace HIPS.P2P.Data.DataAccess.Model.Mapping
{
  public class TransportResponseMap : EntityTypeConfiguration<TransportResponse>
  {
    public TransportResponseMap()
        {
            // Primary Key
            this.HasKey(t => t.TransportResponseId);

            // Properties
            this.Property(t => t.ReceiverOrganisationUri)
                .IsRequired()
                .HasMaxLength(1024);

            this.Property(t => t.SenderOrganisationUri)
                .IsRequired()
                .HasMaxLength(1024);

            this.Property(t => t.SourceOrganisationUri)
                .IsRequired()
                .HasMaxLength(1024);

            this.Property(t => t.InvocationIdentifier)
                .IsRequired()
                .HasMaxLength(1024);

            this.Property(t => t.ResponseIdentifier)
                .IsRequired()
                .HasMaxLength(1024);

            this.Property(t => t.ResponseCode)
                .IsRequired()
                .HasMaxLength(1024);

            // Message is required but has no length limit, while ResponseCode and the other
            // identifiers above are capped at 1024 characters.
            this.Property(t => t.Message)
                .IsRequired();

            // DigestValue and DeliveryEndpoint are not marked required, so null is accepted; when
            // present they are limited to 64 and 1024 characters.
            this.Property(t => t.DigestValue)
                .HasMaxLength(64);

            this.Property(t => t.DeliveryEndpoint)
                .HasMaxLength(1024);

            this.Property(t => t.UserCreated)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.UserModified)
                .IsRequired()
                .HasMaxLength(256);

            // Table & Column Mappings
            this.ToTable("TransportResponse", "smd");
            this.Property(t => t.TransportResponseId).HasColumnName("TransportResponseId");
            this.Property(t => t.TransportResponseClassId).HasColumnName("TransportResponseClassId");
            this.Property(t => t.TransportResponseStatusId).HasColumnName("TransportResponseStatusId");
            this.Property(t => t.ReceiverOrganisationId).HasColumnName("ReceiverOrganisationId");
            this.Property(t => t.SenderOrganisationId).HasColumnName("SenderOrganisationId");
            // The URI properties lose their Uri suffix in the database, so ReceiverOrganisationUri
            // lives in the ReceiverOrganisation column. The ReceiverOrganisation navigation is
            // stored through the ReceiverOrganisationId column above, so renaming either side
            // needs care to keep the two apart.
            this.Property(t => t.ReceiverOrganisationUri).HasColumnName("ReceiverOrganisation");
            this.Property(t => t.SenderOrganisationUri).HasColumnName("SenderOrganisation");
            this.Property(t => t.SourceOrganisationUri).HasColumnName("SourceOrganisation");
            this.Property(t => t.InvocationIdentifier).HasColumnName("InvocationIdentifier");
            this.Property(t => t.SealedMessageId).HasColumnName("SealedMessageId");
            this.Property(t => t.ResponseTime).HasColumnName("ResponseTime");
            this.Property(t => t.ResponseIdentifier).HasColumnName("ResponseIdentifier");
            // Final is mapped without facets, so whether it may be null follows its CLR type.
            this.Property(t => t.Final).HasColumnName("Final");
            this.Property(t => t.ResponseCode).HasColumnName("ResponseCode");
            this.Property(t => t.Message).HasColumnName("Message");
            this.Property(t => t.DigestValue).HasColumnName("DigestValue");
            this.Property(t => t.DeliveryEndpoint).HasColumnName("DeliveryEndpoint");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
            this.Property(t => t.UserCreated).HasColumnName("UserCreated");
            this.Property(t => t.DateModified).HasColumnName("DateModified");
            this.Property(t => t.UserModified).HasColumnName("UserModified");

            // Relationships
            this.HasOptional(t => t.ReceiverOrganisation)
                .WithMany(t => t.ReceiverTransportResponses)
                .HasForeignKey(d => d.ReceiverOrganisationId);
            // Sender and receiver both reference organisation records. Each is paired with its own
            // inverse collection, so the two foreign keys form separate relationships rather than
            // one ambiguous one.
            this.HasOptional(t => t.SenderOrganisation)
                .WithMany(t => t.SenderTransportResponses)
                .HasForeignKey(d => d.SenderOrganisationId);
            // SealedMessageId may be null, so a response can be stored without any matching sealed
            // message.
            this.HasOptional(t => t.SealedMessage)
                .WithMany(t => t.TransportResponses)
                .HasForeignKey(d => d.SealedMessageId);
            // Class and status are required, so both keys must name existing rows when the
            // response is saved.
            this.HasRequired(t => t.TransportResponseClass)
                .WithMany(t => t.TransportResponses)
                .HasForeignKey(d => d.TransportResponseClassId);
            this.HasRequired(t => t.TransportResponseStatus)
                .WithMany(t => t.TransportResponses)
                .HasForeignKey(d => d.TransportResponseStatusId);

        }
    }

}
