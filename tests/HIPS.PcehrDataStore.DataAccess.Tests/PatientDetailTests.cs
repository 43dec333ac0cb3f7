/*
 * Tests the list-based save of a patient's addresses and names, and the refusal of an update made
 * from a stale read. Update with a list and a patient master id makes the stored list match the
 * given one. New items are inserted and get ids, given items with ids are updated, and stored
 * items left out are deleted. Each test makes its own patient master, so the counts are per
 * patient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Schemas;
using Xunit;

namespace HIPS.PcehrDataStore.DataAccess.Tests
{
    /// <summary>
    /// A patient's addresses and names, saved as whole lists, and the concurrency stamp of updates.
    /// </summary>
    public class PatientDetailTests
    {
        [Fact]
        public void AddressListIsInsertedUpdatedAndTrimmed()
        {
            int patientMasterId = Store.PatientMaster(new DateTime(1970, 1, 1));
            var dl = new AddressDl();
            var home = new Address { AddressLine1 = "1 Main St", PlaceName = "Melbourne", AustralianStateId = 2, PostCode = "3000", CountryId = 1, AddressTypeId = 1 };
            var work = new Address { AddressLine1 = "2 High St", PlaceName = "Sydney", AustralianStateId = 1, PostCode = "2000", CountryId = 1, AddressTypeId = 2 };
            // Saving both new addresses inserts them, fills AddressId on each object and links
            // them to the patient. The state code and the link are then read back through those
            // ids.
            Assert.True(dl.Update(new List<Address> { home, work }, patientMasterId));
            Assert.Equal("VIC", dl.Get(home.AddressId.Value).AustralianStateCode);
            Assert.Equal(work.AddressId, new PatientMasterAddressDl().Get(patientMasterId, work.AddressId.Value).AddressId);

            // The stored address left out of the list is deleted; the one given is updated.
            var stored = dl.GetAllByPatient(patientMasterId).Single(a => a.AddressId == home.AddressId);
            stored.PostCode = "3001";
            Assert.True(dl.Update(new List<Address> { stored }, patientMasterId));
            // Single proves the work address was removed. The country name comes from the country
            // row that CountryId points to.
            var left = dl.GetAllByPatient(patientMasterId).Single();
            Assert.Equal("3001", left.PostCode);
            Assert.Equal("Australia", left.CountryName);
        }

        [Fact]
        public void NameListIsInsertedUpdatedAndTrimmed()
        {
            int patientMasterId = Store.PatientMaster(new DateTime(1970, 1, 1));
            var dl = new PatientMasterNameDl();
            Assert.True(dl.Update(new List<PatientMasterName> { new PatientMasterName { NameTypeId = 1, FamilyName = "Citizen", GivenNames = "Jan" }, new PatientMasterName { NameTypeId = 2, FamilyName = "Other" } }, patientMasterId));

            var legal = dl.GetAllByPatient(patientMasterId).Single(n => n.NameTypeId == 1);
            legal.GivenNames = "Jane";
            // Only the legal name is sent, so the other name is deleted. The legal name keeps its
            // row and takes the new given names.
            Assert.True(dl.Update(new List<PatientMasterName> { legal }, patientMasterId));
            Assert.Equal("Jane", dl.GetAllByPatient(patientMasterId).Single().GivenNames);
        }

        [Fact]
        public void UpdateOfARowChangedSinceItWasReadIsRefused()
        {
            int patientMasterId = Store.PatientMaster(new DateTime(1970, 1, 1));
            var dl = new PatientMasterNameDl();
            Assert.True(dl.Insert(new PatientMasterName { PatientMasterId = patientMasterId, NameTypeId = 1, FamilyName = "Citizen" }));
            // Two separate reads give two copies of the same row, both taken before any change.
            var first = dl.GetAllByPatient(patientMasterId).Single();
            var second = dl.GetAllByPatient(patientMasterId).Single();

            first.FamilyName = "Smith";
            Assert.True(dl.Update(first));
            second.FamilyName = "Jones";
            // The second copy was read before the first update, so its update returns false
            // instead of throwing. The row keeps the first change.
            Assert.False(dl.Update(second));
            Assert.Equal("Smith", dl.GetAllByPatient(patientMasterId).Single().FamilyName);
        }
    }
}
