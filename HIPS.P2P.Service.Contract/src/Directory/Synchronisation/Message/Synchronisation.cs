/*
 * Defines the WCF message contracts for directory synchronisation: a request for changes, its
 * response holding a ChangeList, and a synchronise request with an empty response. Enterprise
 * Library validators check field ranges, and IgnoreNulls skips those checks for optional fields
 * left null.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Directory.Synchronisation.Message
{
  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/synchronisation")]
  public class RetrieveChangesRequest : Common.Message.RequestBase
  {
    /// <summary>
    /// When present, ChangeNumber must be zero or more; the upper bound is ignored.
    /// </summary>
    [MessageBodyMember(Order = 1)]
    [RangeValidator(0, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Ignore)]
    [IgnoreNulls]
    public int? ChangeNumber { get; set; }

    [MessageBodyMember(Order = 2)]
    [DateTimeRangeValidator("1753-01-01T00:00:00", "9999-12-31T23:59:59")]
    [IgnoreNulls]
    public DateTime? ChangeTimestamp { get; set; }

    /// <summary>
    /// Not nullable, so if left unset it stays 0 and fails the minimum of 1.
    /// </summary>
    [MessageBodyMember(Order = 3)]
    [RangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Ignore)]
    public int ChangeCount { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/synchronisation")]
  public class RetrieveChangesResponse : Common.Message.DataResponseBase<ChangeList>
  {
    public RetrieveChangesResponse()
    {
      // Starts with an empty ChangeList, so a response without changes never carries null data.
      this.Data = new ChangeList();
    }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/synchronisation")]
  public class SynchroniseRequest : Common.Message.RequestBase
  {
    /// <summary>
    /// Validated only when supplied, within the same range as ChangeTimestamp.
    /// </summary>
    [MessageBodyMember(Order = 1)]
    [DateTimeRangeValidator("1753-01-01T00:00:00", "9999-12-31T23:59:59")]
    [IgnoreNulls]
    public DateTime? Timestamp { get; set; }
  }
    
    
  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/synchronisation")]
  public class SynchroniseResponse : Common.Message.ResponseBase
  { }
}
