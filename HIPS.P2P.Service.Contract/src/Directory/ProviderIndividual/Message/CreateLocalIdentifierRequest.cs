/*
 * Asks for a local identifier to be created for a provider individual from the national
 * identifier, with family name and sex; all four body members are required.
 */
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_individual")]
	public class CreateLocalIdentifierRequest : RequestBase
	{

		/// <summary>
		/// ObjectValidator checks the nested identifier by the rules of its actual runtime type
		/// rather than the declared type.
		/// </summary>
		[MessageBodyMember(Order = 1)]
		[NotNullValidator]
		[ObjectValidator(ValidateActualType = true)]
		public virtual ProviderIndividualIdentifier NationalIdentifier { get; set; }

		[MessageBodyMember(Order = 2)]
		[NotNullValidator]
		[ObjectValidator(ValidateActualType = true)]
		public virtual ProviderIndividualIdentifier LocalIdentifier { get; set; }

		/// <summary>
		/// Bounds are inclusive, so 1 to 80 characters pass; an empty string fails just as null
		/// does.
		/// </summary>
		[MessageBodyMember(Order = 3)]
		[NotNullValidator]
		[StringLengthValidator(1, 80)]
		public virtual string FamilyName { get; set; }

		/// <summary>
		/// Sex is limited to between 1 and 10 characters inclusive.
		/// </summary>
		[MessageBodyMember(Order = 4)]
		[NotNullValidator]
		[StringLengthValidator(1, 10)]
		public virtual string Sex { get; set; }

		public CreateLocalIdentifierRequest()
		{
		}

	}

}
