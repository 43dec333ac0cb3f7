/*
 * Describes a search for provider organisations by name pattern, identifier, classification,
 * address and proximity radius. Every criterion is optional and is not validated when null.
 */
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.DTO.Search;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.Subscription.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/subscription")]
	public class FindOrganisationsRequest : RequestBase
	{

		/// <summary>
		/// A supplied name pattern must be at least 3 characters long.
		/// </summary>
		[MessageBodyMember(Order = 2)]
		[IgnoreNulls]
		[StringLengthValidator(3, int.MaxValue)]
		public string NamePattern { get; set; }

		[MessageBodyMember(Order = 2)]
		[IgnoreNulls]
		[ObjectValidator]
		public ProviderIdentifierSearch Identifier { get; set; }

		/// <summary>
		/// Unlike the other nested criteria in this request, Classification is validated by the
		/// rules of its runtime type.
		/// </summary>
		[MessageBodyMember(Order = 3)]
		[IgnoreNulls]
		[ObjectValidator(ValidateActualType = true)]
		public LocationClassification Classification { get; set; }

		[MessageBodyMember(Order = 4)]
		[IgnoreNulls]
		[ObjectValidator]
		public AddressSearch Address { get; set; }

		/// <summary>
		/// The radius must be 0 or more.
		/// </summary>
		[MessageBodyMember(Order = 5)]
		[IgnoreNulls]
		[RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
		public int? ProximityRadius { get; set; }

		public FindOrganisationsRequest()
		{
		}

	}

}
