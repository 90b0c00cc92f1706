// The host's part of the stand-in for Outlook: it opens the mailbox in the stand-in Application,
// loads the add-in as Outlook's add-in runtime does, and runs the explorer window until Outlook
// quits. Then, as Outlook's process does, it ends, whatever threads the add-in still runs.
using System;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Outlook = Microsoft.Office.Interop.Outlook;

static class OutlookHost
{
    [STAThread]
    static void Main(string[] Args)
    {
        if (Args.Length != 1)
        {
            Console.Error.WriteLine("Usage: OutlookHost.exe <store file>");
            Environment.Exit(2);
        }
        Outlook.Application Outapp = new Outlook.Application(Args[0]);
        IEntryPoint AddIn = new FolderMasterAddIn.ThisAddIn();
        AddIn.Initialize(Outapp);
        AddIn.InitializeDataBindings();
        AddIn.FinishInitialization();
        Outapp.ActiveExplorer().Display();
        AddIn.OnShutdown();
        Environment.Exit(0);
    }
}
