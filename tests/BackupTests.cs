using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace ContactSharing4OL.Tests
{
    public class BackupTests
    {
        static readonly string Backup = Path.Combine(Host.BackupPrograms, "ContactSharing4OL", "Backup");

        // What the backup program copied: waits for the local data files of the sample profile.
        static string[] BackedUp()
        {
            // The sample profile has two local .pst files, so the wait ends at two. The extra half
            // second lets any further copy, such as an unwanted .ost, arrive before the listing.
            // WaitFor gives up after 200 tries of 50 ms, about ten seconds.
            Host.WaitFor(() => Directory.Exists(Backup) && Directory.GetFiles(Backup).Length >= 2);
            Thread.Sleep(500);
            return Directory.GetFiles(Backup).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        public BackupTests()
        {
            // xUnit makes a new instance for each test, so every test starts with no copies left
            // over.
            if (Directory.Exists(Backup)) Directory.Delete(Backup, true);
        }

        [Fact]
        public void On_line_backup_hands_the_local_pst_files_to_the_backup_program_and_ignores_the_others()
        {
            CSRibbon ribbon = Host.Start(Host.NewFolder());
            Assert.Equal(new[] { "Outlook backup" },
                Host.Dialogs(() => ribbon.OnLineBackupBtn_Click(new RibbonControl { Context = Host.Explorer }), Host.Answer(DialogResult.Yes)));
            Assert.Equal(new[] { "Archive.pst", "Personal.pst" }, BackedUp());
        }

        [Fact]
        public void On_line_backup_warns_when_no_pst_file_is_on_a_local_drive()
        {
            string profile = Host.NewFolder();
            File.WriteAllText(Path.Combine(profile, "datafiles.txt"), "Outlook.ost\n\\\\server\\share\\Shared.pst\n");
            CSRibbon ribbon = Host.Start(Host.NewFolder(), profile: profile);
            Assert.Equal(new[] { "WARNING" }, Host.Dialogs(() => ribbon.OnLineBackupBtn_Click(new RibbonControl { Context = Host.Explorer })));
        }

        [Fact]
        public void Off_line_backup_starts_the_backup_program_and_quits_Outlook_and_errs_without_the_program()
        {
            CSRibbon ribbon = Host.Start(Host.NewFolder());
            int quits = 0;
            EventHandler quit = (s, e) => quits++;
            ApplicationClass.Quitting += quit;
            try
            {
                Assert.Equal(new[] { "Outlook backup" },
                    Host.Dialogs(() => ribbon.OffLineBackupBtn_Click(new RibbonControl { Context = Host.Explorer }), Host.Answer(DialogResult.Yes)));
                Assert.Equal(1, quits);
                Assert.Equal(new[] { "Archive.pst", "Personal.pst" }, BackedUp());

                // An empty folder as ProgramFiles(x86) leaves no backup program to find, so the
                // expected result is an error and no second quit.
                Environment.SetEnvironmentVariable("ProgramFiles(x86)", Host.NewFolder());
                Assert.Equal(new[] { "ERROR" }, Host.Dialogs(() => ribbon.OffLineBackupBtn_Click(new RibbonControl { Context = Host.Explorer })));
                Assert.Equal(1, quits);
            }
            finally
            {
                // Quitting is static, so a handler left attached would keep counting during later
                // tests.
                ApplicationClass.Quitting -= quit;
            }
        }
    }
}
