using System.ServiceModel;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Hpii.DTO;

namespace HIPS.ServiceContracts.Hpii.Message
{
    /// <summary>
    /// Provides a list of matching local providers
    /// </summary>
    public class HpiiDemographicSearchResponse : DataResponseBase<SearchResult>
    {
    }
}
