/*
 * Polls for responses from inside a WCF service host: a thread-pool timer repeatedly calls the
 * business ResponseReceiptService.RetrieveResponses as the default responsible user loaded from
 * settings. The timer is created once while the host opens and fires first without delay. After
 * each retrieval, still under threadLock, the callback reads the response receipt interval and
 * pushes the next tick out by that many seconds. Registration with ASP.NET hosting lets Stop set
 * appDomainClosing, after which ticks return without retrieving. A static flag turns ticks that
 * overlap a running retrieval into no-ops.
 */
using System;
using System.ServiceModel;
using System.Threading;
using HIPS.P2P.Business.Service;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Service.Implementation.Service.Scheduler.State;
using log4net;
using System.Reflection;
using System.Web.Hosting;

namespace HIPS.P2P.Service.Implementation.Service.Scheduler.ResponseReceipt
{
    public class ScheduledResponseReceiptServiceHost : ServiceHost, IRegisteredObject
    {
        /// <summary>
        /// Static, so every ScheduledResponseReceiptServiceHost in the process shares it; while it
        /// is true, a tick neither retrieves nor reschedules.
        /// </summary>
        static bool isThreadRunning = false;
        private bool appDomainClosing;

        private Timer timer;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Held for the whole retrieval and reschedule, and also taken by Stop, so Stop blocks
        /// until a running retrieval completes.
        /// </summary>
        private object threadLock = new object();
        TimerState state = new TimerState();

        public event TimerCallback ScheduledResponseReceiptCallback;

        private ResponsibleUser responsibleUser = new ResponsibleUser();

        public ScheduledResponseReceiptServiceHost(Type serviceType)
            : base(serviceType)
        {
            HostingEnvironment.RegisterObject(this);
        }

        public ScheduledResponseReceiptServiceHost(Type serviceType, params Uri[] baseAddresses)
            : base(serviceType, baseAddresses)
        {
            HostingEnvironment.RegisterObject(this);
        }

        /// <summary>
        /// Invoked by ASP.NET hosting at app domain shutdown through IRegisteredObject; it
        /// unregisters itself once the flag is set.
        /// </summary>
        public void Stop(bool immediate)
        {
            lock (threadLock)
            {
                appDomainClosing = true;
            }

            HostingEnvironment.UnregisterObject(this);
        }

        /// <summary>
        /// Runs inside Open ahead of OnOpened, so responsibleUser is replaced and SetContext called
        /// before the first, immediate tick can use them.
        /// </summary>
        protected override void InitializeRuntime()
        {
            base.InitializeRuntime();
            var settingService = new SettingService();
            responsibleUser = settingService.GetDefaultResponsibleUser();
            responsibleUser.SetContext();
            RunThread();
            Log.InfoFormat("{0} - (InitializeRuntime) Background Thread timer started", DateTime.Now.ToString());
        }

        protected override void OnOpened()
        {
            base.OnOpened();
            RunThread();
            Log.InfoFormat("{0} - (OnOpened) Background Thread timer started", DateTime.Now.ToString());
        }

        void RunThread()
        {
            // Only the first call creates the timer and subscribes the handler; the later call
            // from OnOpened finds timer set and skips both.
            if (timer == null)
            {
                ScheduledResponseReceiptCallback += ScheduleResponseReceiptHost_Callback;

                state = new TimerState();

                // Starts at once (due time 0) and repeats every 5000 ms until the first callback
                // replaces the due time with the configured interval.
                timer = new Timer(ScheduledResponseReceiptCallback, state, 0, 5000);

                // Gives the callback, which only receives this TimerState, a way to reach and
                // change the timer.
                state.SetTimerReference(timer);

                state.IsInitialised = true;

            }
        }

        /// <summary>
        /// The state argument is the TimerState passed to the Timer constructor; it shadows the
        /// field named state.
        /// </summary>
        private void ScheduleResponseReceiptHost_Callback(object state)
        {
            Log.InfoFormat("ScheduleResponseReceiptHost_Callback: {0}", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.ttt"));

            Log.InfoFormat("ScheduleResponseReceiptHost.ScheduleResponseReceiptHost_Callback Started: {0}", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.ttt"));

            if (isThreadRunning == false)
            {
                isThreadRunning = true;

                lock (threadLock)
                {
                    if (appDomainClosing)
                    {
                        return;
                    }

                    var timerState = (TimerState)state;

                    try
                    {
                        {
                            Log.InfoFormat("{0} - Message ResponseReceipt started", DateTime.Now.ToString());

                            var responseReceiptService = new HIPS.P2P.Business.Service.ResponseReceiptService(responsibleUser);

                            responseReceiptService.RetrieveResponses();

                            Log.InfoFormat("{0} - Message ResponseReceipt completed", DateTime.Now.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(responsibleUser, ex);
                    }
                    finally
                    {
                        try
                        {
                            Log.InfoFormat("{0} - Resetting Timer.", DateTime.Now.ToString());

                            var settingupData = new SettingService();

                            int period = settingupData.GetResponseReceiptInterval();
                            // An interval of zero halts the timer with Infinite due time and
                            // period, then throws so the catch records that it stopped; nothing
                            // here starts it again.
                            if (period == 0)
                            {
                                timerState.Timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                                throw new Exception("Interval not configured");
                            }

                            // For example, a period of 120 gives 120000 ms, so the next retrieval
                            // is due two minutes after this run, then every 5000 ms unless
                            // rescheduled.
                            var interval = new TimeSpan(0, 0, period);
                            var nextInterval = (int)interval.TotalMilliseconds;

                            timerState.UpdateTimerFrequency(nextInterval, true);
                            Log.InfoFormat("{0} - Timer Reset to {1} seconds.", DateTime.Now, period);
                        }
                        catch (Exception ex)
                        {
                            Log.DebugFormat("{0} - Timer Stopped. Could not Restart.", DateTime.Now.ToString());
                            Log.Exception(responsibleUser, ex);
                        }

                        // Cleared only after rescheduling, so any tick arriving during retrieval
                        // or reset is skipped.
                        isThreadRunning = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lets WCF activation create a ScheduledResponseReceiptServiceHost with its base addresses, so
    /// the retrieval timer starts when the host opens.
    /// </summary>
    public class ScheduledResponseReceiptServiceHostFactory : System.ServiceModel.Activation.ServiceHostFactory
    {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            return new ScheduledResponseReceiptServiceHost(serviceType, baseAddresses);
        }
    }
}
