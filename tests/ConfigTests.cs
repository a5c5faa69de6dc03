/*
 * Covers the configuration. It checks how the config file in the local folder is parsed, whether a
 * path saved in the Config dialog is read at the next start, and whether the About window's Log
 * button reaches the sync log in debug mode. Variables are set directly or through Host.Start,
 * which resets ServerPath, LocalPath and Debug, so these tests rely on running one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;

namespace ContactSharing4OL.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void readConfigFile_drops_the_server_paths_trailing_backslash_and_reads_DEBUG()
        {
            Variables.LocalPath = Host.NewFolder();
            Variables.Debug = false;
            string cfg = Path.Combine(Variables.LocalPath, Variables.CfgFileName);
            // The literal gives \\server\share\ with its trailing backslash, then a lowercase
            // debug key set to Yes. The test expects the key to be read regardless of case and Yes
            // to count as true.
            File.WriteAllText(cfg, "SERVERPATH=\\\\server\\share\\\ndebug=Yes\n");
            Functions.readConfigFile();
            Assert.Equal(@"\\server\share", Variables.ServerPath);
            Assert.True(Variables.Debug);

            Variables.Debug = false;
            // With only DEBUG=0 in the file, Debug must come back false.
            File.WriteAllText(cfg, "DEBUG=0\n");
            Functions.readConfigFile();
            Assert.False(Variables.Debug);
        }


        /// <summary>
        /// Builds an answer for the Config dialog that fills txtServer with the given path and
        /// clicks btnSave.
        /// </summary>
        static Action<Form> Save(string serverPath)
        {
            return form =>
            {
                Host.Find<TextBox>(form, "txtServer").Text = serverPath;
                Host.Find<Button>(form, "btnSave").PerformClick();
            };
        }

        [Fact]
        public void Config_SAVE_writes_the_server_path_that_the_next_start_reads_and_refuses_one_without_write_permission()
        {
            string local = Host.NewFolder(), server = Host.NewFolder();
            CSRibbon ribbon = Host.Start(Host.NewFolder(), local);
            Assert.Equal(new[] { "Config" }, Host.Dialogs(() => ribbon.CfgBtn_Click(new RibbonControl { Context = Host.Explorer }), Save(server)));
            ribbon = Host.Start(Host.NewFolder(), local);
            Assert.Equal(server, Variables.ServerPath);

            // A folder that does not exist is expected to bring a second dialog, answered OK. The
            // start that follows must still read the earlier server path, so the refused path was
            // not saved.
            Assert.Equal(new[] { "Config", "Name update" },
                Host.Dialogs(() => ribbon.CfgBtn_Click(new RibbonControl { Context = Host.Explorer }), Save(Path.Combine(server, "missing")), Host.Answer(DialogResult.OK)));
            Host.Start(Host.NewFolder(), local);
            Assert.Equal(server, Variables.ServerPath);
        }

        [Fact]
        public void Help_shows_About_whose_log_button_in_debug_mode_shows_the_sync()
        {
            string local = Host.NewFolder();
            File.WriteAllText(Path.Combine(local, Variables.CfgFileName), "SERVERPATH=" + Host.NewFolder() + "\nDEBUG=1\n");
            CSRibbon ribbon = Host.Start(Host.NewFolder(), local);
            ListBox log = null;
            Assert.Equal(new[] { "About" }, Host.Dialogs(() => ribbon.HelpBtn_Click(new RibbonControl { Context = Host.Explorer }), form =>
            {
                Host.Find<Button>(form, "btnLog").PerformClick();
                // WinLog is not modal, so Dialogs never sees it; it is found among the open forms
                // instead.
                log = Host.Find<ListBox>(System.Windows.Forms.Application.OpenForms.Cast<Form>().Single(f => f is WinLog), "lbLog");
                // Closes About so that the call in Dialogs returns.
                form.DialogResult = DialogResult.OK;
            }));
            Assert.Contains("Finished contacts loading", log.Items.Cast<string>());
        }
    }
}
