/*
 * Sets the add-in up when Outlook starts it. It opens the debug log under the user's application
 * data folder and records the add-in's own folder as InstallDir when that option is still empty.
 * It then puts a Folder Master button on the active explorer and subscribes to new explorers, to
 * the closing of that first explorer and to Outlook quitting. Last, a one-shot timer calls
 * OnTimerStartFM on a thread-pool thread after MsFMStart milliseconds.
 */
namespace FolderMasterAddIn {
    using System;
    using System.IO;
    using System.Threading;
    using Office = Microsoft.Office.Core;
    using Outlook = Microsoft.Office.Interop.Outlook;

    public partial class ThisAddIn {
        Outlook.Explorers MExplorers;
        /// <summary>
        /// Held in a field so that the timer stays referenced, since a System.Threading.Timer with
        /// no reference left can be collected before it fires.
        /// </summary>
        System.Threading.Timer MTimerStartFM;

        private void ThisAddIn_Startup(object sender, System.EventArgs e) {
            OFMDbg.Init(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), OFMApp.VersionStringExt());
            // As an installer would, the add-in's own folder is where its help files are found.
            if (Settings.StrGetOpt("InstallDir").Length == 0) {
                Settings.StrSetOpt("InstallDir", Path.GetDirectoryName(typeof(ThisAddIn).Assembly.Location));
            }

            Outlook.Explorer Explorer = Application.ActiveExplorer();
            AddFolderManagerToolbar(Explorer);
            MExplorers = Application.Explorers;
            MExplorers.NewExplorer += new Outlook.ExplorersEvents_NewExplorerEventHandler(Explorers_NewExplorer);
            MExpevtsevt = (Outlook.ExplorerEvents_10_Event)Explorer;
            MExpevtsevt.Close += new Outlook.ExplorerEvents_10_CloseEventHandler(OnExplorerClose);
            ((Outlook.ApplicationEvents_11_Event)Application).Quit += new Outlook.ApplicationEvents_11_QuitEventHandler(OnAppQuit);

            // Pre-loads the main window hidden, once, so that it opens quickly.
            MTimerStartFM = new System.Threading.Timer(OnTimerStartFM, null, MsFMStart, Timeout.Infinite);
        }

        private void AddFolderManagerToolbar(Outlook.Explorer Explorer) {
            // The final true makes the bar temporary, so Outlook drops it when it closes and it is
            // added again on each start.
            Office.CommandBar Cmdbar = Explorer.CommandBars.Add("Folder Master", missing, missing, true);
            MCmdbarbtn = (Office.CommandBarButton)Cmdbar.Controls.Add(Office.MsoControlType.msoControlButton, missing, missing, missing, true);
            MCmdbarbtn.Caption = "Folder Master";
            MCmdbarbtn.Picture = IpictureGetOFMIcon();
            MCmdbarbtn.Mask = IpictureGetOFMIconMask();
            MCmdbarbtn.Click += new Office._CommandBarButtonEvents_ClickEventHandler(CbtnOFM_Click);
            Cmdbar.Visible = true;
            SCButtons++;
        }
    }
}
