/*
 * Runs the generic repository against seeded settings and against audit rows made fresh for each
 * test. Audit rows get a table name with a unique suffix, so each test finds only its own. The
 * last test pairs a deferred-save repository with an auto-saving reader to see when rows reach the
 * store.
 */
using System.Linq;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Data.DataAccess.Repository;
using Xunit;

namespace HIPS.P2P.Data.DataAccess.Tests
{
    /// <summary>
    /// The rules of the generic repository the business services rest on: reads by id, filters,
    /// batches and when changes are written.
    /// </summary>
    public class GenericDataRepositoryTests
    {
        /// <summary>
        /// Only the table name varies between rows. LocalPrimaryKey is always 1, so rows are told
        /// apart by their generated ids.
        /// </summary>
        private static ResourceAudit NewAudit(string table)
        {
            return new ResourceAudit { LocalTableName = table, LocalPrimaryKey = 1, AccessingHpio = Store.User.AccessingHpio, UserName = "tester" };
        }

        [Fact]
        public void SettingsAreReadByIdInTheFormsSettingServiceParses()
        {
            using (var repository = new SettingRepository(Store.User, true))
            {
                Assert.Equal("8003621111111111", repository.Get(s => s.SettingId == 5).Value);
                // int.Parse and bool.Parse throw on text that is not a whole number or true/false,
                // and a missing setting fails on Value. Each id must therefore exist and hold the
                // expected kind of value.
                foreach (var id in new[] { 1, 2, 6, 7, 8, 9, 11, 13, 14, 16, 17, 23, 24, 25, 26 })
                {
                    int.Parse(repository.Get(s => s.SettingId == id).Value);
                }

                foreach (var id in new[] { 12, 18, 19, 20, 21 })
                {
                    bool.Parse(repository.Get(s => s.SettingId == id).Value);
                }
            }
        }

        [Fact]
        public void ListFiltersByTextAndBatchTakesTheLowestKeysInOrder()
        {
            var table = "Batch" + Store.Unique(12);
            using (var repository = new ResourceAuditRepository(Store.User, true))
            {
                for (var i = 0; i < 3; i++)
                {
                    repository.Add(NewAudit(table));
                }

                // Substring(5) drops the five letters of Batch, leaving the unique suffix, so
                // Contains matches the three rows by part of their name.
                var listed = repository.List(a => a.LocalTableName.Contains(table.Substring(5)));
                var batch = repository.Batch(a => a.LocalTableName == table, a => a.ResourceAuditId, 2);

                Assert.Equal(3, listed.Count);
                // Batch orders by the key selector and takes the count given: the two lowest of
                // the three ids, in ascending order.
                Assert.Equal(listed.Select(a => a.ResourceAuditId).OrderBy(id => id).Take(2), batch.Select(a => a.ResourceAuditId));
            }
        }

        [Fact]
        public void WithoutAutoSaveNothingIsWrittenUntilSaveWhichStampsTheUser()
        {
            var table = "Save" + Store.Unique(12);
            using (var repository = new ResourceAuditRepository(Store.User, false))
            using (var reader = new ResourceAuditRepository(Store.User, true))
            {
                repository.Add(NewAudit(table));
                // The reader is a separate auto-saving repository, so it sees only what has
                // reached the store, and before Save there is nothing.
                Assert.Null(reader.Get(a => a.LocalTableName == table));

                repository.Save();
                var saved = reader.Get(a => a.LocalTableName == table);
                // UserCreated is never set on the row, so Save fills it from the repository's
                // user, and the result differs from the row's own UserName.
                Assert.Equal("test/tester", saved.UserCreated);
            }
        }
    }
}
