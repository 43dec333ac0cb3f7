using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Description;
using System.ServiceModel.Security;

namespace HIPS.SelfHost
{
    /// <summary>
    /// Creates the host of one service as IIS did from its .svc file: through the named ServiceHostFactory when
    /// there is one, else a plain ServiceHost. Addresses come from the service's endpoints in the configuration.
    /// </summary>
    public static class ServiceHostOpener
    {
        /// <summary>
        /// The assemblies beside this program, loaded once.
        /// </summary>
        private static readonly Lazy<Assembly[]> Assemblies = new Lazy<Assembly[]>(() =>
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            return Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe"))
                .Select(file => { try { return Assembly.LoadFrom(file); } catch (BadImageFormatException) { return null; } })
                .Where(assembly => assembly != null)
                .ToArray();
        });

        /// <summary>
        /// Creates the host of a service.
        /// </summary>
        /// <param name="serviceName">The full name of the service type.</param>
        /// <param name="factoryName">The full name of its ServiceHostFactory, or null.</param>
        /// <returns>The host, not yet open.</returns>
        public static ServiceHostBase Create(string serviceName, string factoryName)
        {
            var serviceType = FindType(serviceName);
            ServiceHostBase host;
            if (string.IsNullOrEmpty(factoryName))
            {
                host = new ServiceHost(serviceType);
            }
            else
            {
                var factory = (ServiceHostFactory)Activator.CreateInstance(FindType(factoryName));
                var create = typeof(ServiceHostFactory).GetMethod(
                    "CreateServiceHost", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Type), typeof(Uri[]) }, null);
                host = (ServiceHostBase)create.Invoke(factory, new object[] { serviceType, new Uri[0] });
            }

            // A new service instance for every call, as .NET gives on a sessionless binding for the default mode; Mono
            // would keep the first instance, so a check in a service's constructor (the SMD services' client check)
            // would run only once. A service that asks for a single instance keeps it.
            var behavior = host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            if (behavior.InstanceContextMode == InstanceContextMode.PerSession)
            {
                behavior.InstanceContextMode = InstanceContextMode.PerCall;
            }

            // The callers' certificates are checked for chain trust on a chain of their own (Mono applies no
            // clientCertificate authentication from the configuration, and its ChainTrust mode shares one chain).
            var credentials = host.Description.Behaviors.Find<ServiceCredentials>();
            if (credentials != null)
            {
                credentials.ClientCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.Custom;
                credentials.ClientCertificate.Authentication.CustomCertificateValidator = new ChainTrustValidator();
            }

            return host;
        }

        /// <summary>
        /// Finds a type by its full name among the assemblies beside this program, as IIS looked in bin.
        /// </summary>
        private static Type FindType(string fullName)
        {
            var type = Assemblies.Value.Select(assembly => assembly.GetType(fullName, false)).FirstOrDefault(t => t != null);
            if (type == null)
            {
                throw new TypeLoadException("No assembly beside the host holds " + fullName);
            }
            return type;
        }
    }
}
