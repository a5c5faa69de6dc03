/*
 * Lets the user edit the server folder path and the debug flag held in Variables. On load, values
 * come from the config file through BinarySerializerWrapper; if the file is absent, one is written
 * from the current Variables and read back first. Edits are checked and copied into Variables as
 * they happen, and Save writes Variables to the config file before closing.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ContactSharing4OL {
    public partial class CfgUpdateFrm : Form {
        public CfgUpdateFrm() {
            InitializeComponent();
        }
        /// <summary>
        /// Data loader event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">event</param>

        private void CfgUpdateFrm_Load(object sender, EventArgs e) {

            BinarySerializerWrapper myBsw = new BinarySerializerWrapper();

            if (File.Exists(Variables.CfgFileName)) {
                txtServer.Text = myBsw.DeserializeFromFile(Variables.CfgFileName).myServerPath;
                // The file is deserialized a second time here; the stored boolean shows as 1 for
                // true and 0 for false.
                num_debug.Value =  myBsw.DeserializeFromFile(Variables.CfgFileName).myDebug ? 1 : 0;
            }
            else {
                // create cfg file
                Functions.writeConfigFile();
                // load value
                Functions.readConfigFile();
                // load text box
                txtServer.Text = Variables.ServerPath;
                num_debug.Value = Variables.Debug ? 1 : 0;
            }
        }

        private void txtServer_Leave(object sender, EventArgs e) {
            // An unwritable path reverts the box to the last accepted ServerPath, so Variables
            // only ever takes paths that passed this check.
            if (!ToolBox.directoryWriteAble(txtServer.Text)) {
                MessageBox.Show("You did not permission to save data to server location", "Name update", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                txtServer.Text = Variables.ServerPath;
            }
            else {
                Variables.ServerPath = txtServer.Text;
            }
        }

        private void btnSave_Click(object sender, EventArgs e) {
            // Runs the check first, so text typed without leaving the box is checked and copied
            // into Variables before writing.
            txtServer_Leave(sender, e);
            Functions.writeConfigFile();
            this.Close();
        }

        private void btnBrowserServer_Click(object sender, EventArgs e) {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) {
                txtServer.Text = folderBrowserDialog1.SelectedPath;
                // Setting Text in code does not raise Leave, so the chosen folder is checked here.
                txtServer_Leave(sender, e);
            }
        }

        private void num_debug_ValueChanged(object sender, EventArgs e) {
            // Any nonzero value, not only 1, turns debug on.
            if (num_debug.Value == 0) {
                Variables.Debug = false;
            }
            else {
                Variables.Debug = true;
            }
        }

    }
}
