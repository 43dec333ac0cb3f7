using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace HIPS.SelfHost
{
    /// <summary>
    /// The one reader of a service's queue: carries the operations out one at a time in the order they came, and puts
    /// an operation that throws back on the queue after a delay, up to a number of retries. An operation that still
    /// fails after the last retry is written to the host's output.
    /// </summary>
    public class QueuedDeliveries
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        private readonly int receiveRetryCount;

        private readonly TimeSpan retryDelay;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueuedDeliveries"/> class and starts its reader.
        /// </summary>
        /// <param name="receiveRetryCount">How many times a failed operation is carried out again.</param>
        /// <param name="retryDelay">How long a failed operation waits before it is carried out again.</param>
        public QueuedDeliveries(int receiveRetryCount, TimeSpan retryDelay)
        {
            this.receiveRetryCount = receiveRetryCount;
            this.retryDelay = retryDelay;
            new Thread(() =>
            {
                foreach (Action delivery in queue.GetConsumingEnumerable())
                {
                    delivery();
                }
            }) { IsBackground = true, Name = "Queued deliveries" }.Start();
        }

        /// <summary>
        /// Puts an operation on the queue.
        /// </summary>
        /// <param name="name">The name of the operation.</param>
        /// <param name="operation">The operation.</param>
        public void Enqueue(string name, Action operation)
        {
            queue.Add(() => Deliver(name, operation, 0));
        }

        private void Deliver(string name, Action operation, int attempt)
        {
            try
            {
                operation();
            }
            catch (Exception ex)
            {
                Exception cause = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                if (attempt >= receiveRetryCount)
                {
                    Console.WriteLine("{0:o} {1} failed after {2} retries: {3}", DateTime.Now, name, receiveRetryCount, cause);
                    return;
                }

                Console.WriteLine("{0:o} {1} failed, retried in {2}: {3}", DateTime.Now, name, retryDelay, cause.Message);
                Task.Delay(retryDelay).ContinueWith(task => queue.Add(() => Deliver(name, operation, attempt + 1)));
            }
        }
    }
}
