/*
 * Holds the add-in's static helpers: an in-memory log, offline backup, Outlook version lookup, the
 * local config file and contact sync. contactsUpdate starts a background thread that mirrors .msg
 * contact files from Variables.ServerPath into Variables.LocalPath. It then opens each local file
 * through Outlook and fills Variables.ContactsStore with six-field string arrays.
 * Variables.ContactsIsUpdating stays true from the start of that thread until loading ends,
 * whether or not sync or loading failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.Mail;
using System.Threading;
using Microsoft.Win32;

namespace ContactSharing4OL {
    public class Functions {
        /// <summary>
        /// Created by logShow on its first call and reused afterwards, so only one log window
        /// exists.
        /// </summary>
        static WinLog winLog = null;
        /// <summary>
        /// Keeps every log line since startup. Most methods append here directly rather than
        /// through logWriteLine, so their lines skip winLog.writeLine.
        /// </summary>
        static List<string> listLog = new List<string>();


        // For Logging
        public static void logWriteLine(String _in) {
            // Echoes the line to the window only if it has been opened, and always stores it in
            // listLog.
            if (winLog != null) {
                winLog.writeLine(_in);
            }
            listLog.Add(_in);
        }
        public static void logShow() {
            // The window is built from listLog on the first call, so it starts with all earlier
            // lines.
            if (winLog == null) {
                winLog = new WinLog(listLog);
            }
            winLog.Show();
        }
        // Functions

        public static void OffLineBackup() {
            // Unlike the online backup, every non-ost data file is listed regardless of drive. A
            // Yes closes Outlook after starting the offline backup program.
            int Local_count = 0;

            // Checked first, so a missing backup program is reported before any store is examined.
            if (!File.Exists(Path.Combine(Path.Combine(ToolBox.getProgramfilesX86, Variables.AppName), "pstbackupoffline.exe"))) {
                MessageBox.Show("Backup module not available!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string msg1= "Press YES confirm close Outlook to backup below data\n";
            String confirmstr = "";
            String show = "";
            var myStores = Globals.ThisAddIn.Application.Session.Stores;
            foreach (Microsoft.Office.Interop.Outlook.Store  PstItem in myStores) {
                if (PstItem.IsDataFileStore){
                    // Uses the same extension test as the online backup: the text after the last
                    // dot is excluded if it contains "ost".
                    string extension = PstItem.FilePath.Substring(PstItem.FilePath.LastIndexOf(".") + 1);
                    if (!extension.ToLower().Contains("ost")) {
                        Local_count++;
                        confirmstr += ("\"" + PstItem.FilePath + "\" ");
                        show += ("\"" + PstItem.FilePath + "\"" + "\n");
                    } 
                }
            }

            if (Local_count == 0) {
                MessageBox.Show("No available Outlook data supported off-line backup!"+ "\n\n" + "**only supported pst file that store in local drive" , "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            System.Windows.Forms.DialogResult MsgResult;
            MsgResult = System.Windows.Forms.MessageBox.Show(msg1 + "\n" + show, "Outlook backup", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
            if (MsgResult == System.Windows.Forms.DialogResult.Yes) {
                System.Diagnostics.Process myPro = new Process() {
                    StartInfo = {
                        FileName = Path.Combine(Path.Combine(ToolBox.getProgramfilesX86, Variables.AppName), "pstbackupoffline.exe"),
                        Arguments = confirmstr
                        }
                };
                myPro.Start();

                // Waits one second after starting the backup process before Outlook is asked to
                // quit.
                System.Threading.Thread.Sleep(1000);
                // Quit is called on a newly created Application object rather than on
                // Globals.ThisAddIn.Application.
                Microsoft.Office.Interop.Outlook.Application myOutlookApp = new Microsoft.Office.Interop.Outlook.Application();
                myOutlookApp.Quit();
            }

                
            
            
        }

        /// <summary>
        /// Takes the number before the first dot of Application.Version, so "16.0.0.5000" gives 16.
        /// Any failure is logged and the method returns 0.
        /// </summary>
        public static int getOutlookVersionV2() {
            int _Version = 0;
            String Version = String.Empty;
            try {
                Version = Globals.ThisAddIn.Application.Version;
                _Version = int.Parse(Version.Substring(0, Version.IndexOf(".")));
            } catch (Exception ex) {
                listLog.Add (ex.Message);
                listLog.Add (ex.StackTrace);
            }
            return _Version;
        }
        public static int getOutlookVersionV3() {
            // Reads Outlook's install folder from the App Paths registry entry and returns the
            // major file version of outlook.exe in that folder.
            string keyName = @"Software\Microsoft\Windows\CurrentVersion\App Paths\OUTLOOK.EXE";
            RegistryKey reg_key = Registry.LocalMachine;
            RegistryKey key1 = reg_key.OpenSubKey(keyName);
            String path = (string)key1.GetValue("Path");
            FileVersionInfo myfile = FileVersionInfo.GetVersionInfo(Path.Combine(path, "outlook.exe"));
            
            return myfile.FileMajorPart;
        }

        public static String getBuildNumber() {
            // Returns "Build number : 0.0" when ContactSharing4OL.dll is absent from the install
            // folder. Otherwise it returns the install folder's creation time formatted as
            // yyyyMMdd.
            string myCfgLoc = Path.Combine(ToolBox.getProgramfilesX86, Variables.AppName);
            string mydll = Path.Combine(myCfgLoc, "ContactSharing4OL.dll");
            DateTime BuildDateTime = new DateTime();
            string ver = "Build number : 0.0";
            if (File.Exists(mydll)) {
                BuildDateTime = File.GetCreationTime(myCfgLoc);
                ver = @"Build number : " + BuildDateTime.ToString("yyyyMMdd");
            }

            return ver;
        }
        public static void writeConfigFile() {
            string CfgFile = Path.Combine(Variables.LocalPath, Variables.CfgFileName);
            // Overwrites the whole file with a single SERVERPATH line, so any DEBUG line already
            // in the file is dropped.
            File.WriteAllText(CfgFile, "SERVERPATH=" + Variables.ServerPath);
        }

        public static void readConfigFile() {
            // Matches keys case-insensitively by substring on each line; a missing file leaves
            // Variables unchanged.
            string CfgFile = Path.Combine(Variables.LocalPath, Variables.CfgFileName);
            if (!File.Exists(CfgFile)) {
            }
            else {
                StreamReader sr = new StreamReader(CfgFile);
                string line = "";
                while ((line = sr.ReadLine()) != null) {
                    string value = string.Empty;

                    if (line.ToUpper().Contains("SERVERPATH")) {
                        // Takes only the text between the first and second '='. For example,
                        // "SERVERPATH=\\srv\share\" gives "\\srv\share\", and one trailing
                        // backslash is then cut to leave "\\srv\share". A matching line with no
                        // '=' throws IndexOutOfRangeException.
                        value = line.Split('=')[1];
                        if (value.EndsWith(@"\")) {
                            value = value.Substring(0, value.Length - 1);
                        }
                        Variables.ServerPath = value;
                    }

                    if (line.ToUpper().Contains("DEBUG")) {
                        value = line.Split('=')[1];
                        // Accepts 1, yes or true in any case. Any other value leaves Debug as it
                        // was, so this line can only turn it on.
                        if (value.Equals("1") 
                            || value.ToUpper().Equals("YES")
                            || value.ToUpper().Equals("TRUE")) {
                                Variables.Debug = true;
                        }
                    }
                }
                sr.Close();
            }
        }
        /// <summary>
        /// Runs on the thread started by contactsUpdate. Local files with no FileCompare match on
        /// the server are deleted, and server files with no local match are copied in. The finally
        /// block always loads the local files into memory, even after the early return or an error.
        /// </summary>
        private static void syncFolder() {
            try
            {
                string srcPath = Variables.ServerPath;
                string desPath = Variables.LocalPath;

                if (!Directory.Exists(srcPath)) {
                    listLog.Add("Server Folder not exist : " + srcPath);
                    return;
                }

                DirectoryInfo server = new DirectoryInfo(srcPath);
                DirectoryInfo local = new DirectoryInfo(desPath);

                IEnumerable<FileInfo> serverFiles = null;
                IEnumerable<FileInfo> localFiles = null;

                FileCompare myFC = new FileCompare();

                // Only the top level of each folder is compared, using the Variables.allMsgs
                // pattern.
                serverFiles = server.GetFiles(Variables.allMsgs, SearchOption.TopDirectoryOnly);
                localFiles = local.GetFiles(Variables.allMsgs, SearchOption.TopDirectoryOnly);

                // Removal outdated files;
                List<string> contactToDel = new List<string>();
                // Except keeps the local files that have no equal in serverFiles under
                // FileCompare's rules.
                IEnumerable<FileInfo> listOutDated = (from file2 in localFiles select file2).Except(serverFiles, myFC);

                foreach (var file in listOutDated) {
                    contactToDel.Add(file.FullName);
                }

                if (contactToDel.Count > 0) {
                    foreach (var sourceFP in contactToDel) {
                        File.Delete(sourceFP);
                        listLog.Add("Removing outdate contact : " + sourceFP);
                    }

                }

                List<string> contactToCopy = new List<string>();

                IEnumerable<FileInfo> listNotOnLocal = (from file2 in serverFiles select file2).Except(localFiles, myFC);

                foreach (var file in listNotOnLocal) {
                    contactToCopy.Add(file.Name);
                }

                if (contactToCopy.Count > 0) {
                    foreach (var sourceFP in contactToCopy) {
                        string sf = Path.Combine(srcPath, sourceFP);
                        string df = Path.Combine(desPath, sourceFP);

                        // Overwrite is allowed, so a local file that FileCompare treats as
                        // different from its server copy is replaced.
                        File.Copy(sf, df, true);
                        listLog.Add("Copying update contact : " + sourceFP);
                    }
                }

                // Cleared only after a full sync. An exception sets the offline suffix instead,
                // and the missing-folder return leaves the value unchanged.
                Variables.ConnectionStatus = "";
                if (contactToCopy.Count == 0 && contactToDel.Count == 0 )
                    listLog.Add("User current data UP-TO-DATE");
            } catch (Exception ex) {
                listLog.Add(ex.Message);
                listLog.Add(ex.StackTrace);
                Variables.ConnectionStatus = " - OFFLINE";
            } finally {
                uploadContactsInMem();
            }
        }

        /// <summary>
        /// Replaces ContactsStore with a fresh list before filling it, so readers during loading
        /// see a partial list. Each entry holds, in order, FileAs, job title, "business / mobile"
        /// phones, department, company and lowercase email.
        /// </summary>
        private static void uploadContactsInMem() {
            string desPath =Variables.LocalPath;
            try {
                string[] AllContacts = Directory.GetFiles(desPath, Variables.allMsgs);
                Variables.ContactsStore = new List<string[]>();
                for (int i = 0; i < AllContacts.Length; i++) {
                    Microsoft.Office.Interop.Outlook.ContactItem _c = Globals.ThisAddIn.Application.Session.OpenSharedItem(AllContacts[i]);
                    string[] myContact = new string[6];
                    string nName = _c.FileAs.Trim();

                    // Commas and semicolons are removed, so "Lee, Ann" becomes "Lee Ann".
                    myContact[0] = nName.Replace(",", string.Empty).Replace(";", string.Empty);
                    string telNo = _c.BusinessTelephoneNumber + " / " + _c.MobileTelephoneNumber;
                    myContact[1] = _c.JobTitle;
                    myContact[2] = telNo;
                    myContact[3] = _c.Department;
                    myContact[4] = _c.CompanyName;
                    myContact[5] = _c.Email1Address.ToLower();
                    Variables.ContactsStore.Add(myContact);
                    // Each opened item is discarded and its COM references released before the
                    // next file is opened.
                    _c.Close(Outlook.OlInspectorClose.olDiscard);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_c))
                        do { } while (System.Runtime.InteropServices.Marshal.ReleaseComObject(_c) > 0);
                    _c = null;
                }
            }
            catch (Exception) {
                // do nothing
            }
            finally {
                // Reached on success or after an exception that stops loading partway.
                // ContactsIsUpdating is cleared either way, and the entries loaded so far remain.
                Variables.ContactsIsUpdating = false;
                listLog.Add("Finished contacts loading");
            }
        }

        public static void contactsUpdate() {
            // The flag is set before the thread starts, so callers see the update as running as
            // soon as this returns.
            Variables.ContactsIsUpdating = true;
            Thread myTH = new Thread(syncFolder);
            myTH.Start();
        }

        public static bool emailValidation(string _in) {
            // Validates by parsing with MailAddress. Only FormatException maps to false, so null
            // throws ArgumentNullException to the caller.
            bool validate = false;
            try { MailAddress addr = new MailAddress(_in); validate = true; } catch (FormatException) { validate = false; }
            return validate;
        }

        public static void saveContactToServerPath(Microsoft.Office.Interop.Outlook.ContactItem _olc) {
            string filename = Path.Combine(Variables.ServerPath, _olc.Email1Address + ".msg");
            listLog.Add("debug line : " + filename);
            
            _olc.SaveAs(filename, Outlook.OlSaveAsType.olMSGUnicode);
        }

        public static void clearLocalData() {
            // Deletes matching files in LocalPath and all its subfolders, a wider set than the
            // top-level folder that sync touches.
            DirectoryInfo fi1 = new DirectoryInfo(Variables.LocalPath);
            FileInfo[] Files = fi1.GetFiles(Variables.allMsgs, SearchOption.AllDirectories);
            foreach (FileInfo FI in Files) {
                System.IO.File.Delete(FI.FullName);
            }
        }
    }
}
