using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ContactSharing4OL.Tests
{
    // Starts the add-in as the stand-in Outlook does, and answers the modal windows that it opens.
    static class Host
    {
        /// <summary>
        /// Four levels up from the test output folder is the folder that holds stubs and tests.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        /// <summary>
        /// The sample profile: its .msg items and the datafiles.txt that lists its data files.
        /// </summary>
        public static readonly string Profile = Path.Combine(Root, "stubs/Outlook/profile");
        public static readonly string BackupPrograms = Path.Combine(Root, "stubs/PstBackup/bin");
        public static ApplicationClass App;

        public static ExplorerClass Explorer { get { return (ExplorerClass)App.ActiveExplorer(); } }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        // A start on a local folder (a new one unless given) and the server folder; it waits for the contacts sync.
        public static CSRibbon Start(string server, string local = null, string version = "16", string profile = null)
        {
            Variables.LocalPath = local ?? NewFolder();
            Variables.ServerPath = server;
            Variables.Debug = false;
            // This undoes any test that repointed ProgramFiles(x86) away from the built backup
            // programs.
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", BackupPrograms);
            App = new ApplicationClass(profile ?? Profile, version + ".0.0.0");
            CSRibbon ribbon = (CSRibbon)OutlookAddInBase.Start(typeof(CSRibbon).Assembly, App).Ribbon;
            while (Variables.ContactsIsUpdating) Thread.Sleep(10);
            return ribbon;
        }

        // Runs the action; each modal window that it opens goes in turn to the next answer (Cancel when none is left),
        // after the timer's tick, so that an answer may open another. Returns their titles.
        public static List<string> Dialogs(System.Action action, params Action<Form>[] answers)
        {
            List<Form> seen = new List<Form>();
            List<string> titles = new List<string>();
            // A Windows Forms timer ticks through this thread's message loop, which a modal window
            // keeps running, so ticks still come while action is blocked in ShowDialog.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                DateTime end = DateTime.Now.AddSeconds(20);
                timer.Tick += (s, e) =>
                {
                    // After 20 seconds every seen window is aborted, so a stuck test ends instead
                    // of hanging.
                    if (DateTime.Now > end) seen.ForEach(form => form.DialogResult = DialogResult.Abort); // an answer that closed nothing
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().Where(f => f.Modal && !seen.Contains(f)))
                    {
                        seen.Add(form);
                        titles.Add(form.Text);
                        // The n-th modal window gets the n-th answer. BeginInvoke runs it after
                        // the tick returns, so an answer that opens another modal window does not
                        // block the timer.
                        form.BeginInvoke(seen.Count <= answers.Length ? answers[seen.Count - 1] : Answer(DialogResult.Cancel), form);
                    }
                };
                timer.Start();
                action();
            }
            return titles;
        }

        public static Action<Form> Answer(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Nested containers are searched too, and the name must match exactly one control.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void WaitFor(Func<bool> condition)
        {
            // This waits at most 200 × 50 ms = 10 seconds, then fails the test if the condition
            // still does not hold.
            for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(50);
            Assert.True(condition());
        }
    }
}
