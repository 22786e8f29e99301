/*
 * Dialog that collects a revision code and a comment for one file. The constructor sets the
 * captions from Resources and fills the code box with util.GetRevisionSuggestion(fileName). Only
 * the OK click copies the code into RevisionName and the comment into Tag before closing with
 * DialogResult.OK. Cancel closes through its button's DialogResult and leaves RevisionName and Tag
 * as they were.
 */
using System;
using System.Windows.Forms;

namespace QualaRen
{
    /// <summary>
    /// Asks for a revision of a document: the code, suggested by the server, and a comment. After
    /// OK the code is in RevisionName and the comment in Tag.
    /// </summary>
    public class frmAddRevision : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblRevision;
        private System.Windows.Forms.TextBox txtRevision;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        public string RevisionName { get; set; }

        public frmAddRevision(Utility util, string fileName)
        {
            InitializeComponent();
            lblRevision.Text = Resources.RevisionName;
            lblComment.Text = Resources.Comment;
            cmdOK.Text = Resources.OK;
            cmdCancel.Text = Resources.Cancel;
            // The suggestion is only a starting value; RevisionName receives whatever the box
            // holds when OK is clicked.
            txtRevision.Text = util.GetRevisionSuggestion(fileName);
        }

        public void SetText(string text)
        {
            this.Text = text;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            RevisionName = txtRevision.Text;
            this.Tag = txtComment.Text;
            // Setting DialogResult ends a modal ShowDialog. OK is the AcceptButton, so pressing
            // Enter also lands here.
            this.DialogResult = DialogResult.OK;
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
            this.lblRevision = new System.Windows.Forms.Label();
            this.txtRevision = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblRevision.AutoSize = true;
            this.lblRevision.Location = new System.Drawing.Point(12, 15);
            this.lblRevision.Name = "lblRevision";
            this.txtRevision.Location = new System.Drawing.Point(130, 12);
            this.txtRevision.Name = "txtRevision";
            this.txtRevision.Size = new System.Drawing.Size(120, 22);
            this.txtRevision.TabIndex = 0;
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(12, 48);
            this.lblComment.Name = "lblComment";
            this.txtComment.Location = new System.Drawing.Point(12, 70);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(400, 80);
            this.txtComment.TabIndex = 1;
            this.cmdOK.Location = new System.Drawing.Point(236, 162);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(85, 30);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(327, 162);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(85, 30);
            this.cmdCancel.TabIndex = 3;
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(424, 204);
            this.Controls.Add(this.lblRevision);
            this.Controls.Add(this.txtRevision);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAddRevision";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
