namespace HIPS.P2P.Service.Implementation.Service.Scheduler.Synchronisation {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Activation;

    public class ScheduledDirectorySynchronisationServiceHostFactory : ServiceHostFactory {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses) {
            return new ScheduledDirectorySynchronisationServiceHost(
                serviceType, baseAddresses);
        } /* CreateServiceHost */
    } /* Class ScheduledDirectorySynchronisationServiceHostFactory */
} /* Namespace */
