namespace QualaRen
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmManageDependencies
    {
        /// <summary>
        /// Dispose of resources being used.
        /// </summary>
        /// <param name="disposing">true if should dispose, otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set properties and other pre-running values, plus add all intialization code.  This method is
        /// called by the constructor code.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            this.lblFIleName = new System.Windows.Forms.Label();
            this.tab1 = new System.Windows.Forms.TabControl();
            this.pgDependencies = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdSearch0 = new System.Windows.Forms.Button();
            this.txtSearch0 = new System.Windows.Forms.TextBox();
            this.cmdAddDependencies = new System.Windows.Forms.Button();
            this.dgvDependencies = new System.Windows.Forms.DataGridView();
            this.FileType0 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Name0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eye0 = new System.Windows.Forms.DataGridViewImageColumn();
            this.location0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantity0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Owner0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifiedDate0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pgRevisions = new System.Windows.Forms.TabPage();
            this.dgvRevisions = new System.Windows.Forms.DataGridView();
            this.Eye1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.RevisionID1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Revision1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Owner1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifiedDate1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DownLoad1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.txtSearch1 = new System.Windows.Forms.TextBox();
            this.cmdAddRevisions = new System.Windows.Forms.Button();
            this.pgWhereUsed = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmdSearch2 = new System.Windows.Forms.Button();
            this.txtSearch2 = new System.Windows.Forms.TextBox();
            this.dgvWhereUsed = new System.Windows.Forms.DataGridView();
            this.FileType2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eye2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Name2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Location2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Owner2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifiedDate2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.tab1.SuspendLayout();
            this.pgDependencies.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDependencies)).BeginInit();
            this.pgRevisions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRevisions)).BeginInit();
            this.pgWhereUsed.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWhereUsed)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFIleName
            // 
            this.lblFIleName.AutoSize = true;
            this.lblFIleName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFIleName.Location = new System.Drawing.Point(10, 63);
            this.lblFIleName.Name = "lblFIleName";
            this.lblFIleName.Size = new System.Drawing.Size(99, 32);
            this.lblFIleName.TabIndex = 0;
            this.lblFIleName.Text = "label1";
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.pgDependencies);
            this.tab1.Controls.Add(this.pgRevisions);
            this.tab1.Controls.Add(this.pgWhereUsed);
            this.tab1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tab1.ItemSize = new System.Drawing.Size(275, 30);
            this.tab1.Location = new System.Drawing.Point(6, 107);
            this.tab1.Name = "tab1";
            this.tab1.SelectedIndex = 0;
            this.tab1.Size = new System.Drawing.Size(1634, 844);
            this.tab1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tab1.TabIndex = 1;
            this.tab1.SelectedIndexChanged += new System.EventHandler(this.tab1_SelectedIndexChanged);
            // 
            // pgDependencies
            // 
            this.pgDependencies.Controls.Add(this.panel1);
            this.pgDependencies.Controls.Add(this.cmdAddDependencies);
            this.pgDependencies.Controls.Add(this.dgvDependencies);
            this.pgDependencies.Location = new System.Drawing.Point(4, 34);
            this.pgDependencies.Name = "pgDependencies";
            this.pgDependencies.Padding = new System.Windows.Forms.Padding(3);
            this.pgDependencies.Size = new System.Drawing.Size(1626, 806);
            this.pgDependencies.TabIndex = 0;
            this.pgDependencies.Text = "Dependencies                  ";
            this.pgDependencies.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdSearch0);
            this.panel1.Controls.Add(this.txtSearch0);
            this.panel1.Location = new System.Drawing.Point(6, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(341, 47);
            this.panel1.TabIndex = 5;
            // 
            // cmdSearch0
            // 
            this.cmdSearch0.BackColor = System.Drawing.Color.White;
            this.cmdSearch0.Location = new System.Drawing.Point(285, 8);
            this.cmdSearch0.Name = "cmdSearch0";
            this.cmdSearch0.Size = new System.Drawing.Size(49, 33);
            this.cmdSearch0.TabIndex = 4;
            this.cmdSearch0.Text = "\uE11A";
            this.cmdSearch0.UseVisualStyleBackColor = false;
            // 
            // txtSearch0
            // 
            this.txtSearch0.Location = new System.Drawing.Point(5, 10);
            this.txtSearch0.Name = "txtSearch0";
            this.txtSearch0.Size = new System.Drawing.Size(284, 30);
            this.txtSearch0.TabIndex = 0;
            this.txtSearch0.TextChanged += new System.EventHandler(this.txtSearch0_TextChanged);
            // 
            // cmdAddDependencies
            // 
            this.cmdAddDependencies.BackColor = System.Drawing.Color.White;
            this.cmdAddDependencies.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAddDependencies.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cmdAddDependencies.Location = new System.Drawing.Point(353, 10);
            this.cmdAddDependencies.Name = "cmdAddDependencies";
            this.cmdAddDependencies.Size = new System.Drawing.Size(264, 33);
            this.cmdAddDependencies.TabIndex = 3;
            this.cmdAddDependencies.Text = " + Add Dependencies";
            this.cmdAddDependencies.UseVisualStyleBackColor = false;
            this.cmdAddDependencies.Click += new System.EventHandler(this.cmdAddDependencies_Click);
            // 
            // dgvDependencies
            // 
            this.dgvDependencies.AllowUserToAddRows = false;
            this.dgvDependencies.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(250, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.dgvDependencies.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDependencies.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.dgvDependencies.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDependencies.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDependencies.ColumnHeadersHeight = 50;
            this.dgvDependencies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDependencies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileType0,
            this.Name0,
            this.Eye0,
            this.location0,
            this.Quantity0,
            this.Owner0,
            this.ModifiedDate0});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(255, 255, 250);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDependencies.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDependencies.EnableHeadersVisualStyles = false;
            this.dgvDependencies.Location = new System.Drawing.Point(6, 56);
            this.dgvDependencies.Name = "dgvDependencies";
            this.dgvDependencies.RowTemplate.Height = 28;
            this.dgvDependencies.Size = new System.Drawing.Size(1600, 744);
            this.dgvDependencies.TabIndex = 2;
            this.dgvDependencies.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDependencies_CellClick);
            this.dgvDependencies.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDependencies_CellMouseClick);
            this.dgvDependencies.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDependencies_CellMouseEnter);
            this.dgvDependencies.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDependencies_CellMouseLeave);
            this.dgvDependencies.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDependencies_ColumnHeaderMouseClick);
            this.dgvDependencies.DoubleClick += new System.EventHandler(this.dgvDependencies_DoubleClick);
            this.dgvDependencies.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvDependencies_MouseClick);
            // 
            // FileType0
            // 
            this.FileType0.HeaderText = "FT";
            this.FileType0.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.FileType0.Name = "FileType0";
            this.FileType0.ReadOnly = true;
            this.FileType0.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FileType0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.FileType0.Visible = false;
            this.FileType0.Width = 40;
            // 
            // Name0
            // 
            this.Name0.HeaderText = "Name";
            this.Name0.Name = "Name0";
            this.Name0.ReadOnly = true;
            this.Name0.Width = 200;
            // 
            // Eye0
            // 
            this.Eye0.HeaderText = "";
            this.Eye0.Name = "Eye0";
            this.Eye0.Width = 40;
            // 
            // location0
            // 
            this.location0.HeaderText = "Location";
            this.location0.Name = "Location0";
            this.location0.ReadOnly = true;
            this.location0.Width = 780;
            // 
            // Quantity0
            // 
            this.Quantity0.HeaderText = "Q";
            this.Quantity0.Name = "Quantity0";
            this.Quantity0.ReadOnly = true;
            this.Quantity0.Width = 40;
            // 
            // Owner0
            // 
            this.Owner0.HeaderText = "Owner";
            this.Owner0.Name = "Owner0";
            this.Owner0.ReadOnly = true;
            this.Owner0.Width = 200;
            // 
            // ModifiedDate0
            // 
            this.ModifiedDate0.HeaderText = "Modified";
            this.ModifiedDate0.Name = "ModifiedDate0";
            this.ModifiedDate0.ReadOnly = true;
            this.ModifiedDate0.Width = 200;
            // 
            // pgRevisions
            // 
            this.pgRevisions.Controls.Add(this.dgvRevisions);
            this.pgRevisions.Controls.Add(this.button1);
            this.pgRevisions.Controls.Add(this.txtSearch1);
            this.pgRevisions.Controls.Add(this.cmdAddRevisions);
            this.pgRevisions.Location = new System.Drawing.Point(4, 34);
            this.pgRevisions.Name = "pgRevisions";
            this.pgRevisions.Padding = new System.Windows.Forms.Padding(3);
            this.pgRevisions.Size = new System.Drawing.Size(1626, 806);
            this.pgRevisions.TabIndex = 1;
            this.pgRevisions.Text = "Revisions                   ";
            this.pgRevisions.UseVisualStyleBackColor = true;
            // 
            // dgvRevisions
            // 
            this.dgvRevisions.AllowUserToAddRows = false;
            this.dgvRevisions.AllowUserToDeleteRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(250, 255, 255);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.dgvRevisions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvRevisions.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.dgvRevisions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRevisions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvRevisions.ColumnHeadersHeight = 50;
            this.dgvRevisions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvRevisions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Eye1,
            this.RevisionID1,
            this.Revision1,
            this.Description1,
            this.Owner1,
            this.ModifiedDate1,
            this.DownLoad1});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(255, 255, 250);
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRevisions.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvRevisions.EnableHeadersVisualStyles = false;
            this.dgvRevisions.Location = new System.Drawing.Point(6, 59);
            this.dgvRevisions.Name = "dgvRevisions";
            this.dgvRevisions.RowTemplate.Height = 28;
            this.dgvRevisions.Size = new System.Drawing.Size(1593, 732);
            this.dgvRevisions.TabIndex = 8;
            this.dgvRevisions.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRevisions_CellMouseClick);
            this.dgvRevisions.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRevisions_CellMouseEnter);
            this.dgvRevisions.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRevisions_CellMouseLeave);
            this.dgvRevisions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRevisions_ColumnHeaderMouseClick);
            this.dgvRevisions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvRevisions_MouseClick);
            // 
            // Eye1
            // 
            this.Eye1.HeaderText = "";
            this.Eye1.Name = "Eye1";
            this.Eye1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Eye1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Eye1.Width = 40;
            // 
            // RevisionID1
            // 
            this.RevisionID1.HeaderText = "RevisionID";
            this.RevisionID1.Name = "RevisionID1";
            this.RevisionID1.Visible = false;
            // 
            // Revision1
            // 
            this.Revision1.HeaderText = "Revision";
            this.Revision1.Name = "Revision1";
            this.Revision1.Width = 200;
            // 
            // Description1
            // 
            this.Description1.HeaderText = "Description";
            this.Description1.Name = "Description1";
            this.Description1.Width = 810;
            // 
            // Owner1
            // 
            this.Owner1.HeaderText = "Owner";
            this.Owner1.Name = "Owner1";
            this.Owner1.Width = 200;
            // 
            // ModifiedDate1
            // 
            this.ModifiedDate1.HeaderText = "Modified";
            this.ModifiedDate1.Name = "ModifiedDate1";
            this.ModifiedDate1.Width = 200;
            // 
            // DownLoad1
            // 
            this.DownLoad1.HeaderText = "";
            this.DownLoad1.Name = "Download1";
            this.DownLoad1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DownLoad1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DownLoad1.Width = 40;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(285, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(49, 33);
            this.button1.TabIndex = 7;
            this.button1.Text = "\uE11A";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // txtSearch1
            // 
            this.txtSearch1.Location = new System.Drawing.Point(5, 10);
            this.txtSearch1.Name = "txtSearch1";
            this.txtSearch1.Size = new System.Drawing.Size(284, 30);
            this.txtSearch1.TabIndex = 5;
            this.txtSearch1.TextChanged += new System.EventHandler(this.txtSearch1_TextChanged);
            // 
            // cmdAddRevisions
            // 
            this.cmdAddRevisions.BackColor = System.Drawing.Color.White;
            this.cmdAddRevisions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAddRevisions.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cmdAddRevisions.Location = new System.Drawing.Point(353, 7);
            this.cmdAddRevisions.Name = "cmdAddRevisions";
            this.cmdAddRevisions.Size = new System.Drawing.Size(264, 33);
            this.cmdAddRevisions.TabIndex = 6;
            this.cmdAddRevisions.Text = " + Add Revisions";
            this.cmdAddRevisions.UseVisualStyleBackColor = false;
            this.cmdAddRevisions.Click += new System.EventHandler(this.cmdAddRevisions_Click);
            // 
            // pgWhereUsed
            // 
            this.pgWhereUsed.Controls.Add(this.panel2);
            this.pgWhereUsed.Controls.Add(this.dgvWhereUsed);
            this.pgWhereUsed.Location = new System.Drawing.Point(4, 34);
            this.pgWhereUsed.Name = "pgWhereUsed";
            this.pgWhereUsed.Padding = new System.Windows.Forms.Padding(3);
            this.pgWhereUsed.Size = new System.Drawing.Size(1626, 806);
            this.pgWhereUsed.TabIndex = 2;
            this.pgWhereUsed.Text = "Where Used              ";
            this.pgWhereUsed.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmdSearch2);
            this.panel2.Controls.Add(this.txtSearch2);
            this.panel2.Location = new System.Drawing.Point(13, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(341, 47);
            this.panel2.TabIndex = 8;
            // 
            // cmdSearch2
            // 
            this.cmdSearch2.Location = new System.Drawing.Point(285, 7);
            this.cmdSearch2.Name = "cmdSearch2";
            this.cmdSearch2.Size = new System.Drawing.Size(49, 35);
            this.cmdSearch2.TabIndex = 4;
            this.cmdSearch2.Text = "\uE11A";
            this.cmdSearch2.UseVisualStyleBackColor = true;
            // 
            // txtSearch2
            // 
            this.txtSearch2.Location = new System.Drawing.Point(5, 10);
            this.txtSearch2.Name = "txtSearch2";
            this.txtSearch2.Size = new System.Drawing.Size(284, 30);
            this.txtSearch2.TabIndex = 0;
            this.txtSearch2.TextChanged += new System.EventHandler(this.txtSearch2_TextChanged);
            // 
            // dgvWhereUsed
            // 
            this.dgvWhereUsed.AllowUserToAddRows = false;
            this.dgvWhereUsed.AllowUserToDeleteRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(250, 255, 255);
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvWhereUsed.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvWhereUsed.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.dgvWhereUsed.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvWhereUsed.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvWhereUsed.ColumnHeadersHeight = 50;
            this.dgvWhereUsed.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvWhereUsed.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileType2,
            this.Eye2,
            this.Name2,
            this.Location2,
            this.Owner2,
            this.ModifiedDate2});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(255, 255, 250);
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvWhereUsed.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvWhereUsed.EnableHeadersVisualStyles = false;
            this.dgvWhereUsed.Location = new System.Drawing.Point(6, 59);
            this.dgvWhereUsed.MinimumSize = new System.Drawing.Size(1485, 732);
            this.dgvWhereUsed.Name = "dgvWhereUsed";
            this.dgvWhereUsed.RowTemplate.Height = 28;
            this.dgvWhereUsed.Size = new System.Drawing.Size(1604, 732);
            this.dgvWhereUsed.TabIndex = 7;
            this.dgvWhereUsed.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvWhereUsed_CellMouseClick);
            this.dgvWhereUsed.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWhereUsed_CellMouseEnter);
            this.dgvWhereUsed.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWhereUsed_CellMouseLeave);
            this.dgvWhereUsed.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvWhereUsed_ColumnHeaderMouseClick);
            this.dgvWhereUsed.DoubleClick += new System.EventHandler(this.dgvWhereUsed_DoubleClick);
            this.dgvWhereUsed.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvWhereUsed_MouseClick);
            // 
            // FileType2
            // 
            this.FileType2.HeaderText = "FT";
            this.FileType2.Name = "FileType2";
            this.FileType2.ReadOnly = true;
            this.FileType2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FileType2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.FileType2.Visible = false;
            this.FileType2.Width = 40;
            // 
            // Eye2
            // 
            this.Eye2.HeaderText = "";
            this.Eye2.Name = "Eye2";
            this.Eye2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Eye2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Eye2.Width = 40;
            // 
            // Name2
            // 
            this.Name2.HeaderText = "Name";
            this.Name2.Name = "Name2";
            this.Name2.ReadOnly = true;
            this.Name2.Width = 200;
            // 
            // Location2
            // 
            this.Location2.HeaderText = "Location";
            this.Location2.Name = "Location2";
            this.Location2.ReadOnly = true;
            this.Location2.Width = 820;
            // 
            // Owner2
            // 
            this.Owner2.HeaderText = "Owner";
            this.Owner2.Name = "Owner2";
            this.Owner2.ReadOnly = true;
            this.Owner2.Width = 200;
            // 
            // ModifiedDate2
            // 
            this.ModifiedDate2.HeaderText = "Modified";
            this.ModifiedDate2.Name = "ModifiedDate2";
            this.ModifiedDate2.ReadOnly = true;
            this.ModifiedDate2.Width = 200;
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(1402, 957);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(109, 40);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(5, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(320, 25);
            this.lblHeader.TabIndex = 3;
            this.lblHeader.Text = "Jallavex Manage Dependencies";
            // 
            // frmManageDependencies
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1652, 1004);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.tab1);
            this.Controls.Add(this.lblFIleName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1553, 881);
            this.Name = "frmManageDependencies";
            this.Load += new System.EventHandler(this.frmManageDependencies_Load);
            this.SizeChanged += new System.EventHandler(this.frmManageDependencies_SizeChanged);
            this.tab1.ResumeLayout(false);
            this.pgDependencies.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDependencies)).EndInit();
            this.pgRevisions.ResumeLayout(false);
            this.pgRevisions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRevisions)).EndInit();
            this.pgWhereUsed.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWhereUsed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
