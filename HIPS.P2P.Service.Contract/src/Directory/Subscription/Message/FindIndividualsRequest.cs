/*
 * Describes a search for provider individuals by name patterns, identifier, occupation, address
 * and proximity radius. Every criterion is optional, and validation skips any criterion that is
 * null.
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
	public class FindIndividualsRequest : RequestBase
	{

		/// <summary>
		/// A supplied pattern needs at least 3 characters and has no practical upper bound, so "Al"
		/// fails and "Ali" passes.
		/// </summary>
		[MessageBodyMember(Order = 2)]
		[IgnoreNulls]
		[StringLengthValidator(3, int.MaxValue)]
		public string FirstNamePattern { get; set; }

		[MessageBodyMember(Order = 3)]
		[IgnoreNulls]
		[StringLengthValidator(3, int.MaxValue)]
		public string LastNamePattern { get; set; }

		/// <summary>
		/// Nested criteria are checked by the rules of their declared types.
		/// </summary>
		[MessageBodyMember(Order = 4)]
		[IgnoreNulls]
		[ObjectValidator]
		public ProviderIdentifierSearch Identifier { get; set; }

		[MessageBodyMember(Order = 5)]
		[IgnoreNulls]
		[ObjectValidator]
		public IndividualOccupation Occupation { get; set; }

		[MessageBodyMember(Order = 6)]
		[IgnoreNulls]
		[ObjectValidator]
		public AddressSearch Address { get; set; }

		/// <summary>
		/// The radius accepts 0 or any positive value; a negative radius fails.
		/// </summary>
		[MessageBodyMember(Order = 7)]
		[IgnoreNulls]
		[RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
		public int? ProximityRadius { get; set; }

		public FindIndividualsRequest()
		{
		}

	}

}
