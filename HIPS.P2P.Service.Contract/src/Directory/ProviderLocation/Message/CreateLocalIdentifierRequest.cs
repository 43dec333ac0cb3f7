/*
 * Asks for a local identifier to be created for a provider location from its national identifier,
 * with a location name; every body member is required.
 */
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderLocation.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
	public class CreateLocalIdentifierRequest : RequestBase
	{

		/// <summary>
		/// Each identifier is validated by the rules of its actual runtime type.
		/// </summary>
		[MessageBodyMember(Order = 1)]
		[NotNullValidator]
		[ObjectValidator(ValidateActualType = true)]
		public virtual ProviderLocationIdentifier NationalIdentifier { get; set; }

		[MessageBodyMember(Order = 2)]
		[NotNullValidator]
		[ObjectValidator(ValidateActualType = true)]
		public virtual ProviderLocationIdentifier LocalIdentifier { get; set; }

		/// <summary>
		/// The name must be 1 to 200 characters inclusive, so an empty name is rejected just as
		/// null is.
		/// </summary>
		[MessageBodyMember(Order = 3)]
		[NotNullValidator]
		[StringLengthValidator(1, 200)]
		public virtual string LocationName { get; set; }

		public CreateLocalIdentifierRequest()
		{
		}

	}

}
