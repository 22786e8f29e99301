/*
 * A fixed-size dialog that shows the product name and version passed to its constructor, with
 * localized captions and an OK button that closes it.
 */
using System;
using System.Windows.Forms;

namespace QualaRen
{
    /// <summary>
    /// Shows the product an add-in serves and the add-in's version.
    /// </summary>
    public class frmAboutAddin : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button cmdOK;

        public frmAboutAddin(string product, string version)
        {
            // Must run first, since it creates the labels and button that the next lines set text
            // on.
            InitializeComponent();
            this.Text = Resources.AboutCaption;
            lblProduct.Text = Resources.AboutHintString + " - " + product;
            lblVersion.Text = Resources.VersionNumber + " " + version;
            cmdOK.Text = Resources.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(12, 15);
            this.lblProduct.Name = "lblProduct";
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(12, 45);
            this.lblVersion.Name = "lblVersion";
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(227, 80);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(85, 30);
            this.cmdOK.TabIndex = 0;
            this.AcceptButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(324, 122);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAboutAddin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
