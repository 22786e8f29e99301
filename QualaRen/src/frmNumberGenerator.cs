/*
 * A dialog that lets the user type a name for a new object or take one proposed by a server-side
 * document sequence, and hands the chosen name back to its caller through Tag. Checking
 * chkUseSequence shows the sequence group and loads the sequence list into the combo box.
 * Selecting a sequence fetches its prefix and current number, Get Next asks the server for a
 * proposed name, and Accept copies that name into the name box. Each edit of the name box updates
 * FileName, which OK stores in Tag; Cancel stores an empty string. Every request goes to the
 * KDocuments service with the session token and UserData in the query string, and it blocks until
 * the response arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Jallavex.Web.API;

namespace QualaRen
{
    /// <summary>
    /// The caller reads the outcome from Tag after the form closes. Tag is null if neither button
    /// was used, an empty string after Cancel, and the last value of FileName after OK.
    /// </summary>
    public class frmNumberGenerator : Form
    {
        /// <summary>
        /// const KDocuments Service Name
        /// </summary>
        private const string DocumentsServiceName = "KDocuments.svc/";

        /// <summary>
        /// const Access Service Name
        /// </summary>
        const string AccessServiceName = "Access.svc/";

        /// <summary>
        /// Jallavex HTTP Response Status code FAILED
        /// </summary>
        private const string ResponseStatusFailed = "FAILED";

        /// <summary>
        /// const UserData
        /// </summary>
        static String UserData = "My User Data";
        
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        private string FileName { get; set; }
        

        /// <summary>
        /// These controls are created in InitializeComponent. All of them except txtObjectName,
        /// label1, chkUseSequence, cmdOK and cmdCancel sit inside grpSequence, which starts hidden.
        /// </summary>
        private System.Windows.Forms.Button cmdAcceptName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSequencePrefix;
        private System.Windows.Forms.TextBox txtSequenceNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdCreate;
        private System.Windows.Forms.Button cmdGetNextSequence;
        private System.Windows.Forms.CheckBox cbxLock;
        private System.Windows.Forms.ComboBox cmbSequenceTitle;
        /// <summary>
        /// This container is disposed by the Dispose override only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpSequence;
        private System.Windows.Forms.TextBox txtObjectName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkUseSequence;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdDeleteCurrentSequence;

        /// <summary>
        /// Initializes an instance of the <see cref="frmNumberGenerator"/> class.
        /// </summary>
        public frmNumberGenerator()
        {
            // This must run before any control is touched, because it creates every control field.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes an instance of the <see cref="frmNumberGenerator"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="title">The title.</param>
        public frmNumberGenerator(String type, String title)
        {
            InitializeComponent();
            // The window caption joins the resource text and the type with a space, so a type of
            // "Report" gives the resource text followed by " Report".
            this.Text = Resources.SetNameForNew + " " + type;
            // A non-empty title changes the text, which fires txtObjectName_TextChanged and sets
            // FileName, so OK without edits returns the title. An empty title changes nothing, and
            // FileName stays null.
            txtObjectName.Text = title;
            chkUseSequence.Checked = false;            
            // Tag stays null until OK or Cancel assigns it.
            this.Tag = null;
            // Accept stays hidden until Get Next returns a proposed name.
            cmdAcceptName.Visible = false;
        }

        /// <summary>
        /// Initializes the sequece.
        /// </summary>
        private void InitializeSequece()
        {
            // These member names describe the ComboBoxObject items. Elsewhere the code reads the
            // name through Name and the prefix through Id.
            cmbSequenceTitle.DisplayMember = "name";
            cmbSequenceTitle.ValueMember = "prefix";
            // The list is cleared before each reload, so checking the box again does not duplicate
            // entries.
            cmbSequenceTitle.Items.Clear();
            txtSequencePrefix.Text = "";           
            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri(Constants.ApiBaseAddress + DocumentsServiceName);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The query carries the session token as t and UserData as ud, the same pair every
                // request in this form sends.
                string uri = string.Format("GetAllDocumentSequencesInfo?t={0}&ud={1}", ApplSession.SessionToken, UserData);
                HttpResponseMessage message = httpClient.GetAsync(uri).Result; ;
                if (message.IsSuccessStatusCode)
                {
                    try
                    {
                        // The expected reply holds ResponseData.RESULTS, whose children each wrap
                        // an object with DOCUMENT_SEQ_META holding NAME and PREFIX.
                        JObject result = JObject.Parse(message.Content.ReadAsStringAsync().Result);
                        JEnumerable<JToken> sequences = result["ResponseData"]["RESULTS"].Children();
                        List<JToken> results = sequences.ToList();
                        cmbSequenceTitle.Items.Clear();
                        foreach (var sequence in results)
                        {
                            // Each child's first token is turned back into text and parsed again
                            // as an object before the metadata is read.
                            JObject seq = JObject.Parse(sequence.First.ToString());
                            JToken seqInfo = seq["DOCUMENT_SEQ_META"];
                            string seqName = seqInfo["NAME"].ToString();
                            string seqPrefix = seqInfo["PREFIX"].ToString();
                            cmbSequenceTitle.Items.Add(new ComboBoxObject(seqName, seqPrefix));
                        }
                        // The combo is Sorted, so index 0 is the alphabetically first name.
                        // Setting it fires SelectedIndexChanged and through it UpdateControls.
                        // With zero results this assignment throws, and the catch leaves the combo
                        // empty.
                        cmbSequenceTitle.SelectedIndex = 0;
                        // This applies the read-only rules for the prefix and number boxes that
                        // fit the new selection.
                        UpdateTextBoxes();
                    }
                    catch (Exception ex)
                    { }
                }
            }

        }

        /// <summary>
        /// Fires when Create Button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmdCreate_Click(object sender, EventArgs e)
        {
            // Both the prefix and the starting number must be non-empty before anything is posted.
            // The check stops at the first blank field and focuses it.
            if (txtSequencePrefix.Text == "")
            {
                // The same resource text serves as both message and caption.
                MessageBox.Show(Resources.SequenceFieldIsBlank, Resources.SequenceFieldIsBlank);
                txtSequencePrefix.Focus();
                return;
            }
            if (txtSequenceNumber.Text == "")
            {
                MessageBox.Show(Resources.StaringNumberIsBlank, Resources.StaringNumberIsBlank);
                txtSequenceNumber.Focus();
                return;
            }
            HttpResponseMessage message;
            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri(Constants.ApiBaseAddress + DocumentsServiceName);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The body sends the combo's text, which may be a newly typed name, with the
                // prefix and the number both as strings.
                dynamic jsonValue = new JObject();
                jsonValue.sequenceName = cmbSequenceTitle.Text;
                jsonValue.sequencePrefix = txtSequencePrefix.Text;
                jsonValue.sequenceNumber = txtSequenceNumber.Text;

                var jsonString = jsonValue.ToString();
                var requestUrl = $"CreateDocumentSequenceNumber?t={ApplSession.SessionToken}&ud={UserData}";
                message = httpClient.PostAsync(requestUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")).Result;
            }
            // Lock is cleared after every request, whether it succeeded or not.
            Reset();
            // Success needs both an HTTP success code and a ResponseStatus other than "FAILED".
            if (message.IsSuccessStatusCode && JObject.Parse(message.Content.ReadAsStringAsync().Result)["ResponseStatus"].ToString() != ResponseStatusFailed)
            {
                // On a Sorted combo, Add returns the position where the item landed, so the new
                // item is selected by that index rather than by the last position.
                int index = cmbSequenceTitle.Items.Add(new ComboBoxObject(cmbSequenceTitle.Text, txtSequencePrefix.Text));
                cmbSequenceTitle.SelectedIndex = index;
                // This reloads the prefix from the new item and asks the server for the sequence's
                // current number.
                UpdateControls();               
                PrintResult(message.Content.ReadAsStringAsync().Result);
            }
            else
                PrintResult("Error Code" + message.StatusCode + " : Message - " + message.ReasonPhrase);
        }

        /// <summary>
        /// Fires when Get Next Sequence Button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmdGetNextSequence_Click(object sender, EventArgs e)
        {
            HttpResponseMessage message;
            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri(Constants.ApiBaseAddress + DocumentsServiceName);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The sequence name is escaped for the query. The lock flag formats as "True" or
                // "False".
                string requestUrl = string.Format("GetNextDocumentSequenceValue?t={0}&sn={1}&lock={2}&ud={3}", ApplSession.SessionToken
                                , Uri.EscapeDataString(cmbSequenceTitle.Text), cbxLock.Checked, UserData);
                message = httpClient.GetAsync(requestUrl).Result;
            }
            Reset();
            if (message.IsSuccessStatusCode && JObject.Parse(message.Content.ReadAsStringAsync().Result)["ResponseStatus"].ToString() != ResponseStatusFailed) //Client got the information.
            {
                // The server's ResponseData is the proposed name. It is shown in txtName only; OK
                // returns it once Accept has copied it into the name box.
                txtName.Text = JObject.Parse(message.Content.ReadAsStringAsync().Result)["ResponseData"].ToString();
                // The current number for the selected sequence is read again after the request.
                UpdateControls();
                // Accept appears only once a proposal is shown.
                cmdAcceptName.Visible = true;
            }               
            else
            {
                PrintResult("Error Code" + message.StatusCode + " : Message - " + message.ReasonPhrase);
                // Hiding Accept means a failed request cannot be accepted. txtName still keeps any
                // earlier proposal.
                cmdAcceptName.Visible = false;
            }
        }

        /// <summary>
        /// Resets this instance.
        /// Re-Initializes all check boces
        /// </summary>
        private void Reset()
        {
            // Only the Lock box is cleared, so a locked request must be checked again each time.
            cbxLock.Checked = false;
        }

        /// <summary>
        /// Prints the result.
        /// </summary>
        /// <param name="result">The result.</param>
        private void PrintResult(string result)
        {
            //deserialize to your class
            dynamic stuff = null;

            try
            {
                // The text is parsed as JSON. Callers also pass "Error Code…" strings that are not
                // JSON; those throw here and the catch absorbs them.
                stuff = JsonConvert.DeserializeObject(result);
            }
            catch
            {
                //something messed up     
            }
        }

        /// <summary>
        /// Fires when KeyPress event occurs on txtSequence Number
        /// Accepts only control characters and digits in the textbox
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void txtSequenceNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace and other control characters pass through; every other non-digit key is
            // dropped. For example, '7' is accepted and 'a' is discarded.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Fires when Click event occurs on chkUseSequence Checkbox
        /// Opens UI for number generation
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void chkUseSequence_Click(object sender, EventArgs e)
        {
            // Each check shows the group and reloads the list from the server, so sequences added
            // or removed elsewhere appear.
            if (chkUseSequence.Checked == true)
            {
                grpSequence.Visible = true;                
                InitializeSequece();                
            }
            else
            {
                // Unchecking only hides the group; the loaded sequences and boxes keep their
                // values.
                grpSequence.Visible = false;                
            }
        }

        /// <summary>
        /// Fires when Click event occurs on cmdOK button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // FileName already mirrors the name box, so Tag receives whatever that box last held.
            this.Tag = FileName;
            this.Dispose();
        }

        /// <summary>
        /// Fires when Click event occurs on cmdAcceptName button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmdAcceptName_Click(object sender, EventArgs e)
        {
            // This fills the name box and hides the group, but leaves chkUseSequence checked.
            txtObjectName.Text = txtName.Text;
            grpSequence.Visible = false;
        }

        /// <summary>
        /// Fires when Selected index changed event occurs on cmbSequenceTitle combo box.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbSequenceTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get Next and Delete are turned back on only when a listed item is selected. Typing
            // in the combo turns them off through cmbSequenceTitle_TextChanged.
            if (cmbSequenceTitle.SelectedIndex > -1)
            {
                cmdGetNextSequence.Enabled = true;
                cmdDeleteCurrentSequence.Enabled = true;
            }
            UpdateControls();
        }

        /// <summary>
        /// Fires when Click event occurs on Cancel button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // An empty string tells the caller Cancel was used, which differs from the null Tag
            // set in the second constructor.
            this.Tag = "";
            this.Dispose();
        }

        /// <summary>
        /// Fires when Text Changed event occurs on txtObject Name text box.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtObjectName_TextChanged(object sender, EventArgs e)
        {
            // FileName follows every edit of the name box, so OK returns whatever the user typed
            // last. Accept writes the proposed name into the box, and this handler then takes it.
            FileName = txtObjectName.Text;
        }

        /// <summary>
        /// Fires when Click event occurs on cmdDelteCurrentSequence button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmdDeleteCurrentSequence_Click(object sender, EventArgs e)
        {
            // Deletion needs both non-empty combo text and a selected item.
            if (string.IsNullOrEmpty(cmbSequenceTitle.Text) || cmbSequenceTitle.SelectedIndex < 0)
                return;
            // The confirmation shows the item's Name, while the request body sends the combo's
            // Text.
            string itemSequence = ((ComboBoxObject)cmbSequenceTitle.Items[cmbSequenceTitle.SelectedIndex]).Name;
            // The resource is a format string whose {0} receives the sequence name. Any answer
            // other than Yes aborts.
            if (MessageBox.Show(string.Format(Resources.DoYouReallyWantToDeleteSequence, itemSequence),
                 Resources.ConfirmDelete, MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.BaseAddress = new Uri(Constants.ApiBaseAddress + DocumentsServiceName);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    string requestUrl = string.Format("RemoveDocumentSequence?t={0}&ud={1}", ApplSession.SessionToken, UserData);
                    dynamic jsonValue = new JObject();
                    jsonValue.sequenceName = cmbSequenceTitle.Text;
                    var jsonString = jsonValue.ToString();
                    HttpResponseMessage message = httpClient.PostAsync(requestUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")).Result;
                    if (message.IsSuccessStatusCode && JObject.Parse(message.Content.ReadAsStringAsync().Result)["ResponseStatus"].ToString() != ResponseStatusFailed)
                    {
                        // After removal the first remaining sequence is selected, or none if the
                        // list is now empty.
                        cmbSequenceTitle.Items.RemoveAt(cmbSequenceTitle.SelectedIndex);
                        if (cmbSequenceTitle.Items.Count > 0)
                            cmbSequenceTitle.SelectedIndex = 0;
                        else
                            cmbSequenceTitle.SelectedIndex = -1;
                        // With an empty list this clears both boxes and makes them editable again.
                        UpdateControls();
                    }
                }
            }
            catch (Exception ex)
            { }

        }

        /// <summary>
        /// Updates the text boxes.
        /// </summary>
        private void UpdateTextBoxes()
        {
            // With a selection, the prefix box is locked only when it already holds a prefix, and
            // the number box is always locked. With no selection, such as a newly typed name, both
            // are editable for Create.
            if (cmbSequenceTitle.SelectedIndex > -1)
            {
                // For example, a selected item whose prefix is "INV" locks the prefix box, while a
                // selected item with an empty prefix leaves it editable.
                if (txtSequencePrefix.Text == "")
                    txtSequencePrefix.ReadOnly = false;
                else
                    txtSequencePrefix.ReadOnly = true;
                txtSequenceNumber.ReadOnly = true;
            }
            else
            {
                txtSequencePrefix.ReadOnly = false;
                txtSequenceNumber.ReadOnly = false;
            }
        }

        /// <summary>
        /// Updates the controls.
        /// </summary>
        private void UpdateControls()
        {
            if (cmbSequenceTitle.Items.Count > 0)
            {
                // The prefix shown is the selected item's Id.
                txtSequencePrefix.Text = ((ComboBoxObject)cmbSequenceTitle.Items[cmbSequenceTitle.SelectedIndex]).Id;
                try
                {
                    HttpResponseMessage message;
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.BaseAddress = new Uri(Constants.ApiBaseAddress + DocumentsServiceName);
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        // This asks the server for the sequence's current number, with the name
                        // escaped as sn.
                        string requestUrl = string.Format("GetCurrentDocumentSequenceNumber?t={0}&sn={1}&ud={2}", ApplSession.SessionToken, Uri.EscapeDataString(cmbSequenceTitle.Text), UserData);
                        message = httpClient.GetAsync(requestUrl).Result;
                    }
                    if (message.IsSuccessStatusCode) //Client got the information.
                    {
                        var rs = message.Content.ReadAsStringAsync().Result;
                        JObject result = JObject.Parse(rs);
                        // This handler accepts only a ResponseStatus of exactly "OK", while the
                        // other handlers accept anything but "FAILED".
                        if (result["ResponseStatus"].ToString() == "OK")
                        {
                            string sequenceNumber = JObject.Parse(message.Content.ReadAsStringAsync().Result)["ResponseData"].ToString();
                            // A reply of "0" leaves the number box unchanged. For example, "12" is
                            // shown, while "0" keeps the previous text.
                            if (sequenceNumber != "0")
                                txtSequenceNumber.Text = sequenceNumber;
                        }
                    }
                }
                catch
                {
                    // Any failure in the request or the parsing clears the number box.
                    txtSequenceNumber.Text = string.Empty;
                }

            }
            else
            {
                // With no sequences loaded, both boxes are cleared.
                txtSequencePrefix.Text = string.Empty;
                txtSequenceNumber.Text = string.Empty;
            }
            // The read-only rules are applied again on every path.
            UpdateTextBoxes();
        }

        /// <summary>
        /// Fires when Text Changed event occurs on cmbSequenceTitle ComboBox.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbSequenceTitle_TextChanged(object sender, EventArgs e)
        {
            // Any text change disables Get Next and Delete until a listed item is selected again,
            // and the read-only rules are re-evaluated.
            cmdGetNextSequence.Enabled = false;
            cmdDeleteCurrentSequence.Enabled = false;
            UpdateTextBoxes();
        }

        /// <summary>
        /// The designer container is released first, and then the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This builds and lays out every control and wires the handlers. It starts grpSequence
        /// hidden, makes txtName read-only and sorts cmbSequenceTitle, so the combo's item
        /// positions follow name order.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdAcceptName = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSequencePrefix = new System.Windows.Forms.TextBox();
            this.txtSequenceNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdCreate = new System.Windows.Forms.Button();
            this.cmdGetNextSequence = new System.Windows.Forms.Button();
            this.cbxLock = new System.Windows.Forms.CheckBox();
            this.cmbSequenceTitle = new System.Windows.Forms.ComboBox();
            this.grpSequence = new System.Windows.Forms.GroupBox();
            this.cmdDeleteCurrentSequence = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtObjectName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkUseSequence = new System.Windows.Forms.CheckBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpSequence.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdAcceptName
            // 
            this.cmdAcceptName.Location = new System.Drawing.Point(6, 70);
            this.cmdAcceptName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmdAcceptName.Name = "cmdAcceptName";
            this.cmdAcceptName.Size = new System.Drawing.Size(133, 81);
            this.cmdAcceptName.TabIndex = 0;
            this.cmdAcceptName.Text = "Accept";
            this.cmdAcceptName.UseVisualStyleBackColor = true;
            this.cmdAcceptName.Click += new System.EventHandler(this.cmdAcceptName_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(152, 66);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(134, 20);
            this.label6.TabIndex = 15;
            this.label6.Text = "Sequence Title:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(141, 120);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(145, 20);
            this.label4.TabIndex = 17;
            this.label4.Text = "Sequence Prefix:";
            // 
            // txtSequencePrefix
            // 
            this.txtSequencePrefix.Location = new System.Drawing.Point(296, 117);
            this.txtSequencePrefix.Margin = new System.Windows.Forms.Padding(4);
            this.txtSequencePrefix.Name = "txtSequencePrefix";
            this.txtSequencePrefix.Size = new System.Drawing.Size(260, 25);
            this.txtSequencePrefix.TabIndex = 16;
            // 
            // txtSequenceNumber
            // 
            this.txtSequenceNumber.Location = new System.Drawing.Point(296, 169);
            this.txtSequenceNumber.Margin = new System.Windows.Forms.Padding(4);
            this.txtSequenceNumber.Name = "txtSequenceNumber";
            this.txtSequenceNumber.Size = new System.Drawing.Size(260, 25);
            this.txtSequenceNumber.TabIndex = 18;
            this.txtSequenceNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSequenceNumber_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(128, 172);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(162, 20);
            this.label3.TabIndex = 19;
            this.label3.Text = "Sequence Number:";
            // 
            // cmdCreate
            // 
            this.cmdCreate.Location = new System.Drawing.Point(252, 199);
            this.cmdCreate.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCreate.Name = "cmdCreate";
            this.cmdCreate.Size = new System.Drawing.Size(133, 81);
            this.cmdCreate.TabIndex = 20;
            this.cmdCreate.Text = "Create New Sequence";
            this.cmdCreate.UseVisualStyleBackColor = true;
            this.cmdCreate.Click += new System.EventHandler(this.cmdCreate_Click);
            // 
            // cmdGetNextSequence
            // 
            this.cmdGetNextSequence.Location = new System.Drawing.Point(82, 199);
            this.cmdGetNextSequence.Margin = new System.Windows.Forms.Padding(4);
            this.cmdGetNextSequence.Name = "cmdGetNextSequence";
            this.cmdGetNextSequence.Size = new System.Drawing.Size(133, 81);
            this.cmdGetNextSequence.TabIndex = 21;
            this.cmdGetNextSequence.Text = "Get Next Number";
            this.cmdGetNextSequence.UseVisualStyleBackColor = true;
            this.cmdGetNextSequence.Click += new System.EventHandler(this.cmdGetNextSequence_Click);
            // 
            // cbxLock
            // 
            this.cbxLock.AutoSize = true;
            this.cbxLock.Location = new System.Drawing.Point(47, 174);
            this.cbxLock.Margin = new System.Windows.Forms.Padding(4);
            this.cbxLock.Name = "cbxLock";
            this.cbxLock.Size = new System.Drawing.Size(73, 24);
            this.cbxLock.TabIndex = 22;
            this.cbxLock.Text = "Lock";
            this.cbxLock.UseVisualStyleBackColor = true;
            // 
            // cmbSequenceTitle
            // 
            this.cmbSequenceTitle.FormattingEnabled = true;
            this.cmbSequenceTitle.Location = new System.Drawing.Point(296, 63);
            this.cmbSequenceTitle.Margin = new System.Windows.Forms.Padding(4);
            this.cmbSequenceTitle.Name = "cmbSequenceTitle";
            this.cmbSequenceTitle.Size = new System.Drawing.Size(262, 28);
            this.cmbSequenceTitle.Sorted = true;
            this.cmbSequenceTitle.TabIndex = 23;
            this.cmbSequenceTitle.SelectedIndexChanged += new System.EventHandler(this.cmbSequenceTitle_SelectedIndexChanged);
            this.cmbSequenceTitle.TextChanged += new System.EventHandler(this.cmbSequenceTitle_TextChanged);
            // 
            // grpSequence
            // 
            this.grpSequence.BackColor = System.Drawing.Color.Azure;
            this.grpSequence.Controls.Add(this.cmdDeleteCurrentSequence);
            this.grpSequence.Controls.Add(this.label2);
            this.grpSequence.Controls.Add(this.txtName);
            this.grpSequence.Controls.Add(this.cmbSequenceTitle);
            this.grpSequence.Controls.Add(this.cbxLock);
            this.grpSequence.Controls.Add(this.cmdGetNextSequence);
            this.grpSequence.Controls.Add(this.cmdCreate);
            this.grpSequence.Controls.Add(this.txtSequenceNumber);
            this.grpSequence.Controls.Add(this.label3);
            this.grpSequence.Controls.Add(this.label4);
            this.grpSequence.Controls.Add(this.txtSequencePrefix);
            this.grpSequence.Controls.Add(this.label6);
            this.grpSequence.Controls.Add(this.cmdAcceptName);
            this.grpSequence.Location = new System.Drawing.Point(532, 21);
            this.grpSequence.Name = "grpSequence";
            this.grpSequence.Size = new System.Drawing.Size(588, 306);
            this.grpSequence.TabIndex = 24;
            this.grpSequence.TabStop = false;
            this.grpSequence.Text = "Sequence";
            this.grpSequence.Visible = false;
            // 
            // cmdDeleteCurrentSequence
            // 
            this.cmdDeleteCurrentSequence.Location = new System.Drawing.Point(422, 199);
            this.cmdDeleteCurrentSequence.Margin = new System.Windows.Forms.Padding(4);
            this.cmdDeleteCurrentSequence.Name = "cmdDeleteCurrentSequence";
            this.cmdDeleteCurrentSequence.Size = new System.Drawing.Size(133, 81);
            this.cmdDeleteCurrentSequence.TabIndex = 26;
            this.cmdDeleteCurrentSequence.Text = "Delete Current Sequence";
            this.cmdDeleteCurrentSequence.UseVisualStyleBackColor = true;
            this.cmdDeleteCurrentSequence.Click += new System.EventHandler(this.cmdDeleteCurrentSequence_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 20);
            this.label2.TabIndex = 25;
            this.label2.Text = "Proposed Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(144, 23);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(411, 25);
            this.txtName.TabIndex = 24;
            // 
            // txtObjectName
            // 
            this.txtObjectName.Location = new System.Drawing.Point(92, 63);
            this.txtObjectName.Name = "txtObjectName";
            this.txtObjectName.Size = new System.Drawing.Size(427, 25);
            this.txtObjectName.TabIndex = 25;
            this.txtObjectName.TextChanged += new System.EventHandler(this.txtObjectName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 20);
            this.label1.TabIndex = 26;
            this.label1.Text = "Name";
            // 
            // chkUseSequence
            // 
            this.chkUseSequence.AutoSize = true;
            this.chkUseSequence.Location = new System.Drawing.Point(92, 21);
            this.chkUseSequence.Name = "chkUseSequence";
            this.chkUseSequence.Size = new System.Drawing.Size(289, 24);
            this.chkUseSequence.TabIndex = 27;
            this.chkUseSequence.Text = "useSequenceNumberGenerator";
            this.chkUseSequence.UseVisualStyleBackColor = true;
            this.chkUseSequence.Click += new System.EventHandler(this.chkUseSequence_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(369, 216);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(133, 81);
            this.cmdOK.TabIndex = 28;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(193, 216);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(133, 81);
            this.cmdCancel.TabIndex = 29;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmNumberGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1134, 341);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.chkUseSequence);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtObjectName);
            this.Controls.Add(this.grpSequence);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frmNumberGenerator";
            this.Text = "Number Generator";
            this.grpSequence.ResumeLayout(false);
            this.grpSequence.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
                #endregion
    }
}
