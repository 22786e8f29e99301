/*
 * Shows one file's dependencies, revisions and where-used list in three grid tabs, and lets the
 * user add, delete, open and search their entries. The constructor stores the Utility, the file
 * name and the opening tab. Load then runs tab1_SelectedIndexChanged, which fetches that tab's
 * data from Util and hands it to FillDataGridView or FillDataGridView1, while PreviousIndex stops
 * a second fill of the same tab. Edits made through the buttons or the right-click menu go to Util
 * first, and the grid is then refilled from Util. Column names end in their tab's index (0, 1, 2),
 * and the shared routines find columns by appending that index.
 */
namespace QualaRen
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public partial class frmManageDependencies : Form
    {
        /// <summary>
        /// Holds the same list as Retval once a double-click has opened files.
        /// </summary>
        public List<string> ReturnValue;

        private Label lblFIleName;
        private TabControl tab1;
        private TabPage pgDependencies;
        private DataGridView dgvDependencies;
        private DataGridViewImageColumn FileType0;
        private DataGridViewTextBoxColumn Name0;
        private DataGridViewImageColumn Eye0;
        private DataGridViewTextBoxColumn location0;
        private DataGridViewTextBoxColumn Quantity0;
        private DataGridViewTextBoxColumn Owner0;
        private DataGridViewTextBoxColumn ModifiedDate0;
        private TabPage pgRevisions;
        private TabPage pgWhereUsed;
        private DataGridView dgvWhereUsed;
        private DataGridViewImageColumn FileType2;
        private DataGridViewImageColumn Eye2;
        private DataGridViewTextBoxColumn Name2;
        private DataGridViewTextBoxColumn Location2;
        private DataGridViewTextBoxColumn Owner2;
        private DataGridViewTextBoxColumn ModifiedDate2;
        private Button cmdAddDependencies;
        private DataGridView dgvRevisions;
        private DataGridViewImageColumn Eye1;
        private DataGridViewTextBoxColumn RevisionID1;
        private DataGridViewTextBoxColumn Revision1;
        private DataGridViewTextBoxColumn Description1;
        private DataGridViewTextBoxColumn Owner1;
        private DataGridViewTextBoxColumn ModifiedDate1;
        private DataGridViewImageColumn DownLoad1;
        private Panel panel2;
        private Button cmdSearch2;
        private TextBox txtSearch2;
        private Button button1;
        private TextBox txtSearch1;
        private Button cmdAddRevisions;
        private Button cmdClose;
        /// <summary>
        /// Holds the icons cached by GetFileIcon's fallback, keyed by file extension such as
        /// ".txt".
        /// </summary>
        private ImageList imageList1 = new ImageList();
        private Label lblHeader;
        private Panel panel1;
        private Button cmdSearch0;
        private TextBox txtSearch0;

        /// <summary>
        /// Disposed by the designer part's Dispose when it isn't null; nothing here assigns it.
        /// </summary>
        private IContainer components = null;
        private Utility.TypeOfDisplay TheType { get; set; }
         
        /// <summary>
        /// Starts as null and stays null unless dataGridViewDoubleClick sets it to the full paths
        /// it opened.
        /// </summary>
        public List<string> Retval { get; set; }
        /// <summary>
        /// Path of the file shown on all three tabs; every Util call in this form passes it, and
        /// OutputDependencies replaces it.
        /// </summary>
        private string FileName { get; set; }

        public Utility Util { get; set; }
        /// <summary>
        /// Index of the tab whose grid was last filled; tab1_SelectedIndexChanged does nothing when
        /// the selection equals it.
        /// </summary>
        internal int PreviousIndex { get; set; }

        /// <summary>
        /// Column index that txtSearch0 searches; a header click on dgvDependencies replaces it,
        /// and the index counts hidden columns too.
        /// </summary>
        internal int DependencySelectedColumn { get; set; }

        /// <summary>
        /// Column index searched by txtSearch2, replaced by a header click on dgvWhereUsed.
        /// </summary>
        internal int WhereUsedSelectedColumn { get; set; }

        /// <summary>
        /// Column index searched by txtSearch1, replaced by a header click on dgvRevisions.
        /// </summary>
        internal int RevisionsSelectedColumn { get; set; }

        internal object DependenciesObject { get; set; }

        public frmManageDependencies(object obj, Utility inUtil, Utility.TypeOfDisplay type, int pageId, string fName = "")
        {
            InitializeComponent();
            this.TheType = type;
            this.FileName = fName;
            DependenciesObject = obj;
            Util = inUtil;
            Retval = null;
            // LastIndexOf returns -1 when there is no backslash, so adding 1 gives 0 and the whole
            // name is shown. For "C:\dir\b.txt" the label shows "b.txt". An empty fName keeps the
            // designer's text.
            if (fName != "") lblFIleName.Text = fName.Substring(fName.LastIndexOf("\\") + 1);
            lblFIleName.Visible = true;
            tab1.TabPages[1].Visible = false;
            tab1.SelectedIndex = pageId;
            // -1 matches no tab index, so the Load handler's replay of the tab change always fills
            // the opening tab.
            PreviousIndex = -1;
            cmdClose.Text = Resources.Close;
            cmdAddRevisions.Text = " + " + Resources.AddRevision;
            cmdAddDependencies.Text = " + " + Resources.AddDependencies;
            tab1.TabPages[0].Text = Resources.Dependencies;
            tab1.TabPages[1].Text = Resources.Revisions;
            tab1.TabPages[2].Text = Resources.WhereUsed;

            // The Name column (index 1 in the dependencies grid, 2 in the where-used grid) and
            // RevisionID (index 1 in the revisions grid) are searched until a header click changes
            // it.
            DependencySelectedColumn = 1;
            WhereUsedSelectedColumn = 2;
            RevisionsSelectedColumn = 1;

            // ColumnHeadersDefaultCellStyle returns the grid's own style object, so these changes
            // replace the header colours and font set in the designer.
            DataGridViewCellStyle style = dgvDependencies.ColumnHeadersDefaultCellStyle;
            style.BackColor = Color.LightBlue;
            style.ForeColor = Color.White;
            style.Font = new Font("Microsoft Sans Serif", 12);

            DataGridViewCellStyle style1 = dgvRevisions.ColumnHeadersDefaultCellStyle;
            style1.BackColor = Color.LightBlue;
            style1.ForeColor = Color.White;
            style1.Font = new Font("Microsoft Sans Serif", 12);

            DataGridViewCellStyle style2 = dgvWhereUsed.ColumnHeadersDefaultCellStyle;
            style2.BackColor = Color.LightBlue;
            style2.ForeColor = Color.White;
            style2.Font = new Font("Microsoft Sans Serif", 12);

            LoadColumns();
            // The form icon comes from the K bitmap resource by way of an HICON handle.
            var icon = new Bitmap(Resources.K);
            IntPtr iconH = icon.GetHicon();
            this.Icon = Icon.FromHandle(iconH);

            Bitmap bmp = new Bitmap(Resources.Eye);
            IntPtr ptr = bmp.GetHicon();

            // An image column normally draws a placeholder for an empty cell. Setting NullValue to
            // null leaves empty eye cells blank, so only the hover handlers decide when the image
            // appears.
            dgvDependencies.Columns["Eye0"].DefaultCellStyle.NullValue = null;
            dgvDependencies.Columns["Eye0"].HeaderCell.Value = Resources.Eye;

            dgvWhereUsed.Columns["Eye2"].DefaultCellStyle.NullValue = null;
            dgvWhereUsed.Columns["Eye2"].HeaderCell.Value = Resources.Eye;

            dgvRevisions.Columns["Eye1"].DefaultCellStyle.NullValue = null;
            dgvRevisions.Columns["Eye1"].HeaderCell.Value = Resources.Eye;

            dgvRevisions.Columns["Download1"].DefaultCellStyle.NullValue = null;
            dgvRevisions.Columns["Download1"].HeaderCell.Value = Resources.Download;
            // Running the resize handler once applies the width rules to the designer's layout
            // before the form is first shown.
            frmManageDependencies_SizeChanged(this, new EventArgs());
        }

        private void LoadColumns()
        {
        }

        #region Form methods
        /// <summary>
        /// Replays the tab change so the opening tab is filled once the constructor has set Util
        /// and FileName.
        /// </summary>
        private void frmManageDependencies_Load(object sender, EventArgs e)
        {
            tab1_SelectedIndexChanged(tab1, new EventArgs());
        }

        /// <summary>
        /// The where-used and dependencies grids share one double-click routine; the revisions grid
        /// has no double-click handler.
        /// </summary>
        private void dgvWhereUsed_DoubleClick(object sender, EventArgs e)
        {
            dataGridViewDoubleClick((DataGridView)sender, e);
        }

        private void dgvDependencies_DoubleClick(object sender, EventArgs e)
        {
            dataGridViewDoubleClick((DataGridView)sender, e);
        }
        #endregion

        /// <summary>
        /// Lets a caller replace the file name shown above the tabs.
        /// </summary>
        public void Label(string label)
        {
            lblFIleName.Text = label;
        }

        /// <summary>
        /// Tries to download a preview image for the file's id from the image service, keyed by
        /// ApplSession.OrgId and that id, and turns it into an Icon. Any failure in that path, such
        /// as a network error or data that isn't an image, drops into the catch. The catch falls
        /// back to the icon the operating system associates with the local copy of the file.
        /// </summary>
        private Icon GetFileIcon(string filePath)
        {
            var cloudElementFileId = Utility.GetFileId(filePath);

            string url = "https://app.example/Images/Images.svc/" + ApplSession.OrgId + "_" + cloudElementFileId + ".jpg";

            Icon icon = null;
            try
            {
                using (var webClient = new WebClient())
                {
                    var data = webClient.DownloadData(url);
                    using (var fs = new MemoryStream(data))
                    {
                        fs.Seek(0, SeekOrigin.Begin);

                        icon =
                            Icon.FromHandle(
                                ((Bitmap)System.Drawing.Image.FromStream(fs)).GetHicon());
                    }
                }

                return icon;
            }
            catch
            {
                // The first two characters of DriveDirectory, such as "X:", are put before
                // filePath. A filePath of "\proj\a.dat" therefore becomes "X:\proj\a.dat", which
                // means filePath is expected to start at the root folder.
                FileInfo fInfo = new FileInfo(Utility.DriveDirectory().Substring(0, 2) + filePath);

                Icon retval = null;
                // Extracts and caches an icon only the first time a given extension is seen.
                if (!imageList1.Images.ContainsKey(fInfo.Extension))
                {
                    retval = Icon.ExtractAssociatedIcon(fInfo.FullName);
                    imageList1.Images.Add(fInfo.Extension, retval);
                }

                return retval;
            }

        }

        /// <summary>
        /// Rebuilds the full path of each selected cell's row and starts a process for each path.
        /// It then stores the list in ReturnValue and Retval, sets DialogResult to OK and disposes
        /// the form, so a caller reads Retval after the dialog returns.
        /// </summary>
        private void dataGridViewDoubleClick(DataGridView sender, EventArgs e)
        {
            if (sender.SelectedCells == null) return;

            List<string> files = new List<string>();
            // The tab index is the suffix of the column names, so "Location0" finds the column
            // named Location0.
            string tab = tab1.SelectedIndex.ToString();
            foreach (DataGridViewCell c in sender.SelectedCells)
            {
                DataGridViewRow row = sender.Rows[c.RowIndex];
                // Reverses the split made in FillDataGridView: drive + Location + "\" + Name.
                // Location "\proj" and Name "a.dat" give "X:\proj\a.dat".
                string name = Utility.DriveDirectory().Substring(0, 2) + row.Cells["Location" + tab].Value.ToString() + "\\" + row.Cells["Name" + tab].Value.ToString();
                files.Add(name);
            }

            ReturnValue = files;
            foreach (var f in files)
            {
                var startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = f;

                new System.Diagnostics.Process { StartInfo = startInfo }.Start();
            }

            Retval = files;
            // DialogResult is set before Dispose so that a ShowDialog caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }

        private void dgvWhereUsed_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void dgvDependencies_MouseClick(object sender, MouseEventArgs e)
        {
            // The wait cursor covers the building and showing of the context menu.
            Cursor.Current = Cursors.WaitCursor;
            if (e.Button == MouseButtons.Right) OnRightMouseClick(((DataGridView)sender).SelectedCells, dgvDependencies, Utility.TypeOfDisplay.Dependencies);
            Cursor.Current = Cursors.Default;
        }

        private void dgvRevisions_MouseClick(object sender, MouseEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (e.Button == MouseButtons.Right) OnRightMouseClick(((DataGridView)sender).SelectedCells, dgvRevisions, Utility.TypeOfDisplay.Revisions);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Requires exactly one selected cell and otherwise shows a message and stops. It builds a
        /// fresh menu with Insert and Delete items whose handlers are picked by theType; for any
        /// other type both items get no handler. The Insert and Delete handlers read
        /// SelectedCells[0], which this one-cell check makes present.
        /// </summary>
        private void OnRightMouseClick(DataGridViewSelectedCellCollection theList, DataGridView dgv, Utility.TypeOfDisplay theType)
        {
            if (theList == null || theList.Count != 1)
            {
                MessageBox.Show(Resources.OnlyOneItem, Resources.OnlyOneItemSelected);
            }
            else
            {
                ContextMenu cm = new ContextMenu();
                MenuItem mi = new MenuItem(Resources.Insert);
                if (theType == Utility.TypeOfDisplay.Dependencies) mi.Click += OnInsert_Dependencies;
                else if (theType == Utility.TypeOfDisplay.Revisions) mi.Click += OnInsert_Revisions;

                mi.Name = Resources.Insert;
                cm.MenuItems.Add(mi);

                mi = new MenuItem(Resources.Delete);
                if (theType == Utility.TypeOfDisplay.Dependencies) mi.Click += OnDelete_Dependencies;
                else if (theType == Utility.TypeOfDisplay.Revisions) mi.Click += OnDelete_Revisions;

                mi.Name = Resources.Delete;

                cm.MenuItems.Add(mi);
                Point theDropLoc;
                theDropLoc = new Point();
                // Cursor.Position is in screen coordinates. PointToClient turns it into a point in
                // the form's client area, which is what Show expects.
                theDropLoc.X = this.PointToClient(Cursor.Position).X;
                theDropLoc.Y = this.PointToClient(Cursor.Position).Y;
                cm.Show(this, theDropLoc);
            }
        }

        /// <summary>
        /// Opens a multi-select file dialog in the selected row's folder and sends the chosen files
        /// to DoInsertDependencies. Cancelling the dialog changes nothing.
        /// </summary>
        public void OnInsert_Dependencies(object sender, EventArgs e)
        {
            var dest = dgvDependencies.SelectedCells[0];

            var ofd = new OpenFileDialog();
            // The folder is the drive prefix plus that row's Location, for example "X:" + "\proj"
            // = "X:\proj".
            ofd.InitialDirectory = Utility.DriveDirectory().Substring(0, 2) + dgvDependencies.Rows[dest.RowIndex].Cells["Location0"].Value.ToString();
            ofd.Multiselect = true;
            var dr = ofd.ShowDialog();
            if (dr == DialogResult.OK) DoInsertDependencies(ofd.FileNames);
            ofd.Dispose();
        }

        public void OnInsert_Revisions(object sender, EventArgs e)
        {
            DoInsertRevisions();
        }

        /// <summary>
        /// Each chosen file becomes an IdAndCount holding its GetFileId value and a count of 1. All
        /// of them are added to FileName in a single Util call, and the grid is then reloaded from
        /// Util, so it shows the stored state rather than the dialog's list.
        /// </summary>
        private void DoInsertDependencies(string[] files)
        {
            var idAndCount = new List<Utility.IdAndCount>();
            foreach (string strFile in files)
            {
                Utility.IdAndCount theFile = new Utility.IdAndCount(Utility.GetFileId(strFile), 1);
                idAndCount.Add(theFile);
            }

            Util.AddDependencies(FileName, idAndCount, false);
            OutputDependencies(FileName);
        }

        /// <summary>
        /// An Insert from the revisions menu follows the same path as the Add Revisions button.
        /// </summary>
        private void DoInsertRevisions()
        {
            cmdAddRevisions_Click(this, new EventArgs());
        }
        #region assembly Region methods
        /// <summary>
        /// An empty name does nothing. Otherwise FileName switches to the new file, so later tab
        /// loads and edits use it, and PreviousIndex is set to the current tab so that the change
        /// handler won't refill it again.
        /// </summary>
        public void OutputDependencies(string assemFileName)
        {
            if (assemFileName == "") return;
            FileName = assemFileName;
            List<Utility.FileInfo> pathAndCounts = Util.GetDependenciesFromPath(assemFileName);

            PreviousIndex = tab1.SelectedIndex;
            FillGridWithDependencies(pathAndCounts);
        }

        public void FillGridWithDependencies(List<Utility.FileInfo> pathAndCounts)
        {
            // A null list returns early and leaves the existing rows and tab caption as they were;
            // an empty one clears the rows.
            if (pathAndCounts == null) return;
            // With three entries the caption reads, for example, "Dependencies (3)".
            tab1.TabPages["pgDependencies"].Text = Resources.Dependencies + " (" + pathAndCounts.Count.ToString() + ")";
            FillDataGridView(0, dgvDependencies, pathAndCounts, true);
        }

        /// <summary>
        /// Unlike OutputDependencies, this leaves FileName, the tab caption and PreviousIndex
        /// unchanged.
        /// </summary>
        public void OutputWhereUsed(string pathName)
        {
            if (pathName == "") return;
            var pathAndCounts = Util.WhereUsed(pathName);
            FillDataGridView(2, dgvWhereUsed, pathAndCounts, false);
        }

        /// <summary>
        /// Builds the full paths the same way dataGridViewDoubleClick does. A row whose Location or
        /// Name cell throws is left out, and the rest are removed in one Util call before the grid
        /// is reloaded.
        /// </summary>
        public void OnDelete_Dependencies(object sender, EventArgs e)
        {
            if (dgvDependencies.SelectedCells[0] == null) return;
            List<string> pathAndCounts = new List<string>();
            foreach (DataGridViewCell item in dgvDependencies.SelectedCells)
            {
                try
                {
                    DataGridViewRow r = dgvDependencies.Rows[item.RowIndex];
                    var name = Utility.DriveDirectory().Substring(0, 2) + r.Cells["Location0"].Value.ToString() + "\\" + r.Cells["Name0"].Value.ToString();
                    pathAndCounts.Add(name);
                }
                catch (Exception ex)
                {
                }
            }
            Util.RemoveDependencies(FileName, pathAndCounts, false);
            OutputDependencies(FileName);
        }

        /// <summary>
        /// Deletes by the hidden RevisionID1 value, not by the revision name shown.
        /// updateRevisionList then refills the grid and sorts it again.
        /// </summary>
        public void OnDelete_Revisions(object sender, EventArgs e)
        {
            if (dgvRevisions.SelectedCells[0] == null) return;
            List<string> revisionIds = new List<string>();
            foreach (DataGridViewCell item in dgvRevisions.SelectedCells)
            {
                try
                {
                    DataGridViewRow r = dgvRevisions.Rows[item.RowIndex];
                    revisionIds.Add(r.Cells["RevisionID1"].Value.ToString());
                }
                catch (Exception ex)
                {
                }
            }
            Util.RemoveRevisions(revisionIds);
            updateRevisionList();
        }

        /// <summary>
        /// id is the column-name suffix: 0 with showQuantity true for dependencies, 2 with false
        /// for where-used. A true value needs a Quantity column with that suffix. The column is
        /// made visible before the null check and is never hidden here.
        /// </summary>
        public void FillDataGridView(int id, DataGridView theDGV, List<Utility.FileInfo> pathAndCounts, bool showQuantity)
        {
            string idS = id.ToString();
            if (showQuantity)
            {
                theDGV.Columns["Quantity" + idS].Width = 40;
                theDGV.Columns["Quantity" + idS].Visible = true;
            }

            // A null list leaves the rows untouched, while an empty list clears them.
            if (pathAndCounts == null) return;

            if (theDGV.Rows.Count != 0) theDGV.Rows.Clear();

            foreach (var path in pathAndCounts)
            {
                var newRow = theDGV.Rows.Add();
                var row = theDGV.Rows[newRow];
                // Path "\proj\sub\a.dat" splits into Name "a.dat" and Location "\proj\sub". Every
                // Path must contain a backslash, because otherwise LastIndexOf returns -1 and the
                // Location Substring throws.
                row.Cells["Name" + idS].Value = path.Path.Substring(path.Path.LastIndexOf("\\") + 1);
                row.Cells["Location" + idS].Value = path.Path.Substring(0, path.Path.LastIndexOf("\\"));
                if (showQuantity) row.Cells["Quantity" + idS].Value = path.Count;
                row.Cells["Owner" + idS].Value = path.Owner;
                row.Cells["ModifiedDate" + idS].Value = path.ModificationDate;
            }
            this.BringToFront();
        }

        /// <summary>
        /// Revisions counterpart of FillDataGridView, always called with id 1. The revision id is
        /// kept in the hidden RevisionID1 column, where deletes, downloads and viewer lookups read
        /// it.
        /// </summary>
        public void FillDataGridView1(int id, DataGridView theDGV, List<Utility.RevisionInfo> revisionInfos)
        {
            string idS = id.ToString();
            if (revisionInfos == null) return;

            if (theDGV.Rows.Count != 0) theDGV.Rows.Clear();

            foreach (var ri in revisionInfos)
            {
                var newRow = theDGV.Rows.Add();
                var row = theDGV.Rows[newRow];
                row.Cells["RevisionID" + idS].Value = ri.Id;
                row.Cells["Revision" + idS].Value = ri.Name;
                row.Cells["Description" + idS].Value = ri.Description;
                row.Cells["Owner" + idS].Value = ri.Owner;
                row.Cells["ModifiedDate" + idS].Value = ri.ModificationDate;
            }
            this.BringToFront();
        }
        #endregion
        /// <summary>
        /// Unlike the menu Insert, no initial directory is set, so the dialog opens at its default
        /// location.
        /// </summary>
        private void cmdAddDependencies_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            var dr = ofd.ShowDialog();
            if (dr == DialogResult.OK) DoInsertDependencies(ofd.FileNames);
            ofd.Dispose();
        }

        /// <summary>
        /// Each tab fetches fresh data for FileName from Util, puts the count in its caption and
        /// fills its grid. A null result returns before PreviousIndex is updated, so selecting that
        /// tab again retries the fetch.
        /// </summary>
        private void tab1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tab1.SelectedIndex == PreviousIndex) return;

            if (tab1.SelectedTab.Name == "pgDependencies")
            {
                List<Utility.FileInfo> pathAndCounts = Util.GetDependenciesFromPath(FileName);
                if (pathAndCounts == null) return;
                tab1.TabPages[0].Text = Resources.Dependencies + " (" + pathAndCounts.Count.ToString() + ")";
                FillDataGridView(0, dgvDependencies, pathAndCounts, true);
            }
            else if (tab1.SelectedTab.Name == "pgRevisions")
            {
                var revisions = Util.Revisions(FileName);
                if (revisions == null) return;
                tab1.TabPages[1].Text = Resources.Revisions + " (" + revisions.Count.ToString() + ")";
                FillDataGridView1(1, dgvRevisions, revisions);
            }
            else if (tab1.SelectedTab.Name == "pgWhereUsed")
            {
                List<Utility.FileInfo> pathAndCounts = Util.WhereUsed(FileName);
                if (pathAndCounts == null) return;
                tab1.TabPages[2].Text = Resources.WhereUsed + " (" + pathAndCounts.Count.ToString() + ")";
                FillDataGridView(2, dgvWhereUsed, pathAndCounts, false);
            }
            PreviousIndex = tab1.SelectedIndex;
        }

        private void frmManageDependencies_SizeChanged(object sender, EventArgs e)
        {
            // If Width is 1660, tab1.Width becomes 1660 - 6 - 26 = 1628, using the designer's Left
            // of 6.
            tab1.Width = this.Width - tab1.Left - 20 - 6;

            // With the pages' designer Left of 4, each page becomes 1628 - 8 - 8 = 1612 wide.
            pgDependencies.Width = tab1.Width - 2 * pgDependencies.Left - 6 - 2;
            pgRevisions.Width = tab1.Width - 2 * pgRevisions.Left - 6 - 2;
            pgWhereUsed.Width = tab1.Width - 2 * pgWhereUsed.Left - 6 - 2;

            //dependencies tab
            dgvDependencies.Width = pgDependencies.Width - 2 * dgvDependencies.Left - 2;
            // dgvDependencies becomes 1612 - 12 - 2 = 1598 wide. The loop adds every column but
            // the last, hidden ones included: 40+200+40+780+40+200 = 1300.
            int total = 0;
            for (int i = 0; i < dgvDependencies.Columns.Count - 1; i++)
            {
                total = total + dgvDependencies.Columns[i].Width;
            }

            // The last column gets the remainder, here 1598 - 1300 - 2 = 296. A remainder of 2 or
            // less leaves its width unchanged.
            if ((dgvDependencies.Width - total) > 2) dgvDependencies.Columns[dgvDependencies.Columns.Count - 1].Width = dgvDependencies.Width - total - 2;

            //where used tab
            dgvWhereUsed.Width = pgWhereUsed.Width - 2 * dgvWhereUsed.Left;
            // The where-used and revisions grids follow the same rule, but their own widths lose
            // no extra 2.
            total = 0;
            for (int i = 0; i < dgvWhereUsed.Columns.Count - 1; i++)
            {
                total = total + dgvWhereUsed.Columns[i].Width;
            }
            if ((dgvWhereUsed.Width - total) > 2) dgvWhereUsed.Columns[dgvWhereUsed.Columns.Count - 1].Width = dgvWhereUsed.Width - total - 2;

            //Revisions tab
            dgvRevisions.Width = pgRevisions.Width - 2 * dgvRevisions.Left;
            total = 0;
            for (int i = 0; i < dgvRevisions.Columns.Count - 1; i++)
            {
                total = total + dgvRevisions.Columns[i].Width;
            }
            if ((dgvRevisions.Width - total) > 2) dgvRevisions.Columns[dgvRevisions.Columns.Count - 1].Width = dgvRevisions.Width - total - 2;

            tab1.Refresh();
            dgvRevisions.Refresh();
            dgvDependencies.Refresh();
            dgvWhereUsed.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// Closes the form without setting Retval, which stays null unless a double-click set it.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// On OK the dialog's Tag text and RevisionName go to AddRevision and the list is
        /// refreshed. Tag must not be null after OK, because ToString is called on it.
        /// </summary>
        private void cmdAddRevisions_Click(object sender, EventArgs e)
        {
            var ndd = new frmAddRevision(Util, FileName);
            ndd.SetText(Resources.AddRevision);
            if (ndd.ShowDialog() == DialogResult.OK)
            {
                Util.AddRevision(FileName, ndd.Tag.ToString(), ndd.RevisionName);
                updateRevisionList();
            }
        }

        /// <summary>
        /// Refills the revisions grid and sorts it by ModifiedDate1, descending. A null result
        /// leaves both the grid and the caption as they were.
        /// </summary>
        private void updateRevisionList()
        {
            var revisions = Util.Revisions(FileName);
            if (revisions == null) return;
            tab1.TabPages[1].Text = Resources.Revisions + " (" + revisions.Count.ToString() + ")";
            FillDataGridView1(1, dgvRevisions, revisions);
            dgvRevisions.Sort(dgvRevisions.Columns["ModifiedDate1"], ListSortDirection.Descending);
        }

        /// <summary>
        /// Searches only from three characters upward, so "ab" leaves the current selection alone.
        /// Both sides are upper-cased, so "abc" selects a row whose cell starts with "Abc".
        /// </summary>
        private void txtSearch0_TextChanged(object sender, EventArgs e)
        {
            if (txtSearch0.Text.Length > 2) Search(txtSearch0.Text.ToUpper(), this.dgvDependencies, DependencySelectedColumn);
        }

        private void txtSearch1_TextChanged(object sender, EventArgs e)
        {
            if (txtSearch1.Text.Length > 2) Search(txtSearch1.Text.ToUpper(), this.dgvRevisions, RevisionsSelectedColumn);
        }

        private void txtSearch2_TextChanged(object sender, EventArgs e)
        {
            if (txtSearch2.Text.Length > 2) Search(txtSearch2.Text.ToUpper(), this.dgvWhereUsed, WhereUsedSelectedColumn);
        }

        /// <summary>
        /// Every row is cleared and then reselected when the chosen column's text starts with
        /// theText. The column is picked by index from the last header click. An empty cell, such
        /// as one of an icon column, never matches.
        /// </summary>
        private void Search(string theText, DataGridView dgv, int selectedColumn)
        {
            var rowCount = dgv.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                dgv.Rows[i].Selected = false;
                if (Convert.ToString(dgv.Rows[i].Cells[selectedColumn].Value).ToUpper().StartsWith(theText)) dgv.Rows[i].Selected = true;
            }
        }

        private void dgvWhereUsed_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            WhereUsedSelectedColumn = e.ColumnIndex;
        }

        private void dgvRevisions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            RevisionsSelectedColumn = e.ColumnIndex;
        }

        private void dgvDependencies_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DependencySelectedColumn = e.ColumnIndex;
        }

        private void dgvDependencies_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == dgvDependencies.Columns["Eye0"].Index)
            {
            }
        }

        /// <summary>
        /// The eye image shows only while the pointer is over the cell, and the matching leave
        /// handler clears it. RowIndex &lt; 0 excludes the header row, so the header image is never
        /// replaced.
        /// </summary>
        private void dgvDependencies_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvDependencies.Columns["Eye0"] == null || e.ColumnIndex != dgvDependencies.Columns["Eye0"].Index || e.RowIndex < 0) return;

            dgvDependencies.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Resources.Eye;
        }

        private void dgvDependencies_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvDependencies.Columns["Eye0"] == null || e.ColumnIndex != dgvDependencies.Columns["Eye0"].Index || e.RowIndex < 0) return;

            dgvDependencies.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
        }

        /// <summary>
        /// A click in an eye cell of a data row goes to ViewFilesFromDataGridView with suffix "0".
        /// </summary>
        private void dgvDependencies_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvDependencies.Columns["Eye0"] == null || e.ColumnIndex != dgvDependencies.Columns["Eye0"].Index || e.RowIndex < 0) return;

            ViewFilesFromDataGridView(dgvDependencies, e.RowIndex, "0");
        }

        /// <summary>
        /// Rebuilds the row's full path as the double-click does and asks Util for the viewer URL
        /// for that file's id.
        /// </summary>
        private void ViewFilesFromDataGridView(DataGridView dgv, int row, string idString)
        {
            DataGridViewRow r = dgv.Rows[row];
            var name = Utility.DriveDirectory().Substring(0, 2) + r.Cells["Location" + idString].Value.ToString() + "\\" + r.Cells["Name" + idString].Value.ToString();
            var url = Util.GetViewerUrl(Utility.GetFileId(name));
        }

        private void dgvRevisions_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The revisions grid has two icon columns, and the guard lets through only data cells
            // of Download1 and Eye1; each of them shows its image only while hovered.
            if (dgvRevisions.Columns["Download1"] == null || (e.ColumnIndex != dgvRevisions.Columns["Download1"].Index && e.ColumnIndex != dgvRevisions.Columns["Eye1"].Index) || e.RowIndex < 0) return;

            if (e.ColumnIndex == dgvRevisions.Columns["Download1"].Index) dgvRevisions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Resources.Download;
            if (e.ColumnIndex == dgvRevisions.Columns["Eye1"].Index) dgvRevisions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Resources.Eye;
        }

        private void dgvRevisions_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvRevisions.Columns["Download1"] == null || (e.ColumnIndex != dgvRevisions.Columns["Download1"].Index && e.ColumnIndex != dgvRevisions.Columns["Eye1"].Index) || e.RowIndex < 0) return;

            if (e.ColumnIndex == dgvRevisions.Columns["Download1"].Index) dgvRevisions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
            if (e.ColumnIndex == dgvRevisions.Columns["Eye1"].Index) dgvRevisions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
        }

        /// <summary>
        /// Reads the hidden RevisionID1 value. A Download1 click clears that cell's icon and calls
        /// DownloadRevision, while an Eye1 click calls GetRevisionViewerUrl.
        /// </summary>
        private void dgvRevisions_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvRevisions.Columns["Download1"] == null || (e.ColumnIndex != dgvRevisions.Columns["Download1"].Index && e.ColumnIndex != dgvRevisions.Columns["Eye1"].Index) || e.RowIndex < 0) return;

            DataGridViewRow r = dgvRevisions.Rows[e.RowIndex];
            var ri = r.Cells["RevisionID1"].Value.ToString();

            if (e.ColumnIndex == dgvRevisions.Columns["Download1"].Index)
            {
                dgvRevisions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
                var name = Util.DownloadRevision(ri);
            }
            if (e.ColumnIndex == dgvRevisions.Columns["Eye1"].Index)
            {
                var name = Util.GetRevisionViewerUrl(ri);
            }
        }

        private void dgvWhereUsed_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvWhereUsed.Columns["Eye2"] == null || e.ColumnIndex != dgvWhereUsed.Columns["Eye2"].Index || e.RowIndex < 0) return;

            dgvWhereUsed.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Resources.Eye;
        }

        private void dgvWhereUsed_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvWhereUsed.Columns["Eye2"] == null || e.ColumnIndex != dgvWhereUsed.Columns["Eye2"].Index || e.RowIndex < 0) return;

            dgvWhereUsed.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
        }

        /// <summary>
        /// Same flow as the dependencies eye click, using the "2" column suffix.
        /// </summary>
        private void dgvWhereUsed_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvWhereUsed.Columns["Eye2"] == null || e.ColumnIndex != dgvWhereUsed.Columns["Eye2"].Index || e.RowIndex < 0) return;

            ViewFilesFromDataGridView(dgvWhereUsed, e.RowIndex, "2");
        }
    }
}
