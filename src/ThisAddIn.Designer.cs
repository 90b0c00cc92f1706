namespace FolderMasterAddIn {
    using System;
    using Microsoft.Office.Core;
    using Outlook = Microsoft.Office.Interop.Outlook;
    using Microsoft.Office;
    using Office = Microsoft.Office.Core;
    using Microsoft.Office.Interop.Outlook;
    using System.Threading;
    using System.Windows.Forms;
    using System.Drawing;
    
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddIn {
        public static int SCButtons = 0;
        public static OFMApp TheOFMApp;
        CommandBarButton MCmdbarbtn;
        Outlook.ExplorerEvents_10_Event MExpevtsevt;
        static int MsFMStart = 1;
        public static EventWaitHandle TheEWHThreadDone;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        private object missing = System.Type.Missing;

        public static void RunOFM(Outlook.Application Outapp, bool BVisibleInitially, bool BHideOnClose) {
            if (TheOFMApp == null) {
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                TheOFMApp = new OFMApp(Outapp, BVisibleInitially, BHideOnClose);
                System.Windows.Forms.Application.Run(TheOFMApp);
            }
        }

        public static void CreateOFMAppThread(Outlook.Application Outapp, bool BVisibleInitially) {
            if (TheOFMApp != null) {
                return;
            }
            Thread ThreadOFM = new Thread(RunOFMAppThread);
            ThreadOFM.SetApartmentState(ApartmentState.STA);
            ThreadOFM.Start(new OFMStartInfo(Outapp, BVisibleInitially));
        }

        public static void RunOFMAppThread(object ObjParam) {
            try {
                ThisAddIn.TheEWHThreadDone = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
                OFMStartInfo OfmStartInfo = ObjParam as OFMStartInfo;
                Outlook.Application Outapp = OfmStartInfo.MOutapp;
                RunOFM(Outapp, OfmStartInfo.MBVisibleInitially, true);
                ThisAddIn.TheEWHThreadDone.Set();
            } catch (System.Exception) {
            }
        }

        public delegate void DelegClose();
        public delegate void DelegShow();
 

        void OnTimerStartFM(Object stateInfo) {
            CreateOFMAppThread(Application, false);
        }


        private void Explorers_NewExplorer(Outlook.Explorer Explorer) {
            AddFolderManagerToolbar(Explorer);
        }

        void CbtnOFM_Click(CommandBarButton Ctrl, ref bool CancelDefault) {
            try {
                ShowOrCreateOFMApp();
            } catch {}
        }

        void ShowOrCreateOFMApp() {
            if (TheOFMApp != null) {
                TheOFMApp.BeginInvoke(new DelegShow(ShowOFMApp));
            } else {
                CreateOFMAppThread(Application, true);
            }
        }

        void ShowOFMApp() {
            TheOFMApp.ShowNormal();
        }

        void CloseOFMApp() {
            TheOFMApp.ReallyClose();
        }

        private stdole.IPictureDisp IpictureGetOFMIcon() {
            stdole.IPictureDisp IpictureRet = null;
            try {
                Icon icon = Properties.Resources.OFMIcon;
                ImageList iList = new ImageList();
                iList.Images.Add(icon);
                IpictureRet = ConvertImage.Convert(iList.Images[0]);
            } catch { };
            return IpictureRet;
        }
        
        private stdole.IPictureDisp IpictureGetOFMIconMask() {
            stdole.IPictureDisp IpictureRet = null;
            try {
                Icon icon = Properties.Resources.OFMIcon;
                ImageList iList = new ImageList();
                iList.Images.Add(icon);
                Bitmap bmp = (Bitmap)iList.Images[0];
                // Only works to make mask this way since menu icons are 16-by-16
                for (int ii = 0; ii < 16; ++ii) {
                    for (int jj = 0; jj < 16; ++jj) {
                        bmp.SetPixel(ii, jj, 
                         bmp.GetPixel(ii, jj).A == 0 ? System.Drawing.Color.White : System.Drawing.Color.Black);
                    }           
                }
                IpictureRet = ConvertImage.Convert(bmp);
            } catch { };
            return IpictureRet;
        }

        private void OnAppQuit() {
            MCmdbarbtn = null;
            MExpevtsevt = null;
            if (TheOFMApp != null) {
                TheOFMApp.BeginInvoke(new DelegClose(CloseOFMApp));
            }
        }

        void ThisAddIn_Shutdown(object sender, System.EventArgs e) {
            MCmdbarbtn = null;
            MExpevtsevt = null;
            if (TheOFMApp != null) {
                TheOFMApp.BeginInvoke(new DelegClose(CloseOFMApp));
            }
            ThisAddIn.TheEWHThreadDone.WaitOne(1000);
        }

        private void OnExplorerClose() {
            OnAppQuit();
        }

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup() {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        internal Microsoft.Office.Interop.Outlook.Application Application;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ThisAddIn()
            : base("AddIn", "ThisAddIn") {
            ;
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void Initialize() {
            base.Initialize();
            this.Application = base.GetHostItem<Microsoft.Office.Interop.Outlook.Application>(typeof(Microsoft.Office.Interop.Outlook.Application), "Application");
            Globals.ThisAddIn = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void FinishInitialization() {
            this.InternalStartup();
            OnStartup();
        }
        
        /// <summary>
        /// Initializes binding support and binds controls.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeDataBindings() {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeCachedData() {
            global::System.Diagnostics.Debug.Assert((this.DataHost != null), "DataHost is null");
            if ((this.DataHost == null)) {
                return;
            }
            if (this.DataHost.IsCacheInitialized) {
                this.DataHost.FillCachedData(this);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeData() {
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BindToData() {
        }
        
        /// <summary>
        /// Starts caching for the specified member..
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        private void StartCaching(System.String MemberName) {
            this.DataHost.StartCaching(this, MemberName);
        }
        
        /// <summary>
        /// Stops caching for the specified member.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        private void StopCaching(System.String MemberName) {
            this.DataHost.StopCaching(this, MemberName);
        }
        
        /// <summary>
        /// Returns a value indicating whether caching is active for the specified.
        /// member.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        private bool IsCached(System.String MemberName) {
            return this.DataHost.IsCached(this, MemberName);
        }
        
        /// <summary>
        /// Prepares the control for initialization.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BeginInitialization() {
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
        }
        
        /// <summary>
        /// Signals that initialization is complete.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void EndInitialization() {
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeControls() {
            this.CustomTaskPanes = new Microsoft.Office.Tools.CustomTaskPaneCollection(this.ItemProvider, this.HostContext, "CustomTaskPanes", this, "CustomTaskPanes");
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeComponents() {
        }
        
        /// <summary>
        /// Returns a value indicating whether the specified member needs to be
        /// filled in.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Diagnostics.DebuggerNonUserCode()]
        private bool NeedsFill(System.String MemberName) {
            return this.DataHost.NeedsFill(this, MemberName);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void OnShutdown() {
            this.CustomTaskPanes.Dispose();
            base.OnShutdown();
        }
        #endregion
    }
}
