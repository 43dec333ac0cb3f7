namespace HIPS.P2P.Service.Implementation.Service.Scheduler.Synchronisation {
    using System;
    using System.Reflection;
    using System.ServiceModel;
    using System.Threading;
    using System.Web.Hosting;

    using HIPS.P2P.Business.Service;
    using HIPS.P2P.Common.Model.UserIdentity;
    using HIPS.P2P.Common.Resource;
    using HIPS.P2P.Service.Implementation.Service.Scheduler.State;

    using log4net;

    /// <summary>
    /// Service host that runs the background directory synchronisation on a timer whose
    /// interval is read from the configured settings.
    /// </summary>
    public class ScheduledDirectorySynchronisationServiceHost : ServiceHost, IRegisteredObject
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static bool isThreadRunning;

        private bool appDomainClosing;

        private Timer timer;

        private object threadLock = new object();

        private TimerState state = new TimerState();

        private ResponsibleUser responsibleUser = new ResponsibleUser();

        public ScheduledDirectorySynchronisationServiceHost(Type serviceType)
            : base(serviceType, new Uri[0])
        {
            HostingEnvironment.RegisterObject(this);
        }

        public ScheduledDirectorySynchronisationServiceHost(Type serviceType, params Uri[] baseAddresses)
            : base(serviceType, baseAddresses)
        {
            HostingEnvironment.RegisterObject(this);
        }

        private event TimerCallback ScheduledDirectorySynchronisationServiceCallback;

        public void Stop(bool immediate)
        {
            lock (this.threadLock)
            {
                this.appDomainClosing = true;
            }

            HostingEnvironment.UnregisterObject(this);
        }

        protected override void InitializeRuntime()
        {
            base.InitializeRuntime();

            this.responsibleUser = (new SettingService()).GetDefaultResponsibleUser();
            LogExtensions.SetContext(this.responsibleUser);

            this.RunThread();

            Log.InfoFormat("{0} - (InitializeRuntime) Background Thread timer started", DateTime.Now.ToString());
        }

        protected override void OnOpened()
        {
            base.OnOpened();

            this.RunThread();
            Log.InfoFormat("{0} - (OnOpened) Background Thread timer started", DateTime.Now.ToString());
        }

        private void RunThread()
        {
            if (this.timer == null)
            {
                this.ScheduledDirectorySynchronisationServiceCallback +=
                    this.ScheduledDirectorySynchronisationServiceHost_Callback;

                this.state = new TimerState();
                this.timer = new Timer(this.ScheduledDirectorySynchronisationServiceCallback, this.state, 0, 5000);
                this.state.SetTimerReference(this.timer);
                this.state.IsInitialised = true;
            }
        }

        private void ScheduledDirectorySynchronisationServiceHost_Callback(object state)
        {
            Log.InfoFormat("ScheduledDirectorySynchronisationServiceHost_Callback: {0}", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.ttt"));

            Log.InfoFormat(
                           "ScheduledDirectorySynchronisationServiceHost.ScheduledDirectorySynchronisationServiceHost_Callback Started: {0}",
                           DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.ttt"));

            if (!isThreadRunning)
            {
                isThreadRunning = true;

                lock (this.threadLock)
                {
                    // Check this thread hasn't been cancelled
                    if (this.appDomainClosing)
                    {
                        return;
                    }

                    TimerState timerState = (TimerState)state;
                    SettingService settingService = new SettingService();

                    try
                    {
                        Log.InfoFormat("{0} - Synchronisation started", DateTime.Now.ToString());
                        var syncService = new NhsdSynchronisationService(this.responsibleUser);
                        syncService.SynchroniseAllSubscriptions();
                        Log.InfoFormat("{0} - Synchronisation completed", DateTime.Now.ToString());
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(this.responsibleUser, ex);
                    }
                    finally
                    {
                        try
                        {
                            Log.InfoFormat("{0} - Resetting Timer.", DateTime.Now.ToString());

                            int interval = settingService.GetSynchronisationInterval();

                            // Stop the thread if the configuration is incorrect
                            if (interval == 0)
                            {
                                timerState.Timer.Change(-1, -1);
                                throw new Exception("Interval not configured");
                            }

                            int intervalMs = (int)new TimeSpan(0, 0, interval).TotalMilliseconds;

                            timerState.UpdateTimerFrequency(intervalMs, true);

                            Log.InfoFormat("{0} - Timer Reset to {1} seconds.", DateTime.Now, interval);
                        }
                        catch (Exception ex)
                        {
                            Log.DebugFormat("{0} - Timer Stopped. Could not Restart.", DateTime.Now.ToString());
                            Log.Exception(this.responsibleUser, ex);
                        }

                        isThreadRunning = false;
                    }
                }
            }
        }
    }
}
