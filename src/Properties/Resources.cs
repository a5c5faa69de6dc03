/*
 * Each property loads its PNG from the assembly's embedded resources on every read, so each read
 * gives a new Bitmap.
 */
using System.Drawing;

namespace ContactSharing4OL.Properties {
    // The ribbon's images, embedded as Resources/<name>.png.
    internal static class Resources {
        internal static Bitmap ContactSharing { get { return load("ContactSharing"); } }
        internal static Bitmap Option { get { return load("Option"); } }
        internal static Bitmap BackupOnLine { get { return load("BackupOnLine"); } }
        internal static Bitmap BackupOffLine { get { return load("BackupOffLine"); } }
        internal static Bitmap Backup { get { return load("Backup"); } }
        internal static Bitmap Help { get { return load("Help"); } }

        private static Bitmap load(string name) {
            // The resource name is matched case-sensitively; a name with no match gives a null
            // stream, and the Bitmap constructor then throws.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ContactSharing4OL.Resources." + name + ".png"));
        }
    }
}
