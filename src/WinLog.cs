/*
 * Lists log lines in a window: it starts with the lines it is given and takes more through
 * writeLine.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ContactSharing4OL {
    public partial class WinLog : Form {
        public WinLog(List<string> lines) {
            InitializeComponent();
            lbLog.Items.AddRange(lines.ToArray());
        }

        public void writeLine(string line) {
            lbLog.Items.Add(line);
        }

        // Closing only hides the log, so that it can be shown again.
        private void WinLog_FormClosing(object sender, FormClosingEventArgs e) {
            // A close for any other reason, such as Windows shutting down or the application
            // exiting, is left to proceed.
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
