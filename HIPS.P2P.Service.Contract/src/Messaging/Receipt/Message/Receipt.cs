/*
 * Message contracts for the inbound receipt side. They cover querying received messages, fetching
 * one as binary or CDA content with a mark-as-read flag, and aborting, retrying or removing by
 * invocation identifier. Requests derive from RequestBase and carry ordered body members.
 * Responses either add nothing to ResponseBase or wrap content in DataResponseBase, and the query
 * response starts from an empty list.
 */
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Messaging.Receipt.Message
{
  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class AbortResponseRequest : Common.Message.RequestBase
  {
    [MessageBodyMember(Order = 1)]
    [NotNullValidator]
    [Common.Validators.UriValidatorAttribute]
    public string InvocationIdentifier { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class AbortResponseResponse : Common.Message.ResponseBase
  { }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class GetCdaMessageRequest : Common.Message.RequestBase
  {
    /// <summary>
    /// No NotNullValidator is attached here, unlike the abort, retry and remove requests, so only
    /// the URI check applies.
    /// </summary>
    [Common.Validators.UriValidatorAttribute]
    [MessageBodyMember(Order = 1)]
    public string InvocationIdentifier { get; set; }

    /// <summary>
    /// A plain bool sent with the fetch, so it is false when not set.
    /// </summary>
    [MessageBodyMember(Order = 2)]
    [NotNullValidator]
    public bool MarkAsRead { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class GetCdaMessageResponse : Common.Message.DataResponseBase<CdaMessageContent>
  { }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class GetMessageRequest : Common.Message.RequestBase
  {
    [Common.Validators.UriValidatorAttribute]
    [MessageBodyMember(Order = 1)]
    public string InvocationIdentifier { get; set; }

    /// <summary>
    /// As in the CDA fetch, this is false unless the caller sets it.
    /// </summary>
    [MessageBodyMember(Order = 2)]
    [NotNullValidator]
    public bool MarkAsRead { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class GetMessageResponse : Common.Message.DataResponseBase<BinaryMessageContent>
  { }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class QueryMessagesRequest : Common.Message.RequestBase
  {
    /// <summary>
    /// Filters start empty rather than null. Unlike the delivery query there is no invocation
    /// identifier list, and the date range is held in ReceiptPeriod.
    /// </summary>
    public QueryMessagesRequest()
    {
      this.Senders = new List<MessageAddressee>();
      this.Receivers = new List<MessageAddressee>();
      this.MessageStatuses = new List<InboundMessageStatus>();
      this.ReceiptPeriod = new DateTimeRange();
      this.PayloadSchemes = new List<string>();
      this.DocumentTypes = new List<string>();
      this.RecordLimit = 0;
      this.RecordSkipFrom = 0;
    }

    [MessageBodyMember(Order = 1)]
    [ObjectCollectionValidator]
    public List<MessageAddressee> Senders { get; set; }

    [MessageBodyMember(Order = 2)]
    [ObjectCollectionValidator]
    public List<MessageAddressee> Receivers { get; set; }

    /// <summary>
    /// Each status in the list goes through ObjectCollectionValidator, using the inbound status
    /// type rather than the outbound one.
    /// </summary>
    [MessageBodyMember(Order = 3)]
    [ObjectCollectionValidator]
    public List<InboundMessageStatus> MessageStatuses { get; set; }

    [MessageBodyMember(Order = 4)]
    [ObjectValidator]
    public DateTimeRange ReceiptPeriod { get; set; }

    /// <summary>
    /// Null skips the URI list check, while a non-null list, empty or not, is passed to it.
    /// </summary>
    [MessageBodyMember(Order = 5)]
    [Common.Validators.UriListValidatorAttribute]
    [IgnoreNulls]
    public List<string> PayloadSchemes { get; set; }

    /// <summary>
    /// No validator is attached to document types.
    /// </summary>
    [MessageBodyMember(Order = 6)]
    public List<string> DocumentTypes { get; set; }

    /// <summary>
    /// Neither paging value has a range validator, and both default to 0 in the constructor.
    /// </summary>
    [MessageBodyMember(Order = 7)]
    public int RecordLimit { get; set; }

    [MessageBodyMember(Order = 8)]
    public int RecordSkipFrom { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class QueryMessagesResponse : Common.Message.DataResponseBase<List<InboundSealedMessage>>
  {
    public QueryMessagesResponse()
    {
      // Sets Data to an empty list so a response built in code holds no null list.
      this.Data = new List<InboundSealedMessage>();
    }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class RetryResponseRequest : Common.Message.RequestBase
  {
    /// <summary>
    /// Required and URI-checked, the same as the abort and remove requests.
    /// </summary>
    [MessageBodyMember(Order = 1)]
    [NotNullValidator]
    [Common.Validators.UriValidatorAttribute]
    public string InvocationIdentifier { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class RetryResponseResponse : Common.Message.ResponseBase
  { }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class RemoveMessageRequest : Common.Message.RequestBase
  {
    [MessageBodyMember(Order = 1)]
    [NotNullValidator]
    [Common.Validators.UriValidatorAttribute]
    public string InvocationIdentifier { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
  public class RemoveMessageResponse : Common.Message.ResponseBase
  { }
}
