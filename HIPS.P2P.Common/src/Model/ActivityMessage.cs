/*
 * Holds one activity result with its level, origin, code, text and optional data, and nests child
 * results of the same type so results can form a tree.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class ActivityMessage
    {
        public ActivityMessage()
        {
            // Starts as an empty list so callers can add child messages right away; the public
            // setter can still replace it with null.
            Messages = new List<ActivityMessage>();
        }

        public ActivityMessageLevel Level { get; set; }
        public string Origin { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public List<ActivityMessage> Messages { get; set; }
        public object Data { get; set; }
    }
}
