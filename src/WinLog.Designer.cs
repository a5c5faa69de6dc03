namespace ContactSharing4OL {
    partial class WinLog {
        private void InitializeComponent() {
            this.lbLog = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lbLog
            // 
            this.lbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbLog.HorizontalScrollbar = true;
            this.lbLog.Name = "lbLog";
            // 
            // WinLog
            // 
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.lbLog);
            this.Name = "WinLog";
            this.Text = "Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WinLog_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lbLog;
    }
}
