/*
 * Dialog for entering a new name; SetInitialText prefills the box, and the result comes back
 * through Tag rather than through a property. OK stores the box text in Tag and Cancel resets Tag
 * to null, so a caller can tell the outcome from Tag alone. A box left empty still gives an empty
 * string, not null.
 */
using System;
using System.Windows.Forms;

namespace QualaRen
{
    /// <summary>
    /// Asks for a new name. OK leaves the name in Tag; Cancel leaves Tag null.
    /// </summary>
    public class frmRename : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblNewName;
        private System.Windows.Forms.TextBox txtNewName;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        public frmRename()
        {
            InitializeComponent();
            lblNewName.Text = Resources.NewName;
            cmdOK.Text = Resources.OK;
            cmdCancel.Text = Resources.Cancel;
            this.Tag = null;
        }

        public void SetInitialText(string text)
        {
            txtNewName.Text = text;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            this.Tag = txtNewName.Text;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Escape reaches this handler through CancelButton. Clearing Tag here keeps the rule that
        /// null means cancelled, even when the same instance is shown again after an OK.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Tag = null;
            this.DialogResult = DialogResult.Cancel;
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
            this.lblNewName = new System.Windows.Forms.Label();
            this.txtNewName = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblNewName.AutoSize = true;
            this.lblNewName.Location = new System.Drawing.Point(12, 12);
            this.lblNewName.Name = "lblNewName";
            this.txtNewName.Location = new System.Drawing.Point(12, 36);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Size = new System.Drawing.Size(500, 22);
            this.txtNewName.TabIndex = 0;
            this.cmdOK.Location = new System.Drawing.Point(336, 72);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(85, 30);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdCancel.Location = new System.Drawing.Point(427, 72);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(85, 30);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(524, 114);
            this.Controls.Add(this.lblNewName);
            this.Controls.Add(this.txtNewName);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmRename";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
