/*
 * Holds one batch of changes to subscription members, as lists of added, removed and changed
 * identifiers, with a time stamp, member counts and a session id.
 */
using System;
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class NepsSubscriptionChangeSet
    {
        public DateTime TimeStamp { get; set; }
        public int TotalMembers { get; set; }
        /// <summary>
        /// StartMember and EndMember are plain ints beside TotalMembers; nothing here checks them
        /// against each other.
        /// </summary>
        public int StartMember { get; set; }
        public int EndMember { get; set; }
        /// <summary>
        /// No constructor sets the three lists, so each is null until assigned.
        /// </summary>
        public List<AreaOfInterestProviderIdentifier> AddedMembers { get; set; }
        public List<AreaOfInterestProviderIdentifier> RemovedMembers { get; set; }
        public List<AreaOfInterestProviderIdentifier> ChangedMembers { get; set; }
        public string SessionId { get; set; }
    }
}
