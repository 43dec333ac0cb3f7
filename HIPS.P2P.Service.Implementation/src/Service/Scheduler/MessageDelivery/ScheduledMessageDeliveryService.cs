using System.ServiceProcess;

namespace HIPS.P2P.Service.Implementation.Service.Scheduler.MessageDelivery
{
    /// <summary>
    /// Windows service wrapper that opens and closes the delivery host.
    /// </summary>
    public class ScheduledMessageDeliveryService : ServiceBase
    {
        private ScheduledMessageDeliveryServiceHost host;
        private System.ComponentModel.IContainer components;
        public ScheduledMessageDeliveryService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            // A new host is created on each start because OnStop closes and clears the previous one.
            host = new ScheduledMessageDeliveryServiceHost(typeof(MessageDeliveryService));
            host.Open();
        }

        protected override void OnStop()
        {
            // The null check lets OnStop run safely when the host was never opened or was already
            // closed.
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
            this.ServiceName = "ScheduledMessageDeliveryService";
        }

        #endregion
    }
}
