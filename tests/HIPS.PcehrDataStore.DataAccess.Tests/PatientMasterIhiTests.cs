/*
 * Saves patient IHIs through PatientMasterIhiDl.Update and reads them back with Get. The tests
 * then check the stored status, the usable IHI, the count of lookup alerts and the history table.
 * All patients share one birth date and one network id. The duplicate checks therefore depend on
 * unique IHIs and family names to keep the tests apart. Save asserts that both the write and the
 * read succeed, so a failing save shows up as a failed assertion there.
 */
using System;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using Xunit;

namespace HIPS.PcehrDataStore.DataAccess.Tests
{
    /// <summary>
    /// Saving a patient's IHI: the status and record status rules, the alerts they raise and the
    /// history of replaced values.
    /// </summary>
    public class PatientMasterIhiTests
    {
        private const int Network = 1;

        private static readonly DateTime Born = new DateTime(1980, 5, 17);

        /// <summary>
        /// Each record status has its own outcome. Verified keeps the IHI, makes it usable and
        /// raises no alert. Unverified and Provisional drop the IHI. Unknown keeps it but leaves
        /// UsableIhi null. Every status other than Verified raises exactly one alert.
        /// </summary>
        [Theory]
        [InlineData(IhiRecordStatus.Verified, true, true)]
        [InlineData(IhiRecordStatus.Unverified, false, false)]
        [InlineData(IhiRecordStatus.Provisional, false, false)]
        [InlineData(IhiRecordStatus.Unknown, true, false)]
        public void RecordStatusDecidesWhetherTheIhiIsKeptAndUsable(IhiRecordStatus recordStatus, bool ihiKept, bool usable)
        {
            var item = NewIhi(Store.PatientMaster(Born), recordStatus);
            var stored = Save(item);

            Assert.Equal(ihiKept ? item.Ihi : null, stored.Ihi);
            Assert.Equal(usable ? stored.Ihi : null, stored.UsableIhi);
            Assert.Equal(recordStatus == IhiRecordStatus.Verified ? 0 : 1, Alerts(stored.PatientMasterId.Value));
        }

        [Fact]
        public void IhiHeldByAnotherPatientIsMarkedDuplicateIhi()
        {
            var first = Save(NewIhi(Store.PatientMaster(Born), IhiRecordStatus.Verified));
            var second = NewIhi(Store.PatientMaster(Born), IhiRecordStatus.Verified);
            // Both patients are Verified, so the only difference for the second patient is that it
            // holds the first patient's IHI.
            second.Ihi = first.Ihi;

            var stored = Save(second);
            Assert.Equal((int)IhiStatus.DuplicateIhi, stored.IhiStatusId);
            // The duplicate still exposes the IHI as usable. The listing by DuplicateIhi holds
            // that IHI exactly once, so only the second patient is marked.
            Assert.Equal(first.Ihi, stored.UsableIhi);
            Assert.Equal(1, Alerts(stored.PatientMasterId.Value));
            Assert.Single(new PatientMasterIhiDl(Store.User).GetAll(IhiStatus.DuplicateIhi, Network).FindAll(i => i.Ihi == first.Ihi));
        }

        [Fact]
        public void SameNameAndBirthDateAsAnotherPatientIsMarkedDuplicatePatient()
        {
            // The unique family name stops other patients with the shared birth date from
            // matching.
            var family = "Fam" + Store.Unique(8);
            int other = Store.PatientMaster(Born);
            new PatientMasterNameDl().Insert(new PatientMasterName { PatientMasterId = other, NameTypeId = 1, FamilyName = family, GivenNames = "Jane" });
            var item = NewIhi(Store.PatientMaster(Born), IhiRecordStatus.Verified);
            // The registered name is upper-cased while the stored name is not, so the name match
            // must ignore case.
            item.RegisteredFamilyName = family.ToUpperInvariant();

            var stored = Save(item);
            Assert.Equal((int)IhiStatus.DuplicatePatient, stored.IhiStatusId);
            Assert.Equal(1, Alerts(stored.PatientMasterId.Value));
        }

        [Fact]
        public void NewIhiWithoutResolvedStatusKeepsTheOldOneAsMergeConflictWithHistory()
        {
            var item = NewIhi(Store.PatientMaster(Born), IhiRecordStatus.Verified);
            var stored = Save(item);
            // A second Active, Verified item with a new IHI for the same patient.
            var changed = NewIhi(stored.PatientMasterId.Value, IhiRecordStatus.Verified);

            stored = Save(changed);
            // The old IHI stays and the status becomes MergeConflict. The history gets a row for
            // the old IHI with status id 1.
            Assert.Equal(item.Ihi, stored.Ihi);
            Assert.Equal((int)IhiStatus.MergeConflict, stored.IhiStatusId);
            Assert.Equal(1, Store.Scalar("select count(*) from hips.PatientMasterIhiHistory where PatientMasterId = @p0 and Ihi = @p1 and IhiStatusId = 1", stored.PatientMasterId.Value, item.Ihi));
        }

        private static PatientMasterIhi NewIhi(int patientMasterId, IhiRecordStatus recordStatus)
        {
            // Each call draws a new ten-character suffix, so IHIs differ between patients and
            // between runs. The status starts as Active, and the registered name, sex and birth
            // date are the same every time.
            return new PatientMasterIhi
            {
                PatientMasterId = patientMasterId,
                HealthProviderOrganisationNetworkId = Network,
                Ihi = "800360" + Store.Unique(10),
                IhiStatusId = (int)IhiStatus.Active,
                IhiRecordStatusId = (int)recordStatus,
                RegisteredFamilyName = "Citizen",
                RegisteredGivenName = "Jane",
                RegisteredSexId = 2,
                DateOfBirth = Born,
                DateLastValidated = DateTime.Now,
            };
        }

        /// <summary>
        /// Calls Update and then Get on the shared network. Both must return true, and the stored
        /// copy is what the tests inspect.
        /// </summary>
        private static PatientMasterIhi Save(PatientMasterIhi item)
        {
            var dl = new PatientMasterIhiDl(Store.User);
            Assert.True(dl.Update(item));
            PatientMasterIhi stored;
            Assert.True(dl.Get(item.PatientMasterId.Value, Network, out stored));
            return stored;
        }

        /// <summary>
        /// Counts every lookup alert row for the patient. Each test uses a fresh patient, so the
        /// count reflects only that test's saves.
        /// </summary>
        private static int Alerts(int patientMasterId)
        {
            return Store.Scalar("select count(*) from hips.IhiLookupAlert where PatientMasterId = @p0", patientMasterId);
        }
    }
}
