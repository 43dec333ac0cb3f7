/*
 * Asks for the validated form of one provider organisation identifier, which is the only body
 * member.
 */
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
	public class GetValidatedHpioRequest : RequestBase
	{

		/// <summary>
		/// Required; the nested identifier is checked by the rules of its actual runtime type.
		/// </summary>
		[MessageBodyMember(Order = 1)]
		[NotNullValidator]
		[ObjectValidator(ValidateActualType = true)]
		public virtual ProviderOrganisationIdentifier Identifier { get; set; }

		public GetValidatedHpioRequest()
		{
		}

	}

}
