/*
 * Supplies Outlook's custom ribbon XML and handles its button callbacks. GetCustomUI picks an
 * embedded XML resource by ribbon ID. The click handlers act on the Explorer or Inspector that
 * Office passes in control.Context: they add recipients chosen in GroupContactFrom to a mail, copy
 * selected contacts into the shared server folder, start backup executables, or open the config
 * and about dialogs. The image callbacks return bitmaps from project resources. Settings come from
 * Variables, and file checks come from ToolBox, including the server-path write check that gates
 * saving to the global folder.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using System.Drawing;
using ContactSharing4OL.Properties;

namespace ContactSharing4OL {
    /// <summary>
    /// Office reaches IRibbonExtensibility and every callback through COM, so the class must be
    /// COM-visible for GetCustomUI and the click handlers to be found.
    /// </summary>
    [ComVisible(true)]
    public class CSRibbon : Microsoft.Office.Core.IRibbonExtensibility {
        /// <summary>
        /// Set by Ribbon_Load from the IRibbonUI that Office hands over when the ribbon loads.
        /// </summary>
        private Microsoft.Office.Core.IRibbonUI ribbon;

        #region callbacks method

        /// <summary>
        /// Handles the button in both an Explorer and an Inspector. In an Explorer on Outlook 15 or
        /// later, the first selected item is treated as the mail being answered inline. In an
        /// Inspector, the item being composed is used. In both cases the picker dialog runs
        /// modally, and every address it returns is added with the single recipient type it
        /// reports.
        /// </summary>
        public void GlobalContactInLineResponseRibbonBtn_Click(Microsoft.Office.Core.IRibbonControl control) {

            // Variables.olVersion must be 15 or more for this branch, so Explorers on older
            // versions are skipped.
            if (control.Context is Microsoft.Office.Interop.Outlook.Explorer && Variables.olVersion >= 15) {
                Microsoft.Office.Interop.Outlook.Explorer _Explorer = control.Context as Microsoft.Office.Interop.Outlook.Explorer;
                Microsoft.Office.Interop.Outlook.Selection _Selection = _Explorer.Selection;

                try {
                    // Outlook collections are 1-based, so index 1 is the first selected item; with
                    // nothing selected the dialog is not shown.
                    if (_Selection.Count > 0) {
                        // Assigning to MailItem throws for a non-mail selection; that exception,
                        // like any from the dialog or the recipients, goes to the empty catch and
                        // nothing is added.
                        Microsoft.Office.Interop.Outlook.MailItem _MailItem = _Selection[1];
                        GroupContactFrom frmGlobal = new GroupContactFrom();

                        // ShowDialog blocks until the form closes, so getRecipients and
                        // getRecipientType are read only after the user finishes.
                        frmGlobal.ShowDialog();
                        if (frmGlobal.getRecipients.Count > 0) {
                            foreach (string myRecipientEmail in frmGlobal.getRecipients) {
                                Microsoft.Office.Interop.Outlook.Recipient myRecipient = _MailItem.Recipients.Add(myRecipientEmail);
                                myRecipient.Type = (int)frmGlobal.getRecipientType;
                            }
                            // ResolveAll runs once, after all adds, so every new address is
                            // checked in a single pass.
                            _MailItem.Recipients.ResolveAll();
                        }
                    }
                } catch (Exception) { }
            }

            // This branch has no try block, so a failed cast of CurrentItem to MailItem or a
            // failed Add propagates to Office.
            if (control.Context is Microsoft.Office.Interop.Outlook.Inspector) {
                Microsoft.Office.Interop.Outlook.Inspector newMailInspector = (Microsoft.Office.Interop.Outlook.Inspector)control.Context;
                Microsoft.Office.Interop.Outlook.MailItem newMailItem = (Microsoft.Office.Interop.Outlook.MailItem)newMailInspector.CurrentItem;
                GroupContactFrom frmGlobal = new GroupContactFrom();
                frmGlobal.ShowDialog();
                if (frmGlobal.getRecipients.Count > 0) {
                    foreach (string myRecipientEmail in frmGlobal.getRecipients) {
                        Microsoft.Office.Interop.Outlook.Recipient myRecipient = newMailItem.Recipients.Add(myRecipientEmail);
                        myRecipient.Type = (int)frmGlobal.getRecipientType;
                    }
                    newMailItem.Recipients.ResolveAll();
                }
            }
        }

        /// <summary>
        /// Runs the same recipient flow as the Inspector branch of the inline handler, for the
        /// compose-window button only.
        /// </summary>
        public void GlobalContactInspectorRibbonBtn_Click(Microsoft.Office.Core.IRibbonControl control) {
            if (control.Context is Microsoft.Office.Interop.Outlook.Inspector) {
                Microsoft.Office.Interop.Outlook.Inspector newMailInspector = (Microsoft.Office.Interop.Outlook.Inspector)control.Context;
                Microsoft.Office.Interop.Outlook.MailItem newMailItem = (Microsoft.Office.Interop.Outlook.MailItem)newMailInspector.CurrentItem;
                GroupContactFrom frmGlobal = new GroupContactFrom();
                frmGlobal.ShowDialog();
                if (frmGlobal.getRecipients.Count > 0) {
                    foreach (string myRecipientEmail in frmGlobal.getRecipients) {
                        Microsoft.Office.Interop.Outlook.Recipient myRecipient = newMailItem.Recipients.Add(myRecipientEmail);
                        myRecipient.Type = (int)frmGlobal.getRecipientType;
                    }
                    newMailItem.Recipients.ResolveAll();
                }
            }
        }

        /// <summary>
        /// Collects data-file stores whose extension does not contain "ost" and splits them into
        /// local and non-local paths with ToolBox.isLocalDrive. After a Yes, it starts an external
        /// backup program with the local paths as arguments; non-local paths are listed in the
        /// prompt as ignored.
        /// </summary>
        public void OnLineBackupBtn_Click(Microsoft.Office.Core.IRibbonControl control) {
            string Procname= "pstbackupx86_64.exe";
            string Procname32 = "pstbackupx86_32.exe";
            int local_count = 0;
            int remote_count =0;
            String confirmstr = "";
            string show = "";
            String IgnoreStr = "\n\nOn-Line backup support localdrive only, below items will be ignored\n\n";

            var myStores = Globals.ThisAddIn.Application.Session.Stores;
            foreach (Microsoft.Office.Interop.Outlook.Store PstItem in myStores) {
                if (PstItem.IsDataFileStore) {
                    // Takes the text after the last dot, so "D:\Mail\archive.pst" gives "pst".
                    // Because the test is Contains rather than equality, an extension such as
                    // "post" is also left out.
                    string extension = PstItem.FilePath.Substring(PstItem.FilePath.LastIndexOf(".") + 1);
                    if (!extension.ToLower().Contains("ost")) {
                        if (ToolBox.isLocalDrive(PstItem.FilePath)) {
                            local_count++;
                            // confirmstr becomes the command line, each path quoted and separated
                            // by a space, e.g. "C:\a.pst" "D:\b.pst"; show holds the same list one
                            // per line for the prompt.
                            confirmstr += ("\"" + PstItem.FilePath + "\" ");
                            show += ("\"" + PstItem.FilePath + "\"" + "\n");
                        }
                        else {
                            remote_count++;
                            IgnoreStr += ("\"" + PstItem.FilePath + "\" ");
                        }
                    }
                }
            }

            // With no local store there is nothing to pass, so the user is warned and no process
            // starts, even if remote stores were found.
            if (local_count == 0) {
                System.Windows.Forms.MessageBox.Show("No available Outlook data supported on-line backup!" + "\n\n" + "**only supported pst file that store in local drive", "WARNING", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            if (remote_count > 0) {
                show += IgnoreStr;
            }

            System.Windows.Forms.DialogResult MsgResult;
            // Only Yes starts the backup; No and Cancel both leave without any action.
            MsgResult = System.Windows.Forms.MessageBox.Show("Press YES to start backup below Outlook data" + "\n\n" + show, "Outlook backup", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
            if (MsgResult == System.Windows.Forms.DialogResult.Yes) {


                System.Diagnostics.Process myPro = new System.Diagnostics.Process();
                // The 32-bit executable is the default; both names resolve inside the AppName
                // folder under the path ToolBox.getProgramfilesX86 returns.
                myPro.StartInfo.FileName = System.IO.Path.Combine(System.IO.Path.Combine(ToolBox.getProgramfilesX86, Variables.AppName), Procname32);

                // Switches to the 64-bit executable only when both the Windows version check and
                // the 64-bit OS check pass.
                if (ToolBox.isWin7orHigher() && Environment.Is64BitOperatingSystem) {
                    myPro.StartInfo.FileName = System.IO.Path.Combine(System.IO.Path.Combine(ToolBox.getProgramfilesX86, Variables.AppName), Procname);
                }
                myPro.StartInfo.Arguments = confirmstr;
                myPro.Start();
            } 
        }

        public void OffLineBackupBtn_Click(Microsoft.Office.Core.IRibbonControl control) {
            // Offline backup is handled by Functions.OffLineBackup, which also closes Outlook
            // after a confirmation.
            Functions.OffLineBackup();
        }
        public void CfgBtn_Click(Microsoft.Office.Core.IRibbonControl control) {
            CfgUpdateFrm myCfgUpdate = new CfgUpdateFrm();
            myCfgUpdate.ShowDialog();
        }
        /// <summary>
        /// Saves each selected contact to the server folder as a .msg file through
        /// Functions.saveContactToServerPath. It first checks that the folder can be written and
        /// asks the user to confirm.
        /// </summary>
        public void SaveAsGlobalBtn_Click(Microsoft.Office.Core.IRibbonControl control) {
            if (!ToolBox.directoryWriteAble(Variables.ServerPath)) {
                System.Windows.Forms.MessageBox.Show("You did not have Global Contacts update permission", "Global update ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            Microsoft.Office.Interop.Outlook.Selection mySelets = Globals.ThisAddIn.Application.ActiveExplorer().Selection;

            if (mySelets.Count > 0) {

                System.Windows.Forms.DialogResult MsgResult;
                MsgResult = System.Windows.Forms.MessageBox.Show("Press Yes to confirm save selected items to Global contacts", "Confirmation", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (MsgResult == System.Windows.Forms.DialogResult.Yes) {
                    int counter = 0;
                    // Loops from 1 to Count because the Selection collection is 1-based.
                    for (int i = 1; i <= mySelets.Count; i++) {
                        Microsoft.Office.Interop.Outlook.ContactItem _olc = null;
                        try {
                            // Assigning a non-contact item to ContactItem throws, which jumps to
                            // the warning below and ends the whole loop. Contacts saved before
                            // that point stay on the server, and no success count is shown.
                            _olc = mySelets[i];
                            if (_olc != null) {
                                // Contacts whose address is one character or shorter are skipped
                                // and not counted. A null address throws and is reported as if the
                                // item were not a contact.
                                if (_olc.Email1Address.Length > 1) {
                                    Functions.saveContactToServerPath(_olc);
                                    counter++;
                                }
                            }
                        } catch (Exception) {
                            System.Windows.Forms.MessageBox.Show("You selected item not a Outlook Contact", "WARNING", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        } finally {
                            // Runs even on the early return. ReleaseComObject returns the
                            // remaining reference count, so the loop repeats until it reaches zero
                            // and the item's wrapper is fully released before the next item is
                            // taken.
                            while (_olc != null && System.Runtime.InteropServices.Marshal.IsComObject(_olc) && System.Runtime.InteropServices.Marshal.ReleaseComObject(_olc) > 0) { }
                            _olc = null;
                        }
                    }
                    // counter includes only contacts actually saved, so "Updated 2" for three
                    // selected items means one had no usable address.
                    System.Windows.Forms.MessageBox.Show("Updated " + counter + " contacts to Global", "Updates success", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            else {
                System.Windows.Forms.MessageBox.Show("Please select contact item again", "Save as Global", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
        }
        public void HelpBtn_Click(Microsoft.Office.Core.IRibbonControl control) {
            AboutForm helpfrm = new AboutForm();
            helpfrm.ShowDialog();
        }

        /// <summary>
        /// Returns the same writability check that SaveAsGlobalBtn_Click uses, evaluated again on
        /// each call.
        /// </summary>
        public bool ServerWriteable(Microsoft.Office.Core.IRibbonControl control) {
            return ToolBox.directoryWriteAble(Variables.ServerPath);

        }
        public Bitmap GetCustomImage(Microsoft.Office.Core.IRibbonControl control) {
            return Resources.ContactSharing;
        }

        public Bitmap GetGlobalImg(Microsoft.Office.Core.IRibbonControl control) {
            return Resources.ContactSharing;
        }

        public Bitmap GetOptionImg(Microsoft.Office.Core.IRibbonControl control) {
            return Resources.Option;
        }
        public Bitmap GetBackupOnLineImg(Microsoft.Office.Core.IRibbonControl control) {
            return Resources.BackupOnLine;
        }

        public Bitmap GetBackupOffLineImg(Microsoft.Office.Core.IRibbonControl control) {
            return Resources.BackupOffLine;
        }

        public Bitmap GetBackupImg(Microsoft.Office.Core.IRibbonControl control) {
            return Resources.Backup;
        }

        public Bitmap GetHelpImg(Microsoft.Office.Core.IRibbonControl control) {
            return Resources.Help;
        }



        #endregion

        #region Helpers
        /// <summary>
        /// Office calls this per ribbon ID. Explorer windows and mail compose windows each get
        /// their own embedded XML, and null for any other ID leaves that window without a custom
        /// ribbon.
        /// </summary>
        public string GetCustomUI(string ribbonID) {
            switch (ribbonID) {
                case "Microsoft.Outlook.Explorer":
                    return GetResourceText("ContactSharing4OL.ActiveExplorerRibbon.xml");

                case "Microsoft.Outlook.Mail.Compose":
                    return GetResourceText("ContactSharing4OL.MailComposeInspectorRibbon.xml");
            }

            return null;
        }

        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI) {
            this.ribbon = ribbonUI;
        }

        /// <summary>
        /// Finds the manifest resource whose name matches case-insensitively and returns its full
        /// text, or null when no name matches.
        /// </summary>
        private static string GetResourceText(string resourceName) {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i) {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0) {
                    // The using block disposes the reader and its stream after ReadToEnd.
                    using (System.IO.StreamReader resourceReader = new System.IO.StreamReader(asm.GetManifestResourceStream(resourceNames[i]))) {
                        if (resourceReader != null) {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
