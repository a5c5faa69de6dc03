namespace ContactSharing4OL {
    partial class AboutForm {
        private void InitializeComponent() {
            this.lblAbout = new System.Windows.Forms.Label();
            this.btnLog = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAbout
            // 
            this.lblAbout.Location = new System.Drawing.Point(12, 12);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.Size = new System.Drawing.Size(260, 60);
            // 
            // btnLog
            // 
            this.btnLog.Location = new System.Drawing.Point(197, 80);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(75, 30);
            this.btnLog.Text = "Log";
            this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
            // 
            // AboutForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 120);
            this.Controls.Add(this.lblAbout);
            this.Controls.Add(this.btnLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblAbout;
        private System.Windows.Forms.Button btnLog;
    }
}
