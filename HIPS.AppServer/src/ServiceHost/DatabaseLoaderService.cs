using System.ServiceModel;
using HIPS.AppServer.ServiceHost.Mapping;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.HL7;
using HIPS.CommonSchemas;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Message;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.ServiceInterfaces;
using ResponseStrings = HIPS.AppServer.HIPSServiceHost.Services.ResponseStrings;

namespace HIPS.AppServer.ServiceHost
{
    /// <summary>
    /// The HL7 database loader: reads an HL7 message from a patient administration system, logs
    /// it and loads its patient, episode and IHI details through the message loader, and answers
    /// with the HL7 acknowledgement. A message that cannot be read has no header to acknowledge,
    /// so it is answered with a fault.
    /// </summary>
    public class DatabaseLoaderService : BaseService, IDatabaseLoaderService
    {
        /// <summary>
        /// Loads one HL7 message and gives its acknowledgement.
        /// </summary>
        /// <param name="messageForm">The HL7 message in its pipe-delimited form.</param>
        /// <returns>The acknowledgement in its pipe-delimited form.</returns>
        public string NotifyPasEvent(string messageForm)
        {
            // The loader works as a system user of its own, as the IHI clean-up does.
            var user = new UserDetails
            {
                Role = UserRole.AuthorisedEmployee,
                AuthorisedEmployeeUserId = "HL7DatabaseLoaderUserId",
                Name = "HL7DatabaseLoaderUserName"
            };

            HL7Message message;
            try
            {
                message = HL7Message.Parse(messageForm);
            }
            catch (HL7ParseException ex)
            {
                EventLogger.WriteLog(ResponseStrings.UnparsableMessage, ex, user, LogMessage.HL7MessageNotProcessedMessageInfo);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }

            HL7MessageLog messageLog;
            var acknowledgement = new MessageLoader().Process(message, messageForm, user, out messageLog);
            return acknowledgement.ToString();
        }
    }
}
