namespace ContactSharing4OL {
    partial class GroupContactFrom {
        private void InitializeComponent() {
            this.lvContacts = new System.Windows.Forms.ListView();
            this.btnTo = new System.Windows.Forms.Button();
            this.btnCc = new System.Windows.Forms.Button();
            this.btnBcc = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvContacts
            // 
            this.lvContacts.Columns.Add("Name", 150);
            this.lvContacts.Columns.Add("Job title", 100);
            this.lvContacts.Columns.Add("Telephone", 150);
            this.lvContacts.Columns.Add("Department", 100);
            this.lvContacts.Columns.Add("Company", 100);
            this.lvContacts.Columns.Add("E-mail", 180);
            this.lvContacts.FullRowSelect = true;
            this.lvContacts.Location = new System.Drawing.Point(12, 12);
            this.lvContacts.Name = "lvContacts";
            this.lvContacts.Size = new System.Drawing.Size(800, 300);
            this.lvContacts.View = System.Windows.Forms.View.Details;
            // 
            // btnTo
            // 
            this.btnTo.Location = new System.Drawing.Point(575, 320);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(75, 30);
            this.btnTo.Tag = Microsoft.Office.Interop.Outlook.OlMailRecipientType.olTo;
            this.btnTo.Text = "To";
            this.btnTo.Click += new System.EventHandler(this.btnRecipient_Click);
            // 
            // btnCc
            // 
            this.btnCc.Location = new System.Drawing.Point(656, 320);
            this.btnCc.Name = "btnCc";
            this.btnCc.Size = new System.Drawing.Size(75, 30);
            this.btnCc.Tag = Microsoft.Office.Interop.Outlook.OlMailRecipientType.olCC;
            this.btnCc.Text = "Cc";
            this.btnCc.Click += new System.EventHandler(this.btnRecipient_Click);
            // 
            // btnBcc
            // 
            this.btnBcc.Location = new System.Drawing.Point(737, 320);
            this.btnBcc.Name = "btnBcc";
            this.btnBcc.Size = new System.Drawing.Size(75, 30);
            this.btnBcc.Tag = Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC;
            this.btnBcc.Text = "Bcc";
            this.btnBcc.Click += new System.EventHandler(this.btnRecipient_Click);
            // 
            // GroupContactFrom
            // 
            this.ClientSize = new System.Drawing.Size(824, 362);
            this.Controls.Add(this.lvContacts);
            this.Controls.Add(this.btnTo);
            this.Controls.Add(this.btnCc);
            this.Controls.Add(this.btnBcc);
            this.Name = "GroupContactFrom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Global Contacts";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lvContacts;
        private System.Windows.Forms.Button btnTo;
        private System.Windows.Forms.Button btnCc;
        private System.Windows.Forms.Button btnBcc;
    }
}
