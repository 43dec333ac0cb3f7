/*
 * Message contracts for the outbound delivery side. They cover sending a message to a receiver,
 * querying sent messages, fetching one as binary or CDA content, and retrying or aborting it, each
 * by an invocation identifier string checked by a URI validator. Responses either inherit
 * ResponseBase alone or wrap their payload in DataResponseBase, and the query response starts from
 * an empty list. Enterprise Library validators and the project's own validators set what each
 * field must hold.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Messaging.Delivery.Message
{
  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class GetCdaMessageRequest : Common.Message.RequestBase
  {
    /// <summary>
    /// Unlike the retry and abort requests, no NotNullValidator is attached here, so only the URI
    /// check applies.
    /// </summary>
    [Common.Validators.UriValidatorAttribute]
    [MessageBodyMember(Order = 1)]
    public string InvocationIdentifier { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class GetCdaMessageResponse : Common.Message.DataResponseBase<CdaMessageContent>
  { }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class QueryMessagesRequest : Common.Message.RequestBase
  {
    /// <summary>
    /// Every filter starts as an empty list or an empty range, so a query built in code holds no
    /// null collections.
    /// </summary>
    public QueryMessagesRequest()
    {
      InvocationIdentifiers = new List<string>();
      Senders = new List<MessageAddressee>();
      Receivers = new List<MessageAddressee>();
      MessageStatuses = new List<OutboundMessageStatus>();
      DeliveryPeriod = new DateTimeRange();
      PayloadSchemes = new List<string>();
      DocumentTypes = new List<string>();
      // Neither paging value has a range validator, so 0 is only the stored default and any int
      // passes validation.
      RecordLimit = 0;
      RecordSkipFrom = 0;
    }

    [MessageBodyMember(Order = 1)]
    [Common.Validators.UriListValidator]
    [IgnoreNulls]
    public List<string> InvocationIdentifiers { get; set; }

    /// <summary>
    /// ObjectCollectionValidator validates each addressee in the list against the rules of its own
    /// type.
    /// </summary>
    [MessageBodyMember(Order = 2)]
    [ObjectCollectionValidator]
    public List<MessageAddressee> Senders { get; set; }

    [MessageBodyMember(Order = 3)]
    [ObjectCollectionValidator]
    public List<MessageAddressee> Receivers { get; set; }

    [MessageBodyMember(Order = 4)]
    [ObjectCollectionValidator]
    public List<OutboundMessageStatus> MessageStatuses { get; set; }

    /// <summary>
    /// ObjectValidator applies the DateTimeRange type's own rules to the period.
    /// </summary>
    [MessageBodyMember(Order = 5)]
    [ObjectValidator]
    public DateTimeRange DeliveryPeriod { get; set; }

    [MessageBodyMember(Order = 6)]
    [Common.Validators.UriListValidator]
    [IgnoreNulls]
    public List<string> PayloadSchemes { get; set; }

    /// <summary>
    /// Unlike PayloadSchemes, these strings have no validator.
    /// </summary>
    [MessageBodyMember(Order = 7)]
    public List<string> DocumentTypes { get; set; }

    [MessageBodyMember(Order = 8)]
    public int RecordLimit { get; set; }

    [MessageBodyMember(Order = 9)]
    public int RecordSkipFrom { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class RetryMessageRequest : Common.Message.RequestBase
  {
    [MessageBodyMember(Order = 1)]
    [NotNullValidator]
    [Common.Validators.UriValidator]
    public string InvocationIdentifier { get; set; }

    /// <summary>
    /// Expiry must fall between now and 99 years ahead, so a time an hour in the past fails and one
    /// a month ahead passes.
    /// </summary>
    [MessageBodyMember(Order = 2)]
    [NotNullValidator]
    [RelativeDateTimeValidator(0, DateTimeUnit.Hour, 99, DateTimeUnit.Year)]
    public DateTime Expiry { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class AbortMessageRequest : Common.Message.RequestBase
  {
    [MessageBodyMember(Order = 1)]
    [NotNullValidator]
    [Common.Validators.UriValidatorAttribute]
    public string InvocationIdentifier { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class GetMessageRequest : Common.Message.RequestBase
  {
    [Common.Validators.UriValidatorAttribute]
    [MessageBodyMember(Order = 1)]
    public string InvocationIdentifier { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class SendMessageRequest : Common.Message.RequestBase
  {
    /// <summary>
    /// Under the default ruleset, the first ObjectValidator checks the addressee with its default
    /// rules. When the request is validated under the send_message ruleset, the second attribute
    /// checks the addressee with that ruleset's rules instead.
    /// </summary>
    [MessageBodyMember(Order = 1)]
    [NotNullValidator]
    [ObjectValidator]
    [ObjectValidator("http://torvirix.hips.p2p/validation/ruleset/send_message", Ruleset = "http://torvirix.hips.p2p/validation/ruleset/send_message")]
    public MessageAddressee Sender { get; set; }

    [MessageBodyMember(Order = 2)]
    [NotNullValidator]
    [ObjectValidator]
    [ObjectValidator("http://torvirix.hips.p2p/validation/ruleset/send_message", Ruleset = "http://torvirix.hips.p2p/validation/ruleset/send_message")]
    public MessageAddressee Receiver { get; set; }

    /// <summary>
    /// ValidateActualType makes validation use the runtime subclass of the content package, so
    /// rules declared on a derived package type are checked as well.
    /// </summary>
    [MessageBodyMember(Order = 3)]
    [NotNullValidator]
    [ObjectValidator(ValidateActualType = true)]
    public MessageContentPackageBase ContentPackage { get; set; }

    /// <summary>
    /// Expiry uses the same window as the retry request: from now up to 99 years ahead.
    /// </summary>
    [MessageBodyMember(Order = 4)]
    [NotNullValidator]
    [RelativeDateTimeValidator(0, DateTimeUnit.Hour, 99, DateTimeUnit.Year)]
    public DateTime Expiry { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class QueryMessagesResponse : Common.Message.DataResponseBase<List<OutboundSealedMessage>>
  {
    public QueryMessagesResponse()
    {
      this.Data = new List<OutboundSealedMessage>();
    }
  }


  /// <summary>
  /// Carries a single string as its Data.
  /// </summary>
  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class RetryMessageResponse : Common.Message.DataResponseBase<string>
  { }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class AbortMessageResponse : Common.Message.ResponseBase
  { }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class GetMessageResponse : Common.Message.DataResponseBase<BinaryMessageContent>
  { }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
  public class SendMessageResponse : Common.Message.DataResponseBase<string>
  { }
}
