/*
 * Carries either a plain message or a list of activity messages whose descriptions form the
 * exception message.
 */
namespace HIPS.P2P.Common.Exception
{
    using HIPS.P2P.Common.Model;
    using System.Collections.Generic;
    using System.Linq;

    public class NepsServiceException : ExceptionBase
    {
        public List<ActivityMessage> Messages { get; set; }

        public NepsServiceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Descriptions are joined with a comma and a space, so messages "A" and "B" give "A, B"; a
        /// null list throws inside Select before Messages is set.
        /// </summary>
        public NepsServiceException(List<ActivityMessage> messages)
            : base(string.Join(", ", messages.Select(s => s.Description)))
        {
            this.Messages = messages;
        }
    }
}
