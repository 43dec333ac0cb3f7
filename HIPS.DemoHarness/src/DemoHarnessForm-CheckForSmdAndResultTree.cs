/*
 * Checks whether a selected receiving organisation can take a document type over the SMD channel,
 * and builds the HPOS lookup tree view. The check button handler filters the current search
 * result's document channel preferences and interaction records to the selected organisation,
 * inspects each matching payload encryption certificate, and writes green findings or red
 * Issue/Fix pairs to the status box. The Populate methods fill TreeNode children.
 * PopulateLocations and PopulateOrganisations pick the records that match each location or
 * organisation by id and pass them to the smaller helpers, each of which adds one child node per
 * list item to the parent it is given.
 */
using HIPS.DemoHarness.Helpers;
using HIPS.P2P.Service.Contract.Common.DTO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

namespace HIPS.DemoHarness
{
    public partial class DemoHarnessForm : Form
    {
        /// <summary>
        /// Runs two independent checks in turn: first channel preferences down to an SMD channel
        /// type, then HPI-O, interaction records and certificates. Each check reports its first
        /// failing step as an Issue and a Fix line and goes no deeper, but the second check runs
        /// whatever the first one found.
        /// </summary>
        private void btnCheckForSmd_Click(object sender, EventArgs e)
        {
            // Clearing first means the box shows only this run's findings.
            rtbStatus.Clear();

            // The as casts give null when nothing is selected, and both values are dereferenced
            // below, so a document type and an organisation must be chosen before clicking.
            var documentType = cmbDocumentType.SelectedItem as ReferenceItem;
            var organisation = cmbOrganisation.SelectedItem as ProviderOrganisation;

            // Keeps a DCP when it is tied either to the selected organisation directly (with or
            // without locations in the search result) or to one of the organisation's locations.
            var dcpsForSelectedOrganisationLocationsIncludingWildcards = CurrentSearchResult.DocumentChannelPreferences
                .Where(dcp => dcp.OrganisationId == organisation.OrganisationId || CurrentSearchResult.Locations.Any(loc => loc.OrganisationId == organisation.OrganisationId && dcp.LocationId == loc.LocationId)).ToList();

            if (dcpsForSelectedOrganisationLocationsIncludingWildcards.Count > 0)
            {
                rtbStatus.AppendText("Found DCP.", Color.Green);
                // Document type codes are compared exactly, so a DCP must carry the same code as
                // the selected reference item.
                var dcpsForDocumentType = dcpsForSelectedOrganisationLocationsIncludingWildcards.Where(dcp => dcp.DocumentTypeCode == documentType.Code);
                if (dcpsForDocumentType.Count() > 0)
                {
                    rtbStatus.AppendText("Found DCP for the requested Document Type.", Color.Green);
                    // Channel types of every matching DCP are flattened into one sequence, and a
                    // single SMD entry in any of them is enough to pass.
                    var smdChanneltypes = dcpsForDocumentType.SelectMany(dcp => dcp.ChannelTypes).Where(ct => ct.ChannelTypeCode == "SMD");
                    if (smdChanneltypes.Count() > 0)
                    {
                        rtbStatus.AppendText("Found SMD Channel Type for requested Document Type.", Color.Green);
                    }
                    else
                    {
                        rtbStatus.AppendText("Issue: DCP for the requested document type has no Channel Type for SMD.", Color.Red);
                        rtbStatus.AppendText("Fix: Receiving organisation to contact HDA to add the SMD channel to the DCP.", Color.Red);
                    }
                }
                else
                {
                    rtbStatus.AppendText("Issue: No DCP exists for the requested document type.", Color.Red);
                    rtbStatus.AppendText("Fix: Receiving organisation to contact HDA to add a DCP for the document type.", Color.Red);
                }
            }
            else
            {
                rtbStatus.AppendText("Issue: No Document Channel Preferences were found.", Color.Red);
                rtbStatus.AppendText("Fix: Receiving organisation to contact HDA to add document channel preferences.", Color.Red);
            }

            // HPI-O identifiers are recognised by their type code on the selected organisation
            // object itself.
            var hpios = organisation.Identifiers.Where(i => i.Type.Code == "HPIO");

            // Only records whose OrganisationId equals the selected organisation's id are counted;
            // unlike the DCP filter above, locations are not consulted here.
            var interactionRecordsForSelectedOrganisation = CurrentSearchResult.InteractionRecords.Where(ir => ir.OrganisationId == organisation.OrganisationId).Distinct().ToList();

            if (hpios.Count() > 0)
            {
                rtbStatus.AppendText("Found HPI-O.", Color.Green);
                if (interactionRecordsForSelectedOrganisation.Count() > 0)
                {
                    rtbStatus.AppendText($"Found {interactionRecordsForSelectedOrganisation.Count()} Interaction Records for the selected organisation.", Color.Green);
                    // A record matches only if its payload scheme's document type code equals the
                    // selected code.
                    var interactionRecordsForDocumentType = interactionRecordsForSelectedOrganisation.Where(i => i.PayloadScheme.DocumentType.Code == documentType.Code);
                    if (interactionRecordsForDocumentType.Count() > 0)
                    {
                        rtbStatus.AppendText($"Found {interactionRecordsForDocumentType.Count()} interaction records for the requested document type.", Color.Green);
                        // Every matching record gets its own status lines, so several records
                        // produce repeated success or Issue output.
                        foreach (InteractionRecord interactionRecord in interactionRecordsForDocumentType)
                        {
                            // status ends as Active when the chain reports nothing for the
                            // certificate, as the name of the first chain status flag otherwise,
                            // or as Corrupt when anything in the try throws.
                            string status;

                            try
                            {
                                // The stored certificate text goes in as UTF-8 bytes; if it cannot
                                // be parsed the constructor throws and the catch reports Corrupt.
                                X509Certificate2 cert = new X509Certificate2(Encoding.UTF8.GetBytes(interactionRecord.PayloadEncryptionCertificate));

                                status = "Active";

                                // Export with X509ContentType.Cert gives the certificate's encoded
                                // bytes, which ExtractCertificatePolicyOid reads for the policy
                                // OID.
                                string policyOid = ExtractCertificatePolicyOid(cert.Export(X509ContentType.Cert));

                                // The policy result is reported on its own and does not change
                                // status, so a non-NASH certificate can still end with a green
                                // status line.
                                bool isNashCertificate = policyOid == NASH_PROVIDER_ORGANISATION;

                                if (!isNashCertificate)
                                {
                                    rtbStatus.AppendText("Issue: Policy OID does not match.", Color.Red);
                                    rtbStatus.AppendText("Fix: Receiving organisation to update interaction record with NASH certificate for HPO.", Color.Red);
                                }
                                else
                                {
                                    rtbStatus.AppendText($"Payload Encryption certificate is a NASH Certificate", Color.Green);
                                }

                                X509Chain certificateChain = new X509Chain();
                                // The return value of Build is ignored; only the per-element
                                // status read below decides the outcome.
                                certificateChain.Build(cert);
                                certificateChain.ChainPolicy.RevocationMode = X509RevocationMode.Online;

                                // Element 0 is the certificate itself. Statuses on issuing
                                // certificates further up the chain are not looked at, and only
                                // the first status entry is used.
                                if (certificateChain.ChainElements[0].ChainElementStatus.Count() > 0)
                                {
                                    // The enum name becomes the status text, so the branches below
                                    // compare against X509ChainStatusFlags names such as
                                    // "Revoked"; any other flag name except NoError is reported
                                    // as invalid.
                                    status = certificateChain.ChainElements[0].ChainElementStatus[0].Status.ToString();
                                }
                            }
                            catch (Exception)
                            {
                                // Any exception from parsing, exporting, the OID lookup or chain
                                // building collapses into this one status.
                                status = "Corrupt";
                            }

                            // Worked cases: UntrustedRoot is none of the listed names and lands
                            // here as invalid. Revoked, NotTimeValid and Corrupt each get their
                            // own message, and Active and NoError fall through to the final green
                            // line.
                            if (status != "Active" && status != "NoError" && status != "Revoked" && status != "NotTimeValid" && status != "Corrupt")
                            {
                                rtbStatus.AppendText("Issue: Payload encryption certificate is invalid.", Color.Red);
                                rtbStatus.AppendText("Fix: Receiving organisation to update interaction record with new certificate.", Color.Red);
                            }
                            else if (status == "Revoked")
                            {
                                rtbStatus.AppendText("Issue: Payload encryption certificate is revoked.", Color.Red);
                                rtbStatus.AppendText("Fix: Receiving organisation to update interaction record with new certificate.", Color.Red);
                            }
                            else if (status == "NotTimeValid")
                            {
                                rtbStatus.AppendText("Issue: Payload encryption certificate is expired.", Color.Red);
                                rtbStatus.AppendText("Fix: Receiving organisation to update interaction record with new certificate.", Color.Red);
                            }
                            else if (status == "Corrupt")
                            {
                                rtbStatus.AppendText("Issue: Payload encryption certificate is corrupted.", Color.Red);
                                rtbStatus.AppendText("Fix: Receiving organisation to update interaction record with new certificate.", Color.Red);
                            }
                            else
                            {
                                // Reached only for Active or NoError, for example "Certificate
                                // status is Active.".
                                rtbStatus.AppendText($"Certificate status is {status}.", Color.Green);
                            }
                        }
                    }
                    else
                    {
                        rtbStatus.AppendText("Issue: No Interaction records exist for the requested document type.", Color.Red);
                        rtbStatus.AppendText("Fix: Receiving organisation to determine if its software can accept the requested document type and configure the messaging software to add interaction records for the correct payload scheme.", Color.Red);
                    }
                }
                else
                {
                    rtbStatus.AppendText("Issue: No Interaction records were found.", Color.Red);
                    rtbStatus.AppendText("Fix: Contact the receiving organisation or messaging vendor to check the ELS address is correctly configured in the HPD record for the receiving organisation and is accessible to NEPS.", Color.Red);
                }
            }
            else
            {
                rtbStatus.AppendText("Issue: No HPI-O was found.", Color.Red);
                rtbStatus.AppendText("Fix: Check the HPI-O is active, opted-in to list in HPD, and the legal name, ABN, service type code and address in the HPD match the NHSD record. Receiving organisation may use HPOS or contact DHS to update the HPD record, and contact HDA to update the NHSD record.", Color.Red);
            }
        }

        #region HPOS Lookup

        /// <summary>
        /// The method is generic because List&lt;T&gt; is not covariant; this lets a list of any
        /// ProviderIdentifier subtype, such as a link's LinkIdentifiers, be passed in. Each item
        /// becomes a "Description : Value" leaf.
        /// </summary>
        private void PopulateIdentifiers<T>(TreeNode parent, List<T> identifiers) where T : ProviderIdentifier
        {
            foreach (T identifier in identifiers)
            {
                parent.Nodes.Add(string.Format("{0} : {1}", identifier.Type.Description, identifier.Value));
            }
        }

        /// <summary>
        /// Each contact becomes one leaf, in purpose : type : value order.
        /// </summary>
        private void PopulateContacts(TreeNode parent, List<ElectronicContact> contacts)
        {
            foreach (ElectronicContact contact in contacts)
            {
                parent.Nodes.Add(string.Format("{0} : {1} : {2}", contact.ContactPurposeDisplayName, contact.ContactTypeDisplayName, contact.Value));
            }
        }

        private void PopulateAliases(TreeNode parent, List<IndividualNameAlias> aliases)
        {
            foreach (IndividualNameAlias alias in aliases)
            {
                parent.Nodes.Add(string.Format("{0} : {1}", alias.KnownAsDisplayName, alias.Value));
            }
        }

        private void PopulateOccupations(TreeNode parent, List<IndividualOccupation> occupations)
        {
            foreach (IndividualOccupation occupation in occupations)
            {
                parent.Nodes.Add(occupation.DisplayName);
            }
        }

        private void PopulateClassifications(TreeNode parent, List<LocationClassification> classifications)
        {
            foreach (LocationClassification classification in classifications)
            {
                parent.Nodes.Add(classification.DisplayName);
            }
        }

        /// <summary>
        /// For each location, adds a node named after it with heading children, then fills those
        /// headings from the location's own lists and from the search-wide lists filtered to that
        /// location by id.
        /// </summary>
        private void PopulateLocations(TreeNode parent, List<ProviderOrganisation> organisations, List<ProviderLocation> locations, List<ProviderLink> links, List<InteractionRecord> interactionRecords, List<DocumentChannelPreference> documentChannelPreferences)
        {
            foreach (ProviderLocation location in locations)
            {
                TreeNode locationNode = parent.Nodes.Add(location.LocationName);

                locationNode.Nodes.Add(string.Format("Location Description : {0}", location.LocationDescription));

                TreeNode identifiersNode = locationNode.Nodes.Add("Identifiers");
                TreeNode addressesNode = locationNode.Nodes.Add("Addresses");
                TreeNode contactDetailsNode = locationNode.Nodes.Add("Electronic Contact Details");
                TreeNode classificationsNode = locationNode.Nodes.Add("Service Classifications");
                TreeNode organisationsNode = locationNode.Nodes.Add("Organisations");
                // This heading is added to parent rather than to locationNode, so each location
                // contributes a separate Document Channel Preferences node beside its own node.
                TreeNode DCPsNode = parent.Nodes.Add("Document Channel Preferences");

                // The null checks stop a location with no LocationId from matching every link or
                // DCP that also has none, because two null ids compare equal; with the checks, a
                // null id matches nothing.
                var matchingLinks = links.Where(link => link.LocationId == location.LocationId && link.LocationId != null).ToList();
                var matchingOrganisations = organisations.Where(org => org.OrganisationId == location.OrganisationId && org.OrganisationId != null).ToList();
                var matchingDCPs = documentChannelPreferences.Where(dcp => dcp.LocationId == location.LocationId && dcp.LocationId != null).ToList();

                PopulateIdentifiers(identifiersNode, location.Identifiers);
                // Link identifiers are appended under the same Identifiers heading, after the
                // location's own identifiers.
                foreach (ProviderLink l in matchingLinks)
                {
                    PopulateIdentifiers(identifiersNode, l.LinkIdentifiers);
                }
                PopulateAddresses(addressesNode, location.Addresses);
                PopulateContacts(contactDetailsNode, location.Contacts);
                PopulateClassifications(classificationsNode, location.Classifications);
                // The full interaction record and DCP lists are passed on, and
                // PopulateOrganisations does its own filtering by organisation id.
                PopulateOrganisations(organisationsNode, matchingOrganisations, interactionRecords, documentChannelPreferences);
                PopulateDocumentChannelPreferences(DCPsNode, matchingDCPs);
            }
        }

        private void PopulateAddresses(TreeNode parent, List<Address> addresses)
        {
            foreach (Address address in addresses)
            {
                // Only one of type or number is shown, and FlatType wins when present: FlatType
                // "Unit" with FlatNumber "3" shows "Unit". The level uses the same rule.
                string flat = address.FlatType != null ? address.FlatType : address.FlatNumber;
                string level = address.LevelType != null ? address.LevelType : address.LevelNumber;
                // Street parts are always joined with commas, so StreetNumber 12, StreetName Main,
                // StreetType St and a null suffix give "12, Main, St, ".
                string street = string.Format("{0}, {1}, {2}, {3}", address.StreetNumber, address.StreetName, address.StreetType, address.StreetSuffix);

                // Null parts format as empty text, so missing fields leave extra spaces in the
                // line rather than causing a failure.
                parent.Nodes.Add(string.Format("{0} : {1} {2} {3} {4} {5} {6} {7} {8}", address.ContactPurposeDisplayName, address.UnstructuredAddressLine, flat, level, address.LotNumber, street, address.Suburb, address.State, address.Postcode));
            }
        }

        /// <summary>
        /// Organisation details go directly under parent, with no per-organisation node, so with
        /// several organisations their Legal Name and heading nodes follow one another as siblings.
        /// </summary>
        private void PopulateOrganisations(TreeNode parent, List<ProviderOrganisation> organisations, List<InteractionRecord> interactionRecords, List<DocumentChannelPreference> documentChannelPreferences)
        {
            foreach (ProviderOrganisation organisation in organisations)
            {
                parent.Nodes.Add(string.Format("Legal Name : {0}", organisation.LegalName));
                parent.Nodes.Add(string.Format("Organisation Description : {0}", organisation.OrganisationDescription));

                TreeNode identifiersNode = parent.Nodes.Add("Identifiers");
                TreeNode namesNode = parent.Nodes.Add("Names");
                TreeNode DCPsNode = parent.Nodes.Add("Document Channel Preferences");
                TreeNode interactionRecordsNode = parent.Nodes.Add("Interaction Records");


                // As in PopulateLocations, the null checks keep records without an OrganisationId
                // from matching an organisation whose id is also null.
                var matchingDCPs = documentChannelPreferences.Where(dcp => dcp.OrganisationId == organisation.OrganisationId && dcp.OrganisationId != null).ToList();
                var matchingInteractionRecords = interactionRecords.Where(ir => ir.OrganisationId == organisation.OrganisationId && ir.OrganisationId != null).ToList();

                PopulateIdentifiers(identifiersNode, organisation.Identifiers);
                PopulateOrganisationNames(namesNode, organisation.OrganisationNames);
                PopulateDocumentChannelPreferences(DCPsNode, matchingDCPs);
                PopulateInteractionRecords(interactionRecordsNode, matchingInteractionRecords);
            }
        }

        private void PopulateOrganisationNames(TreeNode parent, List<OrganisationName> names)
        {
            foreach (OrganisationName alias in names)
            {
                parent.Nodes.Add(string.Format("{0} : {1}", alias.KnownAsDisplayName, alias.Value));
            }
        }

        private void PopulateInteractionRecords(TreeNode parent, List<InteractionRecord> interactionRecords)
        {
            foreach (InteractionRecord i in interactionRecords)
            {
                // Nodes are titled by payload scheme name. Delegate is dereferenced directly,
                // while its intermediary may be absent.
                TreeNode iRNode = parent.Nodes.Add(i.PayloadScheme.Name);

                iRNode.Nodes.Add(string.Format("Service Interface : {0}", i.ServiceInterface.Name));
                iRNode.Nodes.Add(string.Format("Delegate : {0}", i.Delegate.Name));
                // A delegate without an intermediary (as the directory synchronisation makes them)
                // is reached at the record's own endpoint, and shows no intermediary.
                iRNode.Nodes.Add(string.Format("Intermediary : {0}", i.Delegate.Intermediary?.Name));
                iRNode.Nodes.Add(string.Format("URL : {0}", i.ServiceEndpointUri));

                // Both stay null if the certificate fails to parse, which gives "Certificate :
                // Corrupt " with an empty expiry.
                string expiryDate = null;
                string status = null;

                try
                {
                    X509Certificate2 cert = new X509Certificate2(Encoding.UTF8.GetBytes(i.PayloadEncryptionCertificate));

                    // GetExpirationDateString formats the certificate's NotAfter value as text in
                    // local time.
                    expiryDate = cert.GetExpirationDateString();
                    status = "Active";

                    X509Chain certificateChain = new X509Chain();
                    certificateChain.Build(cert);
                    certificateChain.ChainPolicy.RevocationMode = X509RevocationMode.Online;

                    // Same status rule as the SMD check: Active, the name of the first chain
                    // status flag for the certificate itself, or Corrupt.
                    if (certificateChain.ChainElements[0].ChainElementStatus.Count() > 0)
                    {
                        status = certificateChain.ChainElements[0].ChainElementStatus[0].Status.ToString();
                    }
                }
                catch (Exception)
                {
                    status = "Corrupt";
                }

                iRNode.Nodes.Add(string.Format("Certificate : {0} {1}", status, expiryDate));
            }
        }

        /// <summary>
        /// Each DCP node lists its channel types in list order, labelled with their Preference
        /// value. Each channel gets a Format leaf and a Proprietary Values heading, and
        /// PopulateCarriers adds carrier nodes straight under the channel node.
        /// </summary>
        private void PopulateDocumentChannelPreferences(TreeNode parent, List<DocumentChannelPreference> documentChannelPreferences)
        {
            foreach (DocumentChannelPreference DCP in documentChannelPreferences)
            {
                TreeNode DCPNode = parent.Nodes.Add(string.Format("DCP {0} : {1}", DCP.DocumentChannelPreferenceId, DCP.DocumentTypeDisplayName));

                foreach (ChannelType channelType in DCP.ChannelTypes)
                {
                    TreeNode channelTypeNode = DCPNode.Nodes.Add(string.Format("Channel {0} : {1}", channelType.Preference, channelType.ChannelTypeDescription));

                    channelTypeNode.Nodes.Add(string.Format("Format : {0}", channelType.DocumentFormatDisplayName));

                    TreeNode proprietaryValuesNode = channelTypeNode.Nodes.Add("Proprietary Values");

                    PopulateProprietaryValues(proprietaryValuesNode, channelType.ProprietaryValues);

                    PopulateCarriers(channelTypeNode, channelType.ChannelCarriers);
                }
            }
        }

        /// <summary>
        /// Each proprietary value becomes a "Name : Value" leaf under the heading passed in.
        /// </summary>
        private void PopulateProprietaryValues(TreeNode parent, List<ProprietaryValue> proprietaryValues)
        {
            foreach (ProprietaryValue value in proprietaryValues)
            {
                parent.Nodes.Add(string.Format("{0} : {1}", value.Name, value.Value));
            }
        }

        #endregion
    }
}
