/*
 * Describes a provider-individual search made of up to four optional criteria objects, an entity
 * list and paging values. Any member may be null, and IgnoreNulls then skips that member's other
 * validators.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO.Search;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_individual")]
	public class SearchRequest : RequestBase
	{

		/// <summary>
		/// When a criteria object is present, it is validated by the rules of its actual runtime
		/// type.
		/// </summary>
		[MessageBodyMember(Order = 1)]
		[IgnoreNulls]
		[ObjectValidator(ValidateActualType = true)]
		public ProviderIndividualSearch Individual { get; set; }

		[MessageBodyMember(Order = 2)]
		[IgnoreNulls]
		[ObjectValidator(ValidateActualType = true)]
		public ProviderOrganisationSearch Organisation { get; set; }

		[MessageBodyMember(Order = 3)]
		[IgnoreNulls]
		[ObjectValidator(ValidateActualType = true)]
		public ProviderLocationSearch Location { get; set; }

		[MessageBodyMember(Order = 4)]
		[IgnoreNulls]
		[ObjectValidator(ValidateActualType = true)]
		public ProviderLinkSearch Link { get; set; }

		/// <summary>
		/// When the list is present, the entity list is also passed to an object validator.
		/// </summary>
		[MessageBodyMember(Order = 5)]
		[IgnoreNulls]
		[ObjectValidator(ValidateActualType = true)]
		public List<Entity> Entities { get; set; }

		/// <summary>
		/// Limit and skip accept 0 through int.MaxValue inclusive, so only negative values fail: -1
		/// is rejected and 0 passes.
		/// </summary>
		[MessageBodyMember(Order = 6)]
		[IgnoreNulls]
		[RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
		public int? ProviderIndividualLimit { get; set; }

		[MessageBodyMember(Order = 7)]
		[RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
		[IgnoreNulls]
		public int? ProviderIndividualSkip { get; set; }

		public SearchRequest()
		{
		}

	}

}
