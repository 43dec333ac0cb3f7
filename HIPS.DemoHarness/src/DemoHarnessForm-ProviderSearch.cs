using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HIPS.DemoHarness.Helpers;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.DTO.Search;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;
using ReferenceData = HIPS.P2P.Service.Contract.Directory.ReferenceData.Message;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// The Provider Search tab: the criteria of a search of the P2P provider directory, the
    /// reference lists they are chosen from, and the SMD readiness report.
    /// </summary>
    public partial class DemoHarnessForm : Form
    {
        /// <summary>
        /// The URIs of the directory's reference sets begin with this; the set's name follows.
        /// </summary>
        private const string ReferenceSetUriPrefix = "urn:x-nhsd.au:set:NHSD:1.0:";

        /// <summary>
        /// Makes the SMD readiness report of the P2P data store and opens it.
        /// </summary>
        private async void btnReadinessReport_Click(object sender, EventArgs e)
        {
            btnReadinessReport.Enabled = false;
            try
            {
                await new SmdReadiness(rtbStatus).Display();
            }
            finally
            {
                btnReadinessReport.Enabled = true;
            }
        }

        /// <summary>
        /// Empties the criteria and the result of the search.
        /// </summary>
        private void btnProviderSearchClear_Click(object sender, EventArgs e)
        {
            foreach (var textBox in new[] { tbFamilyName, tbGivenName, tbAHPRA, tbHPII, tbLocationName, tbSuburb, tbPostcode, tbOrganisationName, tbABN, tbACN, tbHPIO })
            {
                textBox.Clear();
            }
            foreach (var comboBox in new[] { cmbOccupation, cmbSex, cmbServiceClassification, cmbState })
            {
                comboBox.SelectedIndex = comboBox.Items.Count > 0 ? 0 : -1;
            }
            tvResult.Nodes.Clear();
            lblResult.Text = string.Empty;
            rtbStatus.Clear();
            cmbOrganisation.DataSource = null;
            btnCheckForSmd.Enabled = false;
            CurrentSearchResult = null;
        }

        private void BindOccupation()
        {
            BindReferenceSet(cmbOccupation, "ProviderIndividualType", true);
        }

        private void BindSex()
        {
            BindReferenceSet(cmbSex, "Gender", true);
        }

        private void BindServiceClassification()
        {
            BindReferenceSet(cmbServiceClassification, "ProviderOrganisationServicesType", true);
        }

        private void BindState()
        {
            BindReferenceSet(cmbState, "State", true);
        }

        private void BindDocumentType()
        {
            BindReferenceSet(cmbDocumentType, "DocumentType", false);
        }

        /// <summary>
        /// Lists the active items of a reference set of the directory, from the P2P reference
        /// data service, in a combo box; an optional criterion gets an empty first item.
        /// </summary>
        private void BindReferenceSet(ComboBox comboBox, string referenceSet, bool optional)
        {
            var client = GetReferenceDataClient();
            try
            {
                var items = client.Search(new ReferenceData.SearchRequest { User = GetP2PUser(), ReferenceSetUri = ReferenceSetUriPrefix + referenceSet, ActiveOnly = true }).Data;
                if (optional)
                {
                    items.Insert(0, new ReferenceItem { DisplayName = string.Empty });
                }
                comboBox.DataSource = items;
                comboBox.DisplayMember = "DisplayName";
            }
            finally
            {
                CloseClient(client);
            }
        }

        /// <summary>
        /// The individual criteria: name, sex, occupation and one identifier (AHPRA registration
        /// number or HPI-I); null when none is given.
        /// </summary>
        private ProviderIndividualSearch CreateIndividualSearch()
        {
            var search = new ProviderIndividualSearch();
            if (!string.IsNullOrEmpty(tbFamilyName.Text) || !string.IsNullOrEmpty(tbGivenName.Text))
            {
                search.Name = new IndividualNameSearch { FamilyName = NullIfEmpty(tbFamilyName.Text), GivenNames = NullIfEmpty(tbGivenName.Text) };
            }
            var sex = cmbSex.SelectedItem as ReferenceItem;
            if (sex != null && sex.Code != null)
            {
                search.Sex = new Sex { Code = sex.Code, DisplayName = sex.DisplayName, URI = sex.Uri };
            }
            var occupation = cmbOccupation.SelectedItem as ReferenceItem;
            if (occupation != null && occupation.Code != null)
            {
                search.Classifications = new IndividualOccupation { Code = occupation.Code, DisplayName = occupation.DisplayName, URI = occupation.Uri };
            }
            search.Identifier = IdentifierSearch(tbAHPRA, "AHPRA") ?? IdentifierSearch(tbHPII, "HPII");
            return search.Name == null && search.Sex == null && search.Classifications == null && search.Identifier == null ? null : search;
        }

        /// <summary>
        /// The service location criteria: name, service classification and address (suburb,
        /// state, postcode); null when none is given.
        /// </summary>
        private ProviderLocationSearch CreateLocationSearch()
        {
            var search = new ProviderLocationSearch { LocationName = NullIfEmpty(tbLocationName.Text) };
            var classification = cmbServiceClassification.SelectedItem as ReferenceItem;
            if (classification != null && classification.Code != null)
            {
                search.Classification = new LocationClassification { Code = classification.Code, DisplayName = classification.DisplayName, URI = classification.Uri };
            }
            var state = cmbState.SelectedItem as ReferenceItem;
            if (!string.IsNullOrEmpty(tbSuburb.Text) || !string.IsNullOrEmpty(tbPostcode.Text) || (state != null && state.Code != null))
            {
                search.Address = new AddressSearch { Suburb = NullIfEmpty(tbSuburb.Text), State = state == null ? null : state.Code, Postcode = NullIfEmpty(tbPostcode.Text) };
            }
            return search.LocationName == null && search.Classification == null && search.Address == null ? null : search;
        }

        /// <summary>
        /// The organisation criteria: legal name and one identifier (ABN, ACN or HPI-O); null when
        /// none is given.
        /// </summary>
        private ProviderOrganisationSearch CreateOrganisationSearch()
        {
            var search = new ProviderOrganisationSearch
            {
                LegalName = NullIfEmpty(tbOrganisationName.Text),
                Identifier = IdentifierSearch(tbABN, "ABN") ?? IdentifierSearch(tbACN, "ACN") ?? IdentifierSearch(tbHPIO, "HPIO")
            };
            return search.LegalName == null && search.Identifier == null ? null : search;
        }

        /// <summary>
        /// An identifier criterion of the type, when its box has a value.
        /// </summary>
        private static ProviderIdentifierSearch IdentifierSearch(TextBox textBox, string typeCode)
        {
            return string.IsNullOrEmpty(textBox.Text) ? null : new ProviderIdentifierSearch { Value = textBox.Text, TypeCode = typeCode };
        }

        /// <summary>
        /// Shows the carriers of a channel, each with its URI and proprietary values.
        /// </summary>
        private void PopulateCarriers(TreeNode parent, List<ChannelCarrier> carriers)
        {
            foreach (ChannelCarrier carrier in carriers)
            {
                TreeNode carrierNode = parent.Nodes.Add(string.Format("Carrier {0} : {1}", carrier.Preference, carrier.ChannelCarrierDisplayName));
                carrierNode.Nodes.Add(string.Format("URI : {0}", carrier.ChannelCarrierURI));
                PopulateProprietaryValues(carrierNode.Nodes.Add("Proprietary Values"), carrier.ProprietaryValues);
            }
        }

        /// <summary>
        /// The first policy identifier of the certificate policies of a DER-encoded certificate;
        /// null when no policy holds one. A certificate without the certificate policies
        /// extension throws.
        /// </summary>
        private static string ExtractCertificatePolicyOid(byte[] certificate)
        {
            var cert = new X509CertificateParser().ReadCertificate(certificate);
            var policies = (Asn1Sequence)(cert.CertificateStructure.TbsCertificate.Extensions.GetExtension(X509Extensions.CertificatePolicies).GetParsedValue() as DerSequence);
            foreach (var policy in policies)
            {
                var policySequence = policy as DerSequence;
                if (policySequence != null)
                {
                    foreach (var element in (Asn1Sequence)policySequence)
                    {
                        var oid = element as DerObjectIdentifier;
                        if (oid != null)
                        {
                            return oid.Id;
                        }
                    }
                }
            }
            return null;
        }
    }
}
