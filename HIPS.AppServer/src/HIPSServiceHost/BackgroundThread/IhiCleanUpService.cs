/*
 * Runs a periodic patient IHI cleanup inside a WCF service host. The host is started either by the
 * Windows service wrapper or by the hosting factory. It registers with the ASP.NET hosting
 * environment, so a shutdown can set a closing flag that stops further cleanup runs. RunThread
 * creates one timer that fires at once. Each callback runs PatientIhiCleanup under a lock, then
 * reschedules the shared TimerState's timer from the configured minutes, or stops it when that
 * setting is zero. A static running flag drops ticks that arrive while an earlier run is still
 * going.
 */
using System;
using System.ServiceModel;
using System.Web;
using System.Web.Hosting;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.Configuration;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using System.ServiceProcess;
using System.ServiceModel.Activation;
using System.Threading;

namespace HIPS.AppServer.HIPSServiceHost.BackgroundThread
{
    /// <summary>
    /// Service that performs the ihi cleanup at a configured interval
    /// </summary>
    public class IhiCleanUpService : ServiceBase
    {
        private IhiCleanUpServiceHost IhiCleanUpServiceHostObj;
        public IhiCleanUpService()
        {
        }

        protected override void OnStart(string[] args)
        {
            // The WCF host is built over this Windows service class itself as its service type.
            IhiCleanUpServiceHostObj = new IhiCleanUpServiceHost(typeof(IhiCleanUpService));
            IhiCleanUpServiceHostObj.Open();
        }

        protected override void OnStop()
        {
            // The null check keeps a stop without a prior start from throwing. Clearing the field
            // lets a later OnStart build a fresh host.
            if (IhiCleanUpServiceHostObj != null)
            {
                IhiCleanUpServiceHostObj.Close();
                IhiCleanUpServiceHostObj = null;
            }
        }

    }

    /// <summary>
    /// Passed as the state of every timer tick and carries the timer, so the callback can
    /// reschedule it.
    /// </summary>
    public class TimerState
    {
        public bool isInitialised;

        public bool isWaiting;
        public Timer timer;

        public void SetTimerReference(Timer timer)
        {
            this.timer = timer;
            isInitialised = true;
        }

        public void UpdateTimerFrequency(Int32 period, bool isWaiting)
        {
            // The first argument is the delay before the next tick. The second makes the timer
            // repeat every 5,000 ms after that, until it is changed again.
            timer.Change(period, 5000);
            this.isWaiting = isWaiting;
        }
    }

    /// <summary>
    /// Service host to perform IhiCleanup operation
    /// </summary>
    public  class IhiCleanUpServiceHost : System.ServiceModel.ServiceHost, IRegisteredObject
    {
        #region Variable declaration
        /// <summary>
        /// Cleanup callback running flag
        /// </summary>
        private static bool _isThreadRunning;

        /// <summary>
        /// App domain closing flag
        /// </summary>
        private bool _appDomainClosing;

        /// <summary>
        /// Schedular to fire the processing at specific inteval
        /// </summary>
        private Timer _timer;

        private TimerState _state = new TimerState();

        /// <summary>
        /// Guards _appDomainClosing. Because the callback holds this lock for the whole cleanup,
        /// Stop waits for a running cleanup to finish before setting the flag.
        /// </summary>
        private object _threadLock = new object();

        private UserDetails ihiCleanupUser = new UserDetails();

        #endregion
        #region Constructor

        /// <summary>
        /// Call base class
        /// </summary>
        /// <param name="serviceType">type</param>
        public IhiCleanUpServiceHost(Type serviceType)
            : base(serviceType)
        {
            // Registering lets ASP.NET hosting call Stop when the app domain shuts down.
            HostingEnvironment.RegisterObject(this);
        }

       /// <summary>
       /// Call base class and registers with the web hosting environment.
       /// </summary>
       /// <param name="serviceType">type</param>
       /// <param name="baseAddresses">base address</param>
        public IhiCleanUpServiceHost(Type serviceType, params Uri[] baseAddresses)
            : base(serviceType, baseAddresses)
        {
            HostingEnvironment.RegisterObject(this);
        }

        #endregion

        #region Events

        /// <summary>
        /// The timer is created from this event's delegate, so RunThread adds the handler before
        /// building the timer.
        /// </summary>
        public event TimerCallback IhiCleanUpCallback;

        #endregion

        #region Functions

        /// <summary>
        /// Stop the background thread - if the BackgroundThreadService stopping event is fired before the thread terminates, Stop() is called
        /// </summary>
        /// <param name="immediate">force to stop</param>
        public  void Stop(bool immediate)
        {
            lock (_threadLock)
            {
                _appDomainClosing = true;
            }

            // Unregistering tells the hosting environment that this object has finished stopping.
            HostingEnvironment.UnregisterObject(this);
        }

        /// <summary>
        /// default method stub to Initialize service during bootstrap process of app domain
        /// </summary>
        protected override void InitializeRuntime()
        {
            base.InitializeRuntime();

            // This identity is attached to every log entry written by this host.
            ihiCleanupUser.Role = UserRole.System;
            ihiCleanupUser.AuthorisedEmployeeUserId = "PatientIhiCleanupUserId";
            ihiCleanupUser.Name = "PatientIhiCleanupUserName";
            // WCF calls InitializeRuntime during Open, before OnOpened. The timer normally starts
            // here, and the later RunThread call finds it already created.
            RunThread();

            EventLogger.WriteLog(string.Format("(INFO) (InitializeRuntime) Background Thread timer started"), null, ihiCleanupUser, LogMessage.InformationInIhiCleanupInitialize);
        }

        protected override void OnOpened()
        {
            base.OnOpened();

            RunThread();
        }

        /// <summary>
        /// This method is used to call Ihi cleanup service at particualr interval.
        /// </summary>
        /// <param name="state">state</param>
        private void IhiCleanUpServiceHost_IhiCleanUpCallback(object state)
        {
            // The static flag is read outside the lock, so a tick that arrives while a cleanup is
            // running is skipped, not queued.
            if (_isThreadRunning == false)
            {
                _isThreadRunning = true;

                lock (_threadLock)
                {
                    // Once Stop has set the flag, ticks do no cleanup work.
                    if (_appDomainClosing)
                        return;

                    TimerState timerState = (TimerState)state;

                    // A cleanup failure is swallowed, so the finally block still reschedules the
                    // timer.
                    try
                    {
                        //Used to perform the ihi cleanup operation once in specific interval
                        new PatientIhiCleanup().Cleanup();
                    }
                    catch (Exception)
                    {                        
                        try
                        {
                        }
                        catch
                        {
                        }
                    }
                    finally
                    {
                        try
                        {
                            int min = Settings.Instance.IhiCleanupProcessMinutes;

                            // A setting of zero disables the schedule. Both timer values become -1
                            // (Timeout.Infinite), and the throw routes control to the error
                            // logging below.
                            if (min == 0)
                            {
                                timerState.timer.Change(-1, -1);
                                throw new Exception("Interval not configured");
                            }

                            // For example, 60 minutes gives 3,600,000 ms. The millisecond value
                            // fits an Int32 only up to 35,791 minutes.
                            Int32 interval = (int)(new TimeSpan(0, min, 0).TotalMilliseconds);

                            // The next tick is due after the full interval. isWaiting records that
                            // the timer is in its long wait.
                            timerState.UpdateTimerFrequency(interval, true);
                        }
                        catch (Exception ex2)
                        {
                            try
                            {
                                EventLogger.WriteLog("(ERROR) Resetting Timer Exception", ex2, ihiCleanupUser, LogMessage.ErrorInIhiCleanupOperationResetTimer);

                                EventLogger.WriteLog("(ERROR) Timer Stopped. Could not Restart.", ex2, ihiCleanupUser, LogMessage.ErrorInIhiCleanupOperationCouldNotRestartTimer);
                            }
                            catch
                            {
                                // Even if logging fails, the flag is cleared here.
                                _isThreadRunning = false;
                            }
                        }

                        // Clearing the flag lets the next tick run a cleanup.
                        _isThreadRunning = false;
                    }   
                }
            }
        }

        /// <summary>
        /// Run background thread at specifc time interval
        /// </summary>
        private void RunThread()
        {
            // The guard makes repeat calls do nothing, since both InitializeRuntime and OnOpened
            // call RunThread.
            if (_timer == null)
            {
                EventLogger.WriteLog(string.Format("(INFO) Background Thread timer interval set every {0} minutes", Settings.Instance.IhiCleanupProcessMinutes), null, ihiCleanupUser, LogMessage.InformationInIhiCleanupTimerSetInterval);

                IhiCleanUpCallback += new TimerCallback(IhiCleanUpServiceHost_IhiCleanUpCallback);

                _state = new TimerState();
                // A due time of zero fires the first cleanup at once on a thread-pool thread. The
                // 5,000 ms period keeps ticking until the callback reschedules with the configured
                // interval.
                _timer = new Timer(IhiCleanUpCallback, _state, (int)TimeSpan.Zero.TotalMilliseconds, 5000);                
                _state.SetTimerReference(_timer);
                _state.isInitialised = true;
            }
        }

        #endregion
    }

    /// <summary>
    /// IhiCleanUpService host factory class
    /// </summary>
    public class IhiCleanupServiceHostFactory : ServiceHostFactory
    {
        protected override System.ServiceModel.ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            System.ServiceModel.ServiceHost serviceHost;

            // Both branches build the same host, so every service type activated through this
            // factory gets the cleanup timer.
            switch (serviceType.Name)
            {
                case "IhiCleanUpService":
                    serviceHost = new IhiCleanUpServiceHost(serviceType, baseAddresses);
                    break;

                default:
                    serviceHost = new IhiCleanUpServiceHost(serviceType, baseAddresses);
                    break;
            }

            return serviceHost;
        }
    }

}
