using System.ServiceProcess;

namespace HIPS.P2P.Service.Implementation.Service.Scheduler.ResponseDelivery
{
    /// <summary>
    /// Windows service wrapper for the response delivery host, with ServiceName set by the designer
    /// code.
    /// </summary>
    public class ScheduledResponseDeliveryService : ServiceBase
    {

        private ScheduledResponseDeliveryServiceHost host;
        private System.ComponentModel.IContainer components;
        public ScheduledResponseDeliveryService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            // A new host is created on each start, since OnStop releases the previous one.
            host = new ScheduledResponseDeliveryServiceHost(typeof(ResponseDeliveryService));
            host.Open();
        }

        protected override void OnStop()
        {
            if (host != null)
            {
                host.Close();
                host = null;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "ScheduledResponseDeliveryService";
        }

        #endregion
    }
}
