/*
 * Static checks of the Windows environment and file system; the two that touch drives or files
 * turn any exception into false instead of throwing.
 */
using System;
using System.IO;

namespace ContactSharing4OL {
    public static class ToolBox {
        // A UNC path, or one whose drive can't be told, is not on a local drive.
        public static bool isLocalDrive(String path) {
            try {
                return !path.StartsWith(@"\\") && new DriveInfo(Path.GetPathRoot(path)).DriveType == DriveType.Fixed;
            } catch (Exception) {
                return false;
            }
        }

        public static String getProgramfilesX86 {
            get {
                // On 64-bit Windows this variable names the x86 folder; on 32-bit Windows it is
                // absent, so the ordinary Program Files folder is used.
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)") ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
        }

        public static bool isWin7orHigher() {
            // Windows 7 is NT version 6.1.
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1);
        }

        public static bool directoryWriteAble(String path) {
            try {
                // A random name keeps the probe from overwriting an existing file; writing then
                // deleting it tests both rights.
                string probe = Path.Combine(path, Path.GetRandomFileName());
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            } catch (Exception) {
                return false;
            }
        }
    }
}
