using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel.Configuration;
using System.Threading;

namespace HIPS.SelfHost
{
    /// <summary>
    /// The back end's start: does the part of IIS that the services rely on, and no more. It opens a service host
    /// for every service in the configuration, through the service's own ServiceHostFactory where the
    /// configuration names one (appSetting "ServiceHostFactory:" + service name), and stays up until stopped.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The appSettings key prefix that names the factory of a service, as an IIS .svc file did.
        /// </summary>
        private const string FactoryKeyPrefix = "ServiceHostFactory:";

        /// <summary>
        /// Opens every configured service and waits.
        /// </summary>
        public static void Main(string[] args)
        {
            var hosts = new List<System.ServiceModel.ServiceHostBase>();
            var services = (ServicesSection)ConfigurationManager.GetSection("system.serviceModel/services");
            foreach (ServiceElement service in services.Services)
            {
                var host = ServiceHostOpener.Create(service.Name, ConfigurationManager.AppSettings[FactoryKeyPrefix + service.Name]);
                host.Open();
                hosts.Add(host);
                foreach (var endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("{0} at {1}", service.Name, endpoint.Address.Uri);
                }
            }
            Console.WriteLine("Started {0} services.", hosts.Count);
            using (var stop = new ManualResetEvent(false))
            {
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            hosts.ForEach(h => h.Close());
        }
    }
}
