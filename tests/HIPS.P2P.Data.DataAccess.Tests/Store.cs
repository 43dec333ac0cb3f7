using System;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;

namespace HIPS.P2P.Data.DataAccess.Tests
{
    /// <summary>
    /// What the tests share: the caller, its accessing organisation (seeded by sql/P2PDataStore.sql)
    /// and values unique to one run, since the store keeps its rows between runs.
    /// </summary>
    internal static class Store
    {
        internal static readonly LocalUser User = new LocalUser { Domain = "test", Login = "tester", AccessingHpio = "8003621111111111" };

        internal static AccessingOrganisation Organisation()
        {
            using (var repository = new AccessingOrganisationRepository(User, true))
            {
                return repository.Get(a => a.HpiO == User.AccessingHpio);
            }
        }

        /// <summary>A string of the given length made of digits, different on every call.</summary>
        internal static string Unique(int length)
        {
            var digits = (DateTime.UtcNow.Ticks.ToString() + Guid.NewGuid().GetHashCode().ToString("D10")).Replace("-", "");
            return digits.Substring(digits.Length - length);
        }

        /// <summary>A new reference item of the set, as the NEPS reference data would give.</summary>
        internal static int ReferenceItem(Common.ReferenceSet set, string code)
        {
            var item = new ReferenceItem { ReferenceSetId = (int)set, Code = code, Uri = "urn:x-nhsd.au:item:NHSD:1.0:" + set + ";" + Unique(12), Status = "ACTIVE" };
            using (var repository = new ReferenceItemRepository(User, true))
            {
                repository.Add(item);
            }

            return item.ReferenceItemId;
        }
    }
}
