/*
 * Lists the contacts of Variables.ContactsStore, one row per string array, with the connection
 * state in the title. A recipient button's click records its type, collects the addresses of the
 * selected rows, and closes; the caller reads both properties afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace ContactSharing4OL {
    // The Global Contacts picker: To, Cc and Bcc close it with the chosen e-mail addresses.
    public partial class GroupContactFrom : Form {
        public List<string> getRecipients { get; private set; } = new List<string>();
        /// <summary>
        /// Stays olTo if the form is closed without a recipient button.
        /// </summary>
        public OlMailRecipientType getRecipientType { get; private set; } = OlMailRecipientType.olTo;

        public GroupContactFrom() {
            InitializeComponent();
            this.Text += Variables.ConnectionStatus + (Variables.ContactsIsUpdating ? " - contacts are still loading" : "");
            foreach (string[] contact in Variables.ContactsStore) {
                lvContacts.Items.Add(new ListViewItem(contact));
            }
        }

        private void btnRecipient_Click(object sender, EventArgs e) {
            // Each recipient button's Tag must hold an OlMailRecipientType, or this cast throws.
            getRecipientType = (OlMailRecipientType)((Button)sender).Tag;
            foreach (ListViewItem item in lvContacts.SelectedItems) {
                // The address is the sixth column; a row whose address fails validation is
                // skipped, so the list may be empty.
                if (Functions.emailValidation(item.SubItems[5].Text)) {
                    getRecipients.Add(item.SubItems[5].Text);
                }
            }
            this.Close();
        }
    }
}
