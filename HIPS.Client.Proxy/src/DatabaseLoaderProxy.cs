using System.ServiceModel;
using HIPS.ServiceContracts.ServiceInterfaces;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS HL7 database loader contract: an HL7 message in, its acknowledgement
    /// out.
    /// </summary>
    public class DatabaseLoaderProxy : ClientBase<IDatabaseLoaderService>
    {
        /// <summary>
        /// The name must match an endpoint element in the client configuration, or construction
        /// throws.
        /// </summary>
        public DatabaseLoaderProxy(string endpointName) : base(endpointName)
        {
        }

        public string NotifyPasEvent(string messageForm)
        {
            return Channel.NotifyPasEvent(messageForm);
        }
    }
}
