/*
 * Writes provider directory records through the repositories and reads them back, with each step
 * opening and disposing its own repository. Individuals and organisations get identifiers in two
 * accessing networks: the caller's, and another created alongside. This shows that ordinary reads
 * keep only the caller's, while synchronisation reads and the per-identifier repository see both.
 * Locations are built with their organisation, address and contact in one graph, then changed
 * through the contact repository.
 */
using System.Linq;
using Enum = HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Data.DataAccess.Repository;
using Xunit;

namespace HIPS.P2P.Data.DataAccess.Tests
{
    /// <summary>
    /// The provider directory copy: individuals, organisations and locations with their children.
    /// </summary>
    public class DirectoryRepositoryTests
    {
        [Fact]
        public void ProviderIndividualIsAddedFoundUpdatedAndDeleted()
        {
            // The network id of the organisation from Store.Organisation decides which HPI-I and
            // HPI-O values the reads below keep.
            var organisation = Store.Organisation();
            // The NHSDI value is unique per run and is the key every later lookup finds the
            // individual by.
            var nhsdi = Store.Unique(20);
            var individual = new ProviderIndividual { FamilyName = "Citizen", GivenName = "Jane", ProviderStatusId = (int)Enum.ProviderStatus.Active, IsInSubscription = true };
            individual.ProviderIndividualIdentifiers.Add(new ProviderIndividualIdentifier { ProviderIdentifierTypeId = (int)Enum.NationalProviderIdentifierType.NHSDI, ProviderIdentifierStatusId = 1, Value = nhsdi });
            individual.ProviderIndividualNames.Add(new ProviderIndividualAlias { KnownAsTypeReferenceItemId = Store.ReferenceItem(Enum.ReferenceSet.KnownAs, "B"), Value = "Dr Jane Citizen" });
            individual.ProviderIndividualHpiis.Add(new ProviderIndividualHpii { AccessingOrganisationNetworkId = organisation.AccessingOrganisationNetworkId, Value = Store.Unique(16) });
            // This second HPI-I belongs to a new network created through the navigation property.
            // It is added with the individual and is not in the caller's network.
            individual.ProviderIndividualHpiis.Add(new ProviderIndividualHpii { AccessingOrganisationNetwork = new AccessingOrganisationNetwork { SeedHpio = Store.Unique(16), SeedName = "Other" }, Value = Store.Unique(16) });
            using (var repository = new ProviderIndividualRepository(Store.User, organisation, true))
            {
                // Add writes the whole graph. The test relies on it filling in
                // ProviderIndividualId, which the final lookup uses.
                repository.Add(individual);
            }

            // Reads keep only the caller's network HPI-I; updates go through a detached graph, as
            // the directory synchronisation does.
            using (var repository = new ProviderIndividualRepository(Store.User, organisation, true))
            {
                // The two trailing expressions name the child collections loaded with the
                // individual.
                var found = repository.Get(i => i.ProviderIndividualIdentifiers.Any(d => d.Value == nhsdi), i => i.ProviderIndividualNames, i => i.ProviderIndividualHpiis);
                // FullName joins the given name and the family name with a space.
                Assert.Equal("Jane Citizen", found.FullName);
                Assert.Equal("Dr Jane Citizen", found.ProviderIndividualNames.Single().Value);
                // Single shows that only one of the two stored HPI-Is came back: the one in the
                // caller's network.
                Assert.Equal(organisation.AccessingOrganisationNetworkId, found.ProviderIndividualHpiis.Single().AccessingOrganisationNetworkId);
            }

            // The individual is fetched by identifier value and type and changed outside any open
            // repository, then saved by a different repository through Modify.
            var detached = new ProviderIndividualRepository(Store.User, organisation, true).GetForSynchronisation(nhsdi, (int)Enum.NationalProviderIdentifierType.NHSDI);
            detached.FamilyName = "Smith";
            using (var repository = new ProviderIndividualRepository(Store.User, organisation, true))
            {
                repository.Modify(detached);
            }

            using (var repository = new ProviderIndividualRepository(Store.User, organisation, true))
            {
                var found = repository.GetForSynchronisation(nhsdi, (int)Enum.NationalProviderIdentifierType.NHSDI);
                Assert.Equal("Jane Smith", found.FullName);
                // Unlike Get, the synchronisation read returns both HPI-Is, so a synchronised
                // update sees every network's value.
                Assert.Equal(2, found.ProviderIndividualHpiis.Count);

                repository.Remove(found);
                // After Remove, the same repository finds no row for the id.
                Assert.Null(repository.Get(i => i.ProviderIndividualId == individual.ProviderIndividualId));
            }
        }

        [Fact]
        public void OrganisationIsFoundWithTheHpioOfTheCallersNetworkOnly()
        {
            var organisation = Store.Organisation();
            var nhsdo = Store.Unique(20);
            var hpio = Store.Unique(16);
            var provider = new ProviderOrganisation { LegalName = "Example Clinic Pty Ltd", ProviderStatusId = (int)Enum.ProviderStatus.Active };
            provider.ProviderOrganisationIdentifiers.Add(new ProviderOrganisationIdentifier { ProviderIdentifierTypeId = (int)Enum.NationalProviderIdentifierType.NHSDO, Value = nhsdo });
            provider.ProviderOrganisationHpios.Add(new ProviderOrganisationHpio { AccessingOrganisationNetworkId = organisation.AccessingOrganisationNetworkId, Value = hpio, ProviderIdentifierStatusId = 1 });
            provider.ProviderOrganisationHpios.Add(new ProviderOrganisationHpio { AccessingOrganisationNetwork = new AccessingOrganisationNetwork { SeedHpio = Store.Unique(16), SeedName = "Other" }, Value = Store.Unique(16) });
            using (var repository = new ProviderOrganisationRepository(Store.User, organisation, true))
            {
                repository.Add(provider);
            }

            using (var repository = new ProviderOrganisationRepository(Store.User, organisation, true))
            {
                // As with individuals, Get returns only the HPI-O of the caller's network, here
                // the value generated above.
                var found = repository.Get(o => o.ProviderOrganisationIdentifiers.Any(i => i.Value == nhsdo), o => o.ProviderOrganisationHpios);
                Assert.Equal("Example Clinic Pty Ltd", found.LegalName);
                Assert.Equal(hpio, found.ProviderOrganisationHpios.Single().Value);
            }

            // The HPI-O repository takes no organisation, so its list is not narrowed to a network
            // and returns both of the organisation's HPI-Os.
            using (var repository = new ProviderOrganisationHpioRepository(Store.User, true))
            {
                Assert.Equal(2, repository.List(h => h.ProviderOrganisationId == provider.ProviderOrganisationId).Count);
            }
        }

        [Fact]
        public void LocationIsAddedWithAddressAndContactsWhichAreUpdatedAndDeleted()
        {
            var business = Store.ReferenceItem(Enum.ReferenceSet.ContactPurpose, "BUS");
            // The organisation is created together with the location, so the location needs no
            // existing provider.
            var location = new ProviderLocation { Name = "Main site", ProviderOrganisation = new ProviderOrganisation { LegalName = "Example Health" } };
            // Address and contact both point at the business contact purpose, while state and
            // contact type come from their reference sets by code.
            location.ProviderLocationAddresses.Add(new ProviderLocationAddress { ContactPurposeReferenceItemId = business, StateReferenceItemId = Store.ReferenceItem(Enum.ReferenceSet.State, "NSW"), StreetNumber = "1", StreetName = "George", Latitude = -33.86, Longitude = 151.21 });
            location.ProviderLocationContacts.Add(new ProviderLocationContact { ContactPurposeReferenceItemId = business, ContactTypeReferenceItemId = Store.ReferenceItem(Enum.ReferenceSet.ContactType, "PHONE"), Value = "02 9999 0000", Preference = 1 });
            using (var repository = new ProviderLocationRepository(Store.User, true))
            {
                repository.Add(location);
            }

            using (var repository = new ProviderLocationContactRepository(Store.User, true))
            {
                // Get returns the location's only contact. This relies on Add having filled in
                // ProviderLocationId.
                var contact = repository.Get(c => c.ProviderLocationId == location.ProviderLocationId);
                contact.Value = "02 9999 1111";
                repository.Modify(contact);
            }

            using (var repository = new ProviderLocationRepository(Store.User, true))
            {
                var found = repository.Get(l => l.ProviderLocationId == location.ProviderLocationId, l => l.ProviderLocationAddresses, l => l.ProviderLocationContacts);
                Assert.Equal("George", found.ProviderLocationAddresses.Single().StreetName);
                // The coordinates must come back exactly as stored, since the assert compares
                // doubles without tolerance.
                Assert.Equal(-33.86, found.ProviderLocationAddresses.Single().Latitude);
                Assert.Equal("02 9999 1111", found.ProviderLocationContacts.Single().Value);
            }

            using (var repository = new ProviderLocationContactRepository(Store.User, true))
            {
                // Removing the contact through the contact repository leaves the location with no
                // contacts in that repository's list.
                repository.Remove(repository.Get(c => c.ProviderLocationId == location.ProviderLocationId));
                Assert.Empty(repository.List(c => c.ProviderLocationId == location.ProviderLocationId));
            }
        }
    }
}
