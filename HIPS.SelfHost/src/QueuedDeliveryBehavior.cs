using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace HIPS.SelfHost
{
    /// <summary>
    /// Delivers the one-way operations of a service as a message queue (MSMQ) delivers them, in place of the queue the
    /// service was written for: the call is taken at once and the operation put on the service's queue, whose one
    /// reader carries the operations out in turn; an operation that throws (which rolls a queue's transaction back and
    /// leaves the message on the queue) is carried out again after a delay, up to a number of retries. Under Mono a
    /// one-way call over HTTP returns only once the operation is carried out and the service takes one call at a time,
    /// so an operation that places another on the same queue would wait on itself.
    /// </summary>
    public class QueuedDeliveryBehavior : IServiceBehavior
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueuedDeliveryBehavior"/> class.
        /// </summary>
        /// <param name="receiveRetryCount">How many times a failed operation is carried out again.</param>
        /// <param name="retryDelay">How long to wait before each retry.</param>
        public QueuedDeliveryBehavior(int receiveRetryCount, TimeSpan retryDelay)
        {
            ReceiveRetryCount = receiveRetryCount;
            RetryDelay = retryDelay;
        }

        /// <summary>
        /// Gets how many times a failed operation is carried out again.
        /// </summary>
        public int ReceiveRetryCount { get; private set; }

        /// <summary>
        /// Gets how long to wait before each retry.
        /// </summary>
        public TimeSpan RetryDelay { get; private set; }

        /// <summary>
        /// Delivers every one-way operation of every endpoint of the service through one queue.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            var deliveries = new QueuedDeliveries(ReceiveRetryCount, RetryDelay);
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
            {
                foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                {
                    foreach (DispatchOperation operation in endpointDispatcher.DispatchRuntime.Operations)
                    {
                        if (operation.IsOneWay)
                        {
                            operation.Invoker = new QueuedOperationInvoker(operation.Name, operation.Invoker, deliveries);
                        }
                    }
                }
            }
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
