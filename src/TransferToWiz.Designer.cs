using System;
using System.Windows.Forms;
using System.Drawing;

namespace FolderMasterAddIn
{
  partial class TransferToWiz
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelStep1 = new System.Windows.Forms.Label();
      this.labelStep1HdrText = new System.Windows.Forms.Label();
      this.labelStep1Intro = new System.Windows.Forms.Label();
      this.labelStep1ClickBelow = new System.Windows.Forms.Label();
      this.buttonStep1CreatePST = new System.Windows.Forms.Button();
      this.labelStep1ShouldAppear = new System.Windows.Forms.Label();
      this.buttonNext = new System.Windows.Forms.Button();
      this.labelStep2Intro = new System.Windows.Forms.Label();
      this.groupBoxStep1 = new System.Windows.Forms.GroupBox();
      this.pictureBoxStep1 = new System.Windows.Forms.PictureBox();
      this.groupBoxStep2 = new System.Windows.Forms.GroupBox();
      this.pictureBoxStep2 = new System.Windows.Forms.PictureBox();
      this.labelStep2ClickNext = new System.Windows.Forms.Label();
      this.labelStep2ShiftClick = new System.Windows.Forms.Label();
      this.labelStep2CheckFolders = new System.Windows.Forms.Label();
      this.buttonBack = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.groupBoxStep3 = new System.Windows.Forms.GroupBox();
      this.pictureBoxStep3 = new System.Windows.Forms.PictureBox();
      this.labelStep3ClickNext = new System.Windows.Forms.Label();
      this.labelStep3NotCorrect = new System.Windows.Forms.Label();
      this.labelStep3After = new System.Windows.Forms.Label();
      this.labelStep3ToCopy = new System.Windows.Forms.Label();
      this.labelStep3PST = new System.Windows.Forms.Label();
      this.labelStep3YouveAdded = new System.Windows.Forms.Label();
      this.labelStep3ClickBelow = new System.Windows.Forms.Label();
      this.labelStep3Intro = new System.Windows.Forms.Label();
      this.buttonStep3Copy = new System.Windows.Forms.Button();
      this.groupBoxStep4 = new System.Windows.Forms.GroupBox();
      this.linkLabelStep4OpenInst = new System.Windows.Forms.LinkLabel();
      this.linkLabelStep4OpenFolder = new System.Windows.Forms.LinkLabel();
      this.pictureBoxStep4 = new System.Windows.Forms.PictureBox();
      this.labelStep4MayNeedToClose = new System.Windows.Forms.Label();
      this.labelStep4c = new System.Windows.Forms.Label();
      this.labelStep4a = new System.Windows.Forms.Label();
      this.labelStep4b = new System.Windows.Forms.Label();
      this.labelStep4Intro = new System.Windows.Forms.Label();
      this.buttonHelp = new System.Windows.Forms.Button();
      this.labelStep2 = new System.Windows.Forms.Label();
      this.labelStep2HdrText = new System.Windows.Forms.Label();
      this.labelStep3 = new System.Windows.Forms.Label();
      this.labelStep3HdrText = new System.Windows.Forms.Label();
      this.labelStep4 = new System.Windows.Forms.Label();
      this.labelStep4HdrText = new System.Windows.Forms.Label();
      this.groupBoxStep1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep1)).BeginInit();
      this.groupBoxStep2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep2)).BeginInit();
      this.groupBoxStep3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep3)).BeginInit();
      this.groupBoxStep4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep4)).BeginInit();
      this.SuspendLayout();
      // 
      // labelStep1
      // 
      this.labelStep1.AutoSize = true;
      this.labelStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep1.ForeColor = System.Drawing.Color.DarkBlue;
      this.labelStep1.Location = new System.Drawing.Point(13, 13);
      this.labelStep1.Name = "labelStep1";
      this.labelStep1.Size = new System.Drawing.Size(62, 20);
      this.labelStep1.TabIndex = 0;
      this.labelStep1.Text = "Step 1";
      // 
      // labelStep1HdrText
      // 
      this.labelStep1HdrText.AutoSize = true;
      this.labelStep1HdrText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep1HdrText.Location = new System.Drawing.Point(96, 16);
      this.labelStep1HdrText.Name = "labelStep1HdrText";
      this.labelStep1HdrText.Size = new System.Drawing.Size(88, 16);
      this.labelStep1HdrText.TabIndex = 1;
      this.labelStep1HdrText.Text = "Create PST";
      // 
      // labelStep1Intro
      // 
      this.labelStep1Intro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep1Intro.Location = new System.Drawing.Point(9, 24);
      this.labelStep1Intro.Name = "labelStep1Intro";
      this.labelStep1Intro.Size = new System.Drawing.Size(399, 35);
      this.labelStep1Intro.TabIndex = 2;
      this.labelStep1Intro.Text = "This wizard will guide you through transfering your folders to Outlook an another" +
    " machine.";
      // 
      // labelStep1ClickBelow
      // 
      this.labelStep1ClickBelow.Location = new System.Drawing.Point(171, 67);
      this.labelStep1ClickBelow.Name = "labelStep1ClickBelow";
      this.labelStep1ClickBelow.Size = new System.Drawing.Size(237, 29);
      this.labelStep1ClickBelow.TabIndex = 3;
      this.labelStep1ClickBelow.Text = "First, create a temporary Personal Folders (PST) file by clicking the button belo" +
    "w:";
      // 
      // buttonStep1CreatePST
      // 
      this.buttonStep1CreatePST.Location = new System.Drawing.Point(171, 103);
      this.buttonStep1CreatePST.Name = "buttonStep1CreatePST";
      this.buttonStep1CreatePST.Size = new System.Drawing.Size(136, 23);
      this.buttonStep1CreatePST.TabIndex = 4;
      this.buttonStep1CreatePST.Text = "&Create Temp PST...";
      this.buttonStep1CreatePST.UseVisualStyleBackColor = true;
      this.buttonStep1CreatePST.Click += new System.EventHandler(this.buttonStep1CreatePST_Click);
      // 
      // labelStep1ShouldAppear
      // 
      this.labelStep1ShouldAppear.Location = new System.Drawing.Point(171, 137);
      this.labelStep1ShouldAppear.Name = "labelStep1ShouldAppear";
      this.labelStep1ShouldAppear.Size = new System.Drawing.Size(237, 34);
      this.labelStep1ShouldAppear.TabIndex = 3;
      this.labelStep1ShouldAppear.Text = "It should appear in the folder list in the main Syvorix Folder Master window.";
      // 
      // buttonNext
      // 
      this.buttonNext.Location = new System.Drawing.Point(347, 287);
      this.buttonNext.Name = "buttonNext";
      this.buttonNext.Size = new System.Drawing.Size(75, 23);
      this.buttonNext.TabIndex = 5;
      this.buttonNext.Text = "&Next >";
      this.buttonNext.UseVisualStyleBackColor = true;
      this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
      // 
      // labelStep2Intro
      // 
      this.labelStep2Intro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep2Intro.Location = new System.Drawing.Point(9, 24);
      this.labelStep2Intro.Name = "labelStep2Intro";
      this.labelStep2Intro.Size = new System.Drawing.Size(399, 22);
      this.labelStep2Intro.TabIndex = 2;
      this.labelStep2Intro.Text = "Choose the folders you wish to transfer.";
      // 
      // groupBoxStep1
      // 
      this.groupBoxStep1.Controls.Add(this.pictureBoxStep1);
      this.groupBoxStep1.Controls.Add(this.labelStep1Intro);
      this.groupBoxStep1.Controls.Add(this.labelStep1ClickBelow);
      this.groupBoxStep1.Controls.Add(this.labelStep1ShouldAppear);
      this.groupBoxStep1.Controls.Add(this.buttonStep1CreatePST);
      this.groupBoxStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.groupBoxStep1.Location = new System.Drawing.Point(12, 49);
      this.groupBoxStep1.Name = "groupBoxStep1";
      this.groupBoxStep1.Size = new System.Drawing.Size(410, 225);
      this.groupBoxStep1.TabIndex = 6;
      this.groupBoxStep1.TabStop = false;
      this.groupBoxStep1.Text = "Create Personal Folders (PST) File (1 of 4)";
      // 
      // pictureBoxStep1
      // 
      this.pictureBoxStep1.Image = global::FolderMasterAddIn.Properties.Resources.transfer_to_step1;
      this.pictureBoxStep1.Location = new System.Drawing.Point(9, 64);
      this.pictureBoxStep1.Name = "pictureBoxStep1";
      this.pictureBoxStep1.Size = new System.Drawing.Size(150, 130);
      this.pictureBoxStep1.TabIndex = 5;
      this.pictureBoxStep1.TabStop = false;
      // 
      // groupBoxStep2
      // 
      this.groupBoxStep2.Controls.Add(this.pictureBoxStep2);
      this.groupBoxStep2.Controls.Add(this.labelStep2ClickNext);
      this.groupBoxStep2.Controls.Add(this.labelStep2ShiftClick);
      this.groupBoxStep2.Controls.Add(this.labelStep2CheckFolders);
      this.groupBoxStep2.Controls.Add(this.labelStep2Intro);
      this.groupBoxStep2.Location = new System.Drawing.Point(12, 335);
      this.groupBoxStep2.Name = "groupBoxStep2";
      this.groupBoxStep2.Size = new System.Drawing.Size(410, 225);
      this.groupBoxStep2.TabIndex = 7;
      this.groupBoxStep2.TabStop = false;
      this.groupBoxStep2.Text = "Choose Folders (2 of 4)";
      // 
      // pictureBoxStep2
      // 
      this.pictureBoxStep2.Image = global::FolderMasterAddIn.Properties.Resources.transfer_to_step2;
      this.pictureBoxStep2.Location = new System.Drawing.Point(9, 64);
      this.pictureBoxStep2.Name = "pictureBoxStep2";
      this.pictureBoxStep2.Size = new System.Drawing.Size(150, 130);
      this.pictureBoxStep2.TabIndex = 3;
      this.pictureBoxStep2.TabStop = false;
      // 
      // labelStep2ClickNext
      // 
      this.labelStep2ClickNext.Location = new System.Drawing.Point(171, 155);
      this.labelStep2ClickNext.Name = "labelStep2ClickNext";
      this.labelStep2ClickNext.Size = new System.Drawing.Size(237, 20);
      this.labelStep2ClickNext.TabIndex = 2;
      this.labelStep2ClickNext.Text = "When finished, click Next below to continue.";
      // 
      // labelStep2ShiftClick
      // 
      this.labelStep2ShiftClick.Location = new System.Drawing.Point(171, 122);
      this.labelStep2ShiftClick.Name = "labelStep2ShiftClick";
      this.labelStep2ShiftClick.Size = new System.Drawing.Size(237, 23);
      this.labelStep2ShiftClick.TabIndex = 2;
      this.labelStep2ShiftClick.Text = "You can Shift+Click to select a range of folders.";
      // 
      // labelStep2CheckFolders
      // 
      this.labelStep2CheckFolders.Location = new System.Drawing.Point(171, 68);
      this.labelStep2CheckFolders.Name = "labelStep2CheckFolders";
      this.labelStep2CheckFolders.Size = new System.Drawing.Size(237, 52);
      this.labelStep2CheckFolders.TabIndex = 2;
      this.labelStep2CheckFolders.Text = "Go to the main Syvorix Folder Master window and check the boxes for the folders y" +
    "ou wish to transfer.";
      // 
      // buttonBack
      // 
      this.buttonBack.Location = new System.Drawing.Point(266, 287);
      this.buttonBack.Name = "buttonBack";
      this.buttonBack.Size = new System.Drawing.Size(75, 23);
      this.buttonBack.TabIndex = 5;
      this.buttonBack.Text = "< &Back";
      this.buttonBack.UseVisualStyleBackColor = true;
      this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Location = new System.Drawing.Point(12, 287);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 5;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // groupBoxStep3
      // 
      this.groupBoxStep3.Controls.Add(this.pictureBoxStep3);
      this.groupBoxStep3.Controls.Add(this.labelStep3ClickNext);
      this.groupBoxStep3.Controls.Add(this.labelStep3NotCorrect);
      this.groupBoxStep3.Controls.Add(this.labelStep3After);
      this.groupBoxStep3.Controls.Add(this.labelStep3ToCopy);
      this.groupBoxStep3.Controls.Add(this.labelStep3PST);
      this.groupBoxStep3.Controls.Add(this.labelStep3YouveAdded);
      this.groupBoxStep3.Controls.Add(this.labelStep3ClickBelow);
      this.groupBoxStep3.Controls.Add(this.labelStep3Intro);
      this.groupBoxStep3.Controls.Add(this.buttonStep3Copy);
      this.groupBoxStep3.Location = new System.Drawing.Point(12, 565);
      this.groupBoxStep3.Name = "groupBoxStep3";
      this.groupBoxStep3.Size = new System.Drawing.Size(410, 225);
      this.groupBoxStep3.TabIndex = 7;
      this.groupBoxStep3.TabStop = false;
      this.groupBoxStep3.Text = "Copy Folders (3 of 4)";
      // 
      // pictureBoxStep3
      // 
      this.pictureBoxStep3.Image = global::FolderMasterAddIn.Properties.Resources.transfer_to_step3;
      this.pictureBoxStep3.Location = new System.Drawing.Point(9, 70);
      this.pictureBoxStep3.Name = "pictureBoxStep3";
      this.pictureBoxStep3.Size = new System.Drawing.Size(150, 130);
      this.pictureBoxStep3.TabIndex = 3;
      this.pictureBoxStep3.TabStop = false;
      // 
      // labelStep3ClickNext
      // 
      this.labelStep3ClickNext.Location = new System.Drawing.Point(171, 188);
      this.labelStep3ClickNext.Name = "labelStep3ClickNext";
      this.labelStep3ClickNext.Size = new System.Drawing.Size(237, 21);
      this.labelStep3ClickNext.TabIndex = 2;
      this.labelStep3ClickNext.Text = "Then click Next below.";
      // 
      // labelStep3NotCorrect
      // 
      this.labelStep3NotCorrect.Location = new System.Drawing.Point(171, 133);
      this.labelStep3NotCorrect.Name = "labelStep3NotCorrect";
      this.labelStep3NotCorrect.Size = new System.Drawing.Size(237, 39);
      this.labelStep3NotCorrect.TabIndex = 2;
      this.labelStep3NotCorrect.Text = "If this is not correct, go the main Syvorix Folder Master window and click Copy..." +
    " and select the desired destination folder.";
      // 
      // labelStep3After
      // 
      this.labelStep3After.Location = new System.Drawing.Point(171, 133);
      this.labelStep3After.Name = "labelStep3After";
      this.labelStep3After.Size = new System.Drawing.Size(237, 37);
      this.labelStep3After.TabIndex = 2;
      this.labelStep3After.Text = "After clicking OK, your folders should be copied.";
      // 
      // labelStep3ToCopy
      // 
      this.labelStep3ToCopy.Location = new System.Drawing.Point(171, 67);
      this.labelStep3ToCopy.Name = "labelStep3ToCopy";
      this.labelStep3ToCopy.Size = new System.Drawing.Size(237, 26);
      this.labelStep3ToCopy.TabIndex = 2;
      this.labelStep3ToCopy.Text = "To copy the selected folders to the above PST, click the button below:";
      // 
      // labelStep3PST
      // 
      this.labelStep3PST.AutoSize = true;
      this.labelStep3PST.Location = new System.Drawing.Point(9, 42);
      this.labelStep3PST.Name = "labelStep3PST";
      this.labelStep3PST.Size = new System.Drawing.Size(86, 13);
      this.labelStep3PST.TabIndex = 2;
      this.labelStep3PST.Text = "SyvorixTemp.pst";
      // 
      // labelStep3YouveAdded
      // 
      this.labelStep3YouveAdded.Location = new System.Drawing.Point(9, 24);
      this.labelStep3YouveAdded.Name = "labelStep3YouveAdded";
      this.labelStep3YouveAdded.Size = new System.Drawing.Size(362, 18);
      this.labelStep3YouveAdded.TabIndex = 2;
      this.labelStep3YouveAdded.Text = "It looks like you added this folder listed below in Step 1:";
      // 
      // labelStep3ClickBelow
      // 
      this.labelStep3ClickBelow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep3ClickBelow.Location = new System.Drawing.Point(9, 24);
      this.labelStep3ClickBelow.Name = "labelStep3ClickBelow";
      this.labelStep3ClickBelow.Size = new System.Drawing.Size(395, 18);
      this.labelStep3ClickBelow.TabIndex = 2;
      this.labelStep3ClickBelow.Text = "Click the button below to copy your folders to the Personal Folders file above.";
      // 
      // labelStep3Intro
      // 
      this.labelStep3Intro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep3Intro.Location = new System.Drawing.Point(171, 53);
      this.labelStep3Intro.Name = "labelStep3Intro";
      this.labelStep3Intro.Size = new System.Drawing.Size(237, 41);
      this.labelStep3Intro.TabIndex = 2;
      this.labelStep3Intro.Text = "When it prompts to choose the destination folder, click the desired Personal Fold" +
    "ers entry, by default the one that says \"SyvorixTemp.pst\".";
      // 
      // buttonStep3Copy
      // 
      this.buttonStep3Copy.Location = new System.Drawing.Point(171, 97);
      this.buttonStep3Copy.Name = "buttonStep3Copy";
      this.buttonStep3Copy.Size = new System.Drawing.Size(136, 23);
      this.buttonStep3Copy.TabIndex = 4;
      this.buttonStep3Copy.Text = "&Copy Folders...";
      this.buttonStep3Copy.UseVisualStyleBackColor = true;
      this.buttonStep3Copy.Click += new System.EventHandler(this.buttonStep3Copy_Click);
      // 
      // groupBoxStep4
      // 
      this.groupBoxStep4.Controls.Add(this.linkLabelStep4OpenInst);
      this.groupBoxStep4.Controls.Add(this.linkLabelStep4OpenFolder);
      this.groupBoxStep4.Controls.Add(this.pictureBoxStep4);
      this.groupBoxStep4.Controls.Add(this.labelStep4MayNeedToClose);
      this.groupBoxStep4.Controls.Add(this.labelStep4c);
      this.groupBoxStep4.Controls.Add(this.labelStep4a);
      this.groupBoxStep4.Controls.Add(this.labelStep4b);
      this.groupBoxStep4.Controls.Add(this.labelStep4Intro);
      this.groupBoxStep4.Location = new System.Drawing.Point(12, 802);
      this.groupBoxStep4.Name = "groupBoxStep4";
      this.groupBoxStep4.Size = new System.Drawing.Size(410, 225);
      this.groupBoxStep4.TabIndex = 7;
      this.groupBoxStep4.TabStop = false;
      this.groupBoxStep4.Text = "Copy PST File (4 of 4)";
      // 
      // linkLabelStep4OpenInst
      // 
      this.linkLabelStep4OpenInst.AutoSize = true;
      this.linkLabelStep4OpenInst.Location = new System.Drawing.Point(171, 81);
      this.linkLabelStep4OpenInst.Name = "linkLabelStep4OpenInst";
      this.linkLabelStep4OpenInst.Size = new System.Drawing.Size(173, 13);
      this.linkLabelStep4OpenInst.TabIndex = 5;
      this.linkLabelStep4OpenInst.TabStop = true;
      this.linkLabelStep4OpenInst.Text = "Open these instructions in Notepad";
      this.linkLabelStep4OpenInst.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStep4OpenInst_LinkClicked);
      // 
      // linkLabelStep4OpenFolder
      // 
      this.linkLabelStep4OpenFolder.AutoSize = true;
      this.linkLabelStep4OpenFolder.Location = new System.Drawing.Point(171, 134);
      this.linkLabelStep4OpenFolder.Name = "linkLabelStep4OpenFolder";
      this.linkLabelStep4OpenFolder.Size = new System.Drawing.Size(62, 13);
      this.linkLabelStep4OpenFolder.TabIndex = 4;
      this.linkLabelStep4OpenFolder.TabStop = true;
      this.linkLabelStep4OpenFolder.Text = "Open folder";
      this.linkLabelStep4OpenFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStep4OpenFolder_LinkClicked);
      // 
      // pictureBoxStep4
      // 
      this.pictureBoxStep4.Image = global::FolderMasterAddIn.Properties.Resources.transfer_to_step4;
      this.pictureBoxStep4.Location = new System.Drawing.Point(9, 45);
      this.pictureBoxStep4.Name = "pictureBoxStep4";
      this.pictureBoxStep4.Size = new System.Drawing.Size(150, 130);
      this.pictureBoxStep4.TabIndex = 3;
      this.pictureBoxStep4.TabStop = false;
      // 
      // labelStep4MayNeedToClose
      // 
      this.labelStep4MayNeedToClose.Location = new System.Drawing.Point(171, 38);
      this.labelStep4MayNeedToClose.Name = "labelStep4MayNeedToClose";
      this.labelStep4MayNeedToClose.Size = new System.Drawing.Size(233, 43);
      this.labelStep4MayNeedToClose.TabIndex = 2;
      this.labelStep4MayNeedToClose.Text = "1. You may need to close Outlook and Syvorix Folder Master and wait a couple min" +
    "utes before you can copy the PST file.";
      // 
      // labelStep4c
      // 
      this.labelStep4c.Location = new System.Drawing.Point(9, 190);
      this.labelStep4c.Name = "labelStep4c";
      this.labelStep4c.Size = new System.Drawing.Size(383, 30);
      this.labelStep4c.TabIndex = 2;
      this.labelStep4c.Text = "4. There, click Transfer... then Transfer From..., and it will guide you through" +
    " bringing your folders onto the destination machine.";
      // 
      // labelStep4a
      // 
      this.labelStep4a.Location = new System.Drawing.Point(171, 104);
      this.labelStep4a.Name = "labelStep4a";
      this.labelStep4a.Size = new System.Drawing.Size(237, 28);
      this.labelStep4a.TabIndex = 2;
      this.labelStep4a.Text = "2. Copy the PST file.  You can use a USB drive, network, e-mail, or CD-ROM, etc.";
      // 
      // labelStep4b
      // 
      this.labelStep4b.Location = new System.Drawing.Point(171, 156);
      this.labelStep4b.Name = "labelStep4b";
      this.labelStep4b.Size = new System.Drawing.Size(237, 31);
      this.labelStep4b.TabIndex = 2;
      this.labelStep4b.Text = "3. Install Syvorix Folder Master for Outlook on the destination machine and laun" +
    "ch it.";
      // 
      // labelStep4Intro
      // 
      this.labelStep4Intro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep4Intro.Location = new System.Drawing.Point(9, 20);
      this.labelStep4Intro.Name = "labelStep4Intro";
      this.labelStep4Intro.Size = new System.Drawing.Size(396, 17);
      this.labelStep4Intro.TabIndex = 2;
      this.labelStep4Intro.Text = "Great!  Now let\'s copy the Personal Folders (PST) file to the destination machine" +
    ".";
      // 
      // buttonHelp
      // 
      this.buttonHelp.Location = new System.Drawing.Point(186, 287);
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Size = new System.Drawing.Size(75, 23);
      this.buttonHelp.TabIndex = 5;
      this.buttonHelp.Text = "&Help";
      this.buttonHelp.UseVisualStyleBackColor = true;
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // labelStep2
      // 
      this.labelStep2.AutoSize = true;
      this.labelStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep2.ForeColor = System.Drawing.Color.DarkBlue;
      this.labelStep2.Location = new System.Drawing.Point(13, 13);
      this.labelStep2.Name = "labelStep2";
      this.labelStep2.Size = new System.Drawing.Size(62, 20);
      this.labelStep2.TabIndex = 0;
      this.labelStep2.Text = "Step 2";
      // 
      // labelStep2HdrText
      // 
      this.labelStep2HdrText.AutoSize = true;
      this.labelStep2HdrText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep2HdrText.Location = new System.Drawing.Point(96, 16);
      this.labelStep2HdrText.Name = "labelStep2HdrText";
      this.labelStep2HdrText.Size = new System.Drawing.Size(109, 16);
      this.labelStep2HdrText.TabIndex = 1;
      this.labelStep2HdrText.Text = "Select Folders";
      // 
      // labelStep3
      // 
      this.labelStep3.AutoSize = true;
      this.labelStep3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep3.ForeColor = System.Drawing.Color.DarkBlue;
      this.labelStep3.Location = new System.Drawing.Point(13, 13);
      this.labelStep3.Name = "labelStep3";
      this.labelStep3.Size = new System.Drawing.Size(62, 20);
      this.labelStep3.TabIndex = 0;
      this.labelStep3.Text = "Step 3";
      // 
      // labelStep3HdrText
      // 
      this.labelStep3HdrText.AutoSize = true;
      this.labelStep3HdrText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep3HdrText.Location = new System.Drawing.Point(96, 16);
      this.labelStep3HdrText.Name = "labelStep3HdrText";
      this.labelStep3HdrText.Size = new System.Drawing.Size(101, 16);
      this.labelStep3HdrText.TabIndex = 1;
      this.labelStep3HdrText.Text = "Copy Folders";
      // 
      // labelStep4
      // 
      this.labelStep4.AutoSize = true;
      this.labelStep4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep4.ForeColor = System.Drawing.Color.DarkBlue;
      this.labelStep4.Location = new System.Drawing.Point(13, 13);
      this.labelStep4.Name = "labelStep4";
      this.labelStep4.Size = new System.Drawing.Size(62, 20);
      this.labelStep4.TabIndex = 0;
      this.labelStep4.Text = "Step 4";
      // 
      // labelStep4HdrText
      // 
      this.labelStep4HdrText.AutoSize = true;
      this.labelStep4HdrText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStep4HdrText.Location = new System.Drawing.Point(96, 16);
      this.labelStep4HdrText.Name = "labelStep4HdrText";
      this.labelStep4HdrText.Size = new System.Drawing.Size(308, 16);
      this.labelStep4HdrText.TabIndex = 1;
      this.labelStep4HdrText.Text = "Copy PST File / Go To Destination Machine";
      // 
      // TransferToWiz
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(434, 317);
      this.Controls.Add(this.groupBoxStep4);
      this.Controls.Add(this.groupBoxStep3);
      this.Controls.Add(this.groupBoxStep2);
      this.Controls.Add(this.groupBoxStep1);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.buttonBack);
      this.Controls.Add(this.buttonNext);
      this.Controls.Add(this.labelStep4HdrText);
      this.Controls.Add(this.labelStep3HdrText);
      this.Controls.Add(this.labelStep2HdrText);
      this.Controls.Add(this.labelStep1HdrText);
      this.Controls.Add(this.labelStep4);
      this.Controls.Add(this.labelStep3);
      this.Controls.Add(this.labelStep2);
      this.Controls.Add(this.labelStep1);
      this.Name = "TransferToWiz";
      this.Text = "Transfer Wizard";
      this.Shown += new System.EventHandler(this.TransferToWiz_Shown);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TransferToWiz_FormClosed);
      this.groupBoxStep1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep1)).EndInit();
      this.groupBoxStep2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep2)).EndInit();
      this.groupBoxStep3.ResumeLayout(false);
      this.groupBoxStep3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep3)).EndInit();
      this.groupBoxStep4.ResumeLayout(false);
      this.groupBoxStep4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep4)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label labelStep1;
    private System.Windows.Forms.Label labelStep1HdrText;
    private System.Windows.Forms.Label labelStep1Intro;
    private System.Windows.Forms.Label labelStep1ClickBelow;
    private System.Windows.Forms.Button buttonStep1CreatePST;
    private System.Windows.Forms.Label labelStep1ShouldAppear;
    private System.Windows.Forms.Button buttonNext;
    private System.Windows.Forms.Label labelStep2Intro;
    private System.Windows.Forms.GroupBox groupBoxStep1;
    private System.Windows.Forms.GroupBox groupBoxStep2;
    private System.Windows.Forms.PictureBox pictureBoxStep1;
    private System.Windows.Forms.Button buttonBack;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.PictureBox pictureBoxStep2;
    private System.Windows.Forms.Label labelStep2ClickNext;
    private System.Windows.Forms.GroupBox groupBoxStep3;
    private System.Windows.Forms.PictureBox pictureBoxStep3;
    private System.Windows.Forms.Label labelStep3After;
    private System.Windows.Forms.GroupBox groupBoxStep4;
    private System.Windows.Forms.PictureBox pictureBoxStep4;
    private System.Windows.Forms.Label labelStep4c;
    private System.Windows.Forms.Label labelStep4Intro;
    private System.Windows.Forms.Label labelStep3Intro;
    private System.Windows.Forms.Button buttonStep3Copy;
    private System.Windows.Forms.Label labelStep4a;
    private System.Windows.Forms.Label labelStep4b;
    private System.Windows.Forms.Label labelStep3PST;
    private System.Windows.Forms.Label labelStep3YouveAdded;
    private System.Windows.Forms.Label labelStep3NotCorrect;
    private System.Windows.Forms.Label labelStep3ToCopy;
    private System.Windows.Forms.LinkLabel linkLabelStep4OpenFolder;
    private System.Windows.Forms.Label labelStep2CheckFolders;
    private System.Windows.Forms.Label labelStep3ClickNext;
    private System.Windows.Forms.Label labelStep3ClickBelow;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.Label labelStep2ShiftClick;
    private System.Windows.Forms.Label labelStep2;
    private System.Windows.Forms.Label labelStep2HdrText;
    private System.Windows.Forms.Label labelStep3;
    private System.Windows.Forms.Label labelStep3HdrText;
    private System.Windows.Forms.Label labelStep4;
    private System.Windows.Forms.Label labelStep4HdrText;
    private System.Windows.Forms.Label labelStep4MayNeedToClose;
    private System.Windows.Forms.LinkLabel linkLabelStep4OpenInst;
  }
}
