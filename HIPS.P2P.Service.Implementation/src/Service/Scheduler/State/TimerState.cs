/*
 * Carries the scheduler timer into its own callback, so the callback can reschedule it and record
 * that it is waiting.
 */
using System.Threading;

namespace HIPS.P2P.Service.Implementation.Service.Scheduler.State
{
    public class TimerState
    {
        public bool IsWaiting { get; set; }

        public Timer Timer { get; private set; }

        public bool IsInitialised { get; set; }

        public void SetTimerReference(Timer timer)
        {
            Timer = timer;
            IsInitialised = true;

        }
        /// <summary>
        /// period is the next due time in milliseconds; after it, the timer repeats every 5000 ms.
        /// </summary>
        public void UpdateTimerFrequency(int period, bool isWaiting)
        {
            Timer.Change(period, 5000);
            IsWaiting = isWaiting;
        }


    }
}
