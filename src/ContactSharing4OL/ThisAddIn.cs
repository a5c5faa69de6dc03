/*
 * Runs as an Outlook add-in and adds backup, config, help and contact-sharing commands to Outlook.
 * On startup it ensures the local folder exists, reads the config and updates contacts. For
 * Outlook versions below 14 it builds a toolbar and an item context-menu entry. For versions 12
 * and up CreateRibbonExtensibilityObject supplies a ribbon, so versions 12 and 13 get both.
 * On-line backup passes the local non-ost data files to an external backup program, and "Save as
 * Global" saves the selected contacts that have an e-mail address to the server path. The
 * generated region below hooks ThisAddIn_Startup to Startup and sets Globals.ThisAddIn, which the
 * handlers use to reach Outlook.
 */
using System;
using System.Diagnostics;
using System.Xml.XPath;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;

namespace ContactSharing4OL
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        /// <summary>
        /// Runs once when Startup fires, which InternalStartup wires up. CreateDirectory does
        /// nothing if the folder already exists, so this step is harmless on later starts.
        /// </summary>
        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            Directory.CreateDirectory(Variables.LocalPath);
            Functions.readConfigFile();
            Functions.contactsUpdate();

            if (Variables.olVersion < 14) // Outlook 2003 has no ribbon, 2007 none in its explorer
            {
                // The arguments are name, top docking, not a menu bar, and temporary, so Outlook
                // does not keep the bar after it closes and it is rebuilt on each startup.
                CommandBar toolBar = Application.ActiveExplorer().CommandBars.Add(Variables.AppName, MsoBarPosition.msoBarTop, false, true);
                addButton(toolBar, "On-Line backup", OnLineBackupBtn_Click);
                addButton(toolBar, "Off-Line backup", OffLineBackupBtn_Click);
                addButton(toolBar, "Config", updateCfgBtn_Click);
                addButton(toolBar, "Help", helpBtn_Click);
                toolBar.Visible = true;
                // Adds the "Save as Global" button each time an item context menu opens. The
                // selection argument is not used, because the click handler reads
                // ActiveExplorer().Selection itself.
                Application.ItemContextMenuDisplay += (CommandBar menu, Selection sel) => addButton(menu, "Save as Global", _contextSaveAsGlobalMenuBtn_Click);
            }
        }

        /// <summary>
        /// Appends a temporary button at the end of the bar; the Type.Missing values leave the id,
        /// parameter and position at their defaults. The caller's handler is then attached to its
        /// Click event.
        /// </summary>
        private static void addButton(CommandBar bar, String caption, _CommandBarButtonEvents_ClickEventHandler onClick)
        {
            CommandBarButton btn = (CommandBarButton)bar.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
            btn.Caption = caption;
            btn.Click += onClick;
        }

        /// <summary>
        /// Gathers data-file stores into two lists: a space-separated list of quoted paths that
        /// becomes the backup program's command line, and a newline list shown in the prompt.
        /// Stores on non-local drives are counted in ovcnt and named in the warning text instead.
        /// </summary>
        private void OnLineBackupBtn_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancel)
        {
            String _pstLx8664 = "pstbackupx86_64.exe";
            String _pstLx86 = "pstbackupx86_32.exe";

            int cnt = 0;
            int ovcnt = 0;
            String outLookDataFiles = "";
            String outLookDataFilesLocal = "";
            String _warningMsg = "\n\nOn-Line backup support localdrive only, below items will be ignored\n\n";

            Stores stores = Globals.ThisAddIn.Application.Session.Stores;
            foreach (Store store in stores)
            {
                if (store.IsDataFileStore)
                {
                    // Takes the text after the last dot, so "C:\mail\archive.pst" gives "pst". A
                    // path with no dot gives index -1 + 1 = 0, so the whole path is tested.
                    String _extName = store.FilePath.Substring(store.FilePath.LastIndexOf(".") + 1);
                    // The lower-cased extension is tested with Contains, so any extension holding
                    // "ost" in any case is skipped.
                    if (!_extName.ToLower().Contains("ost"))
                    {
                        if (ToolBox.isLocalDrive(store.FilePath))
                        {
                            cnt++;
                            // Two local files give the arguments "\"C:\a.pst\" \"D:\b.pst\" " with
                            // a trailing space. Quoting keeps paths with spaces as single
                            // arguments.
                            outLookDataFiles += "\"" + store.FilePath + "\" ";
                            outLookDataFilesLocal += "\"" + store.FilePath + "\"\n";
                        }
                        else
                        {
                            ovcnt++;
                            _warningMsg += "\"" + store.FilePath + "\" ";
                        }
                    }
                }
            } //-end for-each

            // Only local files count here, so a profile whose only pst files are on other drives
            // also ends up at this warning.
            if (cnt == 0)
            {
                MessageBox.Show("No available Outlook data supported on-line backup!\n\n**only supported pst file that store in local drive", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The skipped-file header is added only when at least one file was left out, so the
            // prompt does not show an empty warning.
            if (ovcnt > 0)
            {
                outLookDataFilesLocal += _warningMsg;
            }
            DialogResult result;
            result = MessageBox.Show("Press YES to start backup below Outlook data\n\n" +
                outLookDataFilesLocal, "Outlook backup", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);

            // Only Yes starts the backup; No and Cancel both leave without doing anything.
            if (result == DialogResult.Yes)
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                // The backup executables are looked up in a folder named after Variables.AppName
                // under the path from ToolBox.getProgramfilesX86.
                String progPath = Path.Combine(ToolBox.getProgramfilesX86, Variables.AppName);
                // The 64-bit program is used only when both tests pass; every other case runs the
                // 32-bit one.
                if (ToolBox.isWin7orHigher() && Environment.Is64BitOperatingSystem)
                    p.StartInfo.FileName = Path.Combine(progPath, _pstLx8664);
                else
                    p.StartInfo.FileName = Path.Combine(progPath, _pstLx86);
                p.StartInfo.Arguments = outLookDataFiles;
                // Start does not wait for the program, so the handler returns while the backup is
                // still running.
                p.Start();

            }
        }
        private void OffLineBackupBtn_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancel)
        {
            Functions.OffLineBackup();
        }
        /// <summary>
        /// ShowDialog is modal, so Outlook's UI waits until the config form is closed.
        /// </summary>
        private void updateCfgBtn_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancel)
        {
            CfgUpdateFrm _updateCfg = new CfgUpdateFrm();
            _updateCfg.ShowDialog();

        }
        private void helpBtn_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancel)
        {
            AboutForm _about = new AboutForm();
            _about.ShowDialog();
        }

        /// <summary>
        /// Called by the VSTO runtime while the add-in loads. Returning null means no ribbon is
        /// added.
        /// </summary>
        protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            if (Variables.olVersion < 12) return null; // versions before Outlook 2007 do not support the ribbon
            return new CSRibbon();
        }

        //-menu: right click and select "Contacts" -> "Save as Global" to save 1-n contact(s) to 'Global Contacts'
        private void _contextSaveAsGlobalMenuBtn_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // Write access to the server path is checked before the selection is read, so a user
            // without access gets no confirmation prompt.
            if (!ToolBox.directoryWriteAble(Variables.ServerPath))
            {
                MessageBox.Show("You did not have Global Contacts update permission", "Global update ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                return;
            }

            Selection sel = Globals.ThisAddIn.Application.ActiveExplorer().Selection;
            if (sel.Count > 0)
            {
                DialogResult result = MessageBox.Show("Press Yes to confirm save selected items to Global contacts", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    Int32 _successCnt = 0;
                    // Outlook's Selection collection is indexed from 1, so the loop runs from 1 to
                    // Count inclusive.
                    for (int i = 1; i <= sel.Count; i++)
                    {
                        ContactItem olContact = null;
                        try
                        {
                            // An item that is not a contact makes this cast throw. The catch below
                            // then warns once for that item and the loop goes on with the next
                            // one.
                            olContact = (ContactItem)sel[i];
                            if (olContact != null)
                            {
                                // Only addresses longer than one character are saved and counted.
                                // Contacts with an empty address are skipped without any message.
                                if (olContact.Email1Address.Length > 1)
                                {
                                    Functions.saveContactToServerPath(olContact);
                                    _successCnt++;
                                }
                            } //-end if-check
                        }
                        catch (System.Exception)
                        {
                            MessageBox.Show("You selected item not a Outlook Contact", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        finally
                        {
                            // ReleaseComObject returns the remaining reference count, so looping
                            // until it reaches 0 fully releases this item's COM wrapper. The
                            // finally block runs whether the save succeeded or threw.
                            if (olContact != null && System.Runtime.InteropServices.Marshal.IsComObject(olContact))
                            {
                                while (System.Runtime.InteropServices.Marshal.ReleaseComObject(olContact) > 0)
                                {; }
                            }
                            olContact = null;
                        }
                    } //-end for-each

                    // The count covers only contacts that saveContactToServerPath handled without
                    // throwing; skipped and failed items are left out.
                    MessageBox.Show("Updated " + _successCnt + " contacts to Global",
                        "Updates success",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("Please select contact item again",
                    "Save as Global",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        } //-_contextSaveAsGlobalMenuBtn_Click()
        //-end of menu for save as global

        #region VSTO generated code

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            // Note: Outlook no longer raises this event. If you have code that 
            //    must run when Outlook shuts down, see http://go.microsoft.com/fwlink/?LinkId=506785
        }

       
        #region OutlookAddInBase

        /// <summary>
        /// InternalStartup() from OfficeCodeBehind
        /// </summary>
        private void InternalStartup()
        {
            // FinishInitialization calls this before OnStartup, so the handler is attached before
            // Startup is raised.
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion

        #region VSTO host adapter Methods...

        /// <summary>
        /// Initializes the internal state of the Outlook add-in.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void Initialize()
        {
            // Globals.ThisAddIn is set here, after Application is fetched, so that code such as
            // OnLineBackupBtn_Click can reach Globals.ThisAddIn.Application. InitializeControls
            // creates the CustomTaskPanes collection that BeginInitialization, EndInitialization
            // and OnShutdown use.
            base.Initialize();
            this.Application = this.GetHostItem<global::Microsoft.Office.Interop.Outlook.Application>(typeof(global::Microsoft.Office.Interop.Outlook.Application), "Application");
            global::ContactSharing4OL.Globals.ThisAddIn = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }

        /// <summary>
        /// Occurs before the Outlook add-in is finished initializing.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FinishInitialization()
        {
            // Hooks the handlers first and then raises startup, which runs ThisAddIn_Startup.
            this.InternalStartup();
            this.OnStartup();
        }

        /// <summary>
        /// Binds data to the host items.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDataBindings()
        {
            // BeginInit and EndInit bracket BindToData, which is empty in this class.
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCachedData()
        {
            // With no data host there is nothing to fill. With a host, cached data is copied into
            // this add-in only when the host reports its cache as initialized.
            if ((this.DataHost == null))
            {
                return;
            }
            if (this.DataHost.IsCacheInitialized)
            {
                this.DataHost.FillCachedData(this);
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeData()
        {
        }

        /// <summary>
        /// Binds data to the host items.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void BindToData()
        {
        }

        /// <summary>
        /// Signals the Visual Studio host adapter to execute its custom caching logic on the named member.
        /// </summary>
        /// <param name="memberName">
        /// The named member of the VSTO class that will have its cached data filled.
        /// </param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void StartCaching(string MemberName)
        {
            // Passes this add-in and the member name to the data host.
            this.DataHost.StartCaching(this, MemberName);
        }

        /// <summary>
        /// Signals the Visual Studio host adapter that the named member no longer needs to cache data.
        /// </summary>
        /// <param name="memberName">
        /// The named member of the VSTO class that will not cache data.
        /// </param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void StopCaching(string MemberName)
        {
            // Passes this add-in and the member name to the data host.
            this.DataHost.StopCaching(this, MemberName);
        }

        /// <summary>
        /// Determines whether data is cached for the given named member.
        /// </summary>
        /// <param name="memberName">
        /// The named member that is queried for cached data.
        /// </param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool IsCached(string MemberName)
        {
            // The answer comes from the data host for this add-in and member.
            return this.DataHost.IsCached(this, MemberName);
        }

        /// <summary>
        /// Occurs before hosted controls are loaded into the Outlook add-in.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void BeginInitialization()
        {
            // Begins initialization on the add-in, then on the task panes. EndInitialization ends
            // them in the reverse order.
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void EndInitialization()
        {
            // Panes are ended before the add-in, mirroring BeginInitialization.
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeControls()
        {
            // Creates the task pane collection through Globals.Factory with this add-in as its
            // owner.
            this.CustomTaskPanes = ((Microsoft.Office.Tools.Factory)(global::ContactSharing4OL.Globals.Factory)).CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeComponents()
        {
        }

        /// <summary>
        /// Determines whether the named member requires the Visual Studio host adapter to fill cached data.
        /// </summary>
        /// <param name="memberName">
        /// The named member of the VSTO class that is queried for cached data.
        /// </param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool NeedsFill(string MemberName)
        {
            // The data host decides whether this member needs filling.
            return this.DataHost.NeedsFill(this, MemberName);
        }

        /// <summary>
        /// Occurs when the Outlook add-in is being closed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void OnShutdown()
        {
            // The task panes are disposed before the base shutdown runs.
            this.CustomTaskPanes.Dispose();
            base.OnShutdown();
        }
        
        #endregion

        #endregion
    }
}
