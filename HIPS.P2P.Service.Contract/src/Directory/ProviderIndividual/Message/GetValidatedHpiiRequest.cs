/*
 * Asks for the validated form of one provider individual identifier, which is the only body
 * member.
 */
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_individual")]
	public class GetValidatedHpiiRequest : RequestBase
	{

		/// <summary>
		/// Required; the nested identifier is checked by the rules of its actual runtime type.
		/// </summary>
		[MessageBodyMember(Order = 1)]
		[NotNullValidator]
		[ObjectValidator(ValidateActualType = true)]
		public virtual ProviderIndividualIdentifier Identifier { get; set; }

		public GetValidatedHpiiRequest()
		{
		}

	}

}
