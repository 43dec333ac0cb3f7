using System.Collections.Generic;
using System.ServiceModel;
using HIPS.PcehrDataStore.Schemas;
using HIPS.ServiceContracts.ServiceInterfaces;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS reference data service contract.
    /// </summary>
    public class ReferenceProxy : ClientBase<IReferenceService>
    {
        /// <summary>
        /// The name must match an endpoint element in the client configuration, or construction
        /// throws.
        /// </summary>
        public ReferenceProxy(string endpointName) : base(endpointName)
        {
        }

        public List<Hospital> ListHospitals()
        {
            return Channel.ListHospitals();
        }
    }
}
