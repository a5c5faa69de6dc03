/*
 * Shows the add-in's name and build number, and offers a button that opens the log window, visible
 * only in debug mode.
 */
using System;
using System.Windows.Forms;

namespace ContactSharing4OL {
    public partial class AboutForm : Form {
        public AboutForm() {
            InitializeComponent();
            lblAbout.Text = Variables.AppName + "\n\n" + Functions.getBuildNumber();
            btnLog.Visible = Variables.Debug;
        }

        private void btnLog_Click(object sender, EventArgs e) {
            Functions.logShow();
        }
    }
}
