using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace ContactSharing4OL.Tests
{
    public class ContactTests
    {
        static void SaveContact(string folder, string email, string name)
        {
            new ContactItemClass { FileAs = name, Email1Address = email }.SaveAs(Path.Combine(folder, email + ".msg"), OlSaveAsType.olMSGUnicode);
        }

        [Fact]
        public void The_sync_at_start_copies_new_and_updated_contacts_removes_outdated_ones_and_loads_them()
        {
            string server = Host.NewFolder(), local = Host.NewFolder();
            SaveContact(server, "new@example.com", "New");
            SaveContact(server, "updated@example.com", "Updated");
            SaveContact(local, "updated@example.com", "Old");
            // Backdates the local copy by a day so that the server's copy counts as the newer one
            // and must replace it.
            File.SetLastWriteTime(Path.Combine(local, "updated@example.com.msg"), DateTime.Now.AddDays(-1));
            // Exists only locally, so the sync is expected to delete it.
            SaveContact(local, "gone@example.com", "Gone");

            Host.Start(server, local);
            Assert.Equal(new[] { "new@example.com.msg", "updated@example.com.msg" }, Directory.GetFiles(local, "*.msg").Select(Path.GetFileName).OrderBy(n => n));
            // Element 0 of each stored contact is compared with FileAs: "Updated" proves the
            // server copy replaced "Old".
            Assert.Equal(new[] { "New", "Updated" }, Variables.ContactsStore.Select(c => c[0]).OrderBy(n => n));

            // With an unreachable server folder, the contacts already in the local folder must
            // still be loaded.
            Host.Start(Path.Combine(server, "missing"), local);
            Assert.Equal(new[] { "New", "Updated" }, Variables.ContactsStore.Select(c => c[0]).OrderBy(n => n));
        }

        static Action<Form> Pick(string button, params string[] emails)
        {
            return form =>
            {
                // Selects each row whose sixth column, E-mail at index 5, is one of the given
                // addresses, and clears every other row.
                foreach (ListViewItem item in Host.Find<ListView>(form, "lvContacts").Items)
                    item.Selected = emails.Contains(item.SubItems[5].Text);
                Host.Find<Button>(form, button).PerformClick();
            };
        }

        static string[] Recipients(MailItemClass mail)
        {
            return ((RecipientsClass)mail.Recipients).Select(r => r.Name + " " + (OlMailRecipientType)r.Type).ToArray();
        }

        [Fact]
        public void Global_Contacts_adds_the_picked_contacts_with_the_picked_type_to_a_new_mail_and_to_an_inline_reply()
        {
            string server = Host.NewFolder();
            SaveContact(server, "alice@example.com", "Alice");
            SaveContact(server, "bob@example.com", "Bob");
            CSRibbon ribbon = Host.Start(server);

            MailItemClass mail = new MailItemClass();
            // An inspector on a new mail is the context here, unlike the inline reply below, which
            // uses the explorer's selection.
            Host.Dialogs(() => ribbon.GlobalContactInspectorRibbonBtn_Click(new RibbonControl { Context = new InspectorClass(mail) }),
                Pick("btnCc", "alice@example.com", "bob@example.com"));
            Assert.Equal(new[] { "alice@example.com olCC", "bob@example.com olCC" }, Recipients(mail).OrderBy(r => r));

            // The sample profile's first mail serves as the inline reply that gets the recipients.
            MailItemClass reply = Host.Explorer.Items.OfType<MailItemClass>().First();
            Host.Explorer.Select(reply);
            Host.Dialogs(() => ribbon.GlobalContactInLineResponseRibbonBtn_Click(new RibbonControl { Context = Host.Explorer }), Pick("btnBcc", "bob@example.com"));
            Assert.Equal(new[] { "bob@example.com olBCC" }, Recipients(reply));
        }

        [Fact]
        public void Save_as_Global_saves_the_selected_contacts_to_the_server_and_is_refused_without_write_permission()
        {
            string server = Host.NewFolder();
            CSRibbon ribbon = Host.Start(server);
            // The first two contacts of the sample profile.
            ContactItemClass[] contacts = Host.Explorer.Items.OfType<ContactItemClass>().Take(2).ToArray();
            Host.Explorer.Select(contacts);
            Assert.Equal(new[] { "Confirmation", "Updates success" },
                Host.Dialogs(() => ribbon.SaveAsGlobalBtn_Click(new RibbonControl { Context = Host.Explorer }), Host.Answer(DialogResult.Yes)));
            // One file per contact, named after its e-mail address, and nothing else on the
            // server.
            Assert.Equal(contacts.Select(c => c.Email1Address + ".msg").OrderBy(n => n), Directory.GetFiles(server).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(contacts[0].FileAs, ((ContactItem)ItemFile.Read(Path.Combine(server, contacts[0].Email1Address + ".msg"))).FileAs);

            // A server folder that does not exist stands for one without write permission; an
            // error is expected with no confirmation first.
            Variables.ServerPath = Path.Combine(server, "missing");
            Assert.Equal(new[] { "Global update ERROR" }, Host.Dialogs(() => ribbon.SaveAsGlobalBtn_Click(new RibbonControl { Context = Host.Explorer })));
        }

        [Fact]
        public void Before_2010_Save_as_Global_from_the_context_menu_saves_every_contact_and_warns_of_a_mail()
        {
            string server = Host.NewFolder();
            Host.Start(server, version: "11");
            Host.Explorer.Select(Host.Explorer.Items.ToArray());
            // The add-in is expected to add exactly one control to the item context menu.
            CommandBarButtonClass saveAsGlobal = ((CommandBarControlsClass)Host.App.ShowItemContextMenu().Controls).Single();
            // Every explorer item is selected, mails included, so a warning comes between the
            // confirmation and the success message.
            Assert.Equal(new[] { "Confirmation", "WARNING", "Updates success" }, Host.Dialogs(saveAsGlobal.Execute, Host.Answer(DialogResult.Yes)));
            // Only the contacts are saved; the mails are skipped.
            Assert.Equal(Host.Explorer.Items.OfType<ContactItemClass>().Count(), Directory.GetFiles(server).Length);
        }
    }
}
