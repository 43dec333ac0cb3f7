/*
 * Handles the Search button on the demo form. It checks that at most one individual identifier and
 * one organisation identifier were entered, builds a provider-individual directory search request
 * from the form's search DTOs, and sends it through the directory proxy. Each returned individual
 * is shown as a tree node with identifiers, aliases, contacts, occupations and linked service
 * locations. Any error from the call is written to the status box and the button is restored
 * before returning. On success the response data is stored in CurrentSearchResult, and the
 * organisation combo is bound to the returned organisations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using HIPS.P2P.Client.Proxy;

namespace HIPS.DemoHarness
{
    using Service = HIPS.P2P.Service;

    public partial class DemoHarnessForm : Form
    {
        void btnSearch_Click(object sender, EventArgs e)
        {
            // The status box is cleared before validation so messages from an earlier search are
            // not mixed with this one.
            rtbStatus.Text = string.Empty;

            bool isSearchable = true;

            // Both identifier checks always run, so a user who broke both rules sees two message
            // boxes.
            if (!string.IsNullOrEmpty(this.tbAHPRA.Text) && !string.IsNullOrEmpty(this.tbHPII.Text))
            {
                isSearchable = false;
                MessageBox.Show("Only one Individual Identifier is allowed.");
            }

            // Counts the non-empty organisation identifiers. If ABN and HPIO are both filled the
            // count is 2 and the search is refused; one or none passes.
            if (new[] { this.tbABN.Text, this.tbACN.Text, this.tbHPIO.Text }.Count(t => !string.IsNullOrEmpty(t)) > 1)
            {
                isSearchable = false;
                MessageBox.Show("Only one Organisation Identifier is allowed.");
            }

            if (isSearchable)
            {

                tvResult.Nodes.Clear();
                lblResult.Text = string.Empty;

                // The button stays disabled during the call. Each catch branch and the success
                // path set it back to "Search" and enabled.
                btnSearch.Text = "Searching...";
                btnSearch.Enabled = false;

                Service.Contract.Common.DTO.Search.ProviderIndividualSearch pisearch = CreateIndividualSearch();
                Service.Contract.Common.DTO.Search.ProviderOrganisationSearch posearch = CreateOrganisationSearch();
                Service.Contract.Common.DTO.Search.ProviderLocationSearch plsearch = CreateLocationSearch();

                // Asks for the first page of up to 10 individuals (skip 0, limit 10). The entity
                // list decides which related collections come back; the links, locations,
                // organisations, interaction records and document channel preferences used below
                // depend on it.
                Service.Contract.Directory.ProviderIndividual.Message.SearchRequest request = new Service.Contract.Directory.ProviderIndividual.Message.SearchRequest
                {
                    User = GetP2PUser(),
                    Individual = pisearch,
                    Organisation = posearch,
                    Location = plsearch,
                    ProviderIndividualSkip = 0,
                    ProviderIndividualLimit = 10,
                    Entities = new List<Service.Contract.Common.Entity>(){ Service.Contract.Common.Entity.Individual, Service.Contract.Common.Entity.IndividualOccupation,
                                                                            Service.Contract.Common.Entity.IndividualName, Service.Contract.Common.Entity.IndividualContact,
                                                                           Service.Contract.Common.Entity.LocationAddress, Service.Contract.Common.Entity.LocationClassification,
                                                                            Service.Contract.Common.Entity.Location, Service.Contract.Common.Entity.LocationContact,
                                                                           Service.Contract.Common.Entity.Organisation, Service.Contract.Common.Entity.OrganisationName,
                                                                           Service.Contract.Common.Entity.Link, Service.Contract.Common.Entity.InteractionRecord,
                                                                           Service.Contract.Common.Entity.DocumentChannelPreference}
                };
                Service.Contract.Directory.ProviderIndividual.Message.SearchResponse ret = null;

                // The using block disposes the proxy on every path, including when a catch branch
                // returns early.
                using (ProviderIndividualDirectoryProxy client = GetProviderIndividualDirectoryClient())
                {
                    try
                    {
                        // The specific fault types are caught before the general Exception.
                        // FaultException<T> derives from Exception, so the last handler must stay
                        // last or it would catch everything.
                        ret = client.Search(request);
                    }
                    catch (System.ServiceModel.FaultException<Service.Contract.Common.Fault.ServiceOperationFault> ex)
                    {
                        rtbStatus.AppendText(ex.Message + "\r\n");
                        rtbStatus.AppendText(ex.Detail.Message + "\r\n");

                        btnSearch.Text = "Search";
                        btnSearch.Enabled = true;

                        return;
                    }
                    catch (System.ServiceModel.FaultException<Service.Contract.Common.Fault.InvalidRequestFault> ex)
                    {
                        rtbStatus.AppendText(ex.Message + "\r\n");
                        rtbStatus.AppendText(ex.Detail.Message + "\r\n");

                        // An invalid-request fault carries a list of validation messages; each
                        // description is printed on its own line.
                        foreach (Service.Contract.Common.DTO.Message message in ex.Detail.Messages)
                            rtbStatus.AppendText(message.Description + "\r\n");

                        btnSearch.Text = "Search";
                        btnSearch.Enabled = true;

                        return;
                    }
                    catch (Exception ex)
                    {
                        rtbStatus.AppendText(ex.Message + "\r\n");

                        btnSearch.Text = "Search";
                        btnSearch.Enabled = true;

                        return;
                    }
                }

                foreach (var individual in ret.Data.Individuals)
                {
                    var individualNode = tvResult.Nodes.Add("Provider Individual: " + string.Format("{0} {1} {2} {3}", individual.Name.Title, individual.Name.GivenName, individual.Name.MiddleName, individual.Name.FamilyName));

                    var identifiers = individualNode.Nodes.Add("Identifiers");
                    var aliases = individualNode.Nodes.Add("Aliases");
                    var electronicContactDetails = individualNode.Nodes.Add("Electronic Contact Details");
                    var occupations = individualNode.Nodes.Add("Occupations");
                    var serviceLocations = individualNode.Nodes.Add("Service Locations");

                    PopulateIdentifiers(identifiers, individual.Identifiers);
                    PopulateAliases(aliases, individual.Aliases);
                    PopulateContacts(electronicContactDetails, individual.Contacts);
                    PopulateOccupations(occupations, individual.Occupations);

                    // Links connect this individual to locations. Only links with a matching
                    // IndividualId are used, so each tree shows only that person's locations.
                    var links = ret.Data.Links.Where(l => l.IndividualId == individual.IndividualId).ToList();

                    // Pairs every location with every link of this individual and keeps the
                    // locations whose LocationId equals a non-null link LocationId. Distinct drops
                    // repeats; for example, two links to location L1 yield L1 once.
                    var locations = ret.Data.Locations.SelectMany(location => links, (location, link) => new { location, link }).Where(a => a.location.LocationId == a.link.LocationId && a.link.LocationId != null).Select(a => a.location).Distinct().ToList();

                    // Selects the organisations that own the locations found above, matched on a
                    // non-null OrganisationId.
                    var organisations = locations.SelectMany(location => ret.Data.Organisations, (location, organisation) => new { location, organisation }).Where(a => a.organisation.OrganisationId == a.location.OrganisationId && a.organisation.OrganisationId != null).Select(a => a.organisation).Distinct().ToList();

                    // Keeps the interaction records whose OrganisationId matches one of this
                    // individual's organisations.
                    var interactionRecords = ret.Data.InteractionRecords.SelectMany(interactionRecord => organisations, (interactionRecord, organisation) => new { interactionRecord, organisation }).Where(a => a.interactionRecord.OrganisationId == a.organisation.OrganisationId && a.organisation.OrganisationId != null).Select(a => a.interactionRecord).Distinct().ToList();

                    // Builds organisation/location pairs where the location belongs to the
                    // organisation. A preference is kept if its OrganisationId equals that
                    // organisation or its LocationId equals that location. Distinct removes
                    // repeats that arise from several matching pairs.
                    var documentChannelPreferences = ret.Data.DocumentChannelPreferences.SelectMany(documentChannelPreference => organisations, (documentChannelPreference, organisation) => new { documentChannelPreference, organisation }).SelectMany(ao => locations, (a, location) => new { a, location }).Where(a => a.a.organisation.OrganisationId == a.location.OrganisationId && a.location.OrganisationId != null && a.location.LocationId != null && (a.a.documentChannelPreference.OrganisationId == a.a.organisation.OrganisationId || a.a.documentChannelPreference.LocationId == a.location.LocationId)).Select(a => a.a.documentChannelPreference).Distinct().ToList();

                    // The filtered sets are scoped to this individual before being handed over, so
                    // PopulateLocations does not see the whole response.
                    PopulateLocations(serviceLocations, organisations, locations, links, interactionRecords, documentChannelPreferences);
                }

                tvResult.ExpandAll();

                // After ExpandAll the view may be scrolled down, so with more than one individual
                // it is scrolled back to the first node.
                if (tvResult.Nodes.Count > 1)
                    tvResult.TopNode = tvResult.Nodes[0];

                btnSearch.Text = "Search";
                btnSearch.Enabled = true;

                // These counts cover the whole response, not one individual.
                lblResult.Text = string.Format("Found: ({0}) Individuals, ({1}) Organisations, ({2}) Locations, ({3}) Links, ({4}) Interaction Records, ({5}) Document Channel Preferences",
                                                ret.Data.Individuals.Count, ret.Data.Organisations.Count, ret.Data.Locations.Count, ret.Data.Links.Count, ret.Data.InteractionRecords.Count, ret.Data.DocumentChannelPreferences.Count);

                CurrentSearchResult = ret.Data;

                if (ret.Data.Organisations != null && ret.Data.Organisations.Count > 0)
                {
                    // The combo shows each organisation's LegalName and yields its OrganisationId
                    // as the selected value.
                    this.cmbOrganisation.DataSource = ret.Data.Organisations.Distinct().ToList();
                    this.cmbOrganisation.DisplayMember = "LegalName";
                    this.cmbOrganisation.ValueMember = "OrganisationId";
                    this.btnCheckForSmd.Enabled = true;
                }
                else
                {
                    // With no organisations returned there is nothing to check, so the SMD button
                    // is disabled.
                    this.btnCheckForSmd.Enabled = false;
                }
            }
        }
    }
}
