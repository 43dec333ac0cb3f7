using System;
using System.ServiceModel.Dispatcher;

namespace HIPS.SelfHost
{
    /// <summary>
    /// Takes a call of a one-way operation at once and puts the operation on its service's queue, which carries it
    /// out (see <see cref="QueuedDeliveryBehavior"/>).
    /// </summary>
    public class QueuedOperationInvoker : IOperationInvoker
    {
        private readonly string name;

        private readonly IOperationInvoker invoker;

        private readonly QueuedDeliveries deliveries;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueuedOperationInvoker"/> class.
        /// </summary>
        /// <param name="name">The name of the operation.</param>
        /// <param name="invoker">The operation's own invoker.</param>
        /// <param name="deliveries">The queue of the operation's service.</param>
        public QueuedOperationInvoker(string name, IOperationInvoker invoker, QueuedDeliveries deliveries)
        {
            this.name = name;
            this.invoker = invoker;
            this.deliveries = deliveries;
        }

        /// <summary>
        /// Gets a value indicating that the call is taken synchronously.
        /// </summary>
        public bool IsSynchronous
        {
            get { return true; }
        }

        public object[] AllocateInputs()
        {
            return invoker.AllocateInputs();
        }

        /// <summary>
        /// Takes the call and puts the operation on the queue.
        /// </summary>
        public object Invoke(object instance, object[] inputs, out object[] outputs)
        {
            outputs = new object[0];
            deliveries.Enqueue(name, () =>
            {
                object[] results;
                invoker.Invoke(instance, inputs, out results);
            });
            return null;
        }

        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result)
        {
            throw new NotSupportedException();
        }
    }
}
