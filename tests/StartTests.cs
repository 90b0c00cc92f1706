/*
 * Checks that Outlook loading the add-in puts the Folder Master button on each explorer and drives
 * one main window through preload, show, hide, reload and close. It also checks that the log drops
 * lines above the set level. The constructor resets settings, and xUnit runs it before each test.
 */
using System.IO;
using System.Linq;
using FolderMasterAddIn;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Xunit;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

/// <summary>Outlook loading the add-in, and the log it writes.</summary>
public class StartTests
{
    public StartTests()
    {
        Harness.ResetSettings();
    }

    [Fact]
    public void OutlookLoadsTheAddInWhichPreloadsShowsAndClosesTheMainWindow()
    {
        string StrMailbox = Harness.NewMailbox();
        Outlook.Application Outapp = new Outlook.Application(StrMailbox);
        IEntryPoint AddIn = new ThisAddIn();
        // The add-in is started by calling its entry-point methods in the order the host uses.
        AddIn.Initialize(Outapp);
        AddIn.InitializeDataBindings();
        AddIn.FinishInitialization();

        Office.CommandBarButton Button = Outapp.ActiveExplorer().CommandBars["Folder Master"].Controls[1];
        Assert.Equal("Folder Master", Button.Caption);
        Assert.Equal(Harness.OutputDir, Settings.StrGetOpt("InstallDir"));
        // The window is created on another thread, so the test polls until its handle exists and
        // reads Visible through Invoke. The window starts out hidden.
        Harness.Until(() => ThisAddIn.TheOFMApp != null && ThisAddIn.TheOFMApp.IsHandleCreated, "main window pre-loaded");
        OFMApp App = ThisAddIn.TheOFMApp;
        Assert.False((bool)App.Invoke(new System.Func<bool>(() => App.Visible)));

        System.Func<bool> Shown = () => (bool)App.Invoke(new System.Func<bool>(() => App.Visible
            && Harness.Node(Harness.Find<System.Windows.Forms.TreeView>(App, "treeViewFolders").Nodes, Harness.Root + @"\Inbox\Projects") != null));
        // Shown only passes once the tree holds the mailbox's Projects folder, not merely when the
        // window becomes visible.
        Button.Execute();
        Harness.Until(Shown, "main window shown with the mailbox");

        // Closing the window hides it and empties the tree; the button shows it again, reloaded.
        App.Invoke(new System.Action(App.Close));
        Assert.False((bool)App.Invoke(new System.Func<bool>(() => App.Visible || Harness.Find<System.Windows.Forms.TreeView>(App, "treeViewFolders").Nodes.Count > 0)));
        Button.Execute();
        Harness.Until(Shown, "main window shown again with the mailbox");

        Outlook.Explorer ExplorerFirst = Outapp.ActiveExplorer();
        Outlook.Explorer ExplorerNew = Outapp.Explorers.Add(null);
        Assert.Equal("Folder Master", ExplorerNew.CommandBars["Folder Master"].Controls[1].Caption);
        // A second explorer gets its own button, and SCButtons counts both.
        Assert.Equal(2, ThisAddIn.SCButtons);

        // Closing the first explorer closes the main window; closing the last one quits Outlook,
        // which writes the mailbox back although the add-in fails on the closed window.
        Harness.Folder(Outapp.GetNamespace("MAPI"), Harness.Root + @"\Inbox").Folders.Add("Saved", null);
        ExplorerFirst.Close();
        Harness.Until(() => App.IsDisposed, "main window closed");
        ExplorerNew.Close();
        AddIn.OnShutdown();
        // The mailbox file is read back to find the Saved folder added before the explorers
        // closed.
        Assert.Contains("Name=\"Saved\"", File.ReadAllText(StrMailbox));
    }

    [Fact]
    public void LogHoldsLinesUpToTheLoggingLevel()
    {
        OFMDbg.Init(Path.GetDirectoryName(Harness.TempPath("pfm.log")), OFMApp.VersionStringExt());
        Settings.NSetOpt("Logging", (int)OFMDbg.LogLevel.LoglevNormal);
        // A fresh GUID stops lines left by earlier runs from satisfying the asserts.
        string StrId = System.Guid.NewGuid().ToString("N");
        OFMDbg.Log(OFMDbg.LogLevel.LoglevDbg, "debug " + StrId);
        OFMDbg.Log(OFMDbg.LogLevel.LoglevNormal, "normal " + StrId);

        string StrLog = File.ReadAllText(OFMDbg.GetOfmdbg().LogFilePath());
        // The log carries a header line with the process ID and the version.
        Assert.Contains("---- Process ID: " + System.Diagnostics.Process.GetCurrentProcess().Id + ", Ver: 1.2", StrLog);
        Assert.Contains("normal " + StrId, StrLog);
        Assert.DoesNotContain("debug " + StrId, StrLog);
    }
}
