namespace SolidEdge.AddIn.PribeVo
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    using QualaRen;
    using SolidEdge.AddIn.Common;
    using SolidEdge.AddIn.Common.Extensions;
    using SolidEdge.Framework.Interop;
    using Application = SolidEdge.Framework.Interop.Application;
    #endregion


	/// <summary>
	/// Solid Edge add-in providing the vault commands.
	/// </summary>
	[Guid("F5DC217A-1F3E-476E-93D9-91A2BAFA1F11")]
	[ProgId("PribeVo")]
	[ComVisible(true)]
    [AddInInfo("Jallavex Addin", "Solid Edge Addin in .NET 4.0.", true)]
	[AddInEnvironmentCategory("{26618394-09D6-11d1-BA07-080036230602}")]	
	[AddInEnvironmentCategory("{26618396-09D6-11d1-BA07-080036230602}")]
	[AddInEnvironmentCategory("{26618395-09D6-11d1-BA07-080036230602}")]
	[AddInEnvironmentCategory("{08244193-B78D-11D2-9216-00C04F79BE98}")]
	public partial class PribeVo : ISolidEdgeAddIn, ISEAddInEvents
	{
        #region Private Fields

        private Application _application;

		private ISEAddInEx2 _addInEx;

		//hold an array of the events that we will be hooking
		private Dictionary<IConnectionPoint, int> _connectionPointDictionary = new Dictionary<IConnectionPoint, int>();

        private ISEFileUIEvents_Event fileUIEvents;

        private static Assembly _resourceAssembly;

        IList<string> newFiles = new List<string>();

        private List<string> alreadyProcessedList;

        ISEApplicationEvents_Event appEvents;

        private System.Version _version;

        QualaRen.DisplayPathListContents thePathListContents = null;

        private Utility _util;

        private Dependencies _dependencies;

        private System.Version Version { get => _version; set => _version = value; }
        public Utility Util { get => _util; set => _util = value; }
        public Dependencies Dependencies { get => _dependencies; set => _dependencies = value; }
        #endregion

        #region ISEAddInEvents

        public void BeforeCommandRun(int theCommandID)
		{
            // Before save-as, the add-in is told the name of the document as it was before saving.
            if (theCommandID == 57604) //then "file -> save as" was selected
            {
                SolidEdgeDocument oCurrentDoc = (SolidEdgeDocument)Application.ActiveDocument;
                Util.FileSaveAsNotify(oCurrentDoc.FullName);
            } else if (theCommandID == 45000) //click on almost any command, to see if that command (like File Open) results in a file being selected in the dialog
            {
                SolidEdgeDocument oCurrentDoc = (SolidEdgeDocument)Application.ActiveDocument;
                String fileName = oCurrentDoc.FullName;
                string path = oCurrentDoc.Path;

            } else if (theCommandID == 57600) //new file event, assume this gets called after the new file, and doc open event.
            {
                try
                {
                    // This call only checks whether a document is active. New documents are
                    // handled in AfterNewDocumentOpen.
                    SolidEdgeDocument oCurrentDoc = (SolidEdgeDocument)Application.ActiveDocument;
                }
                catch (System.Exception ex)
                {
                    //handle case where no document is open. Just return for new, we process new in the doc open event.
                }

            }
        }

		public void AfterCommandRun(int theCommandID)
		{
            // After save-as, the active document already carries the new name, and that name is
            // passed on.
            if (theCommandID == 57604) //then "file -> save as" was selected
            {
                SolidEdgeDocument newFile = (SolidEdgeDocument)Application.ActiveDocument;
                Util.FileSavePostNotify(0, newFile.FullName);
            }
        }

		public void AfterDocumentOpen(Object theDocument)
		{
            String full = ((SolidEdgeDocument)theDocument).FullName;
            // A vault document that was opened without being checked out is recorded, so its name
            // can be processed later.
            if (Util.CheckInOut.IsDocInVault(full, "")) //then it is in the vault
            {
                if (!Util.CheckInOut.IsDocCheckedOut(full, "")) //then it is not checked out,
                { //add it to the path change list for later name processing
                    Util.AddNameToList(full);
                }
            }
        }

		public void BeforeDocumentSave(Object theDocument)
		{
        }

		public void BeforeDocumentClose(Object theDocument)
		{
        }

		public void AfterNewDocumentOpen(Object theDocument)
		{
            SolidEdgeDocument newDoc = (SolidEdgeDocument)theDocument;

            //if path from name generator is zero length, don't change it.

            if (newFiles.Contains(newDoc.Name))
                return;

            string path = "";
            
            string version = _application.Version;
            System.Version v = new System.Version(version);
            if (v >= new System.Version(110, 0, 4, 3))
            {
                var numDialog = new frmNumberGenerator(path, newDoc.Name);
                numDialog.ShowDialog();
                // A null or empty Tag means the dialog produced no number, so the document keeps
                // its default name and nothing is recorded.
                if (numDialog.Tag == null || numDialog.Tag.ToString() == "")
                    return;

                // The name is set on the document first and only then remembered, so newFiles
                // holds only names that were actually applied.
                newDoc.Name = numDialog.Tag.ToString();
                newFiles.Add(numDialog.Tag.ToString());
            }
            else
                MessageBox.Show(Resources.ToUseTheNumberGeneratorLaterVersionisneeded, Resources.Version11MP4orlaterisneeded);
        }

		public void AfterDocumentSave(Object theDocument)
		{
        }

    #endregion

        #region ISolidEdgeAddIn Members

		/// <summary>
		/// This function is called when the addin is loaded
		/// </summary>
		/// <param name="EnvCatID">A GUID representing the current environment type
		/// <param name="pEnvironmentDispatch">An Interface pointer for the current environment
		/// <param name="bFirstTime">A boolean flag indicating the first time this function is called
		/// <returns>None</returns>
		public void OnConnectToEnvironment(string EnvCatID, object pEnvironmentDispatch, bool bFirstTime)
		{
			Guid environmentCategoryId = new Guid(EnvCatID);
			RibbonCommandInfo ribbonCommandInfo = null;
			// Commands get consecutive indexes in the order they are added. OnCommand and
			// OnCommandUpdateUI look commands up by this index, so inserting or reordering lines
			// changes which callback a command id runs.
			int commandIndex = 0;

			// The ribbon tab is built only for the environment categories listed here. Any other
			// environment gets no Jallavex commands.
			if (environmentCategoryId.Equals(new Guid("{26618395-09D6-11d1-BA07-080036230602}")) ||
				environmentCategoryId.Equals(new Guid("{26618396-09D6-11d1-BA07-080036230602}")) ||
				environmentCategoryId.Equals(new Guid("{26618398-09D6-11D1-BA07-080036230602}")) ||			
				environmentCategoryId.Equals(new Guid("{D9B0BB85-3A6C-4086-A0BB-88A1AAD57A58}")) ||
				environmentCategoryId.Equals(new Guid("{2C3C2A72-3A4A-471d-98B5-E3A8CFA4A2BF}")) ||
				environmentCategoryId.Equals(new Guid("{9CBF2809-FF80-4dbc-98F2-B82DABF3530F}")) ||
				environmentCategoryId.Equals(new Guid("{08244193-B78D-11D2-9216-00C04F79BE98}")))
			{
				//create the ribbon command information
				ribbonCommandInfo = new RibbonCommandInfo();
				ribbonCommandInfo.RibbonTabName = "Jallavex";
				ribbonCommandInfo.EnvironmentCatID = EnvCatID;
				ribbonCommandInfo.IDColorBitmapLarge = Win32ResourceIDs.BMP.FileSave;
				ribbonCommandInfo.IDColorBitmapMedium = Win32ResourceIDs.BMP.FileSaveLarge;
				ribbonCommandInfo.ResourceFilename = _resourceAssembly.Location;
                // Without a session token the tab is still registered but holds no commands.
                if (ApplSession.SessionToken != "") //we have a valid session, else display login commands
                {
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.WhereUsedCommandName, QualaRen.Resources.WhereUsedCaption, QualaRen.Resources.WhereUsedStatusBar, QualaRen.Resources.WhereUsedTooltip, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnWhereUsed)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.DisplayDependenciesCommandName, QualaRen.Resources.DisplayDependenciesCaption, QualaRen.Resources.DisplayDependenciesStatusBar, QualaRen.Resources.DisplayDependenciesTooltip, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnDisplayDependencies)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.DependenciesCommandName, QualaRen.Resources.DependenciesCaption, QualaRen.Resources.DependenciesStatusBar, QualaRen.Resources.DependenciesTooltip, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnDependencies)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.VersionsCommandName, QualaRen.Resources.VersionsCaption, QualaRen.Resources.VersionsStatusBar, QualaRen.Resources.VersionsHintString, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnVersions)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.FindDocumentsWithoutDependenciesCommandName, QualaRen.Resources.FindDocumentsWithoutDependenciesCaption, QualaRen.Resources.FindDocumentsWithoutDependenciesStatusBar, QualaRen.Resources.FindDocumentsWithoutDependenciesHintString, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnFindFilesWithNoDependencies)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.ReplaceCommandName, QualaRen.Resources.ReplaceCaption, QualaRen.Resources.ReplaceStatusBar, QualaRen.Resources.ReplaceTooltip, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnReplace)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.RenameCommandName, QualaRen.Resources.RenameCaption, QualaRen.Resources.RenameStatusBar, QualaRen.Resources.RenameTooltip, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnRename)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.CheckOutCommandName, QualaRen.Resources.CheckOutCaption, QualaRen.Resources.CheckOutStatusBar, QualaRen.Resources.CheckOutHintString, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnCheckOut)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.CheckInCommandName, QualaRen.Resources.CheckInCaption, QualaRen.Resources.CheckInStatusBar, QualaRen.Resources.CheckInHintString, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnCheckIn)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.CheckInListCommandName, QualaRen.Resources.CheckInListCaption, QualaRen.Resources.CheckInListStatusBar, QualaRen.Resources.CheckInListHintString, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnCheckInList)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.UnlockListCommandName, QualaRen.Resources.UnlockListCaption, QualaRen.Resources.UnlockListStatusBar, QualaRen.Resources.UnlockListHintString, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnUnlockList)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.WriteAccessCommandName, QualaRen.Resources.WriteAccessCaption, QualaRen.Resources.WriteAccessStatusBar, QualaRen.Resources.WriteAccessHintString, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnWriteAccess)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.ReadOnlyAccessCommandName, QualaRen.Resources.ReadOnlyAccessCaption, QualaRen.Resources.ReadOnlyStatusBar, QualaRen.Resources.ReadOnlyAccessHintString, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnReadOnlyAccess)));
                    ribbonCommandInfo.RibbonCommands.Add(new RibbonCommand(Resources.RibbonGroup1, commandIndex++, Resources.AboutCommandName, QualaRen.Resources.AboutCaption, QualaRen.Resources.AboutStatusBar, QualaRen.Resources.AboutToolTip, SeButtonStyle.seButtonIcon, new RibbonCommandDelegate(OnAbout)));
                }

                // Add the RibbonCommands to the application.
                RibbonHelper.AddRibbonCommands(_addInEx, ribbonCommandInfo, bFirstTime);
			}
		}

		/// <summary>
		/// This function is called when the addin is unloaded
		/// </summary>
		/// <param name="DisconnectMode">A variant which contains the reason for the disconnection.
		/// <returns>None</returns>
		public void OnDisconnection(SeDisconnectMode DisconnectMode)
		{
			//unhook all events related to this AddIn
			UnhookAllEvents();

			//lastly, reset the RibbonHelper cache
			RibbonHelper.Reset();
		}

		#endregion

		#region ISEAddInEvents

		/// <summary>
		/// This funciton is called when a command registed using the RegisterCommand method is executed
		/// </summary>
		/// <param name="CommandID">The ID of the registered command.
		/// <returns>None</returns>
		public void OnCommand(int CommandID)
		{
			//get current environment
			Guid environmentCategoryId = _application.GetActiveEnvironmentGuid();

			//look-up the command via the original index based command id that was used during group/button registration
			var ribbonCommand = RibbonHelper.LookupRibbonCommandByCommandId(environmentCategoryId, CommandID);

			//make sure something was returned and execute the command's callback function
			if (ribbonCommand != null)
			{
				if (ribbonCommand.Callback != null)
				{
					// The callback receives its own RibbonCommand, so one handler could tell apart
					// the commands that share it.
					ribbonCommand.Callback(ribbonCommand);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("No callback set for ribbon command!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Lookup for ribbon command failed!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// This function is called whenever the help key is pressed while a command is in progress
		/// </summary>
		/// <param name="hFrameWnd">Large integer contains a window handle of the main application window
		/// <param name="CommandID">The command executing when F1 was pressed
		/// <param name="HelpCommand">The help context based on HelpCommandID defined during button registration
		/// <param name="CommandID">The actual ID defined during command registration
		/// <returns>None</returns>
		public void OnCommandHelp(int hFrameWnd, int HelpCommandID, int CommandID)
		{

		}

		/// <summary>
		/// This function is called sporadically and is used to update a command's status.
		/// Sophisticated controls may require their state be updated externally, which can be done by looking at the CmdID or through the frequent calling of this method.
		/// </summary>
		/// <param name="CommandID">The ID of the registered command.
		/// <param name="CmdFlags">Button status to be returned will be put in this variable
		/// <param name="MenuItemText">If CmdID is a menu, the updated menu display name will be put in this variable
		/// <param name="BitmapID">Graphics to be placed on a button, small or large can be updated by setting this value 
		/// <returns>None</returns>
		public void OnCommandUpdateUI(int CommandID, ref int CommandFlags, out string MenuItemText, ref int BitmapID)
		{
			//intiailize default outputs
			MenuItemText = null;
			// Flags start at 0, so a command that cannot be looked up is reported as disabled and
			// unchecked.
			CommandFlags = 0;

			//get current environment
			Guid environmentCategoryId = _application.GetActiveEnvironmentGuid();

			//look-up the command via the original index based command id that was used during group/button registration
			var ribbonCommand = RibbonHelper.LookupRibbonCommandByCommandId(environmentCategoryId, CommandID);

			//make sure something was returned
			if (ribbonCommand != null)
			{
				//set the state of the command
				ribbonCommand.Enabled = GetEnabledState(ribbonCommand);

				//use the setter to update state flags - from the command query/state information
				if (ribbonCommand.Enabled) CommandFlags = 1; //enabled
				// Bit 1 means enabled and bit 2 means checked, so an enabled, checked command
				// reports 3.
				if (ribbonCommand.Checked) CommandFlags |= 2; //checked
			}
		}

		#endregion
		
		#region About

		/// <summary>
		/// This the callback function for the About button
		/// </summary>
		/// <param name="ribbonCommand">The handle to the RibbonCommand
		/// <returns>None</returns>
		void OnAbout(RibbonCommand ribbonCommand)
		{
            frmAboutAddin about = new frmAboutAddin("Solid Edge", Version.ToString());
            about.ShowDialog();
        }

        #endregion

        #region OnReplace
        void OnReplace(RibbonCommand ribbonCommand)
        {
            // Replace and Rename share one handler. The flag is false for replace and true for
            // rename.
            Dependencies.OnRenameCommand(ribbonCommand, false);
        }
        #endregion

        #region OnRename
        void OnRename(RibbonCommand ribbonCommand)
        {
            Dependencies.OnRenameCommand(ribbonCommand, true);
        }
        #endregion

        #region OnDependencies
        void OnDependencies(RibbonCommand ribbonCommand)
        {
            Dependencies.OnDependenciesCommand(ribbonCommand);
        }
        #endregion

        #region OnWhereUsed
        void OnWhereUsed(RibbonCommand ribbonCommand)
        {
            Dependencies.OnWhereUsedCommand(ribbonCommand);
        }

        #endregion

        #region OnDisplayDepsCmd

        void OnDisplayDependencies(RibbonCommand ribbonCommand)
        {
            Dependencies.OnDisplayDependenciesCommand(ribbonCommand);
        }
        #endregion
        
        #region OnFindFilesWithNoDependencies

        void OnFindFilesWithNoDependencies(RibbonCommand ribbonCommand)
        {
            Dependencies.OnFindFilesWithNoDependencies(ribbonCommand);
        }

        #endregion

        #region OnCheckOut

        /// <summary>
        /// perform all operations necessary to check out the current document
        /// </summary>
        /// <param name="ribbonCommand"></param>
        public void OnCheckOut(RibbonCommand ribbonCommand)
        {
            SolidEdgeDocument currentDoc = null;
            try
            {
                currentDoc = (SolidEdgeDocument)Application.ActiveDocument;
            }
            catch (System.Exception ex)
            {
                // With no active document, the command does nothing.
                return;
            }
            string nameWithPath = currentDoc.FullName;
            // This FileInfo is created before check-out and first queried after it, so its
            // read-only state reflects the file as check-out left it.
            FileInfo checkFileInfo = new FileInfo(nameWithPath);

            // Check-out closes and reopens the document, so unsaved edits are lost. The user can
            // cancel here before anything is sent to the vault.
            if (currentDoc.Dirty)
            {
                var result = System.Windows.Forms.MessageBox.Show(QualaRen.Resources.ChangesToTheDocumentWillNotBeSaved, QualaRen.Resources.DocumenHasBeenChanged, MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                {
                    System.Windows.Forms.MessageBox.Show(nameWithPath + " " + QualaRen.Resources.NotCheckedOut, QualaRen.Resources.CheckoutCancelled, MessageBoxButtons.OK);
                    return;
                }
            }

            // Only the exact status string "OK" counts as success. Any other value leaves the
            // document open and unchanged, with no message.
            string checkOutStatus = Util.CheckInOut.CheckOutDoc(nameWithPath, "", false);
            if (checkOutStatus == "OK")
            {
                //documents usually change to read only after being checked out.
                //check to see if this has happened, and if so wait for a bit
                //to see if the document changes to read write after the delay

                int delayCount = 0;
                // The loop waits one second per pass until the file is no longer read-only.
                // delayCount ends at 0 if the file was writable at once. After 32 sleeps it
                // reaches 31 and the loop gives up. The check below reads this value to decide
                // whether to reopen.
                if (checkFileInfo.IsReadOnly)
                {
                    while (true)
                    {
                        // A new FileInfo is built on every pass so the read-only flag is read
                        // again from disk and not taken from an earlier lookup.
                        FileInfo checkFileRO = new FileInfo(nameWithPath);
                        if (!checkFileRO.IsReadOnly)
                        { //then it's OK, we've changed to read write permissions
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                        // About 32 seconds of waiting at most before the user is told to make the
                        // file writable by hand.
                        if (delayCount > 30)
                        {
                            MessageBox.Show(string.Format(QualaRen.Resources.CouldNotSetToReadWritePleasePerformManually,nameWithPath), QualaRen.Resources.CouldNotSetToReadWrite);
                            break;
                        }
                        delayCount++;
                    }
                }

                // The document is reopened only when the wait finished in time, that is when
                // delayCount is at most 30. After a timeout the document stays open as it was.
                if (delayCount <= 30)
                { //only change it again if we didn't hit the time limit.

                    // Close and reopen the file to get a read/write incarnation of it.
                    currentDoc.Close();
                    Documents documents = Application.Documents;
                    SolidEdgeDocument solidEdgeDocument = (SolidEdgeDocument)documents.Open(nameWithPath);

                    System.Windows.Forms.MessageBox.Show(nameWithPath + " " + QualaRen.Resources.SuccesfullyCheckedOut, QualaRen.Resources.FileSuccessfullyCheckedOut);
                }
            }
        }
        #endregion

        #region OnCheckIn

        /// <summary>
        /// This function perform all operations necessary to check in (upload) the current document back to the server. 
        /// </summary>
        /// <param name="ribbonCommand"></param>
        public void OnCheckIn(RibbonCommand ribbonCommand)
        {
            SolidEdgeDocument currentDoc = null;
            try
            {
                currentDoc = (SolidEdgeDocument)Application.ActiveDocument;
            }
            catch (System.Exception ex)
            {
                return;
            }

            string fullName = currentDoc.FullName;
            // The document is closed and reopened read-only only when check-in reports success. On
            // failure it stays open as it was.
            if (Util.CheckInOut.CheckIn(currentDoc.FullName, "", false))
            {
                // fullName was captured before Close because currentDoc cannot be used once the
                // document is closed.
                currentDoc.Close();
                Documents documents = Application.Documents;
                SolidEdgeDocument solidEdgeDocument = (SolidEdgeDocument)documents.Open(fullName);
                // After check-in the reopened copy is marked read-only, which matches a document
                // that is no longer checked out.
                solidEdgeDocument.ReadOnly = true;
                System.Windows.Forms.MessageBox.Show(fullName + " " + QualaRen.Resources.SuccesfullyCheckedIn, QualaRen.Resources.FileSuccessfullyCheckedIn);
            }
        }
        #endregion

        #region OnCheckInList

        /// <summary>
        ///This function Check In (Upload) all documents that you currently have checked out
        /// </summary>
        /// <param name="ribbonCommand"></param>
        public void OnCheckInList(RibbonCommand ribbonCommand)
        {
            Util.CheckInOut.CheckInList();
        }
        #endregion

        #region OnVersions

        /// <summary>
        ///   This function opens the Versions dialog to list and display all versions of the current document.
        /// </summary>
        /// <param name="ribbonCommand"></param>
        public void OnVersions(RibbonCommand ribbonCommand)
        {
            SolidEdgeDocument currentDoc = null;
            try
            {
                currentDoc = (SolidEdgeDocument)Application.ActiveDocument;
            }
            catch (System.Exception ex)
            {
                return;
            }
            // Versions are looked up by the active document's full path.
            Dependencies.OnDisplayVersions(currentDoc.FullName);
        }

        #endregion

        #region OnWriteAccess

        /// <summary>
        /// This function is called when the Write Access icon is clicked.
        /// It performs all necessary operations to re-open the current document with write access.
        /// </summary>
        /// <param name="ribbonCommand"></param>
        public void OnWriteAccess(RibbonCommand ribbonCommand)
        {
            SolidEdgeDocument currentDoc = null;
            try
            {
                currentDoc = (SolidEdgeDocument)Application.ActiveDocument;
            }
            catch (System.Exception ex)
            {
                return;
            }
            bool readOnly = false;
            // The vault lock is requested only after the document has sought write access.
            currentDoc.SeekWriteAccess(out readOnly);
            Util.Lock(currentDoc.FullName);
        }

        #endregion

        #region OnReadOnlyAccess

        /// <summary>
        /// This function is called when the Read Only Access icon is clicked.
        /// It performs all necessary operations to re-open the current document with read only access.
        /// </summary>
        /// <param name="ribbonCommand"></param>
        public void OnReadOnlyAccess(RibbonCommand ribbonCommand)
        {
            SolidEdgeDocument currentDoc = null;
            try
            {
                currentDoc = (SolidEdgeDocument)Application.ActiveDocument;
            }
            catch (System.Exception ex)
            {
                return;
            }
            bool readOnly = false;
            // The vault lock is released after the document has been switched back to read-only
            // access.
            currentDoc.SeekReadOnlyAccess(out readOnly);
            Util.Unlock(currentDoc.FullName);
        }
        #endregion

        #region OnUnlocklist
        /// <summary>
        ///   This function opens the Lock/Unlock dialog to list and lock/unlock all documents that are checked out or write locked.
        /// </summary>
        /// <param name="ribbonCommand"></param>
        public void OnUnlockList(RibbonCommand ribbonCommand)
        {
            Util.UnlockList();
        }
        #endregion

        internal bool GetEnabledState(RibbonCommand ribbonCommand)
        {
            // Every command is disabled when no document is active. This covers an ActiveDocument
            // that throws as well as one that returns null.
            if (ribbonCommand == null) return false;

            SolidEdgeDocument currentDoc = null;
            try
            {
                currentDoc = (SolidEdgeDocument)Application.ActiveDocument;
                if (currentDoc == null) return false;
            }
            catch (System.Exception ex)
            {
                return false;
            }

            if (ribbonCommand.Name == Resources.DisplayDependenciesCommandName)
            {
                // The dependency commands are turned off in the part environment and on everywhere
                // else.
                if (ribbonCommand.EnvironmentGuid.Equals(CategoryIds.SEPart)) return false;
                return true;
            }
            else if (ribbonCommand.Name == Resources.DependenciesCommandName)
            {
                if (ribbonCommand.EnvironmentGuid.Equals(CategoryIds.SEPart)) return false;
                return true;
            }

            else if (ribbonCommand.Name == Resources.CheckOutCommandName)
            {
                // Check-out is offered only for a document that has a vault id, is in the vault
                // and is not already checked out.
                String vaultId = Utility.GetFileId(currentDoc.FullName);
                if (String.IsNullOrEmpty(vaultId)) return false;
                if (!Util.CheckInOut.IsDocInVault(currentDoc.FullName, "")) return false;          //is it in the vault
                if (Util.CheckInOut.IsDocCheckedOut(currentDoc.FullName, vaultId)) return false;  //is it already checked out
                return true;
            }
            else if (ribbonCommand.Name == Resources.CheckInCommandName)
            {
                // Check-in is offered only for a document that has a vault id, is in the vault and
                // is currently checked out.
                String vaultId = Utility.GetFileId(currentDoc.FullName);
                if (String.IsNullOrEmpty(vaultId)) return false;
                if (!Util.CheckInOut.IsDocInVault(currentDoc.FullName, vaultId)) return false;          //is it in the vault
                if (!Util.CheckInOut.IsDocCheckedOut(currentDoc.FullName, vaultId)) return false;   //is it already checked out
                return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Hook an event.
        /// </summary>
        private void HookEvents(Object eventSource, Guid eventGuid)
		{
			IConnectionPoint connectionPoint = null;
			int cookie = 0;

			//query for the connection point container interface from the event interface
			//if it supports it, then we &quot;hook&quot; the events by connecting passed in interface
			if (eventSource is IConnectionPointContainer)
			{
				//query for the connection point container interface from the event interface
				IConnectionPointContainer connectionPointContainer = (IConnectionPointContainer)eventSource;

				//grab the IConnectionPoint object if the specified event interface is supported
				connectionPointContainer.FindConnectionPoint(ref eventGuid, out connectionPoint);
				if (connectionPoint != null)
				{
					//connect the events, and store the cookie in our dictionary for easy lookup
					connectionPoint.Advise(this, out cookie);
					// A zero cookie is not stored, so UnhookAllEvents unadvises only the
					// connections that were actually made.
					if (cookie != 0) _connectionPointDictionary.Add(connectionPoint, cookie);
				}
			}
		}

		/// <summary>
		/// Unhook all the events that we have hooked
		/// </summary>
		private void UnhookAllEvents()
		{
			foreach (var pair in _connectionPointDictionary)
			{
				// Each stored cookie is returned to the connection point that issued it.
				pair.Key.Unadvise(pair.Value);
			}

			// The dictionary is cleared so that a later call does not unadvise the same
			// connections again.
			_connectionPointDictionary.Clear();
		}

		#region ComRegister Functions

		/// <summary>
		/// Performs additional registration that cannot be done through the attributes
		/// </summary>
		/// <param name="myType">The type to register
		/// <returns>nothing
		[ComRegisterFunction()]
		private static void Register(Type myType)
		{
			RegistrationHelper.Register(myType);
		}

		/// <summary>
		///  Performs additional unregistration that cannot be done through the attributes
		/// </summary>
		/// <param name="myType">The type to unregister
		/// <returns>nothing
		[ComUnregisterFunction()]
		private static void Unregister(Type myType)
		{
			RegistrationHelper.Unregister(myType);
		}

		#endregion

        #region Properties

		public Application Application
		{
			get { return _application; }
		}

		public ISEAddInEx AddIn
		{
			get { return _addInEx; }
		}

        #endregion
    }
}
