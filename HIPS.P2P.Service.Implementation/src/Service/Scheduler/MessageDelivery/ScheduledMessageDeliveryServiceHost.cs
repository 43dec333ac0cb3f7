/*
 * Runs scheduled message delivery inside a WCF service host, using a thread-pool timer that
 * repeatedly calls the business MessageDeliveryService.DeliverMessages as the default responsible
 * user. Opening the host loads that user and starts the timer with an immediate first tick. Each
 * tick runs delivery under threadLock and then reschedules the timer from the configured message
 * delivery interval. ASP.NET hosting calls Stop on shutdown, which sets appDomainClosing so that
 * later ticks return before delivering.
 */
using System;
using System.ServiceModel;
using System.Threading;
using HIPS.P2P.Business.Service;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using log4net;
using System.Reflection;
using HIPS.P2P.Service.Implementation.Service.Scheduler.State;
using System.Web.Hosting;

namespace HIPS.P2P.Service.Implementation.Service.Scheduler.MessageDelivery
{
    public class ScheduledMessageDeliveryServiceHost : ServiceHost, IRegisteredObject
    {
        /// <summary>
        /// Static, so it is shared by every instance of this host class in the process; a tick that
        /// sees it set skips both delivery and rescheduling.
        /// </summary>
        static bool isThreadRunning = false;
        private bool appDomainClosing;

        private Timer timer;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Stop takes this lock too, so it waits for a delivery run in progress to finish before
        /// marking the domain as closing.
        /// </summary>
        private object threadLock = new object();
        TimerState state = new TimerState();

        private event TimerCallback ScheduledMessageDeliveryCallback;

        private ResponsibleUser responsibleUser = new ResponsibleUser();

        public ScheduledMessageDeliveryServiceHost(Type serviceType)
            : base(serviceType)
        {
            HostingEnvironment.RegisterObject(this);
        }

        public ScheduledMessageDeliveryServiceHost(Type serviceType, params Uri[] baseAddresses)
            : base(serviceType, baseAddresses)
        {
            HostingEnvironment.RegisterObject(this);
        }

        /// <summary>
        /// Called by ASP.NET hosting on shutdown, because the constructors registered this object.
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
        /// WCF runs this during Open, before OnOpened. The user is loaded and SetContext is called
        /// before RunThread, so the immediate first tick already has the responsible user.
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
            // InitializeRuntime has already created timer, so this RunThread call does nothing and
            // only the log line follows.
            RunThread();
            Log.InfoFormat("{0} - (OnOpened) Background Thread timer started", DateTime.Now.ToString());
        }

        void RunThread()
        {
            // Guards against a second timer and a second handler subscription when RunThread is
            // called again.
            if (timer == null)
            {
                ScheduledMessageDeliveryCallback += ScheduleMessageDeliveryHost_Callback;

                state = new TimerState();

                // Due time 0 fires the first tick at once on a thread-pool thread; ticks then
                // repeat every 5000 ms until the callback reschedules.
                timer = new Timer(ScheduledMessageDeliveryCallback, state, 0, 5000);

                state.SetTimerReference(timer);

                state.IsInitialised = true;

            }
        }

        /// <summary>
        /// state is the TimerState handed to the Timer constructor, not the field of the same name.
        /// </summary>
        private void ScheduleMessageDeliveryHost_Callback(object state)
        {
            Log.InfoFormat("ScheduleMessageDeliveryHost_Callback: {0}", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.ttt"));

            Log.InfoFormat("ScheduleMessageDeliveryHost.ScheduleMessageDeliveryHost_Callback Started: {0}", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.ttt"));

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
                            Log.InfoFormat("{0} - Message Delivery started", DateTime.Now.ToString());

                            var messageDelivery = new HIPS.P2P.Business.Service.MessageDeliveryService(responsibleUser);

                            messageDelivery.DeliverMessages();

                            Log.InfoFormat("{0} - Message Delivery completed", DateTime.Now.ToString());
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

                            int period = settingupData.GetMessageDeliveryInterval();
                            // Zero stops the timer with Infinite times and throws so the catch
                            // logs it; nothing in this class restarts the timer afterwards.
                            if (period == 0)
                            {
                                timerState.Timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                                throw new Exception("Interval not configured");
                            }

                            // Configured seconds become milliseconds for Timer.Change. For
                            // example, 30 gives TimeSpan 00:00:30 and 30000 ms, so the next tick
                            // is due 30 seconds after this run, with a 5000 ms period after that.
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

                        isThreadRunning = false;
                    }
                }
            }
        }


    }
}
