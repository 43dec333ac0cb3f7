// Stand-in for the NEPS national provider directory: the running state of one subscription.
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Resource.Neps.Contract.Subscription;

namespace Neps
{
    /// <summary>
    /// A subscription's areas of interest as changed by add/update/deleteAreaOfInterest, the
    /// membership it had after each change (to work out the changes since a time), and the change
    /// sets handed out under a session id for paging.
    /// </summary>
    public class SubscriptionState
    {
        private readonly ProviderDirectory directory;
        private readonly List<KeyValuePair<DateTime, List<MemberIdentifier>>> history = new List<KeyValuePair<DateTime, List<MemberIdentifier>>>();
        private int areaCount;

        public SubscriptionState(ProviderDirectory directory, SubscriptionEntry entry)
        {
            this.directory = directory;
            Entry = entry;
            Areas = (entry.AreasOfInterest ?? new AreaOfInterestEntry[0]).ToList();
            foreach (var area in Areas.Where(a => string.IsNullOrEmpty(a.Id)))
            {
                area.Id = NewAreaId();
            }
            history.Add(new KeyValuePair<DateTime, List<MemberIdentifier>>(entry.Created, Members()));
            Sessions = new Dictionary<string, List<KeyValuePair<string, MemberIdentifier>>>();
        }

        public SubscriptionEntry Entry { get; private set; }

        public List<AreaOfInterestEntry> Areas { get; private set; }

        /// <summary>
        /// Change sets by session id: each change is "added", "changed" or "removed" with its member.
        /// </summary>
        public Dictionary<string, List<KeyValuePair<string, MemberIdentifier>>> Sessions { get; private set; }

        public string NewAreaId()
        {
            return Entry.SystemId + "/aoi/" + (++areaCount);
        }

        /// <summary>
        /// The members of all areas of interest, each once.
        /// </summary>
        public List<MemberIdentifier> Members()
        {
            return Areas.SelectMany(a => directory.Members(a)).GroupBy(Key).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// Records the membership after a change of the areas and returns it.
        /// </summary>
        public List<MemberIdentifier> Changed()
        {
            var members = Members();
            history.Add(new KeyValuePair<DateTime, List<MemberIdentifier>>(DateTime.Now, members));
            return members;
        }

        /// <summary>
        /// The membership at a time: after the last change made at or before it (none before the
        /// subscription was created).
        /// </summary>
        public List<MemberIdentifier> MembersAt(DateTime time)
        {
            return history.Where(h => h.Key <= time).Select(h => h.Value).LastOrDefault() ?? new List<MemberIdentifier>();
        }

        public static string Key(MemberIdentifier member)
        {
            return member.partyType + " " + member.partyUri;
        }

        /// <summary>
        /// The members of the first list not in the second.
        /// </summary>
        public static MemberIdentifier[] Except(IEnumerable<MemberIdentifier> first, IEnumerable<MemberIdentifier> second)
        {
            var keys = new HashSet<string>(second.Select(Key));
            return first.Where(m => !keys.Contains(Key(m))).ToArray();
        }
    }
}
