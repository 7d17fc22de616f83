/*
 * Runs a Windows Forms window for managing the routers to back up, held as SharedClasses.Router
 * objects in one shared ArrayList. Adding, editing and deleting go through the form fields and a
 * right-click menu on the tree. Each change rebuilds the tree from the list and sets
 * ConfigUpdated. Backups run through StaticMethods.BackupRouter, either for one selected router or
 * for every router, and report progress on the form's progress bar. Saving writes an XML config
 * holding the backup directory, the old-backup age in days and each router's own serialized entry.
 * Closing asks to save while changes are pending, and the Exiting flag lets the Closing handler
 * allow the close.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using System.Security.AccessControl;

namespace CommandLine_Interface
{
	public class GUIApp : System.Windows.Forms.Form
	{
		/// <summary>
		/// Routers are sorted in place by LoadCurrentRouters. Lookups build a probe Router with
		/// only HostAddress set and find the stored entry through the Router's own equality, then
		/// use that entry because it carries the passwords.
		/// </summary>
		private ArrayList Routers;
		/// <summary>
		/// Path of the XML config. The constructor reads the backup directory from it, SaveMenu
		/// overwrites it, and CreatePrivateKey checks whether it exists.
		/// </summary>
		private string ConfigLocation;
		/// <summary>
		/// Key file path. StaticMethods.GetProvider reads it for every Router built here, and
		/// WriteKey replaces its contents.
		/// </summary>
		private string KeyLocation;
		/// <summary>
		/// True while the router list or the delete option differs from what was last saved.
		/// SaveMenu clears it only after writing without an exception.
		/// </summary>
		private bool ConfigUpdated = false;
		/// <summary>
		/// Set immediately before Application.Exit, so that GUIApp_Closing lets the close go
		/// through instead of prompting again.
		/// </summary>
		private bool Exiting = false;
		/// <summary>
		/// Age in days passed to every BackupRouter call and saved as the DeleteOldBackups Days
		/// attribute. A value of 0 matches the "never" menu item.
		/// </summary>
		private int DeleteOldBackupDays = 0;
		private System.Windows.Forms.Label CurrentRoutersLbl;
		private System.Windows.Forms.Button AddHostBtn;
		private System.Windows.Forms.Label AddressLbl;
		private System.Windows.Forms.Label EnablePassLbl;
		private System.Windows.Forms.Label LogonPassLbl;
		private System.Windows.Forms.TextBox AddressBox;
		private System.Windows.Forms.TextBox EnablePassBox;
		private System.Windows.Forms.TextBox LogonPassBox;
		private System.Windows.Forms.PictureBox logoBox;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label ApplicationSettingsLbl;
		private System.Windows.Forms.Label BackupDirLbl;
		private System.Windows.Forms.TextBox BackupDirBox;
		private System.Windows.Forms.Label RouterInfoLbl;
		private System.Windows.Forms.Label BackupNameLbl;
		private System.Windows.Forms.TextBox BackupNameBox;
		private System.Windows.Forms.MenuItem HelpMnu;
		private System.Windows.Forms.MenuItem AboutRBMnu;
		private System.Windows.Forms.MenuItem AboutSSMnu;
		private System.Windows.Forms.Button BackupNowBtn;
		private System.Windows.Forms.ProgressBar BackupPrg;
		private System.Windows.Forms.Label BackupProgLbl;
		private System.Windows.Forms.Label RouterCountLbl;
		private System.Windows.Forms.TreeView RouterListTree;
		private System.Windows.Forms.MenuItem FileMnu;
		private System.Windows.Forms.MenuItem SaveConfigMnu;
		private System.Windows.Forms.MenuItem ExitMnu;
        private System.Windows.Forms.MenuItem NewMnu;
        private System.Windows.Forms.MenuItem NewPrvtKeyMnu;
		private System.Windows.Forms.MenuItem OptionsMnu;
		private System.Windows.Forms.MenuItem DeleteOldMnu;
		private System.Windows.Forms.MenuItem Delete3DaysMnu;
		private System.Windows.Forms.MenuItem Delete5DaysMnu;
		private System.Windows.Forms.MenuItem Delete1WeekMnu;
		private System.Windows.Forms.MenuItem Delete2WeeksMnu;
		private System.Windows.Forms.MenuItem Delete3WeeksMnu;
		private System.Windows.Forms.MenuItem Delete4WeeksMnu;
		private System.Windows.Forms.MenuItem DeleteNeverMnu;
		private System.Windows.Forms.MenuItem DeleteCustomMnu;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The parameters are the router list, the config path, the key path and the delete-old
        /// days. InitializeComponent must run first, because the text boxes and menu items it
        /// creates are used immediately afterwards.
        /// </summary>
        public GUIApp(ArrayList r, string cl, string kl, int dob)
		{
            ConfigLocation = cl;
            KeyLocation = kl;									// Assigning the Config and Key locations.

            Routers = new ArrayList();
            InitializeComponent();
            // Reads the Directory attribute of the config's Backup element and replaces the
            // placeholder text that InitializeComponent put in the box.
            this.BackupDirBox.Text = StaticMethods.GlobalConfigValue(ConfigLocation, "Backup", "Directory");

            // Only the reference is stored, so the caller's list object is the one that gets
            // sorted and edited here.
            Routers = r;
			LoadCurrentRouters();                              
			
            // Uses the int overload, which checks the matching menu item while leaving
            // ConfigUpdated false, so startup alone does not count as an unsaved change.
            DeleteOldBackupDays = dob;
            UncheckDeleteOptions(dob);                          // Setting 'dob' to true/checked in menu.
        }// Constructor

		#region Events
        private void AddHostBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                // All four fields must be non-empty. Passwords are never shown back to the user,
                // so an edited router needs both passwords entered again.
                if (AddressBox.Text == "" || LogonPassBox.Text == "" || EnablePassBox.Text == "" ||
                    BackupNameBox.Text == "")
                {
                    throw new Exception("You must specify a host, logon password, enable password, "
                        + " and backup file to add a router.");
                }
                // An absent or zero-length key file opens the key generation dialog before a
                // provider is requested from the key file.
                if (!SharedClasses.FileIO.FileExists(KeyLocation) || SharedClasses.FileIO.fileSize(KeyLocation) == 0) // If key file does not exist or is empty, make them
                {
                    CreatePrivateKey();               // generate one to continue
                }

                // The router is bound to a provider built from the current key file, and the
                // passwords go in through its setters rather than as plain fields.
                SharedClasses.Router newRouter = new SharedClasses.Router(StaticMethods.GetProvider(KeyLocation));
                newRouter.HostAddress = AddressBox.Text;
                newRouter.setLogonPassword(LogonPassBox.Text);
                newRouter.setEnablePassword(EnablePassBox.Text);
                newRouter.BackupName = BackupNameBox.Text;

                // Removing an equal entry before adding means that saving an address already in
                // the list replaces that router. This is how Edit takes effect.
                if (Routers.Contains(newRouter))
                {
                    Routers.Remove(newRouter);
                }
                Routers.Add(newRouter);

                LoadCurrentRouters();
                // Edit disables the address box; it is turned back on here once the router is
                // saved.
                AddressBox.Enabled = true;
                // The chained assignment runs right to left, so AddressBox is cleared last. Its
                // TextChanged handler then fires after the name box is emptied and leaves the name
                // box holding just "@YYYY-MM-DD-HH-MM-SS.conf".
                AddressBox.Text = LogonPassBox.Text = EnablePassBox.Text = BackupNameBox.Text = "";
                ConfigUpdated = true;
            }
            catch (Exception ex)
            {
                // Double spaces in a message become line breaks. The validation message above
                // contains "password,  and", so it shows as two lines split there.
                MessageBox.Show(ex.Message.Replace("  ", "\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
        }

	private void AddressBox_TextChanged(object sender, System.EventArgs e)
	{
            BackupNameBox.Text = AddressBox.Text.Replace(".", "-") + "@YYYY-MM-DD-HH-MM-SS.conf";
	}
	
	private void AboutRBMnu_Click(object sender, System.EventArgs e)
	{
		// Joins fixed lines with the text returned by StaticMethods.LegalText for the About box.
		String legalText = "Alex is the coolest guy around.\r\n" +
            "And he works on this Router Backup.\r\n\r\n" +
            "You should let Bluestone Labs program\r\n" +
            "everything for you.\r\n\r\n" + StaticMethods.LegalText();

        MessageBox.Show(legalText, "About Router Backup");
	}
	
	private void AboutSSMnu_Click(object sender, System.EventArgs e)
	{
		// Fixed contact text shown in a plain message box.
		string legalText = "Bluestone Labs\r\n100 Example Street\r\n" +
			"Springfield, ST 00000\r\n\r\nPhone: 555-0100\r\n" +
			"Fax: 555-0101\r\nhttp://www.bluestone.example";
		
		MessageBox.Show(legalText, "About Bluestone Labs");
	}

        /// <summary>
        /// Handles the "Backup Router" item on the tree's context menu and backs up only the router
        /// whose host node is selected.
        /// </summary>
        private void BackupItm_Click(object sender, System.EventArgs e)
        {
            try
            {
                bool backupDirExists = true;
                
                // Checks if the Directory specified exists. Prompts Y/N if they want to create it. 
                if (!SharedClasses.FileIO.DirectoryExists(this.BackupDirBox.Text))
                {
                    // The prompt only returns the user's answer. A Yes lets the backup go ahead,
                    // and a No ends the handler with nothing changed.
                    backupDirExists = PromptBackupDir();
                }

                if (backupDirExists)
                {
                    // Both buttons are disabled because Application.DoEvents below keeps handling
                    // input during the backup.
                    this.BackupNowBtn.Enabled = false;
                    this.AddHostBtn.Enabled = false;

                    TreeNode tNode = RouterListTree.SelectedNode;
                    if (tNode != null)
                    {
                        SharedClasses.Router backRouter = new SharedClasses.Router(StaticMethods.GetProvider(KeyLocation));
                        // The node text is the host address, because LoadCurrentRouters sets each
                        // host node's text that way.
                        backRouter.HostAddress = tNode.Text;
                        if (Routers.IndexOf(backRouter) < 0)
                        {
                            MessageBox.Show("Could not find the router to backup.", "Error");
                        }
                        else
                        {
                            // Swaps the probe for the stored router, which holds the passwords the
                            // backup needs.
                            backRouter = (SharedClasses.Router)Routers[Routers.IndexOf(backRouter)];
                            this.RouterCountLbl.Text = "(1/1)";
                            Application.DoEvents();
                            // BackupPrg is passed by ref so BackupRouter works directly on the
                            // form's progress bar.
                            StaticMethods.BackupRouter(backRouter, this.BackupDirBox.Text, ref this.BackupPrg,
                                                        this.DeleteOldBackupDays);

                            this.BackupNowBtn.Enabled = true;
                            this.AddHostBtn.Enabled = true;
                            this.RouterCountLbl.Text = "(Finished)";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // On any failure the progress bar is reset, the buttons are enabled again and the
                // label shows "Error", so the user can retry.
                BackupPrg.Value = 0;
                this.RouterCountLbl.Text = "Error";
                this.BackupNowBtn.Enabled = true;
                this.AddHostBtn.Enabled = true;
                MessageBox.Show(ex.Message.Replace("  ", "\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
        }

		/// <summary>
		/// Backs up every router in list order, one after another, on the UI thread.
		/// </summary>
		private void BackupNowBtn_Click(object sender, System.EventArgs e)
		{
            try
            {
                bool backupDirExists = true;
                // A one-based counter for the status label.
                int x = 0;

                // Checks if the Directory specified exists. Prompts Y/N if they want to create it. 
                if (!SharedClasses.FileIO.DirectoryExists(this.BackupDirBox.Text))
                {
                    backupDirExists = PromptBackupDir();
                }

                if (backupDirExists)
                {
                    this.RouterCountLbl.Text = "(Started...)";
                    // Lets the "(Started...)" text paint before the first blocking backup call.
                    Application.DoEvents();
                    this.BackupNowBtn.Enabled = false;
                    this.AddHostBtn.Enabled = false;


                    // Beginning the backup task.
                    // A copy, since a router deleted from the tree during the run changes the list.
                    foreach (SharedClasses.Router router in Routers.ToArray())
                    {
                        x++;
                        // Shows progress by router. For example, the third of five routers shows
                        // "(3/5)"; the total is read from the live list on each pass.
                        this.RouterCountLbl.Text = "(" + x + "/" + Routers.Count + ")";
                        Application.DoEvents();
                        // A failure on any router jumps to the catch, so routers later in the list
                        // are skipped for this run.
                        StaticMethods.BackupRouter(router, this.BackupDirBox.Text, ref this.BackupPrg,
                                                    this.DeleteOldBackupDays);
                    }

                    this.BackupNowBtn.Enabled = true;
                    this.AddHostBtn.Enabled = true;
                    this.RouterCountLbl.Text = "(Finished)";
                }
            }
            catch (Exception ex)
            {
                BackupPrg.Value = 0;
                this.RouterCountLbl.Text = "Error";
                this.BackupNowBtn.Enabled = true;
                this.AddHostBtn.Enabled = true;
                MessageBox.Show(ex.Message.Replace("  ", "\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
		}

        // "Delete" from the context menu
		private void DeleteItm_Click(object sender, System.EventArgs e)
		{
            try
            {
                TreeNode tNode = RouterListTree.SelectedNode;
                if (tNode != null)
                {
                    // A probe with only the host address set, enough to find the router by
                    // equality.
                    SharedClasses.Router deleteMe = new SharedClasses.Router(StaticMethods.GetProvider(KeyLocation));
                    deleteMe.HostAddress = tNode.Text;
                    if (Routers.IndexOf(deleteMe) < 0)
                    {
                        MessageBox.Show("Could not find the router to delete.", "Error");
                    }
                    else
                    {
                        //prompting to delete the last backups
                        DialogResult result = MessageBox.Show("Would you like to delete all backups of this router?", "Delete Old Backups", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, MessageBoxOptions.ServiceNotification);
                        if (result == DialogResult.Yes)
                        {
                            // RemoveOldBackups uses only HostAddress, so the probe is enough and
                            // the folder is removed before the list entry.
                            RemoveOldBackups(deleteMe);
                            Routers.Remove(deleteMe);
                        }
                        else if (result == DialogResult.No)
                        {
                            Routers.Remove(deleteMe);
                        }

                        this.LoadCurrentRouters();
                        this.ConfigUpdated = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.Replace("  ", "\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
		}
        
        // "Edit" from the context menu.
        private void EditItm_Click(object sender, System.EventArgs e)
		{
            try
            {
                TreeNode tNode = RouterListTree.SelectedNode;
                if (tNode != null)
                {
                    SharedClasses.Router editMe = new SharedClasses.Router(StaticMethods.GetProvider(KeyLocation));
                    editMe.HostAddress = tNode.Text;
                    if (Routers.IndexOf(editMe) < 0)
                    {
                        MessageBox.Show("Could not find the router to edit.", "Error");
                    }
                    else
                    {
                        // Takes the stored instance so its BackupName is available.
                        editMe = (SharedClasses.Router)Routers[Routers.IndexOf(editMe)];
                        // Setting the address fires AddressBox_TextChanged, which fills the name
                        // box; the assignment below then puts back the router's own name.
                        AddressBox.Text = editMe.HostAddress;
                        // The password boxes are cleared and must be filled in again before Save
                        // Router will accept the edit.
                        LogonPassBox.Text = "";
                        EnablePassBox.Text = "";
                        BackupNameBox.Text = editMe.BackupName;
                        // Locking the address keeps the equality key fixed, so Save Router
                        // replaces this same entry instead of adding a new one.
                        AddressBox.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.Replace("  ", "\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
        }

		private void ExitMnu_Click(object sender, System.EventArgs e)
		{
			// Goes through the same save prompt as closing the window.
			CloseProgram();
		}

        /// <summary>
        /// Handles the window's close request through CloseProgram.
        /// </summary>
        private void GUIApp_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Under Mono, Application.Exit raises Closing again; by then the prompt has been answered.
            if (!Exiting)
            {
                CloseProgram();
                // Exiting stays false when the user picks Cancel or the save fails. In those cases
                // the close is cancelled and the window stays open.
                e.Cancel = !Exiting;
            }
        }

        private void NewPrvtKeyMnu_Click(object sender, System.EventArgs e)
        {
            // Opens the key dialog directly from File > New > Private Key, whether or not a key
            // file exists.
            CreatePrivateKey();
        }

        /// <summary>
        /// On a right click, selects the node under the pointer. Only host nodes, the direct
        /// children of the "Routers" root, get the Backup, Delete and Edit menu.
        /// </summary>
        private void RouterListTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (Control.MouseButtons == MouseButtons.Right)
                {
                    // Point where user right clicks in the tree view.
                    TreeNode node = RouterListTree.GetNodeAt(e.X, e.Y);

                    if (node != null)
                    {
                        RouterListTree.SelectedNode = node;
                        // Nodes[0] is the single root that LoadCurrentRouters adds. The root
                        // itself and the password and backup-file rows beneath each host get no
                        // menu.
                        if (node.Parent == RouterListTree.Nodes[0])     // If the node is a hostname
                        {
                            //Create context menu.
                            ContextMenu contMnu = new ContextMenu();

                            //Create context menu items
                            MenuItem backupItm = new MenuItem("Backup Router");
                            // A new menu and new items are built on every right click, so handlers
                            // never pile up on shared items.
                            MenuItem deleteItm = new MenuItem("Delete Router");
                            MenuItem editItm = new MenuItem("Edit Router");
                            deleteItm.Click += new System.EventHandler(DeleteItm_Click);
                            editItm.Click += new System.EventHandler(EditItm_Click);
                            backupItm.Click += new System.EventHandler(BackupItm_Click);

                            // Add items to context menu.
                            contMnu.MenuItems.Add(backupItm);
                            contMnu.MenuItems.Add(deleteItm);
                            contMnu.MenuItems.Add(editItm);

                            // Show context menu
                            contMnu.Show(RouterListTree, new Point(e.X, e.Y));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.Replace("  ", "\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
        }

		private void SaveConfigMnu_Click(object sender, System.EventArgs e)
		{
			// Writes the config; any error is shown inside SaveMenu.
			SaveMenu();
		}

        
        #region Delete Old Options checks
        /// <summary>
        /// Each preset handler clears all checks with update set to true, which marks the config
        /// unsaved, then stores its day count and checks the item that raised the click.
        /// </summary>
        private void Delete3DaysMnu_Click(object sender, System.EventArgs e)
        {
            UncheckDeleteOptions(true);
            this.DeleteOldBackupDays = 3;
            ((MenuItem)sender).Checked = true;
        }

        private void Delete5DaysMnu_Click(object sender, System.EventArgs e)
        {
            UncheckDeleteOptions(true);
            this.DeleteOldBackupDays = 5;
            ((MenuItem)sender).Checked = true;
        }

        private void Delete1WeekMnu_Click(object sender, System.EventArgs e)
        {
            UncheckDeleteOptions(true);
            // Week presets are stored as days: 1 week is 7 days, and 2, 3 and 4 weeks are 14, 21
            // and 28.
            this.DeleteOldBackupDays = 7;
            ((MenuItem)sender).Checked = true;
        }

        private void Delete2WeeksMnu_Click(object sender, System.EventArgs e)
        {
            UncheckDeleteOptions(true);
            this.DeleteOldBackupDays = 14;
            ((MenuItem)sender).Checked = true;
        }

        private void Delete3WeeksMnu_Click(object sender, System.EventArgs e)
        {
            UncheckDeleteOptions(true);
            this.DeleteOldBackupDays = 21;
            ((MenuItem)sender).Checked = true;
        }

        private void Delete4WeeksMnu_Click(object sender, System.EventArgs e)
        {
            UncheckDeleteOptions(true);
            this.DeleteOldBackupDays = 28;
            ((MenuItem)sender).Checked = true;
        }

        private void DeleteNeverMnu_Click(object sender, System.EventArgs e)
        {
            UncheckDeleteOptions(true);
            // Zero means old backups are never deleted; it matches case 0 of the int overload.
            this.DeleteOldBackupDays = 0;
            ((MenuItem)sender).Checked = true;
        }

        /// <summary>
        /// Opens a modal dialog to enter any age, shown in the largest whole unit the current day
        /// count fits.
        /// </summary>
        private void DeleteCustomMnu_Click(object sender, System.EventArgs e)
        {
            //Setup the 'Custom' Dialog
            CustomDeleteOldOption customDelOpt = new CustomDeleteOldOption();
            // Fixed border and centered on this form, since the dialog is shown as modal with
            // ShowDialog(this).
            customDelOpt.FormBorderStyle = FormBorderStyle.FixedDialog;
            customDelOpt.Visible = false;
            customDelOpt.StartPosition = FormStartPosition.CenterParent;

            // Which interval to select based upon the days already entered.
            if (this.DeleteOldBackupDays % 365 == 0)
            {
                customDelOpt.Time = (this.DeleteOldBackupDays / 365).ToString();
                customDelOpt.setTimeInterval("years");
            }
            else if (this.DeleteOldBackupDays % 30 == 0)
            {
                customDelOpt.Time = (this.DeleteOldBackupDays / 30).ToString();
                customDelOpt.setTimeInterval("months");
            }
            else if (this.DeleteOldBackupDays % 7 == 0)
            {
                customDelOpt.Time = (this.DeleteOldBackupDays / 7).ToString();
                customDelOpt.setTimeInterval("weeks");
            }
            else
            {
                customDelOpt.Time = this.DeleteOldBackupDays.ToString();
                customDelOpt.setTimeInterval("days");
            }

            // Show the 'custom' dialog
            DialogResult result = customDelOpt.ShowDialog(this);

            // Setting the number of Days.
            if (result == DialogResult.OK)
            {
                // Days are rebuilt as unit multiplier times the entered count; only an OK result
                // marks the config as changed, clears every check, changes the value and checks this item.
                UncheckDeleteOptions(true);
                // Convert.ToInt32 requires Time to be an integer string.
                this.DeleteOldBackupDays = customDelOpt.getMultiplier() * Convert.ToInt32(customDelOpt.Time);
                ((MenuItem)sender).Checked = true;
            }
        }
        #endregion Delete Old Options Checks

        /// <summary>
        /// Clean up any resources being used.
        /// Note:  no unmanaged resources are used outside of the ones already handled on Garbadge Collection (GC)
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless designer code creates it, so the null check is needed
            // before disposing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion Events

		#region Methods
        #region Private Methods
        /// <summary>
        /// Writes out the first info into the xml config file.
        /// </summary>
        /// <param name="fs">FileStream object for the config file.</param>
        /// <param name="myWriter">XmlTextWriter object to write out the tagged text.</param>
        private void BeginConfig(FileStream fs, XmlTextWriter myWriter)
        {
            // Write out the Config element.
            myWriter.WriteStartElement("Config");
            myWriter.WriteWhitespace("\r\n");

            // Write out the Backup elements.
            myWriter.WriteStartElement("Backup");
            // Takes the directory from the text box as it stands now, not from the value read at
            // startup.
            myWriter.WriteAttributeString("Directory", BackupDirBox.Text);
            myWriter.WriteEndElement();
            myWriter.WriteWhitespace("\r\n");
            myWriter.WriteStartElement("DeleteOldBackups");
            // For example, the 2 weeks setting writes Days="14".
            myWriter.WriteAttributeString("Days", DeleteOldBackupDays.ToString());
            myWriter.WriteEndElement();
            myWriter.WriteWhitespace("\r\n");
        }

        /// <summary>
        /// Promps for the users if they want to save the configuration file and
        /// to check for it they are exiting.
        /// </summary>
        private void CloseProgram()
        {
            try
            {
                if (ConfigUpdated)
                {
                    // Cancel ends the method with nothing set, so the window stays open.
                    DialogResult result = MessageBox.Show("You have made changes to your router list and have not saved\r\n"
                        + "them to your configuration file.  Would you like to save it now?", "Warning",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.No)
                    {
                        // No quits without saving.
                        Exiting = true;
                        Application.Exit();
                    }
                    else if (result == DialogResult.Yes)
                    {
                        SaveMenu();
                        // SaveMenu clears ConfigUpdated only when the config was written.
                        if (!ConfigUpdated)
                        {
                            Exiting = true;
                            Application.Exit();
                        }
                    }
                }
                else
                {
                    Exiting = true;
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.Replace("  ", "\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
        }

        /// <summary>
        /// Returns false when the user declines, with an info message when no config file exists, or
        /// closes the dialog while one exists; otherwise a new key is written to KeyLocation.
        /// </summary>
        private bool CreatePrivateKey()
        {
            // The key dialog is configured as a fixed-size dialog centered on its parent before it
            // is shown.
            KeyGeneration keyGeneration = new KeyGeneration();
            keyGeneration.FormBorderStyle = FormBorderStyle.FixedDialog;
            keyGeneration.Visible = false;
            keyGeneration.StartPosition = FormStartPosition.CenterParent;

            DialogResult result = keyGeneration.ShowDialog();
            // If the user declines and no config file exists yet, an info message explains how to
            // create a key later.
            if(result == DialogResult.No && !File.Exists(this.ConfigLocation))
            {
                MessageBox.Show("Could not read config file.\r\n" +
                    "You must generate a private key before you can save a configuration file.\r\n" +
                    "To generate a private key file, select the File Menu, click New, and select Private Key", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // If a config file already exists, any answer other than Yes keeps the current key
            // file.
            if(result != DialogResult.Yes && File.Exists(this.ConfigLocation))
                return false;
            MessageBox.Show("This will begin to generate a private key.  The integrity of your key\r\n" +
            "is dependent on the amount of random data being generated on your machine.\r\n" +
            "While the key is being generated, please move your mouse around the screen.\r\n\r\n" +
            "Press OK to begin generating your key.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // A new TripleDES provider carries a freshly generated random key and IV, and WriteKey
            // saves them.
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
            // The key file is replaced. Routers created after this get a provider built from the
            // new key.
            WriteKey(provider);
            return true;
        }

        /// <summary>
        /// Writes out the last info into the config file.
        /// </summary>
        /// <param name="fs">FileStream object for the config file.</param>
        /// <param name="myWriter">XmlTextWriter object for writing out the tagged text.</param>
        private void EndConfig(FileStream fs, XmlTextWriter myWriter)
        {
            // Write out the Config element.
            myWriter.WriteEndElement();
            myWriter.WriteWhitespace("\r\n");

            myWriter.Close();
        }

        /// <summary>
        /// Adds a connected router to the list of current routers and adds the routers to the list.
        /// </summary>
        private void LoadCurrentRouters()
        {
            TreeNode rootNode = new TreeNode();
            rootNode.Text = "Routers";
            // Sorts the shared list in place using the Router's own comparison, so positions in
            // Routers can change after each reload.
            this.Routers.Sort();
            RouterListTree.Nodes.Clear();
            foreach (SharedClasses.Router router in Routers)
            {
                TreeNode parentNode = new TreeNode();
                // Each host node gets three children in order: logon password, enable password and
                // backup file. The passwords appear only as "<hidden>".
                TreeNode bakupNode = new TreeNode("Backup File: " + router.BackupName);
                TreeNode logonNode;
                try
                {
                    logonNode = new TreeNode("Logon Password: <hidden>");
                }
                catch (Exception)
                {
                    logonNode = new TreeNode("Logon Password: INVALID KEY FILE!!!");
                }
                TreeNode enableNode;
                try
                {
                    enableNode = new TreeNode("Enable Password: <hidden>");
                }
                catch (Exception)
                {
                    enableNode = new TreeNode("Enable Password: INVALID KEY FILE!!!");
                }

                // Host node text is the address. The context menu handlers read it back to find
                // the router.
                parentNode.Text = router.HostAddress;
                parentNode.Nodes.Add(logonNode);
                parentNode.Nodes.Add(enableNode);
                parentNode.Nodes.Add(bakupNode);
                rootNode.Nodes.Add(parentNode);
            }
            RouterListTree.Nodes.Add(rootNode);
            // Expands the single root so the routers are visible right away.
            RouterListTree.Nodes[0].Expand();
            // Removing the handler before adding it keeps exactly one MouseDown subscription,
            // however many times the tree is reloaded.
            RouterListTree.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.RouterListTree_MouseDown);
            RouterListTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RouterListTree_MouseDown);
        }

        /// <summary>
        /// Asks whether the missing backup directory should be created. Yes returns true, while No
        /// or any exception returns false.
        /// </summary>
        private bool PromptBackupDir()
        {
            try
            {
                string prompt = "Your specified backup directory:\r\n" + this.BackupDirBox.Text + "\r\n" +
                "does not exist.  Would you like for it to be created?";
                DialogResult dResult = MessageBox.Show(prompt, "Question", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (dResult == DialogResult.No)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.Replace("  ", "\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                return false;
            }
        }

        /// <summary>
        /// Removes the backup directory of the given router together with all
        /// of its backup files.
        /// </summary>
        /// <param name="deleteMe"></param>
        private void RemoveOldBackups(SharedClasses.Router deleteMe)
        {
            // routerDir is the backup directory + "\" + deleteMe.HostAddress.Replace(".", "-")
            string routerDir = this.BackupDirBox.Text + "\\" + deleteMe.HostAddress.Replace(".", "-");

            // Ensure the directory exists
            if (SharedClasses.FileIO.DirectoryExists(routerDir))
            {
                // DeleteDirectory reports failure as false rather than by throwing; the user is
                // then told to remove the files by hand.
                if (SharedClasses.FileIO.DeleteDirectory(routerDir))
                {
                    MessageBox.Show("The past backups for that router have been removed.", "Old Rackups Removed",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.ServiceNotification);
                }
                else
                {
                    MessageBox.Show("The past backups for that router could not be found.  Please remove them manually.",
                        "Could Not Find Old Backups", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                }
            }
            else
            {
                MessageBox.Show("The past backups for that router could not be found.  Please remove them manually.",
                    "Could Not Find Old Backups", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
        }
        
        // Opens config file and writes out the configurations
        private void SaveMenu()
        {
            try
            {
                // The provider is requested before the file is opened with FileMode.Create. If
                // that request throws, the existing config file is not truncated.
                StaticMethods.GetProvider(KeyLocation);
                // FileMode.Create truncates any existing file, and FileShare.Read still lets other
                // readers open it meanwhile.
                using (System.IO.FileStream fs = System.IO.File.Open(this.ConfigLocation, System.IO.FileMode.Create,
                    System.IO.FileAccess.Write, System.IO.FileShare.Read))
                {
                    // The config is encoded as windows-1252, the same code page WriteKey uses for
                    // the key file.
                    XmlTextWriter myWriter = new XmlTextWriter(fs, System.Text.Encoding.GetEncoding("windows-1252"));
                    BeginConfig(fs, myWriter);

                    // Write out the Router info.
                    for (int x = 0; x < Routers.Count; x++)
                    {
                        ((SharedClasses.Router)Routers[x]).serialize(fs, myWriter);
                    }
                    EndConfig(fs, myWriter);
                    // The stream is already closed by EndConfig; this is a second close of the
                    // same stream.
                    fs.Close();
                }
                // Reached only when nothing above threw, so a failed save leaves the change flag
                // set.
                ConfigUpdated = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.Replace("  ", "\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
        }

        /// <summary>
        /// Unchecks all the delete options and sets the display to update or not in the 
        /// configuration file.
        /// </summary>
        /// <param name="update">True if you want the Save Config to update, otherwise False.</param>
        private void UncheckDeleteOptions(bool update)
        {
            // Assigns the flag outright. The false value comes only from the int overload, which
            // only the constructor calls.
            this.ConfigUpdated = update;    // updates the config file or not
            Delete3DaysMnu.Checked = false;
            Delete5DaysMnu.Checked = false;
            Delete1WeekMnu.Checked = false;
            Delete2WeeksMnu.Checked = false;
            Delete3WeeksMnu.Checked = false;
            Delete4WeeksMnu.Checked = false;
            DeleteNeverMnu.Checked = false;
            DeleteCustomMnu.Checked = false;
        }

        /// <summary>
        /// Unchecks all the delete options and checks the one matching the given
        /// number of days, without marking the configuration file as changed.
        /// </summary>
        /// <param name="dob">Number of days after which old backups are deleted.</param>
        private void UncheckDeleteOptions(int dob)
        {
            // Clearing all checks first guarantees that exactly one item ends up checked.
            UncheckDeleteOptions(false);
            switch (dob)
            {
                case 0:
                    DeleteNeverMnu.Checked = true;
                    break;

                case 3:
                    Delete3DaysMnu.Checked = true;
                    break;

                case 5:
                    Delete5DaysMnu.Checked = true;
                    break;

                case 7:
                    Delete1WeekMnu.Checked = true;
                    break;

                case 14:
                    Delete2WeeksMnu.Checked = true;
                    break;

                case 21:
                    Delete3WeeksMnu.Checked = true;
                    break;

                case 28:
                    Delete4WeeksMnu.Checked = true;
                    break;

                default:
                    DeleteCustomMnu.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Replaces the key file with a single XML element holding the provider's key and IV.
        /// </summary>
        private void WriteKey(TripleDESCryptoServiceProvider myProvider)
        {
            // Creates an empty file when none exists. FileMode.Create below then truncates it and
            // writes the key anyway.
            if (!File.Exists(this.KeyLocation))
            {
                SharedClasses.FileIO.writeFile(this.KeyLocation, "");
            }

            using (System.IO.FileStream fs = System.IO.File.Open(this.KeyLocation, System.IO.FileMode.Create,
                System.IO.FileAccess.Write, System.IO.FileShare.Read))
            {
                // Uses code page 1252 so that each key byte becomes a single character.
                XmlTextWriter myWriter = new XmlTextWriter(fs, System.Text.Encoding.GetEncoding(1252));
                // The key file is one Private element whose Key and IV attributes hold the
                // provider's key and IV bytes as windows-1252 text, one character a byte.
                myWriter.WriteStartElement("Private");
                myWriter.WriteAttributeString("Key", System.Text.Encoding.GetEncoding(1252).GetString(myProvider.Key));
                myWriter.WriteAttributeString("IV", System.Text.Encoding.GetEncoding(1252).GetString(myProvider.IV));
                myWriter.WriteEndElement();
                myWriter.WriteWhitespace("\r\n");
                // Closing the writer ends the XML output and also closes fs.
                myWriter.Close();
                fs.Close();
            }
        }
        #endregion Private Methods
        #endregion Methods

	/// <summary>
	/// Designer layout that creates every control and menu item. It wires the TextChanged, button,
	/// menu and Closing handlers and builds the File, Options and Help menus, with the delete-age
	/// choices under Options.
	/// </summary>
	private void InitializeComponent()
	{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommandLine_Interface.GUIApp));
        this.AddressLbl = new System.Windows.Forms.Label();
        this.AddressBox = new System.Windows.Forms.TextBox();
        this.LogonPassLbl = new System.Windows.Forms.Label();
        this.LogonPassBox = new System.Windows.Forms.TextBox();
        this.EnablePassLbl = new System.Windows.Forms.Label();
        this.EnablePassBox = new System.Windows.Forms.TextBox();
        this.AddHostBtn = new System.Windows.Forms.Button();
        this.logoBox = new System.Windows.Forms.PictureBox();
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.FileMnu = new System.Windows.Forms.MenuItem();
        this.NewMnu = new System.Windows.Forms.MenuItem();
        this.NewPrvtKeyMnu = new System.Windows.Forms.MenuItem();
        this.SaveConfigMnu = new System.Windows.Forms.MenuItem();
        this.ExitMnu = new System.Windows.Forms.MenuItem();
        this.OptionsMnu = new System.Windows.Forms.MenuItem();
        this.DeleteOldMnu = new System.Windows.Forms.MenuItem();
        this.DeleteNeverMnu = new System.Windows.Forms.MenuItem();
        this.Delete3DaysMnu = new System.Windows.Forms.MenuItem();
        this.Delete5DaysMnu = new System.Windows.Forms.MenuItem();
        this.Delete1WeekMnu = new System.Windows.Forms.MenuItem();
        this.Delete2WeeksMnu = new System.Windows.Forms.MenuItem();
        this.Delete3WeeksMnu = new System.Windows.Forms.MenuItem();
        this.Delete4WeeksMnu = new System.Windows.Forms.MenuItem();
        this.DeleteCustomMnu = new System.Windows.Forms.MenuItem();
        this.HelpMnu = new System.Windows.Forms.MenuItem();
        this.AboutSSMnu = new System.Windows.Forms.MenuItem();
        this.AboutRBMnu = new System.Windows.Forms.MenuItem();
        this.ApplicationSettingsLbl = new System.Windows.Forms.Label();
        this.BackupDirLbl = new System.Windows.Forms.Label();
        this.BackupDirBox = new System.Windows.Forms.TextBox();
        this.RouterInfoLbl = new System.Windows.Forms.Label();
        this.BackupNameLbl = new System.Windows.Forms.Label();
        this.BackupNameBox = new System.Windows.Forms.TextBox();
        this.BackupNowBtn = new System.Windows.Forms.Button();
        this.BackupPrg = new System.Windows.Forms.ProgressBar();
        this.BackupProgLbl = new System.Windows.Forms.Label();
        this.RouterCountLbl = new System.Windows.Forms.Label();
        this.RouterListTree = new System.Windows.Forms.TreeView();
        this.CurrentRoutersLbl = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // AddressLbl
        // 
        this.AddressLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.AddressLbl.Location = new System.Drawing.Point(16, 88);
        this.AddressLbl.Name = "AddressLbl";
        this.AddressLbl.Size = new System.Drawing.Size(104, 16);
        this.AddressLbl.TabIndex = 0;
        this.AddressLbl.Text = "Router Address";
        // 
        // AddressBox
        // 
        this.AddressBox.Location = new System.Drawing.Point(128, 88);
        this.AddressBox.MaxLength = 1000;
        this.AddressBox.Name = "AddressBox";
        this.AddressBox.Size = new System.Drawing.Size(136, 20);
        this.AddressBox.TabIndex = 2;
        this.AddressBox.Text = "<Host Address>";
        this.AddressBox.TextChanged += new System.EventHandler(this.AddressBox_TextChanged);
        // 
        // LogonPassLbl
        // 
        this.LogonPassLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.LogonPassLbl.Location = new System.Drawing.Point(16, 112);
        this.LogonPassLbl.Name = "LogonPassLbl";
        this.LogonPassLbl.Size = new System.Drawing.Size(104, 16);
        this.LogonPassLbl.TabIndex = 2;
        this.LogonPassLbl.Text = "Logon Password";
        // 
        // LogonPassBox
        // 
        this.LogonPassBox.Location = new System.Drawing.Point(128, 112);
        this.LogonPassBox.MaxLength = 50;
        this.LogonPassBox.Name = "LogonPassBox";
        this.LogonPassBox.PasswordChar = '*';
        this.LogonPassBox.Size = new System.Drawing.Size(136, 20);
        this.LogonPassBox.TabIndex = 3;
        this.LogonPassBox.Text = "";
        // 
        // EnablePassLbl
        // 
        this.EnablePassLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.EnablePassLbl.Location = new System.Drawing.Point(16, 136);
        this.EnablePassLbl.Name = "EnablePassLbl";
        this.EnablePassLbl.Size = new System.Drawing.Size(112, 16);
        this.EnablePassLbl.TabIndex = 4;
        this.EnablePassLbl.Text = "Enable Password";
        // 
        // EnablePassBox
        // 
        this.EnablePassBox.Location = new System.Drawing.Point(128, 136);
        this.EnablePassBox.MaxLength = 50;
        this.EnablePassBox.Name = "EnablePassBox";
        this.EnablePassBox.PasswordChar = '*';
        this.EnablePassBox.Size = new System.Drawing.Size(136, 20);
        this.EnablePassBox.TabIndex = 4;
        this.EnablePassBox.Text = "";
        // 
        // AddHostBtn
        // 
        this.AddHostBtn.BackColor = System.Drawing.SystemColors.HotTrack;
        this.AddHostBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.AddHostBtn.Location = new System.Drawing.Point(344, 192);
        this.AddHostBtn.Name = "AddHostBtn";
        this.AddHostBtn.Size = new System.Drawing.Size(80, 24);
        this.AddHostBtn.TabIndex = 6;
        this.AddHostBtn.Text = "Save Router";
        this.AddHostBtn.Click += new System.EventHandler(this.AddHostBtn_Click);
        // 
        // logoBox
        // 
        this.logoBox.BackColor = System.Drawing.Color.Transparent;
        this.logoBox.Image = ((System.Drawing.Image)(resources.GetObject("logoBox.Image")));
        this.logoBox.Location = new System.Drawing.Point(272, 0);
        this.logoBox.Name = "logoBox";
        this.logoBox.Size = new System.Drawing.Size(168, 56);
        this.logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.logoBox.TabIndex = 7;
        this.logoBox.TabStop = false;
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.FileMnu,
        this.OptionsMnu,
        this.HelpMnu});
        // 
        // FileMnu
        // 
        this.FileMnu.Index = 0;
        this.FileMnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.NewMnu,
        this.SaveConfigMnu,
        this.ExitMnu});
        this.FileMnu.Text = "File";
        // 
        // NewMnu
        // 
        this.NewMnu.Index = 0;
        this.NewMnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.NewPrvtKeyMnu});
        this.NewMnu.Text = "New";
        // 
        // NewPrvtKeyMnu
        // 
        this.NewPrvtKeyMnu.Index = 0;
        this.NewPrvtKeyMnu.Text = "Private Key";
        this.NewPrvtKeyMnu.Click += new System.EventHandler(this.NewPrvtKeyMnu_Click);
        // 
        // SaveConfigMnu
        // 
        this.SaveConfigMnu.Index = 1;
        this.SaveConfigMnu.Text = "Save Config";
        this.SaveConfigMnu.Click += new System.EventHandler(this.SaveConfigMnu_Click);
        // 
        // ExitMnu
        // 
        this.ExitMnu.Index = 2;
        this.ExitMnu.Text = "Exit";
        this.ExitMnu.Click += new System.EventHandler(this.ExitMnu_Click);
        // 
        // OptionsMnu
        // 
        this.OptionsMnu.Index = 1;
        this.OptionsMnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.DeleteOldMnu});
        this.OptionsMnu.Text = "Options";
        // 
        // DeleteOldMnu
        // 
        this.DeleteOldMnu.Index = 0;
        this.DeleteOldMnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.DeleteNeverMnu,
        this.Delete3DaysMnu,
        this.Delete5DaysMnu,
        this.Delete1WeekMnu,
        this.Delete2WeeksMnu,
        this.Delete3WeeksMnu,
        this.Delete4WeeksMnu,
        this.DeleteCustomMnu});
        this.DeleteOldMnu.Text = "Delete Backups older...";
        // 
        // DeleteNeverMnu
        // 
        this.DeleteNeverMnu.Index = 0;
        this.DeleteNeverMnu.Text = "...never";
        this.DeleteNeverMnu.Click += new System.EventHandler(this.DeleteNeverMnu_Click);
        // 
        // Delete3DaysMnu
        // 
        this.Delete3DaysMnu.Index = 1;
        this.Delete3DaysMnu.Text = "...than 3 days";
        this.Delete3DaysMnu.Click += new System.EventHandler(this.Delete3DaysMnu_Click);
        // 
        // Delete5DaysMnu
        // 
        this.Delete5DaysMnu.Index = 2;
        this.Delete5DaysMnu.Text = "...than 5 days";
        this.Delete5DaysMnu.Click += new System.EventHandler(this.Delete5DaysMnu_Click);
        // 
        // Delete1WeekMnu
        // 
        this.Delete1WeekMnu.Index = 3;
        this.Delete1WeekMnu.Text = "...than 1 week";
        this.Delete1WeekMnu.Click += new System.EventHandler(this.Delete1WeekMnu_Click);
        // 
        // Delete2WeeksMnu
        // 
        this.Delete2WeeksMnu.Index = 4;
        this.Delete2WeeksMnu.Text = "...than 2 weeks";
        this.Delete2WeeksMnu.Click += new System.EventHandler(this.Delete2WeeksMnu_Click);
        // 
        // Delete3WeeksMnu
        // 
        this.Delete3WeeksMnu.Index = 5;
        this.Delete3WeeksMnu.Text = "...than 3 weeks";
        this.Delete3WeeksMnu.Click += new System.EventHandler(this.Delete3WeeksMnu_Click);
        // 
        // Delete4WeeksMnu
        // 
        this.Delete4WeeksMnu.Index = 6;
        this.Delete4WeeksMnu.Text = "...than 4 weeks";
        this.Delete4WeeksMnu.Click += new System.EventHandler(this.Delete4WeeksMnu_Click);
        // 
        // DeleteCustomMnu
        // 
        this.DeleteCustomMnu.Index = 7;
        this.DeleteCustomMnu.Text = "...custom";
        this.DeleteCustomMnu.Click += new System.EventHandler(this.DeleteCustomMnu_Click);
        // 
        // HelpMnu
        // 
        this.HelpMnu.Index = 2;
        this.HelpMnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.AboutSSMnu,
        this.AboutRBMnu});
        this.HelpMnu.Text = "Help";
        // 
        // AboutSSMnu
        // 
        this.AboutSSMnu.Index = 0;
        this.AboutSSMnu.Text = "About Bluestone Labs";
        this.AboutSSMnu.Click += new System.EventHandler(this.AboutSSMnu_Click);
        // 
        // AboutRBMnu
        // 
        this.AboutRBMnu.Index = 1;
        this.AboutRBMnu.Text = "About Router Backup";
        this.AboutRBMnu.Click += new System.EventHandler(this.AboutRBMnu_Click);
        // 
        // ApplicationSettingsLbl
        // 
        this.ApplicationSettingsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold
                    | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ApplicationSettingsLbl.Location = new System.Drawing.Point(0, 0);
        this.ApplicationSettingsLbl.Name = "ApplicationSettingsLbl";
        this.ApplicationSettingsLbl.Size = new System.Drawing.Size(136, 24);
        this.ApplicationSettingsLbl.TabIndex = 8;
        this.ApplicationSettingsLbl.Text = "Application Settings";
        // 
        // BackupDirLbl
        // 
        this.BackupDirLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.BackupDirLbl.Location = new System.Drawing.Point(16, 24);
        this.BackupDirLbl.Name = "BackupDirLbl";
        this.BackupDirLbl.Size = new System.Drawing.Size(112, 16);
        this.BackupDirLbl.TabIndex = 9;
        this.BackupDirLbl.Text = "Backup Directory";
        // 
        // BackupDirBox
        // 
        this.BackupDirBox.Location = new System.Drawing.Point(128, 24);
        this.BackupDirBox.Name = "BackupDirBox";
        this.BackupDirBox.Size = new System.Drawing.Size(136, 20);
        this.BackupDirBox.TabIndex = 1;
        this.BackupDirBox.Text = "<Backup Directory>";
        // 
        // RouterInfoLbl
        // 
        this.RouterInfoLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold
                    | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.RouterInfoLbl.Location = new System.Drawing.Point(0, 64);
        this.RouterInfoLbl.Name = "RouterInfoLbl";
        this.RouterInfoLbl.Size = new System.Drawing.Size(128, 24);
        this.RouterInfoLbl.TabIndex = 11;
        this.RouterInfoLbl.Text = "Router Information";
        // 
        // BackupNameLbl
        // 
        this.BackupNameLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.BackupNameLbl.Location = new System.Drawing.Point(16, 160);
        this.BackupNameLbl.Name = "BackupNameLbl";
        this.BackupNameLbl.Size = new System.Drawing.Size(96, 16);
        this.BackupNameLbl.TabIndex = 12;
        this.BackupNameLbl.Text = "Backup Name";
        // 
        // BackupNameBox
        // 
        this.BackupNameBox.Location = new System.Drawing.Point(128, 160);
        this.BackupNameBox.Name = "BackupNameBox";
        this.BackupNameBox.Size = new System.Drawing.Size(296, 20);
        this.BackupNameBox.TabIndex = 5;
        this.BackupNameBox.Text = "<Backup Name>";
        // 
        // BackupNowBtn
        // 
        this.BackupNowBtn.BackColor = System.Drawing.SystemColors.HotTrack;
        this.BackupNowBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.BackupNowBtn.Location = new System.Drawing.Point(352, 456);
        this.BackupNowBtn.Name = "BackupNowBtn";
        this.BackupNowBtn.Size = new System.Drawing.Size(80, 24);
        this.BackupNowBtn.TabIndex = 13;
        this.BackupNowBtn.Text = "Backup Now!";
        this.BackupNowBtn.Click += new System.EventHandler(this.BackupNowBtn_Click);
        // 
        // BackupPrg
        // 
        this.BackupPrg.Location = new System.Drawing.Point(8, 456);
        this.BackupPrg.Maximum = 1000;
        this.BackupPrg.Name = "BackupPrg";
        this.BackupPrg.Size = new System.Drawing.Size(336, 24);
        this.BackupPrg.Step = 2;
        this.BackupPrg.TabIndex = 14;
        // 
        // BackupProgLbl
        // 
        this.BackupProgLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.BackupProgLbl.Location = new System.Drawing.Point(8, 440);
        this.BackupProgLbl.Name = "BackupProgLbl";
        this.BackupProgLbl.Size = new System.Drawing.Size(104, 16);
        this.BackupProgLbl.TabIndex = 15;
        this.BackupProgLbl.Text = "Backup Progress:";
        // 
        // RouterCountLbl
        // 
        this.RouterCountLbl.Location = new System.Drawing.Point(112, 440);
        this.RouterCountLbl.Name = "RouterCountLbl";
        this.RouterCountLbl.Size = new System.Drawing.Size(100, 16);
        this.RouterCountLbl.TabIndex = 16;
        // 
        // RouterListTree
        // 
        this.RouterListTree.ImageIndex = -1;
        this.RouterListTree.Location = new System.Drawing.Point(16, 224);
        this.RouterListTree.Name = "RouterListTree";
        this.RouterListTree.SelectedImageIndex = -1;
        this.RouterListTree.Size = new System.Drawing.Size(408, 208);
        this.RouterListTree.TabIndex = 17;
        // 
        // CurrentRoutersLbl
        // 
        this.CurrentRoutersLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold
                    | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.CurrentRoutersLbl.Location = new System.Drawing.Point(0, 200);
        this.CurrentRoutersLbl.Name = "CurrentRoutersLbl";
        this.CurrentRoutersLbl.Size = new System.Drawing.Size(112, 24);
        this.CurrentRoutersLbl.TabIndex = 18;
        this.CurrentRoutersLbl.Text = "Current Routers";
        // 
        // GUIApp
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.BackColor = System.Drawing.SystemColors.Control;
        this.ClientSize = new System.Drawing.Size(440, 489);
        this.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.CurrentRoutersLbl,
        this.RouterListTree,
        this.RouterCountLbl,
        this.BackupProgLbl,
        this.BackupPrg,
        this.BackupNowBtn,
        this.BackupNameBox,
        this.BackupDirBox,
        this.EnablePassBox,
        this.LogonPassBox,
        this.AddressBox,
        this.BackupNameLbl,
        this.RouterInfoLbl,
        this.BackupDirLbl,
        this.ApplicationSettingsLbl,
        this.logoBox,
        this.AddHostBtn,
        this.EnablePassLbl,
        this.LogonPassLbl,
        this.AddressLbl});
        this.Menu = this.mainMenu1;
        this.Name = "GUIApp";
        this.Text = "Router Backup Administator Interface by Bluestone Labs";
        this.Closing += new System.ComponentModel.CancelEventHandler(this.GUIApp_Closing);
        this.ResumeLayout(false);
    }
}
}
