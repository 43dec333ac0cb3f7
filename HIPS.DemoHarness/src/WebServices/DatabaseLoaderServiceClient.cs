using System.ServiceModel;
using HIPS.ServiceContracts.ServiceInterfaces;

namespace hipstest.WebServices
{
    /// <summary>
    /// The harness's client of the app server's HL7 database loader: an HL7 message in, its
    /// acknowledgement out.
    /// </summary>
    public class DatabaseLoaderServiceClient : ClientBase<IDatabaseLoaderService>
    {
        /// <summary>
        /// The name must match an endpoint element in the client configuration, or construction
        /// throws.
        /// </summary>
        /// <param name="endpointConfigurationName">The name of the client endpoint.</param>
        public DatabaseLoaderServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Loads an HL7 message and gives its acknowledgement.
        /// </summary>
        /// <param name="messageForm">The HL7 message in its pipe-delimited form.</param>
        /// <returns>The acknowledgement in its pipe-delimited form.</returns>
        public string NotifyPasEvent(string messageForm)
        {
            return Channel.NotifyPasEvent(messageForm);
        }
    }
}
