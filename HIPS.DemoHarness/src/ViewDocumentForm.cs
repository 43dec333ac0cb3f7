/*
 * Shows a downloaded document in a maximized window: the constructor stores the path, and the Load
 * handler points the embedded browser at it.
 */
using System;
using System.Windows.Forms;

namespace HIPS.DemoHarness
{
    public class ViewDocumentForm : Form
    {
        private string filename;
        private WebBrowser DocumentBrowser;
        private System.ComponentModel.IContainer components = null;

        public ViewDocumentForm(String filename)
        {
        	this.filename = filename;
            InitializeComponent();
        }

		void ViewDocumentForm_Load(object sender, EventArgs e)
		{
			// Runs when the form first loads, so filename is already set by the constructor.
			DocumentBrowser.Navigate(filename);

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
            this.DocumentBrowser = new WebBrowser();
            this.SuspendLayout();
            // 
            // DocumentBrowser
            // 
            this.DocumentBrowser.AllowNavigation = false;
            this.DocumentBrowser.Dock = DockStyle.Fill;
            this.DocumentBrowser.Location = new System.Drawing.Point(0, 0);
            this.DocumentBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.DocumentBrowser.Name = "DocumentBrowser";
            this.DocumentBrowser.Size = new System.Drawing.Size(956, 355);
            this.DocumentBrowser.TabIndex = 0;
            // 
            // ViewDocumentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(956, 355);
            this.Controls.Add(this.DocumentBrowser);
            this.Name = "ViewDocumentForm";
            this.Text = "View Downloaded Document";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.ViewDocumentForm_Load);
            this.ResumeLayout(false);
        }
    }
}
