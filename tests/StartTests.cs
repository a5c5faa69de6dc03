/*
 * Starts the add-in through Host on a fresh folder and checks the UI it exposes. The ribbon test
 * parses the XML for two ribbon IDs and matches each callback attribute to a public CSRibbon
 * method by name, return type and parameter type. The second test starts with version "11" and
 * checks the toolbar captions, what each button's Execute produces, and the item context menu.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Xunit;

namespace ContactSharing4OL.Tests
{
    public class StartTests
    {
        [Fact]
        public void Both_ribbons_are_served_and_each_callback_they_name_has_the_signature_that_Office_calls()
        {
            CSRibbon ribbon = Host.Start(Host.NewFolder());
            foreach (string ribbonID in new[] { "Microsoft.Outlook.Explorer", "Microsoft.Outlook.Mail.Compose" })
            {
                XElement ui = XElement.Parse(ribbon.GetCustomUI(ribbonID));
                Assert.Contains(ui.Descendants(), e => e.Name.LocalName == "button");
                // Any attribute beginning with "on" or "get" counts as a callback: getImage must
                // return Bitmap, getEnabled bool, the rest void.
                foreach (XAttribute callback in ui.DescendantsAndSelf().Attributes().Where(a => a.Name.LocalName.StartsWith("on") || a.Name.LocalName.StartsWith("get")))
                {
                    MethodInfo method = typeof(CSRibbon).GetMethod(callback.Value);
                    Assert.True(method != null, callback.Value);
                    string name = callback.Name.LocalName;
                    Assert.Equal(name == "getImage" ? typeof(Bitmap) : name == "getEnabled" ? typeof(bool) : typeof(void), method.ReturnType);
                    // Only onLoad takes IRibbonUI; every other callback takes one IRibbonControl.
                    Assert.Equal(new[] { name == "onLoad" ? typeof(IRibbonUI) : typeof(IRibbonControl) }, method.GetParameters().Select(p => p.ParameterType));
                }
            }
        }

        [Fact]
        public void Before_2010_there_is_no_ribbon_and_the_toolbar_and_context_menu_are_joined_to_their_handlers()
        {
            Assert.Null(Host.Start(Host.NewFolder(), version: "11"));
            // Single() fails unless exactly one command bar was added.
            CommandBarControlsClass buttons = (CommandBarControlsClass)Host.Explorer.CommandBars.Cast<CommandBar>().Single().Controls;
            Assert.Equal(new[] { "On-Line backup", "Off-Line backup", "Config", "Help" }, buttons.Select(b => b.Caption));
            Assert.Equal(new[] { "Outlook backup", "Outlook backup", "Config", "About" },
                buttons.SelectMany(b => Host.Dialogs(b.Execute, Host.Answer(DialogResult.No))));
            Assert.Equal("Save as Global", ((CommandBarControlsClass)Host.App.ShowItemContextMenu().Controls).Single().Caption);
        }
    }
}
