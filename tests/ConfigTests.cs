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
            File.WriteAllText(cfg, "SERVERPATH=\\\\server\\share\\\ndebug=Yes\n");
            Functions.readConfigFile();
            Assert.Equal(@"\\server\share", Variables.ServerPath);
            Assert.True(Variables.Debug);

            Variables.Debug = false;
            File.WriteAllText(cfg, "DEBUG=0\n");
            Functions.readConfigFile();
            Assert.False(Variables.Debug);
        }
    }
}
