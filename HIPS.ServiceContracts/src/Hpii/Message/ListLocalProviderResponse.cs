/*
 * Returns the hospital's local providers as a list in the response's data.
 */
using System.Collections.Generic;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Hpii.DTO;

namespace HIPS.ServiceContracts.Hpii.Message
{
    public class ListLocalProviderResponse : DataResponseBase<List<LocalProvider>>
    {
    }
}
