using System;
using System.ServiceModel;
using System.Threading;
using System.Web.Hosting;

using log4net;
using HIPS.P2P.Common.Model.UserIdentity;
using System.Reflection;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Business.Service;
using HIPS.P2P.Service.Implementation.Service.Scheduler.State;

namespace HIPS.P2P.Service.Implementation.Service.Scheduler.MessagePublishing
{
    /// <summary>
    /// Hosts a WCF service and drives a timer that publishes outgoing messages. Unlike the other
    /// hosts, the very first period comes from configuration.
    /// </summary>
    public class ScheduledMessagePublishingServiceHost : ServiceHost, IRegisteredObject
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This flag is static, so it is shared by every instance of this host in the app domain. A
        /// tick that finds it set is skipped rather than queued.
        /// </summary>
        private static bool isThreadRunning;
        private bool appDomainClosing;
        private Timer timer;
        private readonly object threadLock = new object();
        private TimerState state = new TimerState();
        private ResponsibleUser responsibleUser = new ResponsibleUser();

        /// <summary>
        /// Need to add when instantiating using ASPX, this enables IIS to send notifications of shut down
        /// </summary>
        public ScheduledMessagePublishingServiceHost(Type serviceType)
            : base(serviceType)
        {
            // Registering lets ASP.NET call Stop when the app domain shuts down, and the host
            // stays registered until Stop unregisters it.
            HostingEnvironment.RegisterObject(this);
        }

        public ScheduledMessagePublishingServiceHost(Type serviceType, params Uri[] baseAddresses)
            : base(serviceType, baseAddresses)
        {
            HostingEnvironment.RegisterObject(this);
        }

        public event TimerCallback ScheduledPublishingCallback;

        /// <summary>
        /// Called when shutting down, once the host is uninitialised
        /// </summary>
        public void Stop(bool immediate)
        {
            // Taking the same lock as the callback means Stop waits for a run in progress to
            // finish before it sets the flag.
            lock (threadLock)
            {
                appDomainClosing = true;
            }

            HostingEnvironment.UnregisterObject(this);
        }

        /// <summary>
        /// Called during the Application Start Up event to initialise the Thread
        /// </summary>
        protected override void InitializeRuntime()
        {
            base.InitializeRuntime();

            var responsibleUserController = new SettingService();
            responsibleUser = responsibleUserController.GetDefaultResponsibleUser();
            LogExtensions.SetContext(responsibleUser);

            // RunThread is called from both here and OnOpened, and its null check on the timer is
            // what is meant to keep a second timer from starting.
            RunThread();

            Log.InfoFormat("{0} - (InitializeRuntime) Background Thread timer started", DateTime.Now.ToString());
        }

        /// <summary>
        /// OnOpened is called when the host is opened as a result of calling open. Host cannot be initialized when OnOpened is called. This applies to servers.
        /// </summary>
        protected override void OnOpened()
        {
            base.OnOpened();
           
            RunThread();

            Log.InfoFormat("{0} - (OnOpened) Background Thread timer started", DateTime.Now.ToString());
        }

        /// <summary>
        /// Initialise Thread 
        /// </summary>
        private void RunThread()
        {
            if (timer == null)
            {
                ScheduledPublishingCallback += new TimerCallback(SchedulePublishingHost_Callback);
                state = new TimerState();

                //Use the configured publishing interval
                var settingService = new SettingService();
                // The interval is read in seconds. For example, 60 becomes 60000 ms. An interval
                // of 0 makes the timer fire once at once and never repeat until the callback
                // resets it.
                var interval = settingService.GetMessagePublishingInterval();
                var intervalMilliseconds = (int)(new TimeSpan(0, 0, interval).TotalMilliseconds);

                // A due time of 0 makes the first run start immediately on a thread-pool thread.
                timer = new Timer(ScheduledPublishingCallback, state, 0, intervalMilliseconds);
                state.SetTimerReference(timer);
                state.IsInitialised = true;
            }
        }

        /// <summary>
        /// This code runs when the Thread is triggered by the Scheduler
        /// </summary>
        private void SchedulePublishingHost_Callback(object state)
        {
            Log.InfoFormat("SchedulePublishingHost_Callback: {0}", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.ttt"));
            Log.InfoFormat("SchedulePublishingHost.SchedulePublishingHost_Callback Started: {0}", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.ttt"));

            //We can not have concurrent threads running, so we use this simple flag
            //which is checked at the earliest point, any new instances of this
            //class will execute the callback but it will terminate immediately if another instance
            //is running
            if (!isThreadRunning)
            {
                isThreadRunning = true;

                //Useful for being able to Cancel the thread if a Stop command is received.
                lock (threadLock)
                {
                    if (appDomainClosing)
                    {
                        // The return leaves isThreadRunning set to true, so once closing begins
                        // every later tick is skipped.
                        return;
                    }

                    var sender = (TimerState)state;

                    try
                    {
                        Log.InfoFormat("{0} - Message Publishing started", DateTime.Now.ToString());
                        var messagePublishingController = new HIPS.P2P.Business.Service.MessagePublishingService(responsibleUser);
                        messagePublishingController.PublishMessages();
                        Log.InfoFormat("{0} - Message Publishing completed", DateTime.Now.ToString());
                    }
                    catch (Exception exception)
                    {
                        Log.Exception(responsibleUser, exception);
                    }
                    finally
                    {
                        try
                        {
                            Log.InfoFormat("{0} - Resetting Timer.", DateTime.Now.ToString());
                            var settingService = new SettingService();
                            var interval = settingService.GetMessagePublishingInterval();
                            // An interval of 0 means no interval is configured. The timer is
                            // parked with Infinite and the throw lands in the catch below, so the
                            // timer stays stopped until something changes it.
                            if (interval == 0)
                            {
                                sender.Timer.Change(Timeout.Infinite, Timeout.Infinite);
                                throw new Exception("Interval not configured");
                            }
                            else
                            {
                                var intervalMilliseconds = (int)(new TimeSpan(0, 0, interval).TotalMilliseconds);
                                sender.UpdateTimerFrequency(intervalMilliseconds, true);
                                Log.InfoFormat("{0} - Timer Reset to {1} seconds.", DateTime.Now, interval);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.DebugFormat("{0} - Timer Stopped. Could not Restart.", DateTime.Now.ToString());
                            Log.Exception(responsibleUser, ex);
                        }

                        //Reset the flag here (after thread execute) so that we can have the thread called again, otherwise it will run only once
                        isThreadRunning = false;
                    }
                }
            }
        }
    }
}
