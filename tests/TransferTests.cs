/*
 * Drives the Transfer wizard through its UI to copy folders into a PST file and out of one, and to
 * cancel or open an existing file. Each step clicks a control through Harness, answers any modal
 * dialog the click raises while the click is still pending, then waits for the click to finish.
 * After each run the test checks that the PST store is no longer open and that the file or mailbox
 * holds the copied items.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FolderMasterAddIn;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

/// <summary>Folders to and from another machine through a PST file.</summary>
public class TransferTests
{
    public TransferTests()
    {
        Harness.ResetSettings();
    }

    static Form OpenWizard(MainWindow W, string StrWhich)
    {
        // The transfer button first asks for a direction, and the answer decides whether
        // TransferToWiz or TransferFromWiz opens.
        var Ar = W.Click("buttonTransfer");
        Harness.Answer("Transfer Folders", StrWhich);
        W.Wait(Ar);
        return Harness.WaitForForm(F => F is TransferToWiz || F is TransferFromWiz, "transfer wizard");
    }

    static void Next(Form Wizard)
    {
        Harness.Wait(Wizard, Harness.Click(Wizard, "buttonNext"));
    }

    /// <summary>Creates or opens the PST file at the path that the test types in.</summary>
    static void AddPst(Form Wizard, string StrButton, string StrPst)
    {
        var Ar = Harness.Click(Wizard, StrButton);
        // The path is typed into textBoxPath before OK is pressed.
        Harness.Answer("Add Personal Folders (PST) File", "OK", F => Harness.Find<TextBox>(F, "textBoxPath").Text = StrPst);
        Harness.Wait(Wizard, Ar);
    }

    static bool StoreOpen(MainWindow W, string StrName)
    {
        // A store counts as open if the namespace lists it or the folder tree, read on the
        // window's thread, shows it.
        return W.Ns.Folders.Cast<Outlook.MAPIFolder>().Any(F => F.Name == StrName)
            || W.On(() => Harness.Node(W.Tree.Nodes, StrName) != null);
    }

    [Fact]
    public void TransferToCopiesCheckedFoldersIntoANewPstFile()
    {
        string StrPst = Harness.TempPath("Transfer.pst");
        using (MainWindow W = new MainWindow())
        {
            // Travel is checked in the main tree before the wizard opens, which makes it the
            // folder that gets copied.
            W.Check(@"Inbox\Travel");
            Form Wizard = OpenWizard(W, "Transfer To...");
            AddPst(Wizard, "buttonStep1CreatePST", StrPst);
            Next(Wizard);
            var Ar = Harness.Click(Wizard, "buttonStep3Copy");
            Harness.Answer("Confirm Operation", "OK");
            Harness.Wait(Wizard, Ar);
            // While the PST is open, its copy of Travel, with the Reports subfolder, shows in the
            // main tree.
            Assert.True(W.On(() => Harness.Node(W.Tree.Nodes, @"Personal Folders\Travel\Reports") != null));
            Next(Wizard);

            // The last Next has closed both the wizard and the PST store.
            Assert.True(Wizard.IsDisposed);
            Assert.False(StoreOpen(W, "Personal Folders"));
            // A separate Application opens the file to check that the items were written. The
            // mailbox still has Travel, because a copy leaves the source in place.
            Outlook.MAPIFolder Pst = new Outlook.Application(StrPst).GetNamespace("MAPI").Folders.Cast<Outlook.MAPIFolder>().Single();
            Assert.Equal("Flight booking", ((Outlook.OutlookItem)Harness.Folder(Pst.Parent as Outlook.NameSpace, @"Personal Folders\Travel").Items[1]).Subject);
            Assert.Equal(1, Harness.Folder(Pst.Parent as Outlook.NameSpace, @"Personal Folders\Travel\Reports").Items.Count);
            Assert.NotNull(Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel"));
        }
    }

    [Fact]
    public void TransferFromCopiesThePstFilesFoldersIntoAChosenFolder()
    {
        string StrPst = Harness.TempPath("Transfer.pst");
        // The PST is written as the same markup the harness mailbox files hold: Travel with one
        // item, and a Reports subfolder with another.
        File.WriteAllText(StrPst, "<Store Name=\"Personal Folders\"><Folder Name=\"Deleted Items\" DefaultFolder=\"olFolderDeletedItems\"/>"
            + "<Folder Name=\"Travel\"><Item Class=\"MailItem\" Subject=\"Hotel\"/><Folder Name=\"Reports\"><Item Class=\"MailItem\" Subject=\"Expenses\"/></Folder></Folder></Store>");
        using (MainWindow W = new MainWindow())
        {
            Form Wizard = OpenWizard(W, "Transfer From...");
            Next(Wizard);
            var Ar = Harness.Click(Wizard, "buttonStep2Open");
            // The user closes the file dialog and types the path instead.
            Harness.Answer(Harness.WaitForForm(F => F.Text == "Open" && !(F is PFMStdForm), "open file dialog"), "Cancel");
            Harness.Answer("Add Personal Folders (PST) File", "OK", F => Harness.Find<TextBox>(F, "textBoxPath").Text = StrPst);
            Harness.Wait(Wizard, Ar);
            // UserCheck ticks Travel as a user would, on the window's thread.
            W.On(() => Harness.UserCheck(Harness.Node(W.Tree.Nodes, @"Personal Folders\Travel"), true));
            Next(Wizard);
            Ar = Harness.Click(Wizard, "buttonStep4Copy");
            // The destination is picked while the copy click is pending, before the confirmation
            // appears.
            W.Choose("Inbox");
            Harness.Answer("Confirm Operation", "OK");
            Harness.Wait(Wizard, Ar);
            Next(Wizard);

            Assert.True(Wizard.IsDisposed);
            Assert.False(StoreOpen(W, "Personal Folders"));
            // Inbox already holds Travel, so the copy arrives as Travel2. The PST file still holds
            // its own items.
            Assert.Equal("Expenses", ((Outlook.OutlookItem)Harness.Folder(W.Ns, Harness.Root + @"\Inbox\Travel2\Reports").Items[1]).Subject);
            Assert.Contains("Hotel", File.ReadAllText(StrPst));
        }
    }

    [Fact]
    public void CancellingThePstDialogAddsNoStore()
    {
        using (MainWindow W = new MainWindow())
        {
            Form Wizard = OpenWizard(W, "Transfer To...");
            var Ar = Harness.Click(Wizard, "buttonStep1CreatePST");
            Harness.Answer("Add Personal Folders (PST) File", "Cancel");
            Harness.Wait(Wizard, Ar);
            // A count of one store means only the mailbox is open, so neither the cancelled dialog
            // nor cancelling the wizard has added a store.
            Assert.Equal(1, W.Ns.Folders.Count);
            Harness.Wait(Wizard, Harness.Click(Wizard, "buttonCancel"));
            Assert.Equal(1, W.Ns.Folders.Count);
            Assert.NotNull(W.On(() => W.Node("Inbox")));
        }
    }

    [Fact]
    public void AnExistingPstFileIsOpenedNotCreated()
    {
        string StrPst = Harness.TempPath("Old.pst");
        string StrContent = "<Store Name=\"Old Archive\"><Folder Name=\"Deleted Items\" DefaultFolder=\"olFolderDeletedItems\"/><Folder Name=\"2019\"/></Store>";
        File.WriteAllText(StrPst, StrContent);
        using (MainWindow W = new MainWindow())
        {
            Form Wizard = OpenWizard(W, "Transfer To...");
            var Ar = Harness.Click(Wizard, "buttonStep1CreatePST");
            Form Dlg = Harness.WaitForForm("Add Personal Folders (PST) File");
            Dlg.Invoke(new System.Action(() => Harness.Find<TextBox>(Dlg, "textBoxPath").Text = StrPst));
            // The dialog shows labelExists once the typed path names an existing file, and the
            // test waits for that label before pressing OK.
            Harness.Until(() => (bool)Dlg.Invoke(new System.Func<bool>(() => Harness.Find<Label>(Dlg, "labelExists").Visible)), "file exists label");
            Harness.Answer(Dlg, "OK");
            Harness.AnswerMessage("Folders Already Present", "OK");
            Harness.Wait(Wizard, Ar);
            Assert.NotNull(Harness.Folder(W.Ns, @"Old Archive\2019"));
            // The file text is unchanged, so the file was opened rather than created anew.
            // Cancelling the wizard then closes its store.
            Assert.Equal(StrContent, File.ReadAllText(StrPst));
            Harness.Wait(Wizard, Harness.Click(Wizard, "buttonCancel"));
            Assert.False(StoreOpen(W, "Old Archive"));
        }
    }
}
