// Stand-in for the VSTO runtime that an add-in's generated code calls, and the host's start that runs an
// add-in in VSTO's order. VSTO can't be had here: the stand-in Outlook program and the tests start the add-in through it.
namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int number) { }
    }
}

namespace Microsoft.Office.Tools
{
    using System;

    public interface Factory
    {
        CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent);
    }

    // Outlook add-ins here show no task panes.
    public sealed class CustomTaskPaneCollection : IDisposable
    {
        public void BeginInit() { }

        public void EndInit() { }

        public void Dispose() { }
    }

    // The data cache of a document's add-in; an Outlook add-in has none.
    public interface CachedDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    using System;
    using System.Linq;
    using System.Reflection;
    using Microsoft.Office.Core;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    public interface Factory : Microsoft.Office.Tools.Factory
    {
    }

    public abstract class OutlookAddInBase
    {
        private readonly IServiceProvider serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        // The ribbon that the add-in handed to the host (null before Outlook 2007).
        public IRibbonExtensibility Ribbon { get; private set; }

        protected Microsoft.Office.Tools.CachedDataHost DataHost { get { return null; } }

        protected virtual void Initialize() { }

        protected virtual void InitializeDataBindings() { }

        protected virtual void FinishInitialization() { }

        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject() { return null; }

        protected void OnStartup()
        {
            if (Startup != null) Startup(this, EventArgs.Empty);
        }

        protected virtual void OnShutdown()
        {
            if (Shutdown != null) Shutdown(this, EventArgs.Empty);
        }

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        public void BeginInit() { }

        public void EndInit() { }

        // The host's start: makes the add-in of the assembly (its [StartupObject] class) and runs it in VSTO's order.
        public static OutlookAddInBase Start(Assembly assembly, Microsoft.Office.Interop.Outlook.Application application)
        {
            Type type = assembly.GetTypes().First(t => t.IsDefined(typeof(StartupObjectAttribute), false));
            OutlookAddInBase addIn = (OutlookAddInBase)Activator.CreateInstance(type, new HostFactory(), new HostServices(application));
            addIn.Initialize();
            addIn.InitializeDataBindings();
            addIn.Ribbon = addIn.CreateRibbonExtensibilityObject();
            addIn.FinishInitialization();
            return addIn;
        }

        public void Stop()
        {
            OnShutdown();
        }

        private sealed class HostFactory : Factory
        {
            public Microsoft.Office.Tools.CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
            {
                return new Microsoft.Office.Tools.CustomTaskPaneCollection();
            }
        }

        private sealed class HostServices : IServiceProvider
        {
            private readonly object application;

            public HostServices(object application) { this.application = application; }

            public object GetService(Type serviceType) { return serviceType.IsInstanceOfType(application) ? application : null; }
        }
    }
}
