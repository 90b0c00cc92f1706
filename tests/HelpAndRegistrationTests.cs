/*
 * Tests drive the main window's help dialog, start-up version check, trial and key dialog,
 * answering each message box from the test thread while the window's thread waits on it. Each test
 * checks which page or file a click tried to open by reading the "Unable To Open" message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FolderMasterAddIn;
using Microsoft.Win32;
using Xunit;

/// <summary>Help and web pages, the version check, and the trial and registration.</summary>
public class HelpAndRegistrationTests
{
    const string StrPfmKey = @"Software\Microsoft\Windows\CurrentVersion\Ext\PFM";
    static readonly DateTime DtBaseReg = new DateTime(2010, 6, 21, 12, 2, 16);

    public HelpAndRegistrationTests()
    {
        // xUnit builds a new instance for each test, so this runs before every test and no setting
        // or trial stamp carries over.
        Harness.ResetSettings();
    }

    /// <summary>
    /// Writes the version as one line, e.g. "2.0\r\n", to a new temp file and points the version
    /// check at it through a file URI.
    /// </summary>
    static void SetNewestVersion(string StrVersion)
    {
        string StrFile = Harness.TempPath("version.txt");
        File.WriteAllText(StrFile, StrVersion + "\r\n");
        Settings.StrSetOpt("VersionCheckUrl", new Uri(StrFile).AbsoluteUri);
    }

    /// <summary>Mono here can't hand a document or an address to the desktop, so the window says which it tried.</summary>
    static string Opened(IAsyncResult Ar, Form FormT)
    {
        // The message is answered before waiting on the click, because the click's invoke only
        // finishes once its message box is closed.
        string StrMsg = Harness.AnswerMessage("Unable To Open", "OK");
        Harness.Wait(FormT, Ar);
        return StrMsg.Split('\r')[0];
    }

    [Fact]
    public void HelpOpensTheHelpFileTheWebPagesAndAMailToSupport()
    {
        // The help file is looked for under the install folder, here the test output folder, as
        // the expected path below shows.
        Settings.StrSetOpt("InstallDir", Harness.OutputDir);
        // 1.3 is above the running version, which the pages' ver=1.2 shows, so start-up offers the
        // update and the new-version link ends with (1.3).
        SetNewestVersion("1.3");
        using (MainWindow W = new MainWindow())
        {
            Harness.AnswerMessage("New Version Available", "No");
            var ArHelp = W.Click("buttonHelp");
            Form Help = Harness.WaitForForm("Help");
            Assert.Equal("Unable to open " + Harness.OutputDir + @"\Help\FolderMaster.txt", Opened(Harness.Click(Help, "buttonHelp"), Help));
            Assert.Equal("Unable to open https://www.syvorix.com/forum/?ver=1.2", Opened(Harness.Click(Help, "buttonFeedback"), Help));
            Assert.Equal("Unable to open https://www.syvorix.com/support/?ver=1.2", Opened(Harness.ClickLink(Help, "linkLabelSupport"), Help));
            Assert.Equal("Unable to open mailto:support@vendor.example?subject=Folder%20Master%201.2", Opened(Harness.ClickLink(Help, "linkLabelEmail"), Help));
            Assert.EndsWith("(1.3)", Harness.Find<LinkLabel>(Help, "linkLabelNewVer").Text);
            Assert.Equal("Unable to open https://www.syvorix.com/folder-master/?ver=1.2", Opened(Harness.ClickLink(Help, "linkLabelNewVer"), Help));
            Harness.Answer(Help, "Close");
            W.Wait(ArHelp);
        }

        // Clearing settings drops InstallDir, so the help file can't be found and ShowHelpDoc
        // returns false after its message.
        Harness.ResetSettings();
        using (MainWindow W = new MainWindow())
        {
            // Started with BeginInvoke since ShowHelpDoc blocks on its message box; its result is
            // read only after the box is answered.
            var Ar = W.App.BeginInvoke(new Func<bool>(W.App.ShowHelpDoc));
            Harness.AnswerMessage("Unable To Find Help File", "OK");
            Assert.False((bool)Harness.Wait(W.App, Ar));
        }
    }

    [Fact]
    public void VersionCheckFindsANewerVersionOnceAndNoneWhenEqualOrUnreadable()
    {
        using (MainWindow W = new MainWindow())
        {
            Func<Tuple<int, int, bool>> Check = () =>
            {
                int NMajor, NMinor;
                bool BNewer;
                W.App.NewVersionAvail(VersionCheckMode.VcmNormal, out NMajor, out NMinor, out BNewer);
                return Tuple.Create(NMajor, NMinor, BNewer);
            };
            Assert.Equal(Tuple.Create(0, 0, false), W.On(Check));
            SetNewestVersion("1.2");
            // With no version file the check gives 0.0; an equal version is read but not reported
            // as newer.
            Assert.Equal(Tuple.Create(1, 2, false), W.On(Check));
            SetNewestVersion("2.0");
            // Invoked without waiting, because a newer version shows a message box before the
            // check returns.
            IAsyncResult Ar = W.App.BeginInvoke(Check);
            Assert.Contains(", 2.0, is available", Harness.AnswerMessage("New Version Available", "No"));
            Assert.Equal(Tuple.Create(2, 0, true), Harness.Wait(W.App, Ar));
            // A second check returns the same answer without asking again; a message box here
            // would block W.On until its 60-second timeout.
            Assert.Equal(Tuple.Create(2, 0, true), W.On(Check));
        }
    }

    [Fact]
    public void FirstStartBeginsTheTrialWithTheOperationsEnabled()
    {
        using (MainWindow W = new MainWindow())
        {
            Assert.True(W.Enabled("buttonMove"));
            int NDaysLeft;
            // The first start wrote the install stamp, so the full 30 days are left.
            Assert.False(Registration.TrialPeriodExpired(Registry.CurrentUser.OpenSubKey(StrPfmKey), DtBaseReg, out NDaysLeft));
            Assert.Equal(30, NDaysLeft);
        }
    }

    [Fact]
    public void AfterTheTrialTheOperationsAreDisabledAndAKeyIsAskedFor()
    {
        // An install stamp 31 days back is one day past the 30-day trial, so the window starts
        // expired and opens the key dialog on its own.
        Settings.DttmSetOptBase(Registry.CurrentUser.CreateSubKey(StrPfmKey), "Inst", DateTime.Now.AddDays(-31), DtBaseReg);
        using (MainWindow W = new MainWindow())
        {
            Form Erk = Harness.WaitForForm(F => F is EnterRegKey, "registration key dialog");
            Harness.Answer(Erk, "Purchase");
            Assert.Equal("Unable to open https://www.syvorix.com/folder-master/register/?ver=1.2",
                Harness.AnswerMessage("Unable To Open", "OK").Split('\r')[0]);
            foreach (string StrButton in new[] { "buttonMove", "buttonCopy", "buttonDelete", "buttonUndo", "buttonTransfer" })
                Assert.False(W.Enabled(StrButton));
            Assert.True(W.Enabled("buttonRegister"));

            // A good key enables the operations, but not Undo, with nothing to undo.
            W.On(W.App.EnableApp);
            Assert.True(W.Enabled("buttonMove"));
            Assert.False(W.Enabled("buttonUndo"));
        }
    }

    [Fact]
    public void RegisterShowsTheDaysLeftAndRefusesAKeyThatDoesNotMatch()
    {
        using (MainWindow W = new MainWindow())
        {
            var Ar = W.Click("buttonRegister");
            Form Erk = Harness.WaitForForm(F => F is EnterRegKey, "registration key dialog");
            Assert.Contains("You have 30 days remaining.", Harness.Find<Label>(Erk, "labelThanks").Text);
            // A key typed into the box that the next message reports as not recognized.
            Harness.Answer(Erk, "Enter Key", F => Harness.Find<TextBox>(F, "textBoxKey").Text = "ABCDE-FGHIJ-KLMNO");
            Harness.AnswerMessage("Registration Key Not Recognized", "Cancel");
            // Cancel on the refusal is followed by one attempt to open a page, answered too before
            // the click can finish.
            Harness.AnswerMessage("Unable To Open", "OK");
            W.Wait(Ar);
            // A refused key is not saved, so RegKey reads as empty and the trial keeps the
            // operations on.
            Assert.Equal("", Settings.StrGetOpt("RegKey"));
            Assert.True(W.Enabled("buttonMove"));
        }
    }
}
