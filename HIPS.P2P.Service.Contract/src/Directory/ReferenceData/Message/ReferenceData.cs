/*
 * Message contracts for listing, searching and updating reference sets. The list and search
 * responses set Data to an empty list in their constructors, so a response built in code holds a
 * list rather than null. Each request defaults ActiveOnly to true, and its string filters carry
 * length limits; optional ones are marked IgnoreNulls so that null skips the check.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Directory.ReferenceData.Message
{
  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/reference")]
  public class ListResponse : Common.Message.DataResponseBase<List<ReferenceSet>>
  {
    public ListResponse()
    {
      this.Data = new List<ReferenceSet>();
    }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/reference")]
  public class ListRequest : Common.Message.RequestBase
  {
    public ListRequest()
    {
      // Defaults to true, so a request built without setting it asks for active entries only.
      this.ActiveOnly = true;
    }

    [MessageBodyMember(Order = 1)]
    public bool ActiveOnly { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/reference")]
  public class SearchRequest : Common.Message.RequestBase
  {
    public SearchRequest()
    {
      this.ActiveOnly = true;
    }

    /// <summary>
    /// This has no IgnoreNulls, so null is not exempt from the 1 to 128 character check the way the
    /// optional patterns below are.
    /// </summary>
    [MessageBodyMember(Order = 1)]
    [StringLengthValidator(1, 128)]
    public string ReferenceSetUri { get; set; }

    /// <summary>
    /// Null skips validation, but an empty string fails because it is below the 1-character
    /// minimum, and a 65-character pattern fails the 64 limit.
    /// </summary>
    [MessageBodyMember(Order = 2)]
    [StringLengthValidator(1, 64)]
    [IgnoreNulls]
    public string CodePattern { get; set; }

    [MessageBodyMember(Order = 3)]
    [StringLengthValidator(1, 128)]
    [IgnoreNulls]
    public string DisplayNamePattern { get; set; }

    [MessageBodyMember(Order = 4)]
    public bool ActiveOnly { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/reference")]
  public class UpdateRequest : Common.Message.RequestBase
  {
    public UpdateRequest()
    {
      this.ActiveOnly = true;
    }

    [MessageBodyMember(Order = 1)]
    [StringLengthValidatorAttribute(1, 128)]
    [IgnoreNulls]
    public string ReferenceSetUri { get; set; }

    [MessageBodyMember(Order = 2)]
    public bool ForceRefresh { get; set; }

    [MessageBodyMember(Order = 3)]
    public bool ActiveOnly { get; set; }

    /// <summary>
    /// When given, this must be 1 to 8 characters long, so a 9-character version string fails.
    /// </summary>
    [MessageBodyMember(Order = 4)]
    [StringLengthValidatorAttribute(1, 8)]
    [IgnoreNulls]
    public string ProfileVersion { get; set; }
  }



  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/reference")]
  public class SearchResponse : Common.Message.DataResponseBase<List<ReferenceItem>>
  {
    public SearchResponse()
    {
      this.Data = new List<ReferenceItem>();
    }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/reference")]
  public class UpdateResponse : Common.Message.ResponseBase
  { }
}
