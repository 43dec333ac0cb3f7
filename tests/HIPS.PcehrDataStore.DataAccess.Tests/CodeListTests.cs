/*
 * Checks the code-list data access classes against the seeded reference rows, and the
 * hospital-level tables that Store helpers fill. Reads go by id, in full, or as the rows changed
 * after a given time. Writes use the user from Store.User. Hospital rows are made fresh for each
 * test with unique codes, so reruns don't collide with earlier data.
 */
using System;
using System.Linq;
using HIPS.PcehrDataStore.Schemas;
using Xunit;

namespace HIPS.PcehrDataStore.DataAccess.Tests
{
    /// <summary>
    /// The code lists and hospital reference data: read by id, all, or changed since a time.
    /// </summary>
    public class CodeListTests
    {
        /// <summary>
        /// Reads one code list row by id and whole lists. GetAll with a time returns only rows
        /// changed after that time: a time a day ahead yields none, while a much earlier time
        /// yields all eight states.
        /// </summary>
        [Fact]
        public void CodeListsAreReadByIdAndInFull()
        {
            Assert.Equal("F", new SexDl().Get(2).Code);
            Assert.Equal("VIC", new StateDl().GetAll().Single(s => s.StateId == 2).Code);
            Assert.Equal("Australia", new CountryDl().Get(1).Description);
            Assert.Equal(2, new RemovalStatusDl().GetAll().Count);
            Assert.Equal("EnteredInError", new RemovalStatusDl().Get(2).Code);

            // A cache stamp later than every change reads nothing.
            Assert.Empty(new SexDl().GetAll(DateTime.Now.AddDays(1)));
            Assert.Equal(8, new StateDl().GetAll(new DateTime(2000, 1, 1)).Count);
        }

        [Fact]
        public void HospitalCodesAndProvidersAreReadAndWritten()
        {
            // A random suffix keeps the code system unique across runs. Its generated id is read
            // back through the returning clause.
            var codeSystem = "cs" + Store.Unique(8);
            int codeSystemId = Store.Scalar("insert into hips.CodeSystem (Code, Description) values (@p0, 'Test') returning CodeSystemId", codeSystem);
            int hospitalId = Store.Hospital();
            Store.Scalar("insert into hips.HospitalCode (HospitalId, CodeSystemId, Code) values (@p0, @p1, 'H1') returning HospitalCodeId", hospitalId, codeSystemId);
            int providerId = Store.Scalar("insert into hips.HealthProviderIndividual (FamilyName) values ('Smith') returning HealthProviderIndividualId");

            Assert.Equal(codeSystem, new CodeSystemDl().Get(codeSystemId).Code);
            // HospitalCodeDl joins the hospital's code to its code system, so the code system's
            // code comes back with it.
            Assert.Equal(codeSystem, new HospitalCodeDl().GetAll(hospitalId).Single().CodeSystemCode);

            var dl = new HospitalHealthProviderIndividualDl(Store.User);
            var link = new HospitalHealthProviderIndividual { HospitalId = hospitalId, HealthProviderIndividualId = providerId, CisProviderIdentifier = "DR1" };
            Assert.True(dl.Insert(link));
            // Get offers two lookups: by the CIS provider identifier and by provider id. An id
            // with no link gives null rather than throwing.
            Assert.Equal(providerId, dl.Get(hospitalId, "DR1").HealthProviderIndividualId);
            Assert.Null(dl.Get(hospitalId, providerId + 1));
            // GetAll by the code system's code returns the one provider linked to the hospital
            // that is coded in that system.
            Assert.Equal(providerId, dl.GetAll(codeSystem).Single().HealthProviderIndividualId);

            link.CisProviderIdentifier = "DR2";
            // Update rewrites the CIS identifier on the same link. Reading by provider id then
            // shows the new value.
            Assert.True(dl.Update(link));
            Assert.Equal("DR2", dl.Get(hospitalId, providerId).CisProviderIdentifier);
        }
    }
}
