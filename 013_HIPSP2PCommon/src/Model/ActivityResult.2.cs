using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    /// <summary>
    /// Status and messages from an activity, with its typed result.
    /// </summary>
    public class ActivityResult<T>
    {
        public ActivityResult()
        {
            // Messages start empty so callers can add without checking for null.
            Messages = new List<ActivityMessage>();
        }

        public virtual ActivityStatus Status { get; set; }
        public virtual List<ActivityMessage> Messages { get; set; }
        public T Result { get; set; }
    }
}
