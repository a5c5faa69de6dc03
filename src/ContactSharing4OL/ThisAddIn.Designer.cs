namespace ContactSharing4OL {

    public sealed partial class ThisAddIn {

        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;

        internal Microsoft.Office.Interop.Outlook.Application Application;

        /// <summary>
        /// Made by the host, which hands in its factory and services.
        /// </summary>
        public ThisAddIn(global::Microsoft.Office.Tools.Outlook.Factory factory, global::System.IServiceProvider serviceProvider) :
                base(factory, serviceProvider, "AddIn", "ThisAddIn") {
            Globals.Factory = factory;
        }
    }

    internal sealed partial class Globals {

        private Globals() {
        }

        internal static ThisAddIn ThisAddIn { get; set; }

        internal static global::Microsoft.Office.Tools.Outlook.Factory Factory { get; set; }
    }
}
