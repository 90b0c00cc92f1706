/*
 * Tests for the rules the add-in's jobs rely on. Tree rules run on WinForms nodes built in memory,
 * and folder rules run on a fresh Harness mailbox opened through its Outlook namespace. The chain
 * test does its work inside W.On, so the MainWindow's tree is only touched on that window's
 * thread. The two registry tests share one key under the current user and overwrite its values on
 * every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FolderMasterAddIn;
using Microsoft.Win32;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Name is set to the text so that TreeNodeCollection.Find can look a node up by its text, as
    /// the confirmation test does for D.
    /// </summary>
    static TreeNode NewNode(string StrText, bool BChecked = false, params TreeNode[] RgSub)
    {
        TreeNode Node = new TreeNode(StrText, RgSub) { Name = StrText, Checked = BChecked };
        return Node;
    }

    [Fact]
    public void LimitBucketAllowsSoManyActionsAWindow()
    {
        // The test treats this bucket as two actions per one-second window: after the second
        // action no more are allowed, and MsNextAllowed reports a wait between 1 and 1000 ms.
        LimitBucket Bucket = new LimitBucket(1, 2);
        Bucket.DidAction();
        Assert.True(Bucket.CanDoAction());
        Bucket.DidAction();
        Assert.False(Bucket.CanDoAction());
        Assert.InRange(Bucket.MsNextAllowed(), 1, 1000);
        // Sleeping past the window frees the bucket and MsNextAllowed drops to 0. FillBucket then
        // blocks actions again although none was done.
        Thread.Sleep(1100);
        Assert.True(Bucket.CanDoAction());
        Assert.Equal(0, Bucket.MsNextAllowed());
        Bucket.FillBucket();
        Assert.False(Bucket.CanDoAction());
        // With zero allowed actions, even a fresh bucket refuses.
        Assert.False(new LimitBucket(60, 0).CanDoAction());
    }

    [Fact]
    public void AddSortedKeepsOrderAndPutsEqualTextsAfter()
    {
        TreeView Tree = new TreeView();
        // Name records the node count at insertion, so the first C gets C0 and the second, added
        // after five nodes, gets C5. The order C0 then C5 shows that an equal text lands after the
        // one already there.
        foreach (string StrText in new[] { "C", "A", "E", "D", "B", "C", "F" })
            FolderManagerUtils.AddSorted(Tree.Nodes, new TreeNode(StrText) { Name = StrText + Tree.Nodes.Count });
        Assert.Equal("A B C C D E F", string.Join(" ", Tree.Nodes.Cast<TreeNode>().Select(N => N.Text)));
        Assert.Equal(new[] { "C0", "C5" }, Tree.Nodes.Cast<TreeNode>().Where(N => N.Text == "C").Select(N => N.Name));
    }

    [Fact]
    public void FolderNameMatchAcceptsOnlyAPositiveNumberAdded()
    {
        // Either argument may carry the numeric suffix, but a suffix of 0, a minus sign or a
        // letter makes the names differ.
        Assert.True(FolderManagerUtils.FolderNameMatch("Reports", "Reports"));
        Assert.True(FolderManagerUtils.FolderNameMatch("Reports2", "Reports"));
        Assert.True(FolderManagerUtils.FolderNameMatch("Reports", "Reports12"));
        Assert.False(FolderManagerUtils.FolderNameMatch("Reports0", "Reports"));
        Assert.False(FolderManagerUtils.FolderNameMatch("Reports-1", "Reports"));
        Assert.False(FolderManagerUtils.FolderNameMatch("Reportsx", "Reports"));
    }

    [Fact]
    public void CountNodesAndSubfoldersCheckedFollowTheTree()
    {
        TreeView Tree = new TreeView();
        // R, A and B are checked, A1 is not, and S is a second root. CountNodes counts down to the
        // given depth: 2 roots, then 4 with A and B, then 5 with A1.
        Tree.Nodes.Add(NewNode("R", true, NewNode("A", true, NewNode("A1", false)), NewNode("B", true)));
        Tree.Nodes.Add(NewNode("S"));
        Assert.Equal(0, FolderManagerUtils.CountNodes(Tree.Nodes, 0));
        Assert.Equal(2, FolderManagerUtils.CountNodes(Tree.Nodes, 1));
        Assert.Equal(4, FolderManagerUtils.CountNodes(Tree.Nodes, 2));
        Assert.Equal(5, FolderManagerUtils.CountNodes(Tree.Nodes, 3));
        // R fails because A1 is unchecked, while B passes with no subfolders at all. Checking A1
        // makes R pass.
        Assert.False(FolderManagerUtils.SubfoldersChecked(Tree.Nodes[0]));
        Assert.True(FolderManagerUtils.SubfoldersChecked(Tree.Nodes[0].Nodes[1]));
        Tree.Nodes[0].Nodes[0].Nodes[0].Checked = true;
        Assert.True(FolderManagerUtils.SubfoldersChecked(Tree.Nodes[0]));
    }

    [Fact]
    public void AddSubfolderRetriesWithTheFirstFreeNumber()
    {
        Outlook.NameSpace Ns = new Outlook.Application(Harness.NewMailbox()).GetNamespace("MAPI");
        Outlook.MAPIFolder Travel = Harness.Folder(Ns, Harness.Root + @"\Inbox\Travel");
        Travel.Folders.Add("Reports1", Outlook.OlDefaultFolders.olFolderInbox);
        MAPIFolderWrap Wrap = new MAPIFolderWrap(Travel, Ns);
        // The test expects Reports2, the first numbered name not already taken in Travel.
        Assert.Equal("Reports2", Wrap.AddSubfolder("Reports", Outlook.OlDefaultFolders.olFolderInbox).Name);
        // The folder type passed in sets the new folder's default item type, here tasks.
        Outlook.MAPIFolder Tasks = Wrap.AddSubfolder("Chores", Outlook.OlDefaultFolders.olFolderTasks);
        Assert.Equal("Chores", Tasks.Name);
        Assert.Equal(Outlook.OlItemType.olTaskItem, Tasks.DefaultItemType);
    }

    [Fact]
    public void FolderChainFindsSubfoldersAgainAfterAMoveToAnotherStore()
    {
        Harness.ResetSettings();
        string StrArchive = Harness.TempPath("Archive.pst");
        // The second argument adds Archive.pst as a store while the window starts, and the test
        // then finds that store as Personal Folders.
        using (MainWindow W = new MainWindow(null, A => A.GetNamespace("MAPI").AddStore(StrArchive)))
        {
            W.On(() =>
            {
                CmdProcess Cmdproc = new CmdProcess();
                Cmdproc.Init(W.App, new ProgobserverHolder(), W.Tree, W.App);
                FolderChain Chain = Cmdproc.GetFolderChain();
                // The chain is emptied first so that it holds only the Reports node's chain.
                Chain.Reset();
                Chain.AddChain(W.Node(@"Inbox\Projects\Apollo\Reports"));

                Outlook.MAPIFolder Projects = Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Projects");
                // The EntryID is read before the move, because the folder gets a new one in the
                // other store.
                string IdReportsOld = Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Projects\Apollo\Reports").EntryID;
                Outlook.MAPIFolder Archive = Harness.Folder(W.Ns, "Personal Folders");
                Outlook.MAPIFolder ProjectsNew = Projects.MoveTo(Archive);
                List<ReplaceIDs> ListReplids = new List<ReplaceIDs>();
                Chain.RefreshChains(new StoreidEid(Projects.StoreID, Projects.EntryID), new StoreidEid(Archive.StoreID, Archive.EntryID),
                    new StoreidEid(ProjectsNew.StoreID, ProjectsNew.EntryID), ListReplids);

                // The test expects exactly one ReplaceIDs, mapping Reports' old EntryID to its ID
                // under Personal Folders.
                ReplaceIDs Replid = Assert.Single(ListReplids);
                Assert.Equal(IdReportsOld, Replid.IdOld);
                Assert.Equal(Harness.Folder(W.Ns, @"Personal Folders\Projects\Apollo\Reports").EntryID, Replid.IdNew);
            });
        }
    }

    [Fact]
    public void ConfirmationShowsMovedFoldersUnderTheDestinationAndKeepsUncheckedSubfolders()
    {
        Outlook.NameSpace Ns = new Outlook.Application(Harness.NewMailbox()).GetNamespace("MAPI");
        Outlook.MAPIFolder Dest = Harness.Folder(Ns, Harness.Root + @"\Inbox\Travel");
        TreeView Tree = new TreeView();
        // Only A is checked and its child A2 is not. D is registered below as the node for the
        // destination folder.
        Tree.Nodes.Add(NewNode("R", false, NewNode("P", false, NewNode("A", true, NewNode("A2"))), NewNode("D")));
        NodesManager Nodesmgr = new NodesManager();
        Nodesmgr.OnAddedNode(new StoreidEid(Dest.StoreID, Dest.EntryID), Tree.Nodes.Find("D", true)[0]);

        using (IndivMoveConfDlg Dlg = new IndivMoveConfDlg())
        {
            // Operation, destination and nodes manager are all set before ComputeBeforeAfter fills
            // the Before and After trees.
            Dlg.SetFoldop(Foldop.FoldopMove);
            Dlg.SetDestFold(Dest);
            Dlg.SetNodesmgr(Nodesmgr);
            Dlg.ComputeBeforeAfter(Tree.Nodes);
            TreeView Before = Harness.Find<TreeView>(Dlg, "treeViewBefore"), After = Harness.Find<TreeView>(Dlg, "treeViewAfter");
            Assert.NotNull(Harness.Node(Before.Nodes, @"R\P\A\A2"));
            // In After, A moves under D, while the unchecked A2 stays behind under P, still shown
            // checked.
            Assert.Equal(new[] { @"R\D\A", @"R\P\A2" }, Harness.All(After.Nodes).Where(N => N.Level == 2).Select(N => N.FullPath).OrderBy(S => S));
            Assert.Equal("CA", Harness.Node(After.Nodes, @"R\D\A").Name);
            Assert.True(Harness.Node(After.Nodes, @"R\P\A2").Checked);
        }
    }

    [Fact]
    public void DatesRoundTripInWholeSecondsFromTheirBase()
    {
        RegistryKey Key = Registry.CurrentUser.CreateSubKey(@"Software\Syvorix\Folder Master Tests");
        DateTime DtBase = new DateTime(2010, 6, 21, 12, 2, 16);
        // The 890 ms are dropped because the value is stored as whole seconds since DtBase. A name
        // that was never written reads back as DtBase itself.
        DateTime Dt = new DateTime(2026, 3, 4, 5, 6, 7, 890);
        Settings.DttmSetOptBase(Key, "When", Dt, DtBase);
        Assert.Equal(Dt.AddMilliseconds(-890), Settings.DttmGetOptBase(Key, "When", DtBase));
        Assert.Equal((int)(Dt - DtBase).TotalSeconds, Settings.NGetOpt(Key, "When"));
        Assert.Equal(DtBase, Settings.DttmGetOptBase(Key, "Missing", DtBase));
    }

    [Fact]
    public void TrialRunsThirtyDaysAndCountsTheDaysLeft()
    {
        RegistryKey Key = Registry.CurrentUser.CreateSubKey(@"Software\Syvorix\Folder Master Tests");
        DateTime DtBase = new DateTime(2010, 6, 21, 12, 2, 16);
        int NDaysLeft;
        foreach (var Case in new[] { new { Days = 10.2, Left = 20, Expired = false }, new { Days = 29.9, Left = 0, Expired = false },
                                     new { Days = 30.1, Left = 0, Expired = true } })
        {
            // The install time is set relative to now: 10.2 days gone leaves 20 days, 29.9 leaves
            // 0 without expiring, and 30.1 has expired with 0 left.
            Settings.DttmSetOptBase(Key, "Inst", DateTime.Now.AddDays(-Case.Days), DtBase);
            Assert.Equal(Case.Expired, Registration.TrialPeriodExpired(Key, DtBase, out NDaysLeft));
            Assert.Equal(Case.Left, NDaysLeft);
        }
    }
}
