/*
 * Static fields hold the add-in's settings and shared state; forms read them when they open, so
 * the picker shows ContactsStore and ConnectionStatus as they stand at that moment.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ContactSharing4OL {
    public static class Variables {
        public static String AppName = "ContactSharing4OL";
        // The host's Outlook version: the ribbon asks for it before Startup.
        public static int olVersion { get { return Functions.getOutlookVersionV2(); } }
        public static String ServerPath = @"\\files.example\Share\contactsSharing";
        /// <summary>
        /// Resolves to a ContactSharing4OL folder under the user's local application data.
        /// </summary>
        public static String LocalPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppName);
        public static String CfgFileName = AppName + ".cfg";
        public static bool Debug = false;
        /// <summary>
        /// A file pattern matching every .msg file.
        /// </summary>
        public static String allMsgs = "*.msg";
        public static String ConnectionStatus = "";
        public static List<string[]> ContactsStore = new List<string[]>();
        public static bool ContactsIsUpdating = false;
    }
}
