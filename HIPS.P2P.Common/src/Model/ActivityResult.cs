/*
 * Result wrappers carrying a status, a list of messages and either one typed result
 * (ActivityResult<T>) or two (ActivityResult<T1, T2>). Both constructors create an empty Messages
 * list so callers can add messages at once; results keep their type's default until set.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
   public class ActivityResult<T1, T2>
   {
      public ActivityResult()
      {
         Messages = new List<ActivityMessage>();
      }

      public virtual ActivityStatus Status { get; set; }
      public virtual List<ActivityMessage> Messages { get; set; }
      public T1 Result1 { get; set; }
      public T2 Result2 { get; set; }
   }

    public class ActivityResult<T>
    {
        public ActivityResult()
        {
            Messages = new List<ActivityMessage>();
        }

        public virtual ActivityStatus Status { get; set; }
        public virtual List<ActivityMessage> Messages { get; set; }
        public T Result { get; set; }
    }
}
