using System;
using System.Windows.Forms;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// A window that shows one message of an audit or queue grid in full, such as the request or
    /// response of a service call.
    /// </summary>
    public class MessageForm : Form
    {
        private TextBox MessageTextBox;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows the text under the caption.
        /// </summary>
        /// <param name="caption">The title of the window.</param>
        /// <param name="message">The text to show.</param>
        public MessageForm(string caption, string message)
        {
            InitializeComponent();
            Text = caption;
            MessageTextBox.Text = message;
            MessageTextBox.Select(0, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MessageTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // MessageTextBox
            // 
            this.MessageTextBox.Dock = DockStyle.Fill;
            this.MessageTextBox.Font = new System.Drawing.Font("Courier New", 9F);
            this.MessageTextBox.Location = new System.Drawing.Point(0, 0);
            this.MessageTextBox.MaxLength = 0;
            this.MessageTextBox.Multiline = true;
            this.MessageTextBox.Name = "MessageTextBox";
            this.MessageTextBox.ReadOnly = true;
            this.MessageTextBox.ScrollBars = ScrollBars.Both;
            this.MessageTextBox.Size = new System.Drawing.Size(800, 500);
            this.MessageTextBox.TabIndex = 0;
            this.MessageTextBox.WordWrap = false;
            // 
            // MessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.MessageTextBox);
            this.Name = "MessageForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
