/*
 * A four-step wizard form that guides opening a PST file into Outlook and copying chosen folders
 * from it, handing the real work to the OFMApp passed to the constructor. Each step is a row of
 * three controls in MRgRgCtls (group box, step label, header label), and MICurStep picks the one
 * visible row as Next and Back move through them. Next stays disabled on steps 2 and 4 until the
 * Open or Copy button is clicked. Stepping past step 4 closes the form, and closing removes the
 * last added PST through OFMApp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FolderMasterAddIn
{
    public class TransferFromWiz : FolderMasterAddIn.PFMStdForm
    {
        #region WinForms_Designer
        private System.ComponentModel.IContainer components;
#pragma warning disable 169, 108, 114
        private System.Windows.Forms.Label labelStep1HdrText;
        private System.Windows.Forms.Label labelStep1;
        private System.Windows.Forms.GroupBox groupBoxStep1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.PictureBox pictureBoxStep1;
        private System.Windows.Forms.Label labelStep1Intro;
        private System.Windows.Forms.Label labelStep1ClickBelow;
        private System.Windows.Forms.Label labelStep1ClickNext;
        private System.Windows.Forms.Label labelStep1ShouldAppear;
        private System.Windows.Forms.GroupBox groupBoxStep2;
        private System.Windows.Forms.PictureBox pictureBoxStep2;
        private System.Windows.Forms.Label labelStep2Intro;
        private System.Windows.Forms.Label labelStep2Click;
        private System.Windows.Forms.Label labelStep2;
        private System.Windows.Forms.Label labelStep2HdrText;
        private System.Windows.Forms.Button buttonStep2Open;
        private System.Windows.Forms.Label labelStep2Default;
        private System.Windows.Forms.GroupBox groupBoxStep3;
        private System.Windows.Forms.PictureBox pictureBoxStep3;
        private System.Windows.Forms.Label labelStep3Intro;
        private System.Windows.Forms.Label labelStep3c;
        private System.Windows.Forms.Label labelStep3a;
        private System.Windows.Forms.Label labelStep3ClickNext;
        private System.Windows.Forms.Label labelStep3b;
        private System.Windows.Forms.GroupBox groupBoxStep4;
        private System.Windows.Forms.PictureBox pictureBoxStep4;
        private System.Windows.Forms.Label labelStep4Intro;
        private System.Windows.Forms.Label labelStep4DefaultPST;
        private System.Windows.Forms.Label labelStep4Most;
        private System.Windows.Forms.Label labelStep4Copy;
        private System.Windows.Forms.Label labelStep4Done;
        private System.Windows.Forms.Button buttonStep4Copy;
        private System.Windows.Forms.Label labelStep3;
        private System.Windows.Forms.Label labelStep3HdrText;
        private System.Windows.Forms.Label labelStep4;
        private System.Windows.Forms.Label labelStep4HdrText;
#pragma warning restore 169, 108, 114

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four group boxes sit at design-time Tops 46, 319, 560 and 795, and every step and
        /// header label shares the same spot. Only the 434x317 client area is shown, so a step's
        /// group box is visible only after buttonNext_Click moves it to groupBoxStep1's Top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferFromWiz));
            this.labelStep1HdrText = new System.Windows.Forms.Label();
            this.labelStep1 = new System.Windows.Forms.Label();
            this.groupBoxStep1 = new System.Windows.Forms.GroupBox();
            this.pictureBoxStep1 = new System.Windows.Forms.PictureBox();
            this.labelStep1Intro = new System.Windows.Forms.Label();
            this.labelStep1ClickBelow = new System.Windows.Forms.Label();
            this.labelStep1ClickNext = new System.Windows.Forms.Label();
            this.labelStep1ShouldAppear = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.groupBoxStep2 = new System.Windows.Forms.GroupBox();
            this.buttonStep2Open = new System.Windows.Forms.Button();
            this.pictureBoxStep2 = new System.Windows.Forms.PictureBox();
            this.labelStep2Intro = new System.Windows.Forms.Label();
            this.labelStep2Default = new System.Windows.Forms.Label();
            this.labelStep2Click = new System.Windows.Forms.Label();
            this.labelStep2 = new System.Windows.Forms.Label();
            this.labelStep2HdrText = new System.Windows.Forms.Label();
            this.groupBoxStep3 = new System.Windows.Forms.GroupBox();
            this.pictureBoxStep3 = new System.Windows.Forms.PictureBox();
            this.labelStep3Intro = new System.Windows.Forms.Label();
            this.labelStep3c = new System.Windows.Forms.Label();
            this.labelStep3b = new System.Windows.Forms.Label();
            this.labelStep3a = new System.Windows.Forms.Label();
            this.labelStep3ClickNext = new System.Windows.Forms.Label();
            this.groupBoxStep4 = new System.Windows.Forms.GroupBox();
            this.buttonStep4Copy = new System.Windows.Forms.Button();
            this.pictureBoxStep4 = new System.Windows.Forms.PictureBox();
            this.labelStep4Intro = new System.Windows.Forms.Label();
            this.labelStep4DefaultPST = new System.Windows.Forms.Label();
            this.labelStep4Most = new System.Windows.Forms.Label();
            this.labelStep4Copy = new System.Windows.Forms.Label();
            this.labelStep4Done = new System.Windows.Forms.Label();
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
            // labelStep1HdrText
            // 
            this.labelStep1HdrText.AutoSize = true;
            this.labelStep1HdrText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep1HdrText.Location = new System.Drawing.Point(95, 12);
            this.labelStep1HdrText.Name = "labelStep1HdrText";
            this.labelStep1HdrText.Size = new System.Drawing.Size(96, 16);
            this.labelStep1HdrText.TabIndex = 3;
            this.labelStep1HdrText.Text = "Get PST File";
            // 
            // labelStep1
            // 
            this.labelStep1.AutoSize = true;
            this.labelStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep1.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelStep1.Location = new System.Drawing.Point(12, 9);
            this.labelStep1.Name = "labelStep1";
            this.labelStep1.Size = new System.Drawing.Size(62, 20);
            this.labelStep1.TabIndex = 2;
            this.labelStep1.Text = "Step 1";
            // 
            // groupBoxStep1
            // 
            this.groupBoxStep1.Controls.Add(this.pictureBoxStep1);
            this.groupBoxStep1.Controls.Add(this.labelStep1Intro);
            this.groupBoxStep1.Controls.Add(this.labelStep1ClickBelow);
            this.groupBoxStep1.Controls.Add(this.labelStep1ClickNext);
            this.groupBoxStep1.Controls.Add(this.labelStep1ShouldAppear);
            this.groupBoxStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStep1.Location = new System.Drawing.Point(12, 46);
            this.groupBoxStep1.Name = "groupBoxStep1";
            this.groupBoxStep1.Size = new System.Drawing.Size(410, 225);
            this.groupBoxStep1.TabIndex = 7;
            this.groupBoxStep1.TabStop = false;
            this.groupBoxStep1.Text = "Get Personal Folders (PST) File (1 of 4)";
            // 
            // pictureBoxStep1
            // 
            this.pictureBoxStep1.Image = global::FolderMasterAddIn.Properties.Resources.transfer_from_step1;
            this.pictureBoxStep1.Location = new System.Drawing.Point(9, 70);
            this.pictureBoxStep1.Name = "pictureBoxStep1";
            this.pictureBoxStep1.Size = new System.Drawing.Size(150, 130);
            this.pictureBoxStep1.TabIndex = 5;
            this.pictureBoxStep1.TabStop = false;
            // 
            // labelStep1Intro
            // 
            this.labelStep1Intro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep1Intro.Location = new System.Drawing.Point(9, 24);
            this.labelStep1Intro.Name = "labelStep1Intro";
            this.labelStep1Intro.Size = new System.Drawing.Size(399, 35);
            this.labelStep1Intro.TabIndex = 2;
            this.labelStep1Intro.Text = "This wizard will guide you through transfering your folders from a PST file into " +
    "Outlook on this machine.";
            // 
            // labelStep1ClickBelow
            // 
            this.labelStep1ClickBelow.Location = new System.Drawing.Point(171, 67);
            this.labelStep1ClickBelow.Name = "labelStep1ClickBelow";
            this.labelStep1ClickBelow.Size = new System.Drawing.Size(237, 42);
            this.labelStep1ClickBelow.TabIndex = 3;
            this.labelStep1ClickBelow.Text = "First, have a Personal Folders (PST) file with the folders you want copied access" +
    "ible from this machine.";
            // 
            // labelStep1ClickNext
            // 
            this.labelStep1ClickNext.Location = new System.Drawing.Point(171, 189);
            this.labelStep1ClickNext.Name = "labelStep1ClickNext";
            this.labelStep1ClickNext.Size = new System.Drawing.Size(237, 19);
            this.labelStep1ClickNext.TabIndex = 3;
            this.labelStep1ClickNext.Text = "Click the Next button below to continue.";
            // 
            // labelStep1ShouldAppear
            // 
            this.labelStep1ShouldAppear.Location = new System.Drawing.Point(171, 114);
            this.labelStep1ShouldAppear.Name = "labelStep1ShouldAppear";
            this.labelStep1ShouldAppear.Size = new System.Drawing.Size(237, 76);
            this.labelStep1ShouldAppear.TabIndex = 3;
            this.labelStep1ShouldAppear.Text = resources.GetString("labelStep1ShouldAppear.Text");
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(12, 284);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(186, 284);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(266, 284);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 8;
            this.buttonBack.Text = "< &Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(347, 284);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 9;
            this.buttonNext.Text = "&Next >";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // groupBoxStep2
            // 
            this.groupBoxStep2.Controls.Add(this.buttonStep2Open);
            this.groupBoxStep2.Controls.Add(this.pictureBoxStep2);
            this.groupBoxStep2.Controls.Add(this.labelStep2Intro);
            this.groupBoxStep2.Controls.Add(this.labelStep2Default);
            this.groupBoxStep2.Controls.Add(this.labelStep2Click);
            this.groupBoxStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStep2.Location = new System.Drawing.Point(12, 319);
            this.groupBoxStep2.Name = "groupBoxStep2";
            this.groupBoxStep2.Size = new System.Drawing.Size(410, 225);
            this.groupBoxStep2.TabIndex = 7;
            this.groupBoxStep2.TabStop = false;
            this.groupBoxStep2.Text = "Open Personal Folders (PST) (2 of 4)";
            // 
            // buttonStep2Open
            // 
            this.buttonStep2Open.Location = new System.Drawing.Point(171, 152);
            this.buttonStep2Open.Name = "buttonStep2Open";
            this.buttonStep2Open.Size = new System.Drawing.Size(100, 23);
            this.buttonStep2Open.TabIndex = 10;
            this.buttonStep2Open.Text = "Open PST...";
            this.buttonStep2Open.UseVisualStyleBackColor = true;
            this.buttonStep2Open.Click += new System.EventHandler(this.buttonStep2Open_Click);
            // 
            // pictureBoxStep2
            // 
            this.pictureBoxStep2.Image = global::FolderMasterAddIn.Properties.Resources.transfer_from_step2;
            this.pictureBoxStep2.Location = new System.Drawing.Point(9, 62);
            this.pictureBoxStep2.Name = "pictureBoxStep2";
            this.pictureBoxStep2.Size = new System.Drawing.Size(150, 130);
            this.pictureBoxStep2.TabIndex = 5;
            this.pictureBoxStep2.TabStop = false;
            // 
            // labelStep2Intro
            // 
            this.labelStep2Intro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep2Intro.Location = new System.Drawing.Point(9, 24);
            this.labelStep2Intro.Name = "labelStep2Intro";
            this.labelStep2Intro.Size = new System.Drawing.Size(399, 35);
            this.labelStep2Intro.TabIndex = 2;
            this.labelStep2Intro.Text = "Next, we\'ll open the PST file into Outlook.";
            // 
            // labelStep2Default
            // 
            this.labelStep2Default.Location = new System.Drawing.Point(171, 115);
            this.labelStep2Default.Name = "labelStep2Default";
            this.labelStep2Default.Size = new System.Drawing.Size(237, 27);
            this.labelStep2Default.TabIndex = 3;
            this.labelStep2Default.Text = "If you used Syvorix Folder Master to create this file, the default filename is P" +
    "andaliTemp.pst.";
            // 
            // labelStep2Click
            // 
            this.labelStep2Click.Location = new System.Drawing.Point(171, 67);
            this.labelStep2Click.Name = "labelStep2Click";
            this.labelStep2Click.Size = new System.Drawing.Size(237, 42);
            this.labelStep2Click.TabIndex = 3;
            this.labelStep2Click.Text = "Click the button below to open the Personal Folders (PST) file with the folders " +
    "you want transferred into Outlook.";
            // 
            // labelStep2
            // 
            this.labelStep2.AutoSize = true;
            this.labelStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep2.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelStep2.Location = new System.Drawing.Point(12, 9);
            this.labelStep2.Name = "labelStep2";
            this.labelStep2.Size = new System.Drawing.Size(62, 20);
            this.labelStep2.TabIndex = 2;
            this.labelStep2.Text = "Step 2";
            // 
            // labelStep2HdrText
            // 
            this.labelStep2HdrText.AutoSize = true;
            this.labelStep2HdrText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep2HdrText.Location = new System.Drawing.Point(95, 12);
            this.labelStep2HdrText.Name = "labelStep2HdrText";
            this.labelStep2HdrText.Size = new System.Drawing.Size(109, 16);
            this.labelStep2HdrText.TabIndex = 3;
            this.labelStep2HdrText.Text = "Open PST File";
            // 
            // groupBoxStep3
            // 
            this.groupBoxStep3.Controls.Add(this.pictureBoxStep3);
            this.groupBoxStep3.Controls.Add(this.labelStep3Intro);
            this.groupBoxStep3.Controls.Add(this.labelStep3c);
            this.groupBoxStep3.Controls.Add(this.labelStep3b);
            this.groupBoxStep3.Controls.Add(this.labelStep3a);
            this.groupBoxStep3.Controls.Add(this.labelStep3ClickNext);
            this.groupBoxStep3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStep3.Location = new System.Drawing.Point(12, 560);
            this.groupBoxStep3.Name = "groupBoxStep3";
            this.groupBoxStep3.Size = new System.Drawing.Size(410, 225);
            this.groupBoxStep3.TabIndex = 7;
            this.groupBoxStep3.TabStop = false;
            this.groupBoxStep3.Text = "Select Folders (3 of 4)";
            // 
            // pictureBoxStep3
            // 
            this.pictureBoxStep3.Image = global::FolderMasterAddIn.Properties.Resources.transfer_from_step3;
            this.pictureBoxStep3.Location = new System.Drawing.Point(9, 70);
            this.pictureBoxStep3.Name = "pictureBoxStep3";
            this.pictureBoxStep3.Size = new System.Drawing.Size(150, 130);
            this.pictureBoxStep3.TabIndex = 5;
            this.pictureBoxStep3.TabStop = false;
            // 
            // labelStep3Intro
            // 
            this.labelStep3Intro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep3Intro.Location = new System.Drawing.Point(9, 24);
            this.labelStep3Intro.Name = "labelStep3Intro";
            this.labelStep3Intro.Size = new System.Drawing.Size(399, 35);
            this.labelStep3Intro.TabIndex = 2;
            this.labelStep3Intro.Text = "Now, choose the folders you wish to copy.";
            // 
            // labelStep3c
            // 
            this.labelStep3c.Location = new System.Drawing.Point(171, 138);
            this.labelStep3c.Name = "labelStep3c";
            this.labelStep3c.Size = new System.Drawing.Size(237, 43);
            this.labelStep3c.TabIndex = 3;
            this.labelStep3c.Text = "3. Click the checkboxes to choose the folders to copy into Outlook on this machin" +
    "e.  You can use Shift+Click to select a range of folders.";
            // 
            // labelStep3b
            // 
            this.labelStep3b.Location = new System.Drawing.Point(171, 91);
            this.labelStep3b.Name = "labelStep3b";
            this.labelStep3b.Size = new System.Drawing.Size(237, 42);
            this.labelStep3b.TabIndex = 3;
            this.labelStep3b.Text = "2. Find the new Personal Folders entry.  If you used the default PST file, it sho" +
    "uld have \"SyvorixTemp.pst\" in the name.";
            // 
            // labelStep3a
            // 
            this.labelStep3a.Location = new System.Drawing.Point(171, 67);
            this.labelStep3a.Name = "labelStep3a";
            this.labelStep3a.Size = new System.Drawing.Size(237, 20);
            this.labelStep3a.TabIndex = 3;
            this.labelStep3a.Text = "1. Go to the main Syvorix Folder Master window.";
            // 
            // labelStep3ClickNext
            // 
            this.labelStep3ClickNext.Location = new System.Drawing.Point(171, 189);
            this.labelStep3ClickNext.Name = "labelStep3ClickNext";
            this.labelStep3ClickNext.Size = new System.Drawing.Size(237, 19);
            this.labelStep3ClickNext.TabIndex = 3;
            this.labelStep3ClickNext.Text = "Click the Next button below to continue.";
            // 
            // groupBoxStep4
            // 
            this.groupBoxStep4.Controls.Add(this.buttonStep4Copy);
            this.groupBoxStep4.Controls.Add(this.pictureBoxStep4);
            this.groupBoxStep4.Controls.Add(this.labelStep4Intro);
            this.groupBoxStep4.Controls.Add(this.labelStep4DefaultPST);
            this.groupBoxStep4.Controls.Add(this.labelStep4Most);
            this.groupBoxStep4.Controls.Add(this.labelStep4Copy);
            this.groupBoxStep4.Controls.Add(this.labelStep4Done);
            this.groupBoxStep4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStep4.Location = new System.Drawing.Point(12, 795);
            this.groupBoxStep4.Name = "groupBoxStep4";
            this.groupBoxStep4.Size = new System.Drawing.Size(410, 225);
            this.groupBoxStep4.TabIndex = 7;
            this.groupBoxStep4.TabStop = false;
            this.groupBoxStep4.Text = "Copy Folders (4 of 4)";
            // 
            // buttonStep4Copy
            // 
            this.buttonStep4Copy.Location = new System.Drawing.Point(171, 156);
            this.buttonStep4Copy.Name = "buttonStep4Copy";
            this.buttonStep4Copy.Size = new System.Drawing.Size(100, 23);
            this.buttonStep4Copy.TabIndex = 10;
            this.buttonStep4Copy.Text = "Copy Folders...";
            this.buttonStep4Copy.UseVisualStyleBackColor = true;
            this.buttonStep4Copy.Click += new System.EventHandler(this.buttonStep4Copy_Click);
            // 
            // pictureBoxStep4
            // 
            this.pictureBoxStep4.Image = global::FolderMasterAddIn.Properties.Resources.transfer_from_step4;
            this.pictureBoxStep4.Location = new System.Drawing.Point(9, 70);
            this.pictureBoxStep4.Name = "pictureBoxStep4";
            this.pictureBoxStep4.Size = new System.Drawing.Size(150, 130);
            this.pictureBoxStep4.TabIndex = 5;
            this.pictureBoxStep4.TabStop = false;
            // 
            // labelStep4Intro
            // 
            this.labelStep4Intro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep4Intro.Location = new System.Drawing.Point(9, 24);
            this.labelStep4Intro.Name = "labelStep4Intro";
            this.labelStep4Intro.Size = new System.Drawing.Size(399, 28);
            this.labelStep4Intro.TabIndex = 2;
            this.labelStep4Intro.Text = "Next, copy the folders you selected.";
            // 
            // labelStep4DefaultPST
            // 
            this.labelStep4DefaultPST.AutoSize = true;
            this.labelStep4DefaultPST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep4DefaultPST.Location = new System.Drawing.Point(171, 132);
            this.labelStep4DefaultPST.Name = "labelStep4DefaultPST";
            this.labelStep4DefaultPST.Size = new System.Drawing.Size(0, 13);
            this.labelStep4DefaultPST.TabIndex = 3;
            // 
            // labelStep4Most
            // 
            this.labelStep4Most.Location = new System.Drawing.Point(171, 90);
            this.labelStep4Most.Name = "labelStep4Most";
            this.labelStep4Most.Size = new System.Drawing.Size(237, 42);
            this.labelStep4Most.TabIndex = 3;
            this.labelStep4Most.Text = "Most users will want to copy the folders into their \"default store\".  If you want" +
    " to do that, choose the following as the destination folder:";
            // 
            // labelStep4Copy
            // 
            this.labelStep4Copy.Location = new System.Drawing.Point(171, 53);
            this.labelStep4Copy.Name = "labelStep4Copy";
            this.labelStep4Copy.Size = new System.Drawing.Size(237, 34);
            this.labelStep4Copy.TabIndex = 3;
            this.labelStep4Copy.Text = "Click the Copy button below.  In the window that opens, choose the destination f" +
    "older.";
            // 
            // labelStep4Done
            // 
            this.labelStep4Done.Location = new System.Drawing.Point(171, 122);
            this.labelStep4Done.Name = "labelStep4Done";
            this.labelStep4Done.Size = new System.Drawing.Size(237, 33);
            this.labelStep4Done.TabIndex = 3;
            this.labelStep4Done.Text = "All done!  You can click Close below to close this wizard.";
            // 
            // labelStep3
            // 
            this.labelStep3.AutoSize = true;
            this.labelStep3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep3.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelStep3.Location = new System.Drawing.Point(12, 9);
            this.labelStep3.Name = "labelStep3";
            this.labelStep3.Size = new System.Drawing.Size(62, 20);
            this.labelStep3.TabIndex = 2;
            this.labelStep3.Text = "Step 3";
            // 
            // labelStep3HdrText
            // 
            this.labelStep3HdrText.AutoSize = true;
            this.labelStep3HdrText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep3HdrText.Location = new System.Drawing.Point(95, 12);
            this.labelStep3HdrText.Name = "labelStep3HdrText";
            this.labelStep3HdrText.Size = new System.Drawing.Size(109, 16);
            this.labelStep3HdrText.TabIndex = 3;
            this.labelStep3HdrText.Text = "Select Folders";
            // 
            // labelStep4
            // 
            this.labelStep4.AutoSize = true;
            this.labelStep4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep4.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelStep4.Location = new System.Drawing.Point(12, 9);
            this.labelStep4.Name = "labelStep4";
            this.labelStep4.Size = new System.Drawing.Size(62, 20);
            this.labelStep4.TabIndex = 2;
            this.labelStep4.Text = "Step 4";
            // 
            // labelStep4HdrText
            // 
            this.labelStep4HdrText.AutoSize = true;
            this.labelStep4HdrText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep4HdrText.Location = new System.Drawing.Point(95, 12);
            this.labelStep4HdrText.Name = "labelStep4HdrText";
            this.labelStep4HdrText.Size = new System.Drawing.Size(101, 16);
            this.labelStep4HdrText.TabIndex = 3;
            this.labelStep4HdrText.Text = "Copy Folders";
            // 
            // TransferFromWiz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 317);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.groupBoxStep4);
            this.Controls.Add(this.groupBoxStep3);
            this.Controls.Add(this.groupBoxStep2);
            this.Controls.Add(this.groupBoxStep1);
            this.Controls.Add(this.labelStep4HdrText);
            this.Controls.Add(this.labelStep3HdrText);
            this.Controls.Add(this.labelStep2HdrText);
            this.Controls.Add(this.labelStep1HdrText);
            this.Controls.Add(this.labelStep4);
            this.Controls.Add(this.labelStep3);
            this.Controls.Add(this.labelStep2);
            this.Controls.Add(this.labelStep1);
            this.Name = "TransferFromWiz";
            this.Text = "Transfer Wizard";
            this.Shown += new System.EventHandler(this.TransferFromWiz_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TransferFromWiz_FormClosed);
            this.groupBoxStep1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep1)).EndInit();
            this.groupBoxStep2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep2)).EndInit();
            this.groupBoxStep3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep3)).EndInit();
            this.groupBoxStep4.ResumeLayout(false);
            this.groupBoxStep4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Index i holds step i+1's controls. The group box must stay first in each row, because
        /// buttonNext_Click moves only the first control it visits.
        /// </summary>
        public System.Windows.Forms.Control[][] MRgRgCtls;
        private int MTopGroupbox;
        /// <summary>
        /// One-based current step: 0 before the constructor's first Next, 1 to 4 for visible steps,
        /// and 5 once past the last step, which closes the form.
        /// </summary>
        private int MICurStep;
        private OFMApp MOfmapp;
        /// <summary>
        /// Read after the constructor's first Next, which leaves the text unchanged, so it holds
        /// the normal Next caption. Back uses it to undo step 4's "&amp;Close".
        /// </summary>
        private string MStrNextBtnOrig;
        /// <summary>
        /// The step 4 intro as designed, so a revisit can undo the success text that
        /// buttonStep4Copy_Click puts in.
        /// </summary>
        private string MStrStep4IntroOrig;

        /// <summary>
        /// Hides every row and makes its background transparent, then calls the Next handler
        /// directly to move from step 0 to step 1. The PST record in OFMApp is reset before any
        /// Open click can add one.
        /// </summary>
        public TransferFromWiz(OFMApp Ofmapp)
        {
            InitializeComponent();

            MOfmapp = Ofmapp;
            this.MRgRgCtls = new System.Windows.Forms.Control[][] { 
                new System.Windows.Forms.Control[] { this.groupBoxStep1, this.labelStep1, this.labelStep1HdrText }, 
                new System.Windows.Forms.Control[] { this.groupBoxStep2, this.labelStep2, this.labelStep2HdrText }, 
                new System.Windows.Forms.Control[] { this.groupBoxStep3, this.labelStep3, this.labelStep3HdrText }, 
                new System.Windows.Forms.Control[] { this.groupBoxStep4, this.labelStep4, this.labelStep4HdrText } 
            };

            MTopGroupbox = this.groupBoxStep1.Top;

            MICurStep = 0;
            foreach (System.Windows.Forms.Control[] RgCtls in MRgRgCtls)
            {
                foreach (System.Windows.Forms.Control Ctl in RgCtls)
                {
                    Ctl.Hide();
                    Ctl.BackColor = System.Drawing.Color.Transparent;
                }
            }

            buttonNext_Click(null, null);

            buttonBack.Enabled = false;

            MOfmapp.ClearPSTLastAdded();

            MStrNextBtnOrig = buttonNext.Text;
        }

        /// <summary>
        /// Close raises FormClosed, which runs CloseTempPST, so cancelling also removes the last
        /// added PST.
        /// </summary>
        private void
        buttonCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
            Close();
        }

        /// <summary>
        /// Only rows before the new step are hidden, because later rows are already hidden by the
        /// constructor or by Back. For example, going from 2 to 3 hides rows 0 and 1 and shows row
        /// 2, moving groupBoxStep3 from Top 560 to 46.
        /// </summary>
        private void
        buttonNext_Click(object sender, EventArgs e)
        {
            MICurStep++;

            buttonBack.Enabled = true;

            for (int IStep = 1; IStep < MICurStep; IStep++)
            {
                foreach (System.Windows.Forms.Control Ctl in MRgRgCtls[IStep - 1])
                {
                    Ctl.Hide();
                }
            }

            // Step 5 has no row, so nothing is shown and control falls to the close branch below.
            if (MICurStep <= MRgRgCtls.Length)
            {
                bool bFixedPos = false;

                foreach (System.Windows.Forms.Control Ctl in MRgRgCtls[MICurStep - 1])
                {
                    if (!bFixedPos)
                    {
                        Ctl.Top = this.groupBoxStep1.Top;   //Force all groupboxes to the same Top
                        bFixedPos = true;
                    }
                    Ctl.Show();
                }
            }

            // Back was enabled above, so step 1 must turn it off again.
            if (MICurStep == 1)
            {
                buttonBack.Enabled = false;
            }
            if (MICurStep == 2)
            {
                buttonNext.Enabled = false; //Wait for open
            }
            if (MICurStep == 4)
            {
                buttonNext.Enabled = false; //Wait for copy to be clicked

                labelStep4DefaultPST.Text = MOfmapp.DefaultStoreFold();

                buttonNext.Text = "&Close";

                labelStep4Done.Hide();

                // Captured only once, before a successful copy replaces the intro text, and put
                // back on every visit.
                if (MStrStep4IntroOrig == null || MStrStep4IntroOrig.Length == 0)
                {
                    MStrStep4IntroOrig = labelStep4Intro.Text;
                }
                labelStep4Intro.Text = MStrStep4IntroOrig;

                labelStep4Copy.Show();
                labelStep4DefaultPST.Show();
                labelStep4Most.Show();
                buttonStep4Copy.Show();
            }
            else if (MICurStep == 5)
            {
                using (new WaitCursor(true))
                {
                    buttonCancel.PerformClick(); //No longer need this form
                }
            }

        }

        /// <summary>
        /// Controls are not moved here, since Next already moved each row on its first showing.
        /// Going from 4 to 3 restores the Next caption and turns Next back on.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (MICurStep > 1)
            {
                MICurStep--;

                buttonNext.Text = MStrNextBtnOrig;

                for (int IStep = MICurStep + 1; IStep <= MRgRgCtls.Length; IStep++)
                {
                    foreach (System.Windows.Forms.Control Ctl in MRgRgCtls[IStep - 1])
                    {
                        Ctl.Hide();
                    }
                }

                if (MICurStep >= 1 && MICurStep <= MRgRgCtls.Length)
                {
                    foreach (System.Windows.Forms.Control Ctl in MRgRgCtls[MICurStep - 1])
                    {
                        Ctl.Show();
                    }
                }
            }

            // Next is enabled again here in case it was disabled when leaving step 2.
            if (MICurStep == 1)
            {
                buttonBack.Enabled = false;
                buttonNext.Enabled = true;
            }
            if (MICurStep == 3)
            {
                buttonNext.Enabled = true; //Could go from 3 to 2 having clicked open, but wouldn't disable
            }
        }

        /// <summary>
        /// Called from the FormClosed handler, so it runs however the form closes.
        /// </summary>
        protected void CloseTempPST()
        {
            MOfmapp.RemovePSTLastAdded();
        }

        /// <summary>
        /// Next is enabled before AddPST, so the user can go on even when AddPST returns false. On
        /// true, the wizard moves on to step 3 by itself.
        /// </summary>
        private void buttonStep2Open_Click(object sender, EventArgs e)
        {
            buttonNext.Enabled = true;
            if (MOfmapp.AddPST(true))
            {
                buttonNext.PerformClick();
            }
        }

        /// <summary>
        /// Next, which reads "&amp;Close" on this step, is enabled whatever ClickCopy returns. On
        /// success the step switches to its done state, and the next visit to step 4 puts the
        /// original intro back.
        /// </summary>
        private void buttonStep4Copy_Click(object sender, EventArgs e)
        {
            buttonNext.Enabled = true;
            if (MOfmapp.ClickCopy())
            {
                //Finished.  Let's celebrate!
                this.labelStep4Intro.Text = "Congratulations!  Your folders should now be available in Outlook.";

                this.labelStep4Done.Show();

                this.labelStep4Copy.Hide();
                this.labelStep4DefaultPST.Hide();
                this.labelStep4Most.Hide();
                this.buttonStep4Copy.Hide();

                this.BringToFront();
            }
        }

        /// <summary>
        /// Places the wizard beside the OFMApp window, on the screen that holds that window, and
        /// centres it vertically on that window.
        /// </summary>
        private void
        TransferFromWiz_Shown(object sender, EventArgs e)
        {
            Screen TheScreen = Screen.FromControl(MOfmapp);

            // Goes right of the main window when it fits, or when there is no room on the left.
            // Example: screen right 1920, width 450, main Right 1600, main Left 300. 2051 > 1920,
            // but 300 <= 450, so Left = min(1470, 1601) = 1470.
            if (MOfmapp.Right + this.Size.Width + 1 <= TheScreen.Bounds.Right
                    ||
                MOfmapp.Left <= this.Size.Width)
            {
                this.Left = Math.Min(TheScreen.Bounds.Right - this.Size.Width, MOfmapp.Right + 1);
            }
            else
            {
                // Left side: for example, main Left 600 and width 450 give Left 149.
                this.Left = MOfmapp.Left - this.Size.Width - 1;
            }

            // For example, main Top 100, Bottom 700 and height 340 give Top 230.
            this.Top = (MOfmapp.Top + MOfmapp.Bottom) / 2 - this.Size.Height / 2;
        }

        private void
        TransferFromWiz_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseTempPST();
        }

        /// <summary>
        /// Help opens OFMApp's help document without changing the wizard step.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MOfmapp.ShowHelpDoc();
        }

    }
}
