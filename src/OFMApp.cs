/*
 * The main folder window lists the mailbox's folders as a checkable tree and sends move, copy,
 * delete and undo to CmdProcess, which uses the checked nodes. Showing is gated: SetVisibleCore
 * keeps the window hidden until MBAllowShow is set, and ShowNormal sets it. The first Shown runs
 * LoadFolderTree, which sets up NodesManager and CmdProcess on this tree once, then checks the
 * registration and the version. With hide-on-close, a user's close hides the window and empties
 * the tree, and the next ShowNormal reloads it. The progress bar's Cancel sets MBCancel, which
 * CmdProcess reads back through CheckCancel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace FolderMasterAddIn
{
    /// <summary>
    /// The main window: every Outlook folder as a checkable tree, and the buttons that move, copy,
    /// delete and transfer the checked folders. It runs on its own thread, started by ThisAddIn.
    /// </summary>
    public partial class OFMApp : PFMStdForm, ICheckCancel, IProgressBarCancelObserver
    {
        /// <summary>
        /// Base of every page GoToWeb opens, and of the default address the version check reads.
        /// </summary>
        protected const string StrWebSite = "https://www.syvorix.com/";

        protected Outlook.NameSpace MNsMapi;
        protected NodesManager MNodesmgr;
        protected CmdProcess MCmdproc;
        protected ProgobserverHolder MProgobsholder;
        protected bool MBAllowShow;         // False keeps a window created hidden from showing until ShowNormal
        /// <summary>
        /// When set, a close by the user hides the window and empties the tree instead of closing;
        /// see OFMApp_FormClosing.
        /// </summary>
        protected bool MBHideOnClose;
        /// <summary>
        /// Set by ReallyClose so that the next close goes through even when MBHideOnClose is set.
        /// </summary>
        protected bool MBReallyClose;
        protected bool MBInitialized;       // The tree, the commands and the first-load checks are set up
        protected bool MBTreeReset;         // The tree was emptied on hiding and is reloaded on showing
        protected bool MBCanUndo;           // The last commands were done, and Undo can undo them
        protected volatile bool MBCancel;   // Set from the progress bar's thread
        /// <summary>
        /// Counter behind GetNewTempID; the first ID handed out is TempID1.
        /// </summary>
        protected int MIdTempNext;
        /// <summary>
        /// Path of the PST file last added by AddPST, or null after ClearPSTLastAdded.
        /// </summary>
        protected string MStrPSTLastAdded;
        protected int MNVerNewMajor, MNVerNewMinor; // Newer version found by the version check, if any

        public OFMApp(Outlook.Application Outapp, bool BVisibleInitially, bool BHideOnClose)
        {
            InitializeComponent();

            // The namespace is fetched once and is shared with NodesManager, CmdProcess and the
            // dialogs this window opens.
            MNsMapi = Outapp.GetNamespace("MAPI");
            MBAllowShow = BVisibleInitially;
            MBHideOnClose = BHideOnClose;
            MNodesmgr = new NodesManager();
            MCmdproc = new CmdProcess();
            MProgobsholder = new ProgobserverHolder();

            // One blank placeholder image for each folder item type
            foreach (ItemtypeIndex Iti in NodesManager.RgItemtypeIndex)
            {
                // The images are added in the table's order, so any index ImageIndexFromItemtype
                // returns, 0 to 6, has an entry.
                imageListFolders.Images.Add(new Bitmap(16, 16));
            }
            labelStatus.BackColor = Color.Transparent;

            // The handle exists from now on, so ThisAddIn can BeginInvoke on a window not yet shown.
            CreateHandle();
        }

        /// <summary>
        /// Show and Visible = true both come through here. While MBAllowShow is false, the window
        /// stays hidden whatever is asked.
        /// </summary>
        protected override void SetVisibleCore(bool BVisible)
        {
            base.SetVisibleCore(BVisible && MBAllowShow);
        }

        //------------------------------
        // Members other windows call

        public void ShowNormal()
        {
            // The flag must be set before Show, or SetVisibleCore would keep the window hidden.
            MBAllowShow = true;
            Show();
            WindowState = FormWindowState.Normal;
            BringOnTop();
            // The tree emptied by a hide-on-close is reloaded only now, after the window is
            // visible, because LoadFolderTree shows its WaitDlg owned by this window.
            if (MBTreeReset)
            {
                MBTreeReset = false;
                LoadFolderTree();
            }
        }

        public void ReallyClose()
        {
            // The flag is set before Close so that OFMApp_FormClosing doesn't turn this close into
            // a hide.
            MBReallyClose = true;
            Close();
        }

        public void BringOnTop()
        {
            // A minimized window is restored first, so that bringing it forward actually shows it.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
            BringToFront();
        }

        public Outlook.NameSpace NsMapi()
        {
            return MNsMapi;
        }

        public NodesManager GetNodesManager()
        {
            return MNodesmgr;
        }

        public string GetNewTempID()
        {
            // Each call moves the counter on: TempID1, then TempID2, and so on. The IDs are unique
            // only for the life of this window.
            MIdTempNext++;
            return "TempID" + MIdTempNext;
        }

        /// <summary>
        /// A new progress bar becomes the only observer, with this window told of its Cancel.
        /// </summary>
        public void CreateAndRegisterProgBar()
        {
            ProgBar Progbar = new ProgBar();
            Progbar.RegisterCancelObserver(this);
            // Earlier observers are dropped before the new bar is added, so progress goes to this
            // bar alone.
            MProgobsholder.RemoveAll();
            MProgobsholder.AddProgobserver(Progbar);
        }

        public bool ConfirmNoSpecialFolds(List<string> ListStrSpecialFolds, Foldop FoldopToDo)
        {
            // For example, a move with the list Inbox and Outbox gives "...which will not be
            // moved:", then each name on its own line, then the question.
            string StrMsg = "These are special or top-level folders, which will not be " + StrFoldopDone(FoldopToDo) + ":\r\n\r\n"
                + string.Join("\r\n", ListStrSpecialFolds.ToArray())
                + "\r\n\r\nDo you want to go on with the other folders?";
            // Only Yes goes on with the other folders; No returns false.
            return MessageBox.Show(this, StrMsg, "Special Folders", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// Shows the folders before and after the operation, with the lists that need the user's
        /// attention in the prompt. True when the user clicks OK.
        /// </summary>
        public bool ConfirmFolders(List<string> ListStrInDeletedItems, List<string> ListStrNoSub,
                                   List<string> ListStrMoved, Foldop FoldopToDo, Outlook.MAPIFolder MapifoldDest)
        {
            using (IndivMoveConfDlg Dlg = new IndivMoveConfDlg())
            {
                // The dialog works out the before and after trees from the main tree, using this
                // window's images and node manager.
                Dlg.SetImageList(imageListFolders);
                Dlg.SetFoldop(FoldopToDo);
                Dlg.SetDestFold(MapifoldDest);
                Dlg.SetNodesmgr(MNodesmgr);
                Dlg.ComputeBeforeAfter(treeViewFolders.Nodes);
                // StrListPrompt drops empty lists, so only the lists with entries appear before
                // "Is this ok?". For example, a copy with one folder in ListStrNoSub named A adds
                // "Copied without some of their subfolders: A." on its own line, because
                // ToTitleCase turns "copied" into "Copied".
                Dlg.SetPrompt(StrListPrompt("Deleted for good from Deleted Items: ", ListStrInDeletedItems)
                    + StrListPrompt(CultureInfo.CurrentCulture.TextInfo.ToTitleCase(StrFoldopDone(FoldopToDo))
                        + " without some of their subfolders: ", ListStrNoSub)
                    + StrListPrompt("Moved since the folder list was read: ", ListStrMoved)
                    + "Is this ok?");
                return Dlg.ShowDialog(this) == DialogResult.OK;
            }
        }

        public void OnExecuteCmds(bool BDo, int CCmds)
        {
            // Undo is offered only after a do run with at least one command. OnExecuteCmds(true,
            // 0), or any undo run with BDo false, disables it.
            MBCanUndo = BDo && CCmds > 0;
            buttonUndo.Enabled = MBCanUndo;
        }

        //------------------------------
        // ICheckCancel and IProgressBarCancelObserver

        public bool CheckCancel()
        {
            // This read is volatile because MBCancel is written on the progress bar's thread while
            // commands run here.
            return MBCancel;
        }

        public void ClearCancel()
        {
            MBCancel = false;
        }

        public void ProgBar_Cancel()
        {
            MBCancel = true;
        }

        public void ProgBar_Close()
        {
            BringOnTop();
        }

        //------------------------------
        // Transfer wizards

        /// <summary>
        /// Adds the PST file the user names to Outlook and to the tree. With BShowOpenFile the
        /// user picks an existing file, and its folders are shown ready to be checked.
        /// </summary>
        public bool AddPST(bool BShowOpenFile)
        {
            using (AddPSTDlg Dlg = new AddPSTDlg(BShowOpenFile))
            {
                if (Dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                try
                {
                    using (new WaitCursor())
                    {
                        // After the store is added, the tree is refreshed from the root under a
                        // wait cursor, so the new store's node is there for the expand and select
                        // calls below.
                        MNsMapi.AddStore(Dlg.GetPath());
                        MNodesmgr.RefreshNode(null, false, 0, 1, true);
                    }
                    // The path is kept only once AddStore and the refresh have succeeded. On an
                    // exception, the previous path stays.
                    MStrPSTLastAdded = Dlg.GetPath();
                    if (BShowOpenFile)
                    {
                        MNodesmgr.ExpandNewTopLevelNodes();
                        MNodesmgr.SelectNewTopLevelNode();
                    }
                    return true;
                }
                catch (Exception Exc)
                {
                    // Any exception from adding the store or refreshing the tree ends here, with
                    // the message shown and false returned.
                    MessageBox.Show(this, "The Personal Folders (PST) file could not be added.\r\n\r\nError: " + Exc.Message, "Error");
                    return false;
                }
            }
        }

        public string StrPSTLastAdded()
        {
            return MStrPSTLastAdded;
        }

        public void ClearPSTLastAdded()
        {
            MStrPSTLastAdded = null;
            MNodesmgr.ClearLastStoreAdded();
        }

        public void RemovePSTLastAdded()
        {
            // The store is removed through NodesManager before ClearPSTLastAdded, which also
            // clears NodesManager's record of that store.
            MNodesmgr.RemoveLastStoreAdded();
            ClearPSTLastAdded();
        }

        public Outlook.MAPIFolder MapifoldLastAdded()
        {
            return MNodesmgr.MapifoldLastAdded();
        }

        public string DefaultStoreFold()
        {
            return MNodesmgr.DefaultStoreFold();
        }

        public bool CopySelectedToLastAdded()
        {
            Outlook.MAPIFolder MapifoldRoot = MapifoldLastAdded();
            // With no store added, the root is null, and false is returned without running any
            // command.
            return MapifoldRoot != null && MCmdproc.MoveCopySelectedFolders(Foldop.FoldopCopy, MapifoldRoot);
        }

        public bool ClickCopy()
        {
            return MoveCopyToChosen(Foldop.FoldopCopy);
        }

        //------------------------------
        // Help, web pages, version and registration

        public bool ShowHelpDoc()
        {
            string StrDir = Settings.StrGetOpt("InstallDir");
            // For example, InstallDir C:\Prog becomes C:\Prog\, and the help file is
            // C:\Prog\Help\FolderMaster.txt. A value that already ends in a backslash is left as
            // it is.
            if (StrDir.Length > 0 && !StrDir.EndsWith("\\"))
            {
                StrDir = StrDir + "\\";
            }
            string StrHelp = StrDir + "Help\\FolderMaster.txt";
            // An empty InstallDir is treated like a missing file, so the message points the user
            // to the install folder.
            if (StrDir.Length == 0 || !File.Exists(StrHelp))
            {
                MessageBox.Show(this, "Unable to find the help file.  You can look for the Help folder in the folder where Syvorix Folder Master for Outlook was installed and open FolderMaster.txt", "Unable To Find Help File");
                return false;
            }
            return OpenWithShell(StrHelp);
        }

        public void Feedback()
        {
            GoToWeb(GoToWebPage.GtwForum, true);
        }

        public void Support()
        {
            GoToWeb(GoToWebPage.GtwSupport, true);
        }

        public void SupportEmail()
        {
            // The subject ends with the major.minor version from VersionStringExt.
            OpenWithShell("mailto:support@vendor.example?subject=Folder%20Master%20" + VersionStringExt());
        }

        public void GoToWeb(GoToWebPage Gtw, bool BAddOfmBrowseVersion)
        {
            // A value with no case below leaves the page empty, which opens the site's base page.
            string StrPage = "";
            switch (Gtw)
            {
                case GoToWebPage.GtwOFM: StrPage = "folder-master/"; break;
                case GoToWebPage.GtwOFMReg: StrPage = "folder-master/register/"; break;
                case GoToWebPage.GtwSupport: StrPage = "support/"; break;
                case GoToWebPage.GtwForum: StrPage = "forum/"; break;
                case GoToWebPage.GtwGmailInst: StrPage = "folder-master/imap-transfer/"; break;
            }
            // For example, GtwSupport with the version 2.5 opens the base address followed by
            // support/?ver=2.5.
            OpenWithShell(StrWebSite + StrPage + (BAddOfmBrowseVersion ? "?ver=" + VersionStringExt() : ""));
        }

        public void GetVersion(out int NMajor, out int NMinor)
        {
            Version Ver = typeof(OFMApp).Assembly.GetName().Version;
            NMajor = Ver.Major;
            NMinor = Ver.Minor;
        }

        public static string VersionStringExt()
        {
            Version Ver = typeof(OFMApp).Assembly.GetName().Version;
            return String.Format("{0}.{1}", Ver.Major, Ver.Minor);
        }

        /// <summary>
        /// Reads the newest version, "major.minor", from the VersionCheckUrl setting's address, or
        /// 0 and 0 when it can't be read. A newer one than this is told to the user once, with the
        /// download page offered.
        /// </summary>
        public void NewVersionAvail(VersionCheckMode Vcm, out int NMajor, out int NMinor,
                                    out bool BNotifiedAboutOrHasNewerVersion)
        {
            // The outs are set first, so every early return reports 0, 0 and false.
            NMajor = 0;
            NMinor = 0;
            BNotifiedAboutOrHasNewerVersion = false;

            string StrUrl = Settings.StrGetOpt("VersionCheckUrl");
            // An empty setting falls back to the version file under the base address.
            if (StrUrl.Length == 0)
            {
                StrUrl = StrWebSite + "folder-master/version.txt";
            }
            try
            {
                WebRequest Req = WebRequest.Create(StrUrl);
                // The request gives up after 10 seconds, and the timeout is caught below like any
                // other failure.
                Req.Timeout = 10000;
                using (WebResponse Resp = Req.GetResponse())
                using (StreamReader Reader = new StreamReader(Resp.GetResponseStream()))
                {
                    // For example, the body " 3.4\n" trims to "3.4" and splits into 3 and 4, while
                    // "3.4.1" also gives 3 and 4. Text with no dot throws on index 1, which is
                    // caught below.
                    string[] RgStrVer = Reader.ReadToEnd().Trim().Split('.');
                    int NMajorRead = int.Parse(RgStrVer[0]), NMinorRead = int.Parse(RgStrVer[1]);
                    // The outs are assigned only after both parts parse, so a bad minor part
                    // leaves them at 0 and 0.
                    NMajor = NMajorRead;
                    NMinor = NMinorRead;
                }
            }
            catch (Exception Exc)
            {
                // A network or parse failure is only logged; the method returns without any
                // prompt.
                OFMDbg.LogException(Exc, "Version check at " + StrUrl + " failed");
                return;
            }

            int NMajorCur, NMinorCur;
            GetVersion(out NMajorCur, out NMinorCur);
            // With the current version 2.5, a read of 2.6 or 3.0 counts as newer, and 2.5 or 1.9
            // doesn't.
            if (NMajor > NMajorCur || NMajor == NMajorCur && NMinor > NMinorCur)
            {
                MNVerNewMajor = NMajor;
                MNVerNewMinor = NMinor;
                BNotifiedAboutOrHasNewerVersion = true;
                string StrVer = NMajor + "." + NMinor;
                // VersionNotified holds the last version the user was told about. It is saved
                // before the prompt, so each newer version is announced once, whatever the answer.
                if (Settings.StrGetOpt("VersionNotified") != StrVer)
                {
                    Settings.StrSetOpt("VersionNotified", StrVer);
                    if (MessageBox.Show(this, "A newer version of Syvorix Folder Master for Outlook, " + StrVer
                        + ", is available.\r\n\r\nWould you like to go to the download page now?",
                        "New Version Available", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        GoToWeb(GoToWebPage.GtwOFM, true);
                    }
                }
            }
        }

        public void DisableApp()
        {
            EnableOperations(false);
        }

        public void EnableApp()
        {
            EnableOperations(true);
        }

        //------------------------------
        // Inside the window

        protected void EnableOperations(bool BEnable)
        {
            // Undo is left out of this list because it also depends on MBCanUndo.
            foreach (Button ButtonOp in new Button[] { buttonMove, buttonCopy, buttonDelete, buttonTransfer })
            {
                ButtonOp.Enabled = BEnable;
            }
            // Enabling again brings Undo back only if the last run left something to undo.
            buttonUndo.Enabled = BEnable && MBCanUndo;
        }

        /// <summary>
        /// Loads the whole tree with WaitDlg showing progress. The first load also sets up the
        /// tree and the commands, and checks the registration and the version.
        /// </summary>
        protected void LoadFolderTree()
        {
            // Only the first load sets up the managers. Later reloads, after a hide-on-close,
            // reuse them on the same tree.
            if (!MBInitialized)
            {
                MNodesmgr.Init(this, MNsMapi, treeViewFolders);
                MNodesmgr.SetNotifs(true);
                MCmdproc.Init(this, MProgobsholder, treeViewFolders, this);
            }
            // The store that holds the default Inbox is passed again on each load.
            MNodesmgr.SetExpandStore(MNsMapi.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).StoreID);

            // Progress comes from the folders of the two top levels
            int CFolds = 0;
            // For example, two stores with 5 and 3 top-level folders give CFolds = (1 + 5) + (1 +
            // 3) = 10. Deeper folders aren't counted.
            foreach (Outlook.MAPIFolder MapifoldTop in MNsMapi.Folders)
            {
                CFolds += 1 + MapifoldTop.Folders.Count;
            }
            WaitDlg Waitdlg = new WaitDlg();
            Waitdlg.SetProgbarInfo(0, CFolds, 0, 1);
            Waitdlg.Show(this);
            Waitdlg.Refresh();
            // WaitDlg is the progress observer only for this refresh. It is cleared right after,
            // so later refreshes don't report to it.
            MNodesmgr.SetProgressObserver(Waitdlg);
            using (new WaitCursor())
            {
                MNodesmgr.RefreshNode(null, false);
            }
            MNodesmgr.SetProgressObserver(null);
            Waitdlg.StartDoneTimer();

            List<string> ListStrFailed = MNodesmgr.GetFailedFolderList();
            // NodesManager keeps the folders it failed to read during the refresh, and they are
            // all listed in one message.
            if (ListStrFailed.Count > 0)
            {
                MessageBox.Show(this, "These folders could not be read:\r\n\r\n" + string.Join("\r\n", ListStrFailed.ToArray())
                    + (MNodesmgr.GotTooManyItemsError() ?
                        "\r\n\r\nOutlook ran out of resources reading them. Closing other programs, or restarting Outlook, may help." : ""),
                    "Folders Not Read");
            }

            if (!MBInitialized)
            {
                // The flag is set only after the first full load, so later loads skip both the
                // setup above and these checks.
                MBInitialized = true;
                new Registration(this).RegistrationCheck(false);
                int NMajor, NMinor;
                bool BNewer;
                NewVersionAvail(VersionCheckMode.VcmNormal, out NMajor, out NMinor, out BNewer);
            }
        }

        protected bool MoveCopyToChosen(Foldop FoldopToDo)
        {
            using (ChooseFolderDlg Dlg = new ChooseFolderDlg(treeViewFolders, MNsMapi))
            {
                // Cancel, or OK with nothing selected, gives a null destination, and no command
                // runs.
                Outlook.MAPIFolder MapifoldDest = Dlg.ShowDialog(this) == DialogResult.OK ? Dlg.MapifoldChosen() : null;
                return MapifoldDest != null && MCmdproc.MoveCopySelectedFolders(FoldopToDo, MapifoldDest);
            }
        }

        protected bool OpenWithShell(string StrTarget)
        {
            try
            {
                // Process.Start hands the path, web address or mailto link to the shell's
                // associated program.
                Process.Start(StrTarget);
                return true;
            }
            catch (Exception Exc)
            {
                MessageBox.Show(this, "Unable to open " + StrTarget + "\r\n\r\nError: " + Exc.Message, "Unable To Open");
                return false;
            }
        }

        protected static string StrFoldopDone(Foldop FoldopToDo)
        {
            // Anything other than Copy or Move reads as "deleted".
            return FoldopToDo == Foldop.FoldopCopy ? "copied" : FoldopToDo == Foldop.FoldopMove ? "moved" : "deleted";
        }

        protected static string StrListPrompt(string StrIntro, List<string> ListStr)
        {
            // For example, the intro "Moved since the folder list was read: " with A and B gives
            // that intro, then "A, B." and a line break. An empty list gives "".
            return ListStr.Count == 0 ? "" : StrIntro + string.Join(", ", ListStr.ToArray()) + ".\r\n";
        }

        private void OFMApp_Shown(object sender, EventArgs e)
        {
            // Shown fires only the first time the form is displayed. Later reloads come from
            // ShowNormal.
            LoadFolderTree();
        }

        private void OFMApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user becomes a hide. Closes from ReallyClose, system shutdown or
            // application exit go through.
            if (MBHideOnClose && !MBReallyClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                // The tree is emptied while hidden, and MBTreeReset makes the next ShowNormal
                // reload it.
                MNodesmgr.Reset();
                MBTreeReset = true;
            }
        }

        private void treeViewFolders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only the user's own checks spread; the checks set here arrive with Action Unknown.
            if (e.Action == TreeViewAction.Unknown || (e.Node.Tag as NodeInfo).NoAutoCheckSubfolds)
            {
                return;
            }
            // Only the checked state is spread to the subfolders; the node's own check stays as
            // the user set it.
            CheckSubfolders(e.Node.Nodes, e.Node.Checked);
        }

        protected void CheckSubfolders(TreeNodeCollection Nodes, bool BChecked)
        {
            foreach (TreeNode Node in Nodes)
            {
                // Setting Checked from code raises AfterCheck with Action Unknown, so the handler
                // above returns at once, and this recursion alone reaches every level.
                Node.Checked = BChecked;
                CheckSubfolders(Node.Nodes, BChecked);
            }
        }

        private void treeViewFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Each expand refreshes the node being expanded, unless NodesManager reports that this
            // should be skipped.
            if (!MNodesmgr.NoBeforeExpand())
            {
                MNodesmgr.RefreshNode(e.Node, false, 0, 1);
            }
        }

        private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            NodeInfo Nodeinfo = e.Node.Tag as NodeInfo;
            // For example, a folder named Inbox with 12 items, 3 of them unread, shows "Inbox: 12
            // items, 3 unread".
            labelStatus.Text = String.Format("{0}: {1} items, {2} unread", e.Node.Text,
                Nodeinfo.GetItemCount(MNsMapi), Nodeinfo.GetItemCountUnread(MNsMapi));
        }

        private void buttonMove_Click(object sender, EventArgs e)
        {
            MoveCopyToChosen(Foldop.FoldopMove);
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            ClickCopy();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Delete has no destination folder, so null is passed.
            MCmdproc.MoveCopySelectedFolders(Foldop.FoldopDelete, null);
        }

        private void buttonUndo_Click(object sender, EventArgs e)
        {
            ClearCancel();
            // Cancel is cleared first, so an earlier cancel doesn't stop this run. The false
            // argument asks for undoing, not doing.
            MCmdproc.ExecuteCmdsAndRefreshWithProgress(false);
        }

        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            DialogResult Dlgr;
            using (TransferIntro Intro = new TransferIntro(this))
            {
                Dlgr = Intro.ShowDialog(this);
            }
            // Yes opens the transfer-to wizard and No the transfer-from wizard; any other result
            // opens neither. Both wizards are modeless and owned by this window.
            if (Dlgr == DialogResult.Yes)
            {
                new TransferToWiz(this).Show(this);
            }
            else if (Dlgr == DialogResult.No)
            {
                new TransferFromWiz(this).Show(this);
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            using (HelpDlg Dlg = new HelpDlg(this))
            {
                // 0.0 means the version check found nothing newer, so the help dialog is told only
                // of a real newer version.
                if (MNVerNewMajor > 0 || MNVerNewMinor > 0)
                {
                    Dlg.SetNewVerAvail(MNVerNewMajor, MNVerNewMinor);
                }
                Dlg.ShowDialog(this);
            }
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            new Registration(this).RegistrationCheck(true);
        }
    }
}
