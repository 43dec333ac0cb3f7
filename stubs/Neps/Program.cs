// Stand-in for the NEPS national provider directory: starts one WCF service host per port type HIPS.P2P.Resource.Neps calls.
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using System.Threading;
using HIPS.P2P.Resource.Neps.Contract.Lookup;
using HIPS.P2P.Resource.Neps.Contract.ReferenceData;
using HIPS.P2P.Resource.Neps.Contract.Subscription;

namespace Neps
{
    /// <summary>
    /// Usage: Neps.exe [port] [data file]. Port 58750 (or NEPS_PORT) and Data/directory.xml beside
    /// the program by default. Serves SOAP 1.2 with WS-Addressing 1.0 over plain HTTP on 127.0.0.1,
    /// which is what HIPS.P2P.Resource.Neps's NepsEncodingBindingElement speaks (see README.md for the client
    /// configuration), until stopped.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : int.Parse(Environment.GetEnvironmentVariable("NEPS_PORT") ?? "58750");
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "directory.xml");
            var directory = new ProviderDirectory(DirectoryData.Load(dataFile));
            var baseAddress = "http://127.0.0.1:" + port + "/neps/";

            var referenceData = new ReferenceDataPort(directory);
            var hosts = new[]
            {
                Host(new LookupServicePort(directory), typeof(LookupServicePortType), baseAddress + "LookupService"),
                Host(referenceData, typeof(GetReferenceDataPortType), baseAddress + "ReferenceDataService"),
                Host(referenceData, typeof(GetReferenceProfilePortType), baseAddress + "ReferenceProfileService"),
                Host(new SubscriptionServicePort(directory), typeof(SubscriptionServicePortType), baseAddress + "SubscriptionService")
            };
            foreach (var host in hosts)
            {
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("NEPS stand-in: {0} on {1}", endpoint.Contract.Name, endpoint.Address.Uri);
                }
            }
            Console.WriteLine("NEPS stand-in: {0} organisations, {1} individuals, {2} reference profiles, {3} subscriptions from {4}",
                directory.Data.Organisations.Length, directory.Data.Individuals.Length, directory.Data.Profiles.Length, directory.Data.Subscriptions.Length, dataFile);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// The binding HIPS.P2P.Resource.Neps's clients use: SOAP 1.2 text (UTF-8) with WS-Addressing 1.0 over HTTP.
        /// </summary>
        public static Binding NepsBinding()
        {
            return new CustomBinding(
                new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, Encoding.UTF8),
                new HttpTransportBindingElement { MaxReceivedMessageSize = 16 * 1024 * 1024 });
        }

        private static ServiceHost Host(object service, Type contract, string address)
        {
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(contract, NepsBinding(), address);
            var debug = host.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (debug == null)
            {
                host.Description.Behaviors.Add(debug = new ServiceDebugBehavior());
            }
            debug.IncludeExceptionDetailInFaults = true;
            return host;
        }
    }
}
