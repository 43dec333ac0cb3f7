/*
 * Asks for a provider location's local identifier to be deleted, naming the national and local
 * identifiers it joins.
 */
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderLocation.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
	public class DeleteLocalIdentifierRequest : RequestBase
	{

		/// <summary>
		/// Both identifiers are required, and each is validated by the rules of its runtime type.
		/// </summary>
		[MessageBodyMember(Order = 1)]
		[NotNullValidator]
		[ObjectValidator(ValidateActualType = true)]
		public virtual ProviderLocationIdentifier NationalIdentifier { get; set; }

		[MessageBodyMember(Order = 2)]
		[NotNullValidator]
		[ObjectValidator(ValidateActualType = true)]
		public virtual ProviderLocationIdentifier LocalIdentifier { get; set; }

		public DeleteLocalIdentifierRequest()
		{
		}

	}

}
