/*
 * Windows service that builds and opens a ScheduledResponseReceiptServiceHost for
 * ResponseReceiptService on start, and closes it on stop.
 */
using System.ServiceProcess;

namespace HIPS.P2P.Service.Implementation.Service.Scheduler.ResponseReceipt
{
    public class ScheduledResponseReceiptService : ServiceBase
    {
        private ScheduledResponseReceiptServiceHost host;
        public ScheduledResponseReceiptService()
        {
            
        }

        protected override void OnStart(string[] args)
        {
            // host is created here on each start, since OnStop releases it.
            host = new ScheduledResponseReceiptServiceHost(typeof(ResponseReceiptService));
            host.Open();
        }

        protected override void OnStop()
        {
            // host is null after a previous stop, so a repeated stop does nothing.
            if (host != null)
            {
                host.Close();
                host = null;
            }
        }

    }
}
