/*
 * Clicks three document buttons on a fresh main form with nothing chosen and reads back the status
 * text each one writes. Each status lists every input that job needs.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace HIPS.DemoHarness.Tests
{
    /// <summary>
    /// The rules the document tabs check before they call the back end: each names what is missing.
    /// </summary>
    public class DocumentRuleTests
    {
        [Fact]
        public void EachDocumentJobNamesWhatIsMissing()
        {
            using (var form = Window.Form())
            {
                // The handler gets a null sender and empty event args, as the test stands in for a
                // click. With no patient, PDF, status or separation mode chosen, it writes the
                // full list of missing items.
                Window.Call(form, "CreateDocCreateCdaDocumentButton_Click", null, EventArgs.Empty);
                Assert.Equal("Choose a patient active at a hospital, a PDF, a document status of Interim or Final (the CDA service makes no withdrawn summary), a mode of separation.",
                    Window.Control<TextBox>(form, "CreateDocStatusTextBox").Text);

                Window.Call(form, "UploadOrSupersedeButton_Click", null, EventArgs.Empty);
                Assert.Equal("Choose an episode and a CDA document.", Window.Control<TextBox>(form, "UploadReturnStatusTextBox").Text);

                Window.Call(form, "SendDocSendDocumentButton_Click", null, EventArgs.Empty);
                Assert.Equal("Choose a document type, a document, the sending organisation and the receiving organisation.", Window.Control<TextBox>(form, "SendDocStatusTextBox").Text);
            }
        }
    }
}
