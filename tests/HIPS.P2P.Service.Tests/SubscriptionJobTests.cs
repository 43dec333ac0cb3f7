/*
 * Exercises the national directory services of the P2P backend through client proxies:
 * organisation and individual searches, the subscription's areas of interest, directory
 * synchronisation with its change feed, and reference data. Much of the data arrives only after
 * synchronisation runs, so most tests poll with P2P.WhenReady rather than reading once. The Sql
 * helper goes straight to the P2P data store, to count directory rows or delete them and so force
 * the synchronisation to add them again. Each proxy helper builds a fresh proxy from a named
 * endpoint configuration and runs one call through Backend.Call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using HIPS.P2P.Client.Proxy;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.DTO.Search;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message;
using HIPS.P2P.Service.Contract.Directory.Subscription.Message;
using HIPS.P2P.Service.Contract.Directory.Synchronisation.Message;
using HIPS.SMD.Tests;
using Xunit;
using ReferenceData = HIPS.P2P.Service.Contract.Directory.ReferenceData.Message;

namespace HIPS.P2P.Service.Tests
{
    /// <summary>
    /// The national directory jobs against the NEPS stand-in: searches, the subscription's areas of interest, the
    /// directory synchronisation and its change feed, and the reference data.
    /// </summary>
    [Collection("Backend")]
    public class SubscriptionJobTests
    {
        /// <summary>
        /// The ABN search can match more than one organisation, so Single picks the one flagged as
        /// in the subscription; WhenReady retries while Single throws, until synchronisation has
        /// stored it.
        /// </summary>
        [Fact]
        public void FindsOrganisationsAndIndividualsFlaggedByTheSubscription()
        {
            // In the subscription once the directory synchronisation has brought it.
            var harbour = P2P.WhenReady(() => Subscriptions(p => p.FindOrganisations(new FindOrganisationsRequest { User = P2P.User, Identifier = new ProviderIdentifierSearch { TypeCode = "ABN", Value = "53004085616" } })).Data.Organisations.Single(o => o.IsInSubscription));
            Assert.Equal("Harbour Pathology Pty Ltd", harbour.LegalName);

            // Riverside (Queensland) is outside the subscription's areas (New South Wales and Victoria).
            var byName = Subscriptions(p => p.FindOrganisations(new FindOrganisationsRequest { User = P2P.User, NamePattern = "Riverside*" }));
            // The name search must match exactly one organisation, and that one must come back
            // flagged as outside the subscription.
            Assert.False(byName.Data.Organisations.Single().IsInSubscription);

            // Both searches, by family name and by AHPRA identifier, must yield exactly one
            // individual with the same family name.
            var individuals = Subscriptions(p => p.FindIndividuals(new FindIndividualsRequest { User = P2P.User, LastNamePattern = "Smith" }));
            Assert.Equal("Smith", individuals.Data.Individuals.Single().Name.FamilyName);
            var byNumber = Subscriptions(p => p.FindIndividuals(new FindIndividualsRequest { User = P2P.User, Identifier = new ProviderIdentifierSearch { TypeCode = "AHPRA", Value = "MED0001234562" } }));
            Assert.Equal("Smith", byNumber.Data.Individuals.Single().Name.FamilyName);
        }

        [Fact]
        public void RefusesAnEmptyNamePattern()
        {
            // An empty NamePattern is refused with a request-validation fault, not answered with
            // an empty result.
            var fault = Assert.Throws<FaultException<InvalidRequestFault>>(() => Subscriptions(p => p.FindOrganisations(new FindOrganisationsRequest { User = P2P.User, NamePattern = string.Empty })));
            // At least one of the fault's messages must name the offending field.
            Assert.Contains(fault.Detail.Messages, m => m.Description.Contains("NamePattern"));
        }

        [Fact]
        public void AddsUpdatesAndDeletesAnAreaOfInterestThatTheSynchronisationFollows()
        {
            var area = new AreaOfInterest
            {
                Description = "Queensland cardiology",
                Areas = new List<GeographicalArea> { new GeographicalArea { State = "QLD" } },
                Classifications = new List<LocationClassification> { new LocationClassification { Code = "CARD" } }
            };
            // WhenReady is given no ready check here, so the first call that does not throw is
            // returned; failures are retried once a second for up to 90 tries.
            var added = P2P.WhenReady(() => Subscriptions(p => p.AddAreaOfInterest(new AddAreaOfInterestRequest { User = P2P.User, AreaOfInterest = area }))).Data;
            // The code is assigned by the service; later updates and deletes identify the area by
            // it.
            Assert.False(string.IsNullOrEmpty(added.Code));
            Assert.Contains(Subscriptions(p => p.ListSubscriptionDefinitions(new ListSubscriptionDefinitionsRequest { User = P2P.User })).Data, a => a.Code == added.Code && a.Description == "Queensland cardiology");

            // The synchronisation brings the new member (Riverside) into the local directory and its change feed.
            Synchronisation(p => p.Synchronise(new SynchroniseRequest { User = P2P.User }));
            // Single throws while no match or several matches exist, and WhenReady catches that,
            // so this waits until exactly one Riverside organisation has been synchronised.
            var found = P2P.WhenReady(() => Organisations(p => p.Search(new SearchRequest { User = P2P.User, Organisation = new ProviderOrganisationSearch { LegalName = "Riverside Specialist Clinic" }, Entities = new List<Entity> { Entity.Organisation } })).Data.Organisations.Single());
            // EndsWith matches the HPI-O digits whatever prefix the stored identifier value
            // carries.
            Assert.Contains(found.Identifiers, i => i.Value.EndsWith("8003624444444449"));
            // ChangeNumber 1 with ChangeCount 1000 reads the feed from its start, wide enough to
            // include the new member's change.
            var changes = Synchronisation(p => p.RetrieveChanges(new RetrieveChangesRequest { User = P2P.User, ChangeNumber = 1, ChangeCount = 1000 })).Data;
            Assert.Contains(changes.OrganisationChanges, c => c.LegalName == "Riverside Specialist Clinic");

            // The returned object is changed and sent back whole, so the update keeps the same
            // Code.
            added.Description = "Queensland cardiology clinics";
            Subscriptions(p => p.UpdateAreaOfInterest(new UpdateAreaOfInterestRequest { User = P2P.User, AreaOfInterest = added }));
            Assert.Contains(Subscriptions(p => p.ListSubscriptionDefinitions(new ListSubscriptionDefinitionsRequest { User = P2P.User })).Data, a => a.Code == added.Code && a.Description == "Queensland cardiology clinics");

            Subscriptions(p => p.DeleteAreaOfInterest(new DeleteAreaOfInterestRequest { User = P2P.User, AreaOfInterest = added }));
            Assert.DoesNotContain(Subscriptions(p => p.ListSubscriptionDefinitions(new ListSubscriptionDefinitionsRequest { User = P2P.User })).Data, a => a.Code == added.Code);
        }

        [Fact]
        public void BringsBackALinkOfAStoredIndividualToAStoredLocation()
        {
            // Prof Brown works at Collins Street (SITE-0003) and Riverside Cardiology (SITE-0005). With his Riverside link
            // gone from the local directory, a synchronisation from before his last change finds it new at a stored location.
            const string link = "SELECT l.ProviderLinkId FROM nhsd.ProviderLink l"
                + " JOIN nhsd.ProviderLocationIdentifier li ON li.ProviderLocationId = l.ProviderLocationId AND li.Value = @p0"
                + " JOIN nhsd.ProviderIndividualIdentifier ii ON ii.ProviderIndividualId = l.ProviderIndividualId AND ii.Value = @p1";
            // The values bind by position to @p0 (the location) and @p1 (the individual) in the
            // link query.
            object[] brownAtRiverside = { "urn:x-nhsd.au:id:site/SITE-0005", "urn:x-nhsd.au:id:individual/IND-0004" };
            Func<int> links = () => Sql("SELECT COUNT(*) FROM (" + link + ") AS links", brownAtRiverside);
            // Waits until synchronisation has stored the link once; after 90 tries WhenReady
            // returns anyway.
            P2P.WhenReady(links, n => n == 1);
            // The tables that refer to the link come before nhsd.ProviderLink, because once the
            // link row is gone the subquery no longer finds its id and the other rows would be
            // left behind.
            foreach (var table in new[] { "p2p.Change", "nhsd.ProviderLinkIdentifier", "nhsd.ProviderLink" })
            {
                // A DELETE yields no row, so ExecuteScalar gives null, Sql returns 0, and the
                // result is ignored.
                Sql("DELETE FROM " + table + " WHERE ProviderLinkId IN (" + link + ")", brownAtRiverside);
            }

            // A timestamp before the individual's last change makes synchronisation treat his
            // Riverside link as new and store it again.
            Synchronisation(p => p.Synchronise(new SynchroniseRequest { User = P2P.User, Timestamp = new DateTime(2026, 12, 1) }));
            // If the link never reappears, WhenReady returns the last count after 90 tries and the
            // assertion fails.
            Assert.Equal(1, P2P.WhenReady(links, n => n == 1));
        }

        [Fact]
        public void PagesTheChangeFeedAndFaultsOnAnEmptyBatch()
        {
            // Starting at change 1 with a count of 2 returns at most changes 1 and 2, so change 3
            // must be absent.
            var first = P2P.WhenReady(() => Synchronisation(p => p.RetrieveChanges(new RetrieveChangesRequest { User = P2P.User, ChangeNumber = 1, ChangeCount = 2 }))).Data;
            // Change ids are shared across the three kinds of change, so they are gathered into
            // one list.
            var ids = first.OrganisationChanges.Select(c => c.ChangeId).Concat(first.IndividualChanges.Select(c => c.ChangeId)).Concat(first.LocationChanges.Select(c => c.ChangeId)).ToList();
            Assert.Contains(1, ids);
            Assert.DoesNotContain(3, ids);

            // A change number beyond any stored change faults instead of returning an empty batch.
            var fault = Assert.Throws<FaultException<ServiceOperationFault>>(() => Synchronisation(p => p.RetrieveChanges(new RetrieveChangesRequest { User = P2P.User, ChangeNumber = 1000000, ChangeCount = 10 })));
            Assert.Contains("could not be found", fault.Detail.Message);
        }

        [Fact]
        public void UpdatesListsAndSearchesTheReferenceData()
        {
            // ForceRefresh makes the service fetch the State set again even if it is already held.
            ReferenceDataCall(p => p.Update(new ReferenceData.UpdateRequest { User = P2P.User, ReferenceSetUri = "urn:x-nhsd.au:set:NHSD:1.0:State", ForceRefresh = true, ActiveOnly = true }));
            Assert.Contains(ReferenceDataCall(p => p.List(new ReferenceData.ListRequest { User = P2P.User, ActiveOnly = true })).Data, s => s.Uri == "urn:x-nhsd.au:set:NHSD:1.0:State");

            // The names are sorted so the comparison below does not depend on the order the
            // service returns them in; WhenReady waits until at least one name has arrived.
            var items = P2P.WhenReady(() => ReferenceDataCall(p => p.Search(new ReferenceData.SearchRequest { User = P2P.User, ReferenceSetUri = "urn:x-nhsd.au:set:NHSD:1.0:Suburb", DisplayNamePattern = "B*", ActiveOnly = true })).Data.Select(i => i.DisplayName).OrderBy(n => n).ToList(), names => names.Count > 0);
            Assert.Equal(new[] { "BARTON", "BRISBANE CITY" }, items);
        }

        private static int Sql(string sql, object[] values)
        {
            // Each call opens its own connection to the P2PDataStore connection string and
            // disposes it at the end.
            using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["P2PDataStore"].ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Parameters are named @p0, @p1 and so on in the order of values, matching the
                    // placeholders in the SQL text.
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }

                connection.Open();
                // Returns the first column of the first row; a null result, as from a DELETE,
                // converts to 0.
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// The string names the client endpoint configuration the proxy reads; the other helpers
        /// below follow the same pattern.
        /// </summary>
        private static T Subscriptions<T>(System.Func<SubscriptionProxy, T> call)
        {
            return Backend.Call(new SubscriptionProxy("Subscription"), call);
        }

        private static T Synchronisation<T>(System.Func<DirectorySynchronisationProxy, T> call)
        {
            return Backend.Call(new DirectorySynchronisationProxy("DirectorySynchronisation"), call);
        }

        private static T Organisations<T>(System.Func<ProviderOrganisationDirectoryProxy, T> call)
        {
            return Backend.Call(new ProviderOrganisationDirectoryProxy("ProviderOrganisationDirectory"), call);
        }

        private static T ReferenceDataCall<T>(System.Func<ReferenceDataProxy, T> call)
        {
            return Backend.Call(new ReferenceDataProxy("ReferenceData"), call);
        }
    }
}
