using System.Linq;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

/// <summary>The jobs of the main window: the tree, and move, copy, delete, undo and cancel.</summary>
public class OperationTests
{
    public OperationTests()
    {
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
                Harness.UserCheck(W.Node(@"Inbox\Projects"), true);
                Assert.True(W.Node(@"Inbox\Projects\Apollo\Reports").Checked);
                Assert.True(W.Node(@"Inbox\Projects\Zephyr").Checked);
                Assert.False(W.Node(@"Inbox\Travel").Checked);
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
            Outlook.MAPIFolder Projects = Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Projects");
            W.Check(@"Inbox\Projects");
            W.On(() => Harness.UserCheck(W.Node(@"Inbox\Projects\Zephyr"), false));
            var Ar = W.Click("buttonMove");
            W.Choose(@"Inbox\Travel");
            Harness.Answer("Confirm Operation", "OK");
            W.Wait(Ar);

            Assert.Same(Projects, Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel\Projects"));
            Assert.Equal(2, Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel\Projects\Apollo").Items.Count);
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Zephyr"));
            Assert.True(W.On(() => W.Node(@"Inbox\Travel\Projects\Apollo\Reports") != null && W.Node(@"Inbox\Projects") == null));

            Assert.True(W.Enabled("buttonUndo"));
            W.Wait(W.Click("buttonUndo"));
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Projects\Zephyr"));
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Projects\Apollo\Reports"));
            Assert.Null(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel\Projects"));
            Assert.False(W.Enabled("buttonUndo"));
        }
    }
}
