/*
 * Runs a four-step wizard that moves folders to another machine through a temporary PST file,
 * working through the OFMApp passed to the constructor. Each step's group box and header labels
 * form one row of MRgRgCtls, and MICurStep says which row is shown; Next and Back hide and show
 * whole rows. Step 1 adds a PST, step 3 copies the selected folders into it, and step 4 offers
 * links to the PST's folder and to written instructions. Closing the form by any route disposes
 * the timer and removes the last-added PST through OFMApp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Outlook = Microsoft.Office.Interop.Outlook;


namespace FolderMasterAddIn
{
  public partial class TransferToWiz : PFMStdForm
  {
    
    /// <summary>
    /// One row per step, indexed by step minus one; the first control in each row must be the group
    /// box, because it is the only one repositioned when a step is shown.
    /// </summary>
    public Control[][] MRgRgCtls;

    private int MTopGroupbox;
    /// <summary>
    /// One-based number of the visible step; 0 until the constructor's simulated Next, and 5 once
    /// Close has been pressed on step 4.
    /// </summary>
    private int MICurStep;
    OFMApp MOfmapp;
    /// <summary>
    /// Created only the first time step 4 is reached and disposed in FormClosed.
    /// </summary>
    System.Windows.Forms.Timer MTimerFront;
    /// <summary>
    /// Captured after step 1 is shown, which leaves the text unchanged; Back restores it after step
    /// 4 has replaced it with Close.
    /// </summary>
    string MStrNextBtnOrig;

    public TransferToWiz (OFMApp Ofmapp)
    {
      InitializeComponent();

      MOfmapp = Ofmapp;

      MRgRgCtls = new Control[][] { 
        new Control[]{groupBoxStep1,labelStep1,labelStep1HdrText},
        new Control[]{groupBoxStep2,labelStep2,labelStep2HdrText},
        new Control[]{groupBoxStep3,labelStep3,labelStep3HdrText},
        new Control[]{groupBoxStep4,labelStep4,labelStep4HdrText}
      };

      MTopGroupbox = groupBoxStep1.Top;
      MICurStep = 0;
      foreach (Control[] RCtls in MRgRgCtls)
      {
        foreach (Control C in RCtls)
        {
          // Every step starts hidden so that the Next call below can reveal only step 1.
          C.Hide();
          C.BackColor = Color.Transparent; // to remove groupbox background of buttons for speed
        }
      }
      // Moves MICurStep from 0 to 1 and shows step 1. Back is disabled afterwards because Next
      // always enables it.
      buttonNext_Click(null,null);
      buttonBack.Enabled = false;

      MTimerFront = null;
      MOfmapp.ClearPSTLastAdded();
      MStrNextBtnOrig = buttonNext.Text;
    }

    private void buttonNext_Click(object sender, EventArgs e)
    {
      MICurStep++;
      buttonBack.Enabled = true;

      // hide current
      for (int I = 1; I < MICurStep; I++)
      {
        foreach (Control C in MRgRgCtls[I - 1])
        {
          C.Hide();
        }
      }

      // show new
      if (MICurStep <= MRgRgCtls.Length)
      {
        Boolean BDone = false;
        foreach (Control C in MRgRgCtls[MICurStep - 1])
        {
          // Only the group box is moved to step 1's top, so every step's box sits in the same
          // place; the header labels already share designer positions.
          if (!BDone)
          {
            C.Top = groupBoxStep1.Top;
            BDone = true;
          }
          C.Show();
        }
      }

      // Next stays disabled until the Create PST button enables it.
      if (MICurStep == 1)
      {
        buttonNext.Enabled = false;
      }
      if (MICurStep == 3)
      {
        buttonNext.Enabled = false; // user will choose next
        string StrPST = MOfmapp.StrPSTLastAdded();
        // A known PST path switches to the wording that names the PST; otherwise only the generic
        // copy instructions remain.
        if (StrPST != null && StrPST.Length > 0)
        {
          labelStep3Intro.Hide();
          labelStep3ClickBelow.Hide();
          labelStep3After.Hide();
          labelStep3NotCorrect.Show();
          labelStep3ToCopy.Show();
          labelStep3YouveAdded.Show();
          labelStep3PST.Show();
          labelStep3PST.Text = StrPST;
        }
        else
        {
          labelStep3NotCorrect.Hide();
          labelStep3ToCopy.Hide();
          labelStep3YouveAdded.Hide();
          labelStep3PST.Hide();
        }
      }
      if (MICurStep == 4)
      {
        string StrPST = MOfmapp.StrPSTLastAdded();
        if (StrPST != null && StrPST.Length > 0)
        {
          // For example, a path ending in SyvorixTemp.pst gives the link text "Open folder
          // containing SyvorixTemp PST".
          string name = Path.GetFileNameWithoutExtension(StrPST);
          linkLabelStep4OpenFolder.Text = "Open folder containing " + name + " PST";
        } else
        {
          linkLabelStep4OpenFolder.Hide();
        }
        buttonNext.Text = "&Close";
        // the transfer wiz is sometimes bringing our main window to the front stealing focus from the explorer window; after a second, let's try to fix that
        if (MTimerFront == null)
        {
          this.MTimerFront = new System.Windows.Forms.Timer();
          this.MTimerFront.Interval = 1000; // ms
          this.MTimerFront.Tick += new System.EventHandler(this.MTimerFront_Tick);
        }
        // Restarted on every entry to step 4; the Tick handler stops it, so it fires only once,
        // after 1000 ms.
        MTimerFront.Start();
      } else if (MICurStep == 5)
        {
        // user pressed "Close"
        using (new WaitCursor(true))
        {
          // The Cancel handler hides and closes the form, and CloseTempPST then runs from
          // FormClosed.
          buttonCancel.PerformClick();
        }
      }
      
    }

    private void buttonBack_Click(object sender, EventArgs e)
    {
      // Back always re-enables Next, including on steps 1 and 3 where Next is normally gated.
      buttonNext.Enabled = true;

      if (MICurStep > 1)
      {
        MICurStep--;
        buttonNext.Text = MStrNextBtnOrig;

        // hide new
        for (int I = MICurStep + 1; I <= MRgRgCtls.Length; I++)
        {
          foreach (Control C in MRgRgCtls[I - 1])
          {
            C.Hide();
          }
        }

        // show prev
        if (MICurStep >= 1 && MICurStep <= MRgRgCtls.Length)
        {
          foreach (Control C in MRgRgCtls[MICurStep - 1])
          {
            C.Show();
          }
        }
      }

      if (MICurStep == 1)
      {
        buttonBack.Enabled = false;
      }
    }

    private void MTimerFront_Tick(object sender, EventArgs e)
    {
      MTimerFront.Stop();
      this.BringToFront();
    }

    protected void OpenTempPSTFold()
    {
      string StrPST = MOfmapp.StrPSTLastAdded();
      if (StrPST != null && StrPST.Length > 0)
      {
        string fileDir = Path.GetDirectoryName(StrPST);
        if (fileDir.Length > 0)
        {
          try
          {
            Process Proc = new Process();
            // Passing the directory as FileName lets the shell open it; any failure to start is
            // ignored.
            Proc.StartInfo.FileName = fileDir;
            Proc.Start();
          } catch
            { }
        }
      }
    }

    protected void CloseTempPST()
    {
      MOfmapp.RemovePSTLastAdded();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      this.Hide(); // it will take a while to close as Outlook will be moving the folders
      Close();
    }

    private void buttonStep1CreatePST_Click(object sender, EventArgs e)
    {
      // Create PST, but don't show it in the interface as the user would only get confused seeing another set of folders
      buttonNext.Enabled = true;

      MOfmapp.AddPST(false);
      Outlook.MAPIFolder FoldRoot = MOfmapp.MapifoldLastAdded();
      if (FoldRoot != null)
      {
        // A root with more than one subfolder triggers a warning, but the wizard still moves on to
        // step 2.
        if (FoldRoot.Folders.Count > 1)
        {
          MessageBox.Show("It looks like there are some folders present in the PST file just added.  These may be a result of using this file with Syvorix Folder Master earlier.\r\n\r\nWhile not a problem by itself, you might want to go to the main Syvorix Folder Master window and move or remove these folders to reduce confusion before continuing.", "Folders Already Present");
        }
      }

      buttonNext.PerformClick();
    }

    private void buttonStep3Copy_Click(object sender, EventArgs e)
    {
      buttonNext.Enabled = true;

      // Advances only when the copy reports success; otherwise the user stays on step 3 with Next
      // enabled.
      if (MOfmapp.CopySelectedToLastAdded())
      {
        buttonNext.PerformClick(); // no reason to make user click the OK box and then have to click next, right?
      }
    }

    private void linkLabelStep4OpenFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      OpenTempPSTFold();
    }

    private void TransferToWiz_Shown(object sender, EventArgs e)
    {
      Screen OurScreen = Screen.FromControl(MOfmapp);
      // Placement is tried to the right of the main window, then to its left, then clamped to the
      // screen's right edge. For example, with main Left 500 and Right 900, width 450 and screen
      // right 1280: 900 + 1 + 450 = 1351 exceeds 1280, and 500 > 450, so Left = 500 - 450 - 1 =
      // 49.
      if (MOfmapp.Right + 1 + Size.Width <= OurScreen.Bounds.Right)
      {
        Left = MOfmapp.Right + 1;
      }
      else
      {
        if (MOfmapp.Left > Size.Width) // if have space, place to left
        {
          Left = MOfmapp.Left - Size.Width - 1;
        }
        else
        {
          Left = Math.Min(OurScreen.Bounds.Right - Size.Width, MOfmapp.Right + 1);
        }
      }
      // Centers the wizard vertically on the main window.
      Top = (MOfmapp.Top + MOfmapp.Bottom) / 2 - Size.Height / 2;
    }

    private void TransferToWiz_FormClosed(object sender, FormClosedEventArgs e)
    {
      if (MTimerFront != null)
      {
        MTimerFront.Dispose();
      }
      // Runs however the form closes, so the added PST is removed even if the wizard is cancelled
      // early.
      CloseTempPST();
    }

    private void linkLabelStep4OpenInst_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        // A trailing backslash is added when missing before appending the Help subpath. Both an
        // empty setting and any exception lead to the same message.
        string strDir = Settings.StrGetOpt("InstallDir");
        if (strDir.Length > 0)
        {
          if (!strDir.EndsWith("\\"))
          {
            strDir = strDir + "\\";
          }
          Process.Start(strDir + "Help\\TransferToInst.txt");
        }
        else
        {
          MessageBox.Show("Unable to find instruction files.  You can look for the Help folder in the folder where Syvorix Folder Master for Outlook was installed and launch TransferToInst.txt", "Unable To Find Instruction Files");
        }
      } catch
      {
        MessageBox.Show("Unable to find instruction files.  You can look for the Help folder in the folder where Syvorix Folder Master for Outlook was installed and launch TransferToInst.txt", "Unable To Find Instruction Files");
      }
    }

    private void buttonHelp_Click(object sender, EventArgs e)
    {
      MOfmapp.ShowHelpDoc();
    }

  } // class
} // namespace
