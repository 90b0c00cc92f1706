using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FolderMasterAddIn;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

// The windows share one display, the registry and static state, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: fresh settings and mailboxes, and dialogs answered as a user would answer them.
/// </summary>
static class Harness
{
    public static readonly string OutputDir = Path.GetDirectoryName(typeof(Harness).Assembly.Location);
    public const string Root = "Mailbox - Pat Doe";

    public static string TempPath(string StrName)
    {
        string StrDir = Path.Combine(Path.GetTempPath(), "fm-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(StrDir);
        return Path.Combine(StrDir, StrName);
    }

    /// <summary>A copy of the sample mailbox.</summary>
    public static string NewMailbox()
    {
        string StrPath = TempPath("Mailbox.xml");
        File.Copy(Path.Combine(OutputDir, "Mailbox.xml"), StrPath);
        return StrPath;
    }

    /// <summary>
    /// No settings and no trial stamp, as on a first start; the version check reads a file that
    /// isn't there, so it finds nothing.
    /// </summary>
    public static void ResetSettings()
    {
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\Syvorix\Folder Master", false);
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Windows\CurrentVersion\Ext\PFM", false);
        Settings.StrSetOpt("VersionCheckUrl", new Uri(TempPath("version.txt")).AbsoluteUri);
    }

    public static Outlook.MAPIFolder Folder(Outlook.NameSpace Ns, string StrPath)
    {
        string[] RgStr = StrPath.Split('\\');
        Outlook.MAPIFolder Mapifold = Ns.Folders.Cast<Outlook.MAPIFolder>().Single(F => F.Name == RgStr[0]);
        foreach (string StrName in RgStr.Skip(1))
            Mapifold = Mapifold.Folders.Cast<Outlook.MAPIFolder>().SingleOrDefault(F => F.Name == StrName);
        return Mapifold;
    }

    public static TreeNode Node(TreeNodeCollection Nodes, string StrPath)
    {
        return All(Nodes).FirstOrDefault(N => N.FullPath == StrPath);
    }

    public static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection Nodes)
    {
        foreach (TreeNode Node in Nodes)
        {
            yield return Node;
            foreach (TreeNode Sub in All(Node.Nodes)) yield return Sub;
        }
    }

    public static T Find<T>(Control Parent, string StrName) where T : Control
    {
        return (T)Parent.Controls.Find(StrName, true).Single();
    }

    /// <summary>Waits for an open form that the test picks.</summary>
    public static Form WaitForForm(Func<Form, bool> Pick, string StrWhat)
    {
        for (int N = 0; N < 300; N++)
        {
            try
            {
                Form FormFound = Application.OpenForms.Cast<Form>().FirstOrDefault(F => !F.IsDisposed && F.Visible && Pick(F));
                if (FormFound != null) return FormFound;
            }
            catch (InvalidOperationException)
            {
                // A window's thread opened or closed a form meanwhile; look again.
            }
            Thread.Sleep(50);
        }
        throw new TimeoutException("No window: " + StrWhat + "; open: " + string.Join(", ",
            Application.OpenForms.Cast<Form>().Select(F => "'" + F.Text + "' " + MessageText(F))));
    }

    public static Form WaitForForm(string StrTitle)
    {
        return WaitForForm(F => F.Text == StrTitle, StrTitle);
    }

    /// <summary>Waits for the form, lets the test fill it in, and clicks one of its buttons.</summary>
    public static Form Answer(Form FormT, string StrButton, Action<Form> Fill = null)
    {
        Wait(FormT, FormT.BeginInvoke(new Action(() =>
        {
            if (Fill != null) Fill(FormT);
            All(FormT).OfType<Button>().First(B => B.Text.Replace("&", "") == StrButton).PerformClick();
        })));
        return FormT;
    }

    public static Form Answer(string StrTitle, string StrButton, Action<Form> Fill = null)
    {
        return Answer(WaitForForm(StrTitle), StrButton, Fill);
    }

    /// <summary>Answers a message box and returns its text.</summary>
    public static string AnswerMessage(string StrTitle, string StrButton)
    {
        Form FormMsg = WaitForForm(StrTitle);
        string StrText = MessageText(FormMsg);
        Answer(FormMsg, StrButton);
        return StrText;
    }

    static string MessageText(Form FormMsg)
    {
        FieldInfo Field = FormMsg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        return Field == null ? "" : (string)Field.GetValue(FormMsg);
    }

    static System.Collections.Generic.IEnumerable<Control> All(Control Parent)
    {
        foreach (Control Ctl in Parent.Controls)
        {
            yield return Ctl;
            foreach (Control Sub in All(Ctl)) yield return Sub;
        }
    }

    /// <summary>Clicks a button of the form without waiting for what it does; Wait waits.</summary>
    public static IAsyncResult Click(Form FormT, string StrButton)
    {
        Button ButtonT = Find<Button>(FormT, StrButton);
        return FormT.BeginInvoke(new Action(ButtonT.PerformClick));
    }

    /// <summary>Clicks a link of the form without waiting for what it does.</summary>
    public static IAsyncResult ClickLink(Form FormT, string StrLink)
    {
        LinkLabel Link = Find<LinkLabel>(FormT, StrLink);
        MethodInfo OnLinkClicked = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance);
        return FormT.BeginInvoke(new Action(() => OnLinkClicked.Invoke(Link, new object[] { new LinkLabelLinkClickedEventArgs(Link.Links[0]) })));
    }

    /// <summary>Checks or unchecks a node as a mouse click on its box does.</summary>
    public static void UserCheck(TreeNode Node, bool BChecked)
    {
        Node.Checked = BChecked;
        typeof(TreeView).GetMethod("OnAfterCheck", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Node.TreeView, new object[] { new TreeViewEventArgs(Node, TreeViewAction.ByMouse) });
    }

    /// <summary>Waits for what a window was asked to do; a window that is stuck fails the test.</summary>
    public static object Wait(Control ControlT, IAsyncResult Ar)
    {
        if (!Ar.AsyncWaitHandle.WaitOne(60000)) throw new TimeoutException("The window did not finish in time.");
        return ControlT.EndInvoke(Ar);
    }

    public static void Until(Func<bool> Cond, string StrWhat)
    {
        for (int N = 0; N < 200; N++)
        {
            if (Cond()) return;
            Thread.Sleep(50);
        }
        throw new TimeoutException(StrWhat);
    }
}

/// <summary>
/// The main window over a mailbox, on its own thread as ThisAddIn.RunOFM starts it.
/// </summary>
sealed class MainWindow : IDisposable
{
    public readonly Outlook.Application Outapp;
    public readonly Outlook.NameSpace Ns;
    public OFMApp App;
    readonly Thread MThread;

    public MainWindow(string StrStore = null, Action<Outlook.Application> BeforeStart = null)
    {
        Outapp = new Outlook.Application(StrStore ?? Harness.NewMailbox());
        Ns = Outapp.GetNamespace("MAPI");
        if (BeforeStart != null) BeforeStart(Outapp);
        ManualResetEvent EvCreated = new ManualResetEvent(false);
        MThread = new Thread(() =>
        {
            App = new OFMApp(Outapp, true, false);
            EvCreated.Set();
            Application.Run(App);
        });
        MThread.SetApartmentState(ApartmentState.STA);
        MThread.IsBackground = true;
        MThread.Start();
        EvCreated.WaitOne();
    }

    /// <summary>Runs on the window's thread once the first load is done.</summary>
    public T On<T>(Func<T> F)
    {
        return (T)Harness.Wait(App, App.BeginInvoke(F));
    }

    public void On(Action A)
    {
        Harness.Wait(App, App.BeginInvoke(A));
    }

    public TreeView Tree { get { return Harness.Find<TreeView>(App, "treeViewFolders"); } }

    public TreeNode Node(string StrPath)
    {
        return Harness.Node(Tree.Nodes, Harness.Root + "\\" + StrPath);
    }

    public void Check(params string[] RgStrPath)
    {
        On(() => { foreach (string StrPath in RgStrPath) Harness.UserCheck(Node(StrPath), true); });
    }

    /// <summary>Clicks a button without waiting for what it does; Wait waits.</summary>
    public IAsyncResult Click(string StrButton)
    {
        return Harness.Click(App, StrButton);
    }

    public void Wait(IAsyncResult Ar)
    {
        Harness.Wait(App, Ar);
    }

    public bool Enabled(string StrButton)
    {
        return On(() => Harness.Find<Button>(App, StrButton).Enabled);
    }

    /// <summary>Answers the destination chooser with a folder of the tree.</summary>
    public void Choose(string StrPath)
    {
        Harness.Answer("Choose Folder", "OK", F =>
        {
            TreeView TreeChoose = Harness.Find<TreeView>(F, "treeViewChoose");
            TreeChoose.SelectedNode = Harness.Node(TreeChoose.Nodes, Harness.Root + "\\" + StrPath)
                ?? Harness.Node(TreeChoose.Nodes, StrPath);
        });
    }

    public void Dispose()
    {
        if (!App.IsDisposed) App.BeginInvoke(new Action(App.ReallyClose));
        MThread.Join(10000);
    }
}
