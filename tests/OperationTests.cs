/*
 * Each test opens the main window over a fresh copy of the sample mailbox, checks folders in its
 * tree, clicks an operation without waiting, answers the folder chooser and the confirmation from
 * the test thread, then waits for the click to finish. Results are checked both in the mailbox,
 * through Harness.Folder, and in the window's tree, read on the window's thread through W.On. Some
 * tests hook FolderAdd on a destination folder to cancel or to delete folders in the middle of an
 * operation.
 */
using System.Linq;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

/// <summary>The jobs of the main window: the tree, and move, copy, delete, undo and cancel.</summary>
public class OperationTests
{
    public OperationTests()
    {
        // A new instance per test, so settings start empty each time.
        Harness.ResetSettings();
    }

    [Fact]
    public void TreeListsEveryFolderChecksSubfoldersAndShowsCounts()
    {
        using (MainWindow W = new MainWindow())
        {
            W.On(() =>
            {
                Assert.NotNull(W.Node(@"Inbox\Projects\Apollo\Reports"));
                Assert.NotNull(W.Node(@"Deleted Items\Old Stuff"));
                // Checking a parent with the mouse checks all of its descendants but not its
                // siblings.
                Harness.UserCheck(W.Node(@"Inbox\Projects"), true);
                Assert.True(W.Node(@"Inbox\Projects\Apollo\Reports").Checked);
                Assert.True(W.Node(@"Inbox\Projects\Zephyr").Checked);
                Assert.False(W.Node(@"Inbox\Travel").Checked);
                // Selecting a folder fills the status label with its item and unread counts.
                W.Tree.SelectedNode = W.Node("Inbox");
                Assert.Equal("Inbox: 3 items, 2 unread", Harness.Find<System.Windows.Forms.Label>(W.App, "labelStatus").Text);
            });
        }
    }

    [Fact]
    public void MoveLeavesUncheckedSubfolderAndUndoPutsItBack()
    {
        using (MainWindow W = new MainWindow())
        {
            // Kept from before the move so the Same check below shows the folder object itself
            // moved, not a copy of it.
            Outlook.MAPIFolder Projects = Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Projects");
            W.Check(@"Inbox\Projects");
            // Unchecking one subfolder after its parent makes the move leave it out, which the
            // prompt reports.
            W.On(() => Harness.UserCheck(W.Node(@"Inbox\Projects\Zephyr"), false));
            string StrPrompt = null;
            var Ar = W.Click("buttonMove");
            W.Choose(@"Inbox\Travel");
            Harness.Answer("Confirm Operation", "OK", F => StrPrompt = Harness.Find<System.Windows.Forms.Label>(F, "labelPrompt").Text);
            W.Wait(Ar);

            Assert.Contains("Moved without some of their subfolders: Projects", StrPrompt);
            Assert.Same(Projects, Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel\Projects"));
            Assert.Equal(2, Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel\Projects\Apollo").Items.Count);
            // The left-out Zephyr ends up directly under Inbox, the old parent of Projects.
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Zephyr"));
            // The tree follows: the moved branch appears under Travel and the old node is gone.
            Assert.True(W.On(() => W.Node(@"Inbox\Travel\Projects\Apollo\Reports") != null && W.Node(@"Inbox\Projects") == null));

            Assert.True(W.Enabled("buttonUndo"));
            // Undo puts Zephyr back under Projects and Projects back under Inbox, and leaves
            // nothing more to undo.
            W.Wait(W.Click("buttonUndo"));
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Projects\Zephyr"));
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Projects\Apollo\Reports"));
            Assert.Null(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel\Projects"));
            Assert.False(W.Enabled("buttonUndo"));
        }
    }

    [Fact]
    public void CopyIntoAnotherStoreGetsNewIdsAndANumberAndUndoRemovesIt()
    {
        string StrArchive = Harness.TempPath("Archive.pst");
        // The extra store is written as XML, with a Deleted Items default folder and a Travel
        // folder of its own.
        System.IO.File.WriteAllText(StrArchive, "<Store Name=\"Archive\"><Folder Name=\"Deleted Items\" DefaultFolder=\"olFolderDeletedItems\"/><Folder Name=\"Travel\"/></Store>");
        // The store is added before the window starts, so the first load of the tree includes it.
        using (MainWindow W = new MainWindow(null, A => A.GetNamespace("MAPI").AddStore(StrArchive)))
        {
            Outlook.MAPIFolder Travel = Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel");
            W.Check(@"Inbox\Travel");
            var Ar = W.Click("buttonCopy");
            W.Choose("Archive");
            Harness.Answer("Confirm Operation", "OK");
            W.Wait(Ar);

            // Archive already has a Travel folder, so the copy is named Travel2.
            Outlook.MAPIFolder Copy = Harness.Folder(W.Ns, @"Archive\Travel2");
            // A copy into another store gets new entry and store IDs, for the folder and for its
            // subfolders alike.
            Assert.NotEqual(Travel.EntryID, Copy.EntryID);
            Assert.NotEqual(Travel.StoreID, Copy.StoreID);
            Outlook.MAPIFolder Reports = Harness.Folder(W.Ns, @"Archive\Travel2\Reports");
            Assert.Equal("Trip report", ((Outlook.OutlookItem)Reports.Items[1]).Subject);
            Assert.NotEqual(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel\Reports").EntryID, Reports.EntryID);
            // The source folder stays in place as the same object.
            Assert.Same(Travel, Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel"));
            Assert.True(W.On(() => Harness.Node(W.Tree.Nodes, @"Archive\Travel2\Reports") != null));

            W.Wait(W.Click("buttonUndo"));
            Assert.Null(Harness.Folder(W.Ns, @"Archive\Travel2"));
            // Undo of a copy removes it outright: nothing lands in the archive's Deleted Items.
            Assert.Empty(Harness.Folder(W.Ns, @"Archive\Deleted Items").Folders.Cast<Outlook.MAPIFolder>());

            // A store removed in Outlook, still in the tree, does not stop the next operation.
            W.Ns.RemoveStore(Harness.Folder(W.Ns, "Archive"));
            W.On(() => Harness.UserCheck(W.Node(@"Inbox\Travel"), false));
            W.Check(@"Inbox\Receipts");
            Ar = W.Click("buttonCopy");
            W.Choose("Sent Items");
            Harness.Answer("Confirm Operation", "OK");
            W.Wait(Ar);
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Sent Items\Receipts"));
        }
    }

    [Fact]
    public void DeleteMovesIntoDeletedItemsOrDeletesForGoodAndUndoRestores()
    {
        using (MainWindow W = new MainWindow())
        {
            Outlook.MAPIFolder Receipts = Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Receipts");
            W.Check(@"Inbox\Receipts");
            var Ar = W.Click("buttonDelete");
            Harness.Answer("Confirm Operation", "OK");
            W.Wait(Ar);
            // A first delete moves the folder object into Deleted Items, where Undo finds it
            // again.
            Assert.Same(Receipts, Harness.Folder(W.Ns, Harness.Root + @"\Deleted Items\Receipts"));
            W.Wait(W.Click("buttonUndo"));
            Assert.Same(Receipts, Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Receipts"));

            // A folder already in Deleted Items has nowhere further to go, so deleting it removes
            // it for good, as the prompt warns.
            W.Check(@"Deleted Items\Old Stuff");
            string StrPrompt = null;
            Ar = W.Click("buttonDelete");
            Harness.Answer("Confirm Operation", "OK", F => StrPrompt = Harness.Find<System.Windows.Forms.Label>(F, "labelPrompt").Text);
            W.Wait(Ar);
            Assert.Contains("Deleted for good from Deleted Items: Old Stuff", StrPrompt);
            Assert.Null(Harness.Folder(W.Ns, Harness.Root + @"\Deleted Items\Old Stuff"));

            // Undo brings the folder back empty, and says that its items are gone.
            Ar = W.Click("buttonUndo");
            // The error message is answered before waiting on Undo, which only finishes once it is
            // closed.
            Assert.Contains("contents of the folder 'Old Stuff' could not be undeleted", Harness.AnswerMessage("Errors Encountered", "OK"));
            W.Wait(Ar);
            Assert.Equal(0, Harness.Folder(W.Ns, Harness.Root + @"\Deleted Items\Old Stuff").Items.Count);
        }
    }

    [Fact]
    public void CancelStopsPartWayAndUndoReversesThePartThatRan()
    {
        using (MainWindow W = new MainWindow())
        {
            Outlook.MAPIFolder SentItems = Harness.Folder(W.Ns, Harness.Root + @"\Sent Items");
            // Cancel is clicked while the first folder arrives.
            SentItems.Folders.FolderAdd += F => W.App.ProgBar_Cancel();
            // Two folders, so the cancel raised by the first arrival leaves the second unmoved.
            W.Check(@"Inbox\Receipts", @"Inbox\Travel");
            var Ar = W.Click("buttonMove");
            W.Choose("Sent Items");
            Harness.Answer("Confirm Operation", "OK");
            // The canceled notice must be answered before the click can finish.
            Harness.AnswerMessage("Operation Canceled", "OK");
            W.Wait(Ar);
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Sent Items\Receipts"));
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel"));

            // Undo reverses only the part that ran: Receipts goes back and Sent Items is left
            // empty.
            W.Wait(W.Click("buttonUndo"));
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Receipts"));
            Assert.Empty(SentItems.Folders.Cast<Outlook.MAPIFolder>());
            Assert.False(W.Enabled("buttonUndo"));
        }
    }

    [Fact]
    public void FailuresAreListedInOneMessage()
    {
        using (MainWindow W = new MainWindow())
        {
            // While the first folder moves, the other two are deleted for good behind the window's back.
            Harness.Folder(W.Ns, Harness.Root + @"\Sent Items").Folders.FolderAdd += F =>
            {
                // Delete on an Inbox folder moves it to Deleted Items, as the delete test shows,
                // so a second Delete there removes it for good.
                foreach (string StrName in new[] { "Receipts", "Travel" })
                {
                    Harness.Folder(W.Ns, Harness.Root + @"\Inbox\" + StrName).Delete();
                    Harness.Folder(W.Ns, Harness.Root + @"\Deleted Items\" + StrName).Delete();
                }
            };
            // Projects arrives in Sent Items and fires the handler, after which Receipts and
            // Travel no longer exist to move.
            W.Check(@"Inbox\Projects", @"Inbox\Receipts", @"Inbox\Travel");
            var Ar = W.Click("buttonMove");
            W.Choose("Sent Items");
            Harness.Answer("Confirm Operation", "OK");
            // Both failures come in a single message, answered before the click can finish.
            string StrErrors = Harness.AnswerMessage("Errors Encountered", "OK");
            W.Wait(Ar);
            Assert.Contains("The following errors occured", StrErrors);
            Assert.Contains("'Receipts' could not be moved", StrErrors);
            Assert.Contains("'Travel' could not be moved", StrErrors);
            // The failures don't undo the move that worked.
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Sent Items\Projects"));
        }
    }

    [Fact]
    public void TreeFollowsFoldersAddedAndRenamedInOutlook()
    {
        using (MainWindow W = new MainWindow())
        {
            // Changes within a second of the window's last processing are passed over.
            System.Threading.Thread.Sleep(1200);
            Outlook.MAPIFolder Inbox = Harness.Folder(W.Ns, Harness.Root + @"\Inbox");
            Inbox.Folders.Add("Newsletters", Outlook.OlDefaultFolders.olFolderInbox);
            // Until polls up to 200 times at 50 ms, about 10 seconds, each time reading the tree
            // on the window's thread.
            Harness.Until(() => W.On(() => W.Node(@"Inbox\Newsletters") != null), "added folder in the tree");
            // Renaming in Outlook must replace the old node, not add a second one.
            Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Receipts").Name = "Bills";
            Harness.Until(() => W.On(() => W.Node(@"Inbox\Bills") != null && W.Node(@"Inbox\Receipts") == null), "renamed folder in the tree");
            // A folder named as the store's top folder; the added folder's name is then looked up in the tree.
            Inbox.Folders.Add(Harness.Root, Outlook.OlDefaultFolders.olFolderInbox);
            Harness.Until(() => W.On(() => W.Node(@"Inbox\" + Harness.Root) != null), "folder named as the store in the tree");
            // Called directly with the duplicated name; the assertion needs it to return true even
            // though the store's top node has that name too.
            Assert.True(W.On(() => W.App.GetNodesManager().RefreshNodeName(Harness.Root)));
        }
    }

    [Fact]
    public void SpecialFoldersAreLeftOutOnlyWithConsent()
    {
        using (MainWindow W = new MainWindow())
        {
            W.Check("Inbox");
            var Ar = W.Click("buttonMove");
            W.Choose("Sent Items");
            // Answering No to the special-folders question means nothing is moved at all: Projects
            // stays under Inbox and Sent Items gets no folder.
            Assert.Contains("Inbox", Harness.AnswerMessage("Special Folders", "No"));
            W.Wait(Ar);
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Projects"));
            Assert.Empty(Harness.Folder(W.Ns, Harness.Root + @"\Sent Items").Folders.Cast<Outlook.MAPIFolder>());
        }
    }
}
