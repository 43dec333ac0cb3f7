/*
 * Maps local identifiers onto national provider identifiers through the organisation, individual
 * and location directory proxies, then lists, searches and deletes those mappings. Each test wraps
 * its first mapping call in P2P.WhenReady, so that call runs once the directory synchronisation
 * has brought the data. Each test also removes its mapping at the end. Local values get a Unique
 * suffix, so a mapping left by an earlier run can't clash with the duplicate checks. The last test
 * asks the organisation directory to validate HPI-Os.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using HIPS.P2P.Client.Proxy;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.DTO.Search;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message;
using HIPS.SMD.Tests;
using Xunit;
using Individual = HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message;
using Location = HIPS.P2P.Service.Contract.Directory.ProviderLocation.Message;

namespace HIPS.P2P.Service.Tests
{
    /// <summary>
    /// The local directory job: local identifiers mapped to the organisations, individuals and locations that the
    /// directory synchronisation brought from the NEPS stand-in, listed, searched and deleted; HPI-O validation.
    /// </summary>
    [Collection("Backend")]
    public class LocalDirectoryJobTests
    {
        [Fact]
        public void MapsListsSearchesAndDeletesALocalOrganisationIdentifier()
        {
            var national = Identifier<ProviderOrganisationIdentifier>("NHSDO", "urn:x-nhsd.au:id:organisation/ORG-0004");
            var local = Identifier<ProviderOrganisationIdentifier>("LOCALO", Unique("HARBOUR"));
            // This mapping is the first call that needs synchronised data, so it alone waits in
            // WhenReady; the later calls in the test run directly.
            P2P.WhenReady(() => Organisations(p => p.CreateLocalIdentifier(new CreateLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = local, OrganisationName = "Harbour Pathology Pty Ltd" })));

            // Single requires exactly one mapped organisation carrying the new local value, and
            // its legal name must be the one given when mapping.
            var mapped = Organisations(p => p.ListMappedOrganisations(new ListMappedOrganisationsRequest { User = P2P.User })).Data.Single(o => o.Identifiers.Any(i => i.Value == local.Value));
            Assert.Equal("Harbour Pathology Pty Ltd", mapped.LegalName);
            // The search limits Entities to organisations and filters on the LOCALO type and the
            // local value, so it must find just this organisation.
            var found = Organisations(p => p.Search(new SearchRequest { User = P2P.User, Organisation = new ProviderOrganisationSearch { Identifier = new ProviderIdentifierSearch { TypeCode = "LOCALO", Value = local.Value } }, Entities = new List<Entity> { Entity.Organisation } }));
            // Comparing with a one-item array also shows that no other organisation matched.
            Assert.Equal(new[] { "Harbour Pathology Pty Ltd" }, found.Data.Organisations.Select(o => o.LegalName));

            // A second mapping of the same local identifier, and a mapping with another organisation's name, are refused.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Organisations(p => p.CreateLocalIdentifier(new CreateLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = local, OrganisationName = "Harbour Pathology Pty Ltd" })));
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Organisations(p => p.CreateLocalIdentifier(new CreateLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = Identifier<ProviderOrganisationIdentifier>("LOCALO", "OTHER"), OrganisationName = "Partner Health Service" })));

            // A national identifier type is not taken as a local one.
            var hpio = Assert.Throws<FaultException<ServiceOperationFault>>(() => Organisations(p => p.CreateLocalIdentifier(new CreateLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = Identifier<ProviderOrganisationIdentifier>("HPIO", Unique("HPIO")), OrganisationName = "Harbour Pathology Pty Ltd" })));
            // The fault message must say that the type given is a national identifier type.
            Assert.Contains("national identifier type", hpio.Detail.Message);

            // Nor is a national identifier deleted as a local one.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Organisations(p => p.DeleteLocalIdentifier(new DeleteLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = national })));

            // Deleting with the matching national and local pair removes the mapping, which then
            // no longer shows in the listing.
            Organisations(p => p.DeleteLocalIdentifier(new DeleteLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = local }));
            Assert.DoesNotContain(Organisations(p => p.ListMappedOrganisations(new ListMappedOrganisationsRequest { User = P2P.User })).Data, o => o.Identifiers.Any(i => i.Value == local.Value));
        }

        [Fact]
        public void MapsListsAndDeletesALocalIndividualIdentifier()
        {
            var national = Identifier<ProviderIndividualIdentifier>("NHSDI", "urn:x-nhsd.au:id:individual/IND-0002");
            var local = Identifier<ProviderIndividualIdentifier>("LOCALI", Unique("SMITH"));
            // Only the sex differs between this refused request and the accepted one below, which
            // uses "M".
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Individuals(p => p.CreateLocalIdentifier(new Individual.CreateLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = local, FamilyName = "Smith", Sex = "F" })));
            P2P.WhenReady(() => Individuals(p => p.CreateLocalIdentifier(new Individual.CreateLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = local, FamilyName = "Smith", Sex = "M" })));

            var mapped = Individuals(p => p.ListMappedIndividuals(new Individual.ListMappedIndividualsRequest { User = P2P.User })).Data.Single(o => o.Identifiers.Any(i => i.Value == local.Value));
            Assert.Equal("Smith", mapped.Name.FamilyName);

            Individuals(p => p.DeleteLocalIdentifier(new Individual.DeleteLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = local }));
            Assert.DoesNotContain(Individuals(p => p.ListMappedIndividuals(new Individual.ListMappedIndividualsRequest { User = P2P.User })).Data, o => o.Identifiers.Any(i => i.Value == local.Value));
        }

        [Fact]
        public void MapsListsAndDeletesALocalLocationIdentifier()
        {
            var national = Identifier<ProviderLocationIdentifier>("NHSDS", "urn:x-nhsd.au:id:site/SITE-0002");
            var local = Identifier<ProviderLocationIdentifier>("LOCALL", Unique("CAMPERDOWN"));
            // Mapping a location takes LocationName, where organisations take OrganisationName and
            // individuals take FamilyName and Sex.
            P2P.WhenReady(() => Locations(p => p.CreateLocalIdentifier(new Location.CreateLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = local, LocationName = "Camperdown General Practice" })));

            var mapped = Locations(p => p.ListMappedLocations(new Location.ListMappedLocationsRequest { User = P2P.User })).Data.Single(o => o.Identifiers.Any(i => i.Value == local.Value));
            Assert.Equal("Camperdown General Practice", mapped.LocationName);

            Locations(p => p.DeleteLocalIdentifier(new Location.DeleteLocalIdentifierRequest { User = P2P.User, NationalIdentifier = national, LocalIdentifier = local }));
            Assert.DoesNotContain(Locations(p => p.ListMappedLocations(new Location.ListMappedLocationsRequest { User = P2P.User })).Data, o => o.Identifiers.Any(i => i.Value == local.Value));
        }

        [Fact]
        public void ValidatesASecondHpioAndRefusesABadCheckDigit()
        {
            // WhenReady returns the call's result. This HPIO passes the Luhn check, with a
            // doubled-digit sum of 50, and comes back unchanged.
            var partner = P2P.WhenReady(() => Organisations(p => p.GetValidatedHpio(new GetValidatedHpioRequest { User = P2P.User, Identifier = Identifier<ProviderOrganisationIdentifier>("HPIO", "8003622222222227") })));
            Assert.Equal("8003622222222227", partner.Data.Value);

            // Changing the last digit to 8 makes the sum 51, so validation must fail; ThrowsAny
            // accepts a FaultException of any detail type.
            Assert.ThrowsAny<FaultException>(() => Organisations(p => p.GetValidatedHpio(new GetValidatedHpioRequest { User = P2P.User, Identifier = Identifier<ProviderOrganisationIdentifier>("HPIO", "8003622222222228") })));
        }

        private static string Unique(string name)
        {
            // The "N" format gives 32 hex digits with no hyphens; the first 8 are appended, giving
            // values such as HARBOUR- followed by 8 hex digits.
            return name + "-" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static T Identifier<T>(string type, string value) where T : ProviderIdentifier, new()
        {
            // The new() constraint lets one helper build organisation, individual and location
            // identifiers from a type code and a value.
            return new T { Value = value, Type = new ProviderIdentifierType { Code = type } };
        }

        private static T Organisations<T>(System.Func<ProviderOrganisationDirectoryProxy, T> call)
        {
            // Each of these helpers opens a fresh proxy for its endpoint name and hands it, with
            // the call, to Backend.Call.
            return Backend.Call(new ProviderOrganisationDirectoryProxy("ProviderOrganisationDirectory"), call);
        }

        private static T Individuals<T>(System.Func<ProviderIndividualDirectoryProxy, T> call)
        {
            return Backend.Call(new ProviderIndividualDirectoryProxy("ProviderIndividualDirectory"), call);
        }

        private static T Locations<T>(System.Func<ProviderLocationDirectoryProxy, T> call)
        {
            return Backend.Call(new ProviderLocationDirectoryProxy("ProviderLocationDirectory"), call);
        }
    }
}
