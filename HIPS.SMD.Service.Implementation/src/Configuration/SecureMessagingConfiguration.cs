/*
 * Gives process-wide, lazily loaded access to the secure messaging configuration sections held
 * under secureMessagingGroup. Each static property reads its section from ConfigurationManager on
 * first use. When no section is configured, it falls back to a freshly constructed one, and it
 * caches the result in a static field shared with ValidateMandatorySections. That method reloads
 * six of the sections without any fallback and throws a configuration fault for the first one that
 * is missing. It records success so that later calls do nothing.
 */
using System.Configuration;
using HIPS.SMD.Service.Contract.Types;
using HIPS.SMD.Service.Implementation.Configuration.Certificate;
using HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier;
using HIPS.SMD.Service.Implementation.Configuration.UserDefinedMessage;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Configuration
{
    public class SecureMessagingConfiguration
    {
        /// <summary>
        /// Set only after every check in ValidateMandatorySections passes. A failed run leaves it
        /// false, so the next call repeats all the checks from the start.
        /// </summary>
        private static bool validatedParameters = false;

        /// <summary>
        /// These cache fields are shared by the properties and ValidateMandatorySections. Null
        /// means not yet loaded. Once a field is set, its property never rereads the configuration,
        /// so edits made after first access are not seen.
        /// </summary>
        private static ServiceInvokerEndpointConfigSection serviceInvokerEndpointConfiguration;
        private static UserDefinedMessagesConfigSection userDefinedMessagesConfiguration;
        private static SealedMessageConfigSection sealedMessageConfiguration;
        private static TransportResponseConfigSection transportResponseConfiguration;
        private static ErrorServiceConfigSection errorServiceConfiguration;
        private static HealthcareIdentifierConfigSection healthcareIdentifierConfiguration;
        private static CertificateConfigSection certificateConfiguration;
        private static LoggingConfigSection loggingConfiguration;

        /// <summary>
        /// Gets the service invoker endpoint configuration.
        /// </summary>
        public static ServiceInvokerEndpointConfigSection ServiceInvokerEndpointConfiguration
        {
            get
            {
                if (serviceInvokerEndpointConfiguration == null)
                {
                    // The cast throws InvalidCastException if the section is registered with
                    // another type. A missing section yields a default-constructed instance, which
                    // is cached like a real one, so callers never receive null.
                    serviceInvokerEndpointConfiguration = (ServiceInvokerEndpointConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/serviceInvokerEndpointConfigSection") ?? new ServiceInvokerEndpointConfigSection();
                }
                return serviceInvokerEndpointConfiguration;
            }
        }

        /// <summary>
        /// Gets the user defined messages configuration.
        /// </summary>
        public static UserDefinedMessagesConfigSection UserDefinedMessagesConfiguration
        {
            get
            {
                if (userDefinedMessagesConfiguration == null)
                {
                    // ValidateMandatorySections does not check this section, so a missing section
                    // is tolerated and callers get the default instance.
                    userDefinedMessagesConfiguration = (UserDefinedMessagesConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/userDefinedMessagesConfigSection") ?? new UserDefinedMessagesConfigSection();
                }
                return userDefinedMessagesConfiguration;
            }
        }

        /// <summary>
        /// Gets the sealed message configuration.
        /// </summary>
        public static SealedMessageConfigSection SealedMessageConfiguration
        {
            get
            {
                if (sealedMessageConfiguration == null)
                {
                    sealedMessageConfiguration = (SealedMessageConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/sealedMessageConfigSection") ?? new SealedMessageConfigSection();
                }
                return sealedMessageConfiguration;
            }
        }

        /// <summary>
        /// Gets the transport response configuration.
        /// </summary>
        public static TransportResponseConfigSection TransportResponseConfiguration
        {
            get
            {
                if (transportResponseConfiguration == null)
                {
                    transportResponseConfiguration = (TransportResponseConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/transportResponseConfigSection") ?? new TransportResponseConfigSection();
                }
                return transportResponseConfiguration;
            }
        }

        /// <summary>
        /// Gets the error service configuration.
        /// </summary>
        public static ErrorServiceConfigSection ErrorServiceConfiguration
        {
            get
            {
                if (errorServiceConfiguration == null)
                {
                    errorServiceConfiguration = (ErrorServiceConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/errorServiceConfigSection") ?? new ErrorServiceConfigSection();
                }
                return errorServiceConfiguration;
            }
        }

        /// <summary>
        /// Gets the healthcare identifier configuration.
        /// </summary>
        public static HealthcareIdentifierConfigSection HealthcareIdentifierConfiguration
        {
            get
            {
                if (healthcareIdentifierConfiguration == null)
                {
                    healthcareIdentifierConfiguration = (HealthcareIdentifierConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/healthcareIdentifierConfigSection") ?? new HealthcareIdentifierConfigSection();
                }
                return healthcareIdentifierConfiguration;
            }
        }

        /// <summary>
        /// Gets the certificate configuration.
        /// </summary>
        public static CertificateConfigSection CertificateConfiguration
        {
            get
            {
                if (certificateConfiguration == null)
                {
                    certificateConfiguration = (CertificateConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/certificateConfigSection") ?? new CertificateConfigSection();
                }
                return certificateConfiguration;
            }
        }

        /// <summary>
        /// Gets the logging configuration.
        /// </summary>
        public static LoggingConfigSection LoggingConfiguration
        {
            get
            {
                if (loggingConfiguration == null)
                {
                    // Logging is also outside ValidateMandatorySections, so a missing logging
                    // section is never reported and always falls back to the default instance.
                    loggingConfiguration = (LoggingConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/loggingConfigSection") ?? new LoggingConfigSection();
                }
                return loggingConfiguration;
            }
        }

        /// <summary>
        /// Loads and validates configuration, ensuring that everything is set up properly on start up.
        /// </summary>
        public static void ValidateMandatorySections()
        {
            // Sections are checked in a fixed order: healthcare identifier, service invoker
            // endpoint, sealed message, transport response, error service, then certificate. The
            // first absent section stops the run.
            if (!validatedParameters)
            {
                // Assigns straight into the cache without the fallback. After a failure, the
                // sections loaded earlier stay cached, while the missing section's field is null
                // and gets filled by its property's fallback on next access. Example: with the
                // sealed message and certificate sections both absent, the fault names
                // sealedMessageConfigSection, and the healthcare identifier and service invoker
                // fields keep their loaded sections.
                healthcareIdentifierConfiguration = (HealthcareIdentifierConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/healthcareIdentifierConfigSection");
                if (healthcareIdentifierConfiguration == null)
                {
                    // The section name is passed as the argument to message E_0046, and the fault
                    // built by FaultUtility is thrown from here rather than returned.
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0046", "healthcareIdentifierConfigSection"));
                }
                serviceInvokerEndpointConfiguration = (ServiceInvokerEndpointConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/serviceInvokerEndpointConfigSection");
                if (serviceInvokerEndpointConfiguration == null)
                {
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0046", "serviceInvokerEndpointConfigSection"));
                }
                sealedMessageConfiguration = (SealedMessageConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/sealedMessageConfigSection");
                if (sealedMessageConfiguration == null)
                {
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0046", "sealedMessageConfigSection"));
                }
                transportResponseConfiguration = (TransportResponseConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/transportResponseConfigSection");
                if (transportResponseConfiguration == null)
                {
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0046", "transportResponseConfigSection"));
                }
                errorServiceConfiguration = (ErrorServiceConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/errorServiceConfigSection");
                if (errorServiceConfiguration == null)
                {
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0046", "errorServiceConfigSection"));
                }
                certificateConfiguration = (CertificateConfigSection)ConfigurationManager.GetSection("secureMessagingGroup/certificateConfigSection");
                if (certificateConfiguration == null)
                {
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0046", "certificateConfigSection"));
                }
                // CertificateConfigSection declares no validator on its internal certificates, so
                // an empty list is rejected here. This check runs only after the certificate
                // section itself has been found.
                if (certificateConfiguration.InternalCertificates.Count == 0)
                {
                    // Message E_0043 takes two arguments: the quoted attribute name and the text
                    // of E_0044.
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0043", "'subjectKeyIdentifier'", MessageUtility.GetMessage("E_0044")));
                }
                // Reached only when all six sections exist and at least one internal certificate
                // is configured.
                validatedParameters = true;
            }
        }
    }
}
