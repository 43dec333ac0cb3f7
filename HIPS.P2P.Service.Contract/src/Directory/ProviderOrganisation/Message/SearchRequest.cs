/*
 * Describes a provider-organisation search made of optional organisation and location criteria, an
 * entity list and paging values. Any member may be left null.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO.Search;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
	public class SearchRequest : RequestBase
	{

		/// <summary>
		/// When criteria are present, they are validated by the rules of their actual runtime type.
		/// </summary>
		[MessageBodyMember(Order = 1)]
		[IgnoreNulls]
		[ObjectValidator(ValidateActualType = true)]
		public ProviderOrganisationSearch Organisation { get; set; }

		[MessageBodyMember(Order = 2)]
		[IgnoreNulls]
		[ObjectValidator(ValidateActualType = true)]
		public ProviderLocationSearch Location { get; set; }

		/// <summary>
		/// Only IgnoreNulls is applied here, so no validator on this member checks the entries of a
		/// non-null list.
		/// </summary>
		[MessageBodyMember(Order = 3)]
		[IgnoreNulls]
		public List<Entity> Entities { get; set; }

		/// <summary>
		/// Limit and skip accept 0 through int.MaxValue inclusive, so only negative values fail.
		/// </summary>
		[MessageBodyMember(Order = 4)]
		[IgnoreNulls]
		[RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
		public int? ProviderOrganisationLimit { get; set; }

		[MessageBodyMember(Order = 5)]
		[IgnoreNulls]
		[RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
		public int? ProviderOrganisationSkip { get; set; }

		public SearchRequest()
		{
		}

	}

}
