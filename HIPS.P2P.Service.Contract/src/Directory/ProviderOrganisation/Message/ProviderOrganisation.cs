/*
 * Defines the request and response message bodies for one provider-organisation directory
 * operation. The request pairs a national identifier with a local one and adds an organisation
 * name, and the response carries only what ResponseBase defines. Enterprise Library validation
 * attributes on each member set the rules the request must meet.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using HIPS.P2P.Service.Contract.Common.DTO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message
{
  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
  public class CreateLocalIdentifierRequest : Common.Message.RequestBase
  {
    
    [MessageBodyMember(Order = 1)]
    [NotNullValidator]
    [ObjectValidator(ValidateActualType = true)]
    virtual public ProviderOrganisationIdentifier NationalIdentifier
    { get; set; }

    /// <summary>
    /// Like NationalIdentifier, this must be present, and ValidateActualType makes the object
    /// validator check the runtime subtype's own rules rather than only those of the declared type.
    /// </summary>
    [MessageBodyMember(Order = 2)]
    [NotNullValidator]
    [ObjectValidator(ValidateActualType = true)]
    virtual public ProviderOrganisationIdentifier LocalIdentifier
    { get; set; }

    [MessageBodyMember(Order = 3)]
    [NotNullValidator]
    [StringLengthValidator(1, 200)]
    virtual public string OrganisationName { get; set; }
  }


  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
  public class CreateLocalIdentifierResponse : ResponseBase
  { }
}
