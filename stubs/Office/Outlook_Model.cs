// Stand-in for the rest of Outlook's object model (Microsoft.Office.Interop.Outlook) that the add-in calls,
// doing its work on files; Outlook can't be had here. A profile folder holds the explorer's items (*.msg)
// and datafiles.txt, the data files' paths (relative to the profile), one a line.
// An item's file is this stand-in's own plain text form, a Name=Value line a property: Outlook's binary .msg is not rebuilt.
namespace Microsoft.Office.Interop.Outlook
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Mail;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Microsoft.Office.Core;

    [ComImport, Guid("6C3A1E52-8F0B-4D7E-9A21-3B5F7C9D2E14"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        NameSpace Session { get; }
        string Version { get; }
        Explorer ActiveExplorer();
        void Quit();
        event ApplicationEvents_11_ItemContextMenuDisplayEventHandler ItemContextMenuDisplay;
    }

    public interface NameSpace
    {
        Stores Stores { get; }
        dynamic OpenSharedItem(string Path);
    }

    public interface Stores : System.Collections.IEnumerable
    {
    }

    public interface Store
    {
        bool IsDataFileStore { get; }
        string FilePath { get; }
    }

    public interface Explorer
    {
        Selection Selection { get; }
        CommandBars CommandBars { get; }
    }

    public interface Inspector
    {
        object CurrentItem { get; }
    }

    public interface MailItem
    {
        Recipients Recipients { get; }
    }

    public interface ContactItem
    {
        string FileAs { get; set; }
        string BusinessTelephoneNumber { get; set; }
        string MobileTelephoneNumber { get; set; }
        string JobTitle { get; set; }
        string Department { get; set; }
        string CompanyName { get; set; }
        string Email1Address { get; set; }
        void Close(OlInspectorClose SaveMode);
        void SaveAs(string Path, object Type);
    }

    public enum OlMailRecipientType
    {
        olTo = 1,
        olCC = 2,
        olBCC = 3
    }

    public class ApplicationClass : Application
    {
        // Quit ends the stand-in Outlook program, which handles this, and nothing else.
        public static event EventHandler Quitting;

        private readonly ExplorerClass explorer = new ExplorerClass();

        // What `new Application()` attaches to: only Quit is called on it.
        public ApplicationClass() : this(null, "16.0.0.0")
        {
        }

        public ApplicationClass(string profile, string version)
        {
            Version = version;
            // With no profile, Session stays null, whereas Outlook always gives a NameSpace.
            if (profile == null) return;
            Session = new NameSpaceClass(profile);
            explorer.Items.AddRange(Directory.GetFiles(profile, "*.msg").OrderBy(f => f).Select(ItemFile.Read));
        }

        public NameSpace Session { get; private set; }

        public string Version { get; private set; }

        public Explorer ActiveExplorer() { return explorer; }

        public void Quit()
        {
            if (Quitting != null) Quitting(this, EventArgs.Empty);
        }

        public event ApplicationEvents_11_ItemContextMenuDisplayEventHandler ItemContextMenuDisplay;

        // A right-click on the explorer's items: a new context menu, handed to the add-ins to fill.
        public CommandBarClass ShowItemContextMenu()
        {
            CommandBarClass menu = new CommandBarClass();
            if (ItemContextMenuDisplay != null) ItemContextMenuDisplay(menu, explorer.Selection);
            return menu;
        }
    }

    public class NameSpaceClass : NameSpace
    {
        private readonly string profile;

        public NameSpaceClass(string profile) { this.profile = profile; }

        public Stores Stores
        {
            get
            {
                StoresClass stores = new StoresClass();
                foreach (string line in File.ReadAllLines(Path.Combine(profile, "datafiles.txt")).Where(l => l.Trim().Length > 0))
                    stores.Add(new StoreClass { FilePath = line.StartsWith(@"\\") ? line : Path.GetFullPath(Path.Combine(profile, line)) });
                return stores;
            }
        }

        public dynamic OpenSharedItem(string Path) { return ItemFile.Read(Path); }
    }

    public class StoresClass : List<Store>, Stores
    {
    }

    public class StoreClass : Store
    {
        /// <summary>
        /// Always true here, whereas Outlook gives false for a store that is neither a .pst nor an
        /// .ost file, such as an Exchange mailbox without a local cache.
        /// </summary>
        public bool IsDataFileStore { get { return true; } }

        public string FilePath { get; set; }
    }

    public class ExplorerClass : Explorer
    {
        public readonly List<object> Items = new List<object>();

        private readonly CommandBarsClass commandBars = new CommandBarsClass();

        public ExplorerClass() { Select(); }

        public Selection Selection { get; private set; }

        public CommandBars CommandBars { get { return commandBars; } }

        public void Select(params object[] items) { Selection = new SelectionClass(items); }
    }

    public class SelectionClass : List<object>, Selection
    {
        public SelectionClass(IEnumerable<object> items) : base(items) { }

        // One-based, as in Outlook.
        public dynamic this[object Index] { get { return base[Convert.ToInt32(Index) - 1]; } }
    }

    public class InspectorClass : Inspector
    {
        public InspectorClass(object item) { CurrentItem = item; }

        public object CurrentItem { get; private set; }
    }

    public class MailItemClass : MailItem
    {
        private readonly RecipientsClass recipients = new RecipientsClass();

        public string MessageClass { get { return "IPM.Note"; } }

        public string Subject { get; set; } = "";

        public Recipients Recipients { get { return recipients; } }

        public override string ToString() { return Subject; }
    }

    public class RecipientsClass : List<RecipientClass>, Recipients
    {
        public Recipient Add(string Name)
        {
            RecipientClass recipient = new RecipientClass { Name = Name, Type = (int)OlMailRecipientType.olTo };
            Add(recipient);
            return recipient;
        }

        // True when every recipient is an e-mail address.
        public bool ResolveAll()
        {
            // Checks only the address format, whereas Outlook resolves each name against its
            // address books.
            return this.All(r => { try { return new MailAddress(r.Name).Address == r.Name; } catch (FormatException) { return false; } });
        }
    }

    public class RecipientClass : Recipient
    {
        public string Name { get; set; }

        public int Type { get; set; }
    }

    public class ContactItemClass : ContactItem
    {
        public string MessageClass { get { return "IPM.Contact"; } }
        public string FileAs { get; set; } = "";
        public string BusinessTelephoneNumber { get; set; } = "";
        public string MobileTelephoneNumber { get; set; } = "";
        public string JobTitle { get; set; } = "";
        public string Department { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string Email1Address { get; set; } = "";

        /// <summary>
        /// Does nothing here, whereas Outlook closes the item's inspector and saves or discards
        /// changes as SaveMode says.
        /// </summary>
        public void Close(OlInspectorClose SaveMode) { }

        /// <summary>
        /// Type is ignored here: Outlook writes the format that Type names, while this stub always
        /// writes its Name=Value text.
        /// </summary>
        public void SaveAs(string Path, object Type) { ItemFile.Write(this, Path); }

        public override string ToString() { return FileAs; }
    }

    // An item's file: a Name=Value line a string property; MessageClass tells a mail from a contact.
    public static class ItemFile
    {
        public static object Read(string path)
        {
            string[] lines = File.ReadAllLines(path);
            object item = lines.Contains("MessageClass=IPM.Note") ? (object)new MailItemClass() : new ContactItemClass();
            foreach (string line in lines.Where(l => l.Contains("=")))
            {
                PropertyInfo property = item.GetType().GetProperty(line.Substring(0, line.IndexOf('=')));
                if (property != null && property.CanWrite) property.SetValue(item, line.Substring(line.IndexOf('=') + 1), null);
            }
            return item;
        }

        public static void Write(object item, string path)
        {
            File.WriteAllLines(path, item.GetType().GetProperties().Where(p => p.PropertyType == typeof(string))
                .Select(p => p.Name + "=" + p.GetValue(item, null)));
        }
    }
}
