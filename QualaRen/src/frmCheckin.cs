/*
 * Dialog that asks for a check-in comment, with the file's name in its caption. RetVal starts as
 * an empty string, so a caller reading it after Cancel gets "" rather than null. Only the OK click
 * copies the comment box into RetVal.
 */
using System;
using System.Windows.Forms;

namespace QualaRen
{
    /// <summary>
    /// Asks for the check-in comment of a document; RetVal holds the comment after OK.
    /// </summary>
    public class frmCheckin : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        public string RetVal { get; set; }

        public frmCheckin(string pathName)
        {
            InitializeComponent();
            // For C:\work\part.par, LastIndexOf finds the last backslash and Substring keeps
            // part.par. With no backslash, LastIndexOf gives -1, +1 makes it 0, and the whole path
            // is kept.
            this.Text = string.Format(Resources.CheckInCommentFor, pathName.Substring(pathName.LastIndexOf("\\") + 1));
            lblComment.Text = Resources.Comment;
            cmdOK.Text = Resources.OK;
            cmdCancel.Text = Resources.Cancel;
            RetVal = "";
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            RetVal = txtComment.Text;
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
            this.lblComment = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(12, 12);
            this.lblComment.Name = "lblComment";
            this.txtComment.Location = new System.Drawing.Point(12, 36);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(400, 100);
            this.txtComment.TabIndex = 0;
            this.cmdOK.Location = new System.Drawing.Point(236, 150);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(85, 30);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(327, 150);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(85, 30);
            this.cmdCancel.TabIndex = 2;
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(424, 192);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCheckin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
