// Stand-in for the Office add-in runtime (Microsoft.Office.Tools and the Visual Studio tools
// runtime), which can't run here. The host hands the Application in and drives start-up and
// shut-down through IEntryPoint, as the real runtime does for a loaded add-in.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int Index) { }
    }

    /// <summary>What the host calls on a loaded add-in, in this order.</summary>
    public interface IEntryPoint
    {
        void Initialize(object HostApplication);
        void InitializeDataBindings();
        void FinishInitialization();
        void OnShutdown();
    }

    /// <summary>Keeps the names of cached members; nothing is cached in a document here.</summary>
    public class CachedDataHost
    {
        private readonly HashSet<string> MSetCached = new HashSet<string>();

        public bool IsCacheInitialized { get { return false; } }
        public void FillCachedData(object Obj) { }
        public void StartCaching(object Obj, string MemberName) { MSetCached.Add(MemberName); }
        public void StopCaching(object Obj, string MemberName) { MSetCached.Remove(MemberName); }
        public bool IsCached(object Obj, string MemberName) { return MSetCached.Contains(MemberName); }
        public bool NeedsFill(object Obj, string MemberName) { return false; }
    }
}

namespace Microsoft.Office.Tools
{
    public class CustomTaskPaneCollection : IDisposable
    {
        public CustomTaskPaneCollection(object ItemProvider, object HostContext, string Name, object Parent, string Cookie) { }
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonReadOnlyCollection
    {
        protected T GetRibbonContextCollection<T>(object Context) where T : RibbonReadOnlyCollection, new()
        {
            return new T();
        }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using Outlook = Microsoft.Office.Interop.Outlook;

    public interface IFormRegion
    {
    }

    public class FormRegionReadOnlyCollection : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionReadOnlyCollection() : base(new List<IFormRegion>()) { }
        public FormRegionReadOnlyCollection(IList<IFormRegion> List) : base(List) { }
    }

    /// <summary>
    /// Base of an Outlook add-in: the runtime calls Initialize, InitializeDataBindings and
    /// FinishInitialization when it loads it, whose OnStartup raises Startup, and OnShutdown, which
    /// raises Shutdown, when Outlook closes; a failure on shut-down is reported and passed over.
    /// </summary>
    public class OutlookAddIn : IEntryPoint
    {
        private object MHostApplication;

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        public OutlookAddIn(string PrimaryCookie, string Identifier) { }

        protected object ItemProvider { get { return MHostApplication; } }
        protected IServiceProvider HostContext { get { return null; } }
        protected CachedDataHost DataHost { get; } = new CachedDataHost();

        void IEntryPoint.Initialize(object HostApplication)
        {
            MHostApplication = HostApplication;
            Initialize();
        }
        void IEntryPoint.InitializeDataBindings() { InitializeDataBindings(); }
        void IEntryPoint.FinishInitialization() { FinishInitialization(); }
        void IEntryPoint.OnShutdown()
        {
            try { OnShutdown(); }
            catch (Exception Exc) { Console.Error.WriteLine("Add-in failed on shut-down: " + Exc.Message); }
        }

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }
        protected void BeginInit() { }
        protected void EndInit() { }

        protected virtual void OnStartup()
        {
            if (Startup != null) Startup(this, EventArgs.Empty);
        }

        protected virtual void OnShutdown()
        {
            if (Shutdown != null) Shutdown(this, EventArgs.Empty);
        }

        /// <summary>The Application that the host handed in.</summary>
        protected T GetHostItem<T>(Type PrimaryType, string PrimaryCookie)
        {
            return (T)MHostApplication;
        }

        public IList<IFormRegion> GetFormRegions() { return new List<IFormRegion>(); }
        public T GetFormRegions<T>(Outlook.Explorer Explorer) where T : FormRegionReadOnlyCollection, new() { return new T(); }
        public T GetFormRegions<T>(Outlook.Inspector Inspector) where T : FormRegionReadOnlyCollection, new() { return new T(); }
    }
}
