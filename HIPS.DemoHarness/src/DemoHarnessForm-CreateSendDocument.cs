using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml.Linq;
using HIPS.P2P.Service.Contract.Messaging.Delivery.Message;
using HIPS.ServiceContracts.Cda.Message;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using HIPS.ServiceContracts.Pcehr.Message;
using Attachment = HIPS.Client.Proxy.Attachment;
using ContractMrn = HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Mrn;
using P2PDto = HIPS.P2P.Service.Contract.Common.DTO;
using P2PFault = HIPS.P2P.Service.Contract.Common.Fault;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// The Create Doc tab (a level 1A discharge summary made from a PDF by the app server's CDA
    /// service, or made and uploaded by its PCEHR service) and the Send Doc tab (a document sent
    /// to another organisation by the P2P message delivery service).
    /// </summary>
    public partial class DemoHarnessForm : Form
    {
        private void CreateDocPatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CreateDocCreateCdaDocumentButton.Enabled = SelectedPatient != null;
        }

        private void CreateDocSelectDocumentButton_Click(object sender, EventArgs e)
        {
            ChooseFile(CreateDocDocumentTextBox, "Select PDF", "PDF documents (*.pdf)|*.pdf|All files (*.*)|*.*");
        }

        private void CreateDocAddAttachmentButton_Click(object sender, EventArgs e)
        {
            AddAttachments(CreateDocAttachmentBindingSource);
        }

        private void CreateDocRemoveAttachmentButton_Click(object sender, EventArgs e)
        {
            RemoveAttachment(CreateDocAttachmentBindingSource);
        }

        /// <summary>
        /// Makes the discharge summary with the app server's CDA service and saves the CDA
        /// document and its attachments in a new folder under the temporary folder, ready to be
        /// uploaded on the Upload/Supersede tab.
        /// </summary>
        private void CreateDocCreateCdaDocumentButton_Click(object sender, EventArgs e)
        {
            var request = new CreateDischargeSummaryLevel1ARequest();
            if (!FillDischargeSummary(
                    (pdf, patientIdentifier, metadata, attachments) =>
                    {
                        request.User = GetServiceUser();
                        request.PdfDocument = pdf;
                        request.PatientIdentifier = patientIdentifier;
                        request.CdaHeaderMetadata = metadata;
                        request.Attachments = attachments;
                    }))
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            var client = GetCdaClient();
            try
            {
                var response = client.CreateDischargeSummaryLevel1A(request);
                CreateDocStatusTextBox.Text = Describe(response);
                if (response.Data != null && response.Data.CdaDocumentXmlBytes != null)
                {
                    var folder = Path.Combine(Path.GetTempPath(), "HIPS.DemoHarness", "Created", DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                    Directory.CreateDirectory(folder);
                    var documentFile = Path.Combine(folder, "CDA_ROOT.XML");
                    File.WriteAllBytes(documentFile, response.Data.CdaDocumentXmlBytes);
                    foreach (var attachment in response.Data.Attachments ?? new List<CdaAttachment>())
                    {
                        File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(attachment.FileName)), attachment.Content);
                    }
                    CreateDocStatusTextBox.AppendText("\r\nCDA document saved as " + documentFile);
                }
            }
            catch (Exception ex)
            {
                CreateDocStatusTextBox.Text = Describe(ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Makes the discharge summary and uploads it to the PCEHR with the app server's PCEHR
        /// service.
        /// </summary>
        private void CreateDocCreateAndUploadButton_Click(object sender, EventArgs e)
        {
            var request = new UploadDischargeSummaryLevel1ARequest();
            if (!FillDischargeSummary(
                    (pdf, patientIdentifier, metadata, attachments) =>
                    {
                        request.User = GetServiceUser();
                        request.PdfDocument = pdf;
                        request.PatientIdentifier = patientIdentifier;
                        request.CdaHeaderMetadata = metadata;
                        request.Attachments = attachments;
                    }))
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            var client = GetPcehrV2Client();
            try
            {
                CreateDocStatusTextBox.Text = Describe(client.UploadOrSupersedeDischargeSummaryLevel1A(request));
            }
            catch (Exception ex)
            {
                CreateDocStatusTextBox.Text = Describe(ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Gives the parts of a discharge summary request the tab holds: the PDF, the patient's
        /// MRN, the header (encounter period, creation time, status, mode of separation, and the
        /// author as author and responsible health professional) and the attachments. The clinical
        /// specialty has no place in the request. Tells what is missing and gives false when a
        /// part cannot be made.
        /// </summary>
        private bool FillDischargeSummary(Action<byte[], ContractMrn, CdaHeaderMetadata, List<CdaAttachment>> fill)
        {
            var patient = SelectedPatient;
            var mrn = patient == null ? null : GetMrn(patient);
            var missing = new List<string>();
            if (mrn == null)
            {
                missing.Add("a patient active at a hospital");
            }
            if (string.IsNullOrEmpty(CreateDocDocumentTextBox.Text))
            {
                missing.Add("a PDF");
            }
            if (CreateDocDocumentStatusComboBox.Text != "Final" && CreateDocDocumentStatusComboBox.Text != "Interim")
            {
                missing.Add("a document status of Interim or Final (the CDA service makes no withdrawn summary)");
            }
            if (CreateDocModeOfSeparationComboBox.SelectedIndex < 0)
            {
                missing.Add("a mode of separation");
            }
            if (missing.Count > 0)
            {
                CreateDocStatusTextBox.Text = "Choose " + string.Join(", ", missing) + ".";
                return false;
            }

            var author = new ParticipatingProvider
            {
                FamilyName = CreateDocAuthorFamilyNameTextBox.Text,
                GivenNames = CreateDocAuthorGivenNameTextBox.Text,
                Title = NullIfEmpty(CreateDocAuthorTitleTextBox.Text),
                Suffix = NullIfEmpty(CreateDocAuthorSuffixTextBox.Text),
                Hpii = CreateDocTypeRadioButton1.Checked ? CreateDocAuthorLocalIdentifierTextBox.Text : null,
                LocalIdentifier = CreateDocTypeRadioButton2.Checked ? CreateDocAuthorLocalIdentifierTextBox.Text : null
            };
            var metadata = new CdaHeaderMetadata
            {
                AdmissionDateTime = Shown(CreateDocAdmissionDateTimePicker),
                DischargeDateTime = Shown(CreateDocDischargeDateTimePicker),
                DocumentCreationDateTime = Shown(CreateDocCreationDateTimePicker),
                DocumentAuthor = author,
                ResponsibleHealthProfessional = author,
                // The modes of separation are listed in the order of the enumeration, after None.
                ModeOfSeparation = (ModeOfSeparation)(CreateDocModeOfSeparationComboBox.SelectedIndex + 1),
                SourceDocumentStatus = CreateDocDocumentStatusComboBox.Text == "Final" ? SourceDocumentStatus.Final : SourceDocumentStatus.Preliminary
            };
            var attachments = CreateDocAttachmentBindingSource.List.Cast<Attachment>()
                .Select(a => new CdaAttachment { FileName = a.FileName, Caption = a.FileName, Content = a.Contents, AttachmentType = AttachmentTypeOf(a.FileName) }).ToList();
            fill(File.ReadAllBytes(CreateDocDocumentTextBox.Text),
                 new ContractMrn { Value = mrn.Value, HospitalCode = mrn.HospitalCode, HospitalCodeSystem = mrn.HospitalCodeSystem },
                 metadata,
                 attachments);
            return true;
        }

        /// <summary>
        /// The date and time a picker shows, to the minute: the pickers start at the time the
        /// window was made, seconds included, which no admission time of an episode has.
        /// </summary>
        private static DateTime Shown(DateTimePicker picker)
        {
            return picker.Value.AddTicks(-(picker.Value.Ticks % TimeSpan.TicksPerMinute));
        }

        /// <summary>
        /// The attachment type of a file by its extension: a PDF document or a JPEG, PNG, TIFF or
        /// GIF image.
        /// </summary>
        private static AttachmentType AttachmentTypeOf(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".pdf":
                    return AttachmentType.AttachedDocumentPdf;
                case ".jpg":
                case ".jpeg":
                    return AttachmentType.AttachedImageJpeg;
                case ".png":
                    return AttachmentType.AttachedImagePng;
                case ".tif":
                case ".tiff":
                    return AttachmentType.AttachedImageTiff;
                case ".gif":
                    return AttachmentType.AttachedImageGif;
                default:
                    return AttachmentType.None;
            }
        }

        private static string NullIfEmpty(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? null : text;
        }

        /// <summary>
        /// The text a box shows for the outcome of a version 2 HIPS service call.
        /// </summary>
        private static string Describe(HIPS.ServiceContracts.Common.Message.ResponseBase response)
        {
            return response.Status + (response.Messages == null ? string.Empty
                : string.Concat(response.Messages.Select(m => "\r\n" + m.Level + ": " + m.Description)));
        }

        private void SendDocSelectDocButton_Click(object sender, EventArgs e)
        {
            ChooseFile(SendDocSelectDocumentTextBox, "Select Document", "CDA documents (*.xml)|*.xml|All files (*.*)|*.*");
        }

        private void SendDocAddAttachmentButton_Click(object sender, EventArgs e)
        {
            AddAttachments(attachmentBindingSource);
        }

        private void SendDocRemoveAttachmentButton_Click(object sender, EventArgs e)
        {
            RemoveAttachment(attachmentBindingSource);
        }

        /// <summary>
        /// Sends the document to the receiving organisation (and individual) by secure message,
        /// from the sending hospital's organisation (and individual), through the P2P message
        /// delivery service. A CDA document goes as a CDA package with its attachments and the
        /// sending hospital's code; any other file goes as binary content under the binary
        /// payload scheme of the document type chosen.
        /// </summary>
        private void SendDocSendDocumentButton_Click(object sender, EventArgs e)
        {
            var senderOrganisation = RowOf(SendDocSenderOrganisationComboBox) as PcehrDataStoreDataSet.HospitalCodeRow;
            var senderIndividual = RowOf(SendDocSenderIndividualComboBox) as P2P_P2PDataStoreDevDataSet.ProviderIndividualRow;
            var receiverOrganisation = RowOf(SendDocReceiverOrganisationComboBox) as P2P_P2PDataStoreDevDataSet.ProviderOrganisationRow;
            var receiverIndividual = RowOf(SendDocReceiverIndividualComboBox) as P2P_P2PDataStoreDevDataSet.ProviderIndividualRow;
            var documentType = RowOf(SendDocDocumentTypeComboBox) as P2P_P2PDataStoreDevDataSet.DocumentTypeRow;
            if (senderOrganisation == null || receiverOrganisation == null || documentType == null || string.IsNullOrEmpty(SendDocSelectDocumentTextBox.Text))
            {
                SendDocStatusTextBox.Text = "Choose a document type, a document, the sending organisation and the receiving organisation.";
                return;
            }

            var document = File.ReadAllBytes(SendDocSelectDocumentTextBox.Text);
            P2PDto.MessageContentPackageBase package;
            if (IsCdaDocument(document))
            {
                var content = new P2PDto.CdaMessageContent { Document = document };
                content.Attachments.AddRange(attachmentBindingSource.List.Cast<Attachment>().Select(a => new P2PDto.Attachment { Name = a.FileName, Payload = a.Contents }));
                package = new P2PDto.CdaMessageContentPackage { Content = content, HospitalCode = senderOrganisation.Code, HospitalCodeSystem = senderOrganisation.CodeSystemCode };
            }
            else
            {
                package = new P2PDto.BinaryMessageContentPackage
                {
                    PayloadScheme = documentType.IsBinaryPayloadSchemeNull() ? null : documentType.BinaryPayloadScheme,
                    Content = new P2PDto.BinaryMessageContent { Payload = document }
                };
            }

            var request = new SendMessageRequest
            {
                User = GetP2PUser(),
                Sender = new P2PDto.MessageAddressee { Organisation = OrganisationIdentity(senderOrganisation.Hpio), Individual = IndividualIdentity(senderIndividual) },
                Receiver = new P2PDto.MessageAddressee { Organisation = OrganisationIdentity(receiverOrganisation.IsHpioNull() ? null : receiverOrganisation.Hpio), Individual = IndividualIdentity(receiverIndividual) },
                ContentPackage = package,
                Expiry = SendDocExpiryDateTimePicker.Value
            };

            Cursor = Cursors.WaitCursor;
            var client = GetMessageDeliveryClient();
            try
            {
                var response = client.SendMessage(request);
                SendDocStatusTextBox.Text = response.Status + ": invocation identifier " + response.Data
                    + string.Concat(response.Messages.Select(m => "\r\n" + m.Level + ": " + m.Description));
            }
            catch (FaultException<P2PFault.InvalidRequestFault> ex)
            {
                SendDocStatusTextBox.Text = ex.Detail.Message + string.Concat(ex.Detail.Messages.Select(m => "\r\n" + m.Description));
            }
            catch (Exception ex)
            {
                SendDocStatusTextBox.Text = Describe(ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The typed row a combo box bound to a table has chosen, or null.
        /// </summary>
        private static DataRow RowOf(ComboBox comboBox)
        {
            var view = comboBox.SelectedItem as DataRowView;
            return view == null ? null : view.Row;
        }

        /// <summary>
        /// Whether a file is a CDA document: XML whose root is a ClinicalDocument.
        /// </summary>
        private static bool IsCdaDocument(byte[] document)
        {
            try
            {
                using (var stream = new MemoryStream(document))
                {
                    return XDocument.Load(stream).Root.Name.LocalName == "ClinicalDocument";
                }
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// An organisation by its HPI-O.
        /// </summary>
        private static P2PDto.ProviderOrganisationIdentity OrganisationIdentity(string hpio)
        {
            return new P2PDto.ProviderOrganisationIdentity
            {
                Identifier = new P2PDto.ProviderOrganisationIdentifier { Value = hpio, Type = new P2PDto.ProviderIdentifierType { Code = "HPIO" } }
            };
        }

        /// <summary>
        /// An individual by its HPI-I, or by name when it has none; null for no individual.
        /// </summary>
        private static P2PDto.ProviderIndividualIdentity IndividualIdentity(P2P_P2PDataStoreDevDataSet.ProviderIndividualRow individual)
        {
            if (individual == null)
            {
                return null;
            }
            if (individual.IsHpiiNull())
            {
                return new P2PDto.ProviderIndividualIdentity { Name = new P2PDto.IndividualName { FamilyName = (string)individual["FamilyName"], GivenName = individual["GivenName"] as string } };
            }
            return new P2PDto.ProviderIndividualIdentity
            {
                Identifier = new P2PDto.ProviderIndividualIdentifier { Value = individual.Hpii, Type = new P2PDto.ProviderIdentifierType { Code = "HPII" } }
            };
        }
    }
}
