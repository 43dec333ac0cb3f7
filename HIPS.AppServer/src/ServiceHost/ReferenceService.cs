using System.Collections.Generic;
using System.Linq;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.PcehrDataStore.Schemas;
using HIPS.ServiceContracts.ServiceInterfaces;

namespace HIPS.AppServer.ServiceHost
{
    /// <summary>
    /// The reference data service (version 1): the hospitals configured in HIPS.
    /// </summary>
    public class ReferenceService : BaseService, IReferenceService
    {
        /// <summary>
        /// Lists the hospitals, each with its codes and its health provider organisation.
        /// </summary>
        public List<Hospital> ListHospitals()
        {
            return ListSingleton.Instance.AllHospitals.ToList();
        }
    }
}
