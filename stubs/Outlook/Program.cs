// Stand-in for Microsoft Outlook, which can't be had here: a small Windows Forms program that loads the
// ContactSharing4OL add-in the way VSTO does and shows what it adds: from version 14 on, the buttons of its
// ribbons; before that, its toolbar and item context menu; and from version 12 on, its compose ribbon.
// Usage: mono Outlook.exe [profile folder, default ./profile] [Outlook version, default 16]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;

namespace OutlookStandIn
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            ApplicationClass app = new ApplicationClass(args.Length > 0 ? args[0] : "profile", (args.Length > 1 ? args[1] : "16") + ".0.0.0");
            OutlookAddInBase addIn = OutlookAddInBase.Start(Assembly.Load("ContactSharing4OL"), app);
            Form explorer = new ExplorerForm(app, addIn.Ribbon);
            ApplicationClass.Quitting += (s, e) => explorer.Close();
            System.Windows.Forms.Application.Run(explorer);
            addIn.Stop();
        }
    }

    // The main window: the profile's items, several selectable, as Explorer.Selection.
    class ExplorerForm : Form
    {
        public ExplorerForm(ApplicationClass app, IRibbonExtensibility ribbon)
        {
            ExplorerClass explorer = (ExplorerClass)app.ActiveExplorer();
            int version = int.Parse(app.Version.Split('.')[0]);
            Text = "Outlook " + version + " (stand-in)";
            Size = new Size(800, 500);
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.List };
            foreach (object item in explorer.Items)
                list.Items.Add(new ListViewItem((item is MailItemClass ? "Mail: " : "Contact: ") + item) { Tag = item });
            list.SelectedIndexChanged += (s, e) => explorer.Select(list.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag).ToArray());
            list.DoubleClick += (s, e) =>
            {
                // Only mails open on double-click here; Outlook also opens contacts in their own
                // window.
                if (list.FocusedItem != null && list.FocusedItem.Tag is MailItemClass) new InspectorForm((MailItemClass)list.FocusedItem.Tag, ribbon, version).Show();
            };
            ToolStrip bar = new ToolStrip { ImageScalingSize = new Size(32, 32) };
            bar.Items.Add("New mail", null, (s, e) => new InspectorForm(new MailItemClass(), ribbon, version).Show());
            if (version >= 14)
            {
                XElement ui = Ribbon.Load(ribbon, "Microsoft.Outlook.Explorer");
                bar.Items.AddRange(Ribbon.Items(ribbon, Ribbon.Child(ui, "ribbon"), () => explorer, false));
                list.ContextMenuStrip = new ContextMenuStrip();
                list.ContextMenuStrip.Items.AddRange(Ribbon.Items(ribbon, Ribbon.Child(ui, "contextMenus"), () => explorer.Selection, true));
            }
            else
            {
                foreach (CommandBarClass toolBar in explorer.CommandBars)
                    if (toolBar.Visible) bar.Items.AddRange(Buttons(toolBar, false));
                list.MouseUp += (s, e) =>
                {
                    if (e.Button != MouseButtons.Right) return;
                    ContextMenuStrip menu = new ContextMenuStrip();
                    menu.Items.AddRange(Buttons(app.ShowItemContextMenu(), true));
                    menu.Show(list, e.Location);
                };
            }
            Controls.Add(list);
            Controls.Add(bar);
        }

        static ToolStripItem[] Buttons(CommandBarClass bar, bool nested)
        {
            return ((CommandBarControlsClass)bar.Controls).Select(b => Ribbon.Item(nested, b.Caption, null, (s, e) => b.Execute())).ToArray();
        }
    }

    // A mail's window: an Inspector whose CurrentItem is the mail, showing its recipients.
    class InspectorForm : Form
    {
        public InspectorForm(MailItemClass mail, IRibbonExtensibility ribbon, int version)
        {
            InspectorClass inspector = new InspectorClass(mail);
            Text = "Message: " + mail.Subject;
            Size = new Size(600, 300);
            Label recipients = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };
            EventHandler show = (s, e) => recipients.Text = string.Join("\n", new[] { OlMailRecipientType.olTo, OlMailRecipientType.olCC, OlMailRecipientType.olBCC }
                .Select(t => t.ToString().Substring(2) + ": " + string.Join("; ", ((RecipientsClass)mail.Recipients).Where(r => r.Type == (int)t).Select(r => r.Name))));
            show(null, null);
            ToolStrip bar = new ToolStrip { ImageScalingSize = new Size(32, 32) };
            if (version >= 12)
                bar.Items.AddRange(Ribbon.Items(ribbon, Ribbon.Child(Ribbon.Load(ribbon, "Microsoft.Outlook.Mail.Compose"), "ribbon"), () => inspector, false));
            foreach (ToolStripItem button in bar.Items) button.Click += show;
            Controls.Add(recipients);
            Controls.Add(bar);
        }
    }

    // Office's part: the buttons of a customUI XML, whose callbacks are found by name on the add-in's ribbon object.
    static class Ribbon
    {
        public static XElement Load(IRibbonExtensibility ribbon, string ribbonID)
        {
            XElement ui = XElement.Parse(ribbon.GetCustomUI(ribbonID));
            Call(ribbon, ui, "onLoad", new RibbonUI());
            return ui;
        }

        public static XElement Child(XElement parent, string name)
        {
            return parent.Elements().First(e => e.Name.LocalName == name);
        }

        // Every button under the element, those of a menu inside the menu.
        public static ToolStripItem[] Items(object ribbon, XElement parent, Func<object> context, bool nested)
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (XElement e in parent.Elements())
            {
                // This control carries only Context; Office's IRibbonControl also gives the
                // element's Id and Tag.
                RibbonControl control = new RibbonControl { Context = context() };
                // Only the static label attribute is read, so a getLabel callback is never called,
                // unlike Office.
                string label = (string)e.Attribute("label");
                if (e.Name.LocalName == "button")
                {
                    ToolStripItem button = Item(nested, label, (Image)Call(ribbon, e, "getImage", control), (s, a) =>
                    {
                        control.Context = context();
                        Call(ribbon, e, "onAction", control);
                    });
                    // getEnabled is asked once, when the strip is built; Office asks again
                    // whenever the ribbon is invalidated, which the RibbonUI handed to onLoad here
                    // cannot do.
                    button.Enabled = (bool)(Call(ribbon, e, "getEnabled", control) ?? true);
                    items.Add(button);
                }
                else if (e.Name.LocalName == "menu")
                {
                    ToolStripDropDownItem menu = nested ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
                    menu.Text = label;
                    menu.Image = (Image)Call(ribbon, e, "getImage", control);
                    menu.DropDownItems.AddRange(Items(ribbon, e, context, true));
                    items.Add(menu);
                }
                else
                    items.AddRange(Items(ribbon, e, context, nested));
            }
            return items.ToArray();
        }

        public static ToolStripItem Item(bool nested, string text, Image image, EventHandler onClick)
        {
            return nested ? new ToolStripMenuItem(text, image, onClick) : (ToolStripItem)new ToolStripButton(text, image, onClick);
        }

        static object Call(object ribbon, XElement e, string callback, object argument)
        {
            XAttribute name = e.Attribute(callback);
            return name == null ? null : ribbon.GetType().GetMethod(name.Value).Invoke(ribbon, new[] { argument });
        }
    }
}
