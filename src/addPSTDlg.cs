/*
 * Collects a path for a PST file, starting with a default file name in the user's Documents
 * folder, and GetPath returns whatever the text box holds. Each edit restarts a 500 ms timer, and
 * its single tick checks whether the file exists and shows or hides the notice that it will be
 * opened. In open-file mode, a 1 ms timer shows a file picker once the message loop runs, and
 * picking a file presses OK. Choose folder keeps the current file name and swaps only the
 * directory.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using System.IO;
using System.Windows.Forms;

namespace FolderMasterAddIn
	{
	public class AddPSTDlg : PFMStdForm
		{
		protected System.Windows.Forms.Timer MTimerCheckExists;
		protected string MStrInitialDir;
		protected System.Windows.Forms.Timer MTimerOpenFile;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxPath;
		private System.Windows.Forms.Button buttonChooseFolder;
		private System.Windows.Forms.Label labelPath;
		private System.Windows.Forms.Label labelCreate;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Label labelExists;
		private System.Windows.Forms.LinkLabel linkLabelExisting;

		public AddPSTDlg(bool BShowOpenFile)
			{
			InitializeComponent();

			// Because TextChanged restarts this timer, the disk check runs only after typing
			// pauses for 500 ms, not on every keystroke.
			MTimerCheckExists = new System.Windows.Forms.Timer();
			MTimerCheckExists.Tick += new EventHandler(MTimerCheckExists_Tick);
			MTimerCheckExists.Interval = 500;
			string StrDocumentsDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			string StrNameOfFile = "SyvorixTemp.pst";
			// Setting Text fires TextChanged, which starts the first existence check.
			textBoxPath.Text = StrDocumentsDir + @"\" + StrNameOfFile;

			Control[] ControlsNoBack = {
										labelCreate, labelPath, buttonChooseFolder,
 										labelExists, linkLabelExisting,
										buttonOk, buttonCancel
												};

			foreach (Control Ctl in ControlsNoBack)
				{
				Ctl.BackColor = System.Drawing.Color.Transparent;
				}

			// Stays hidden until a timer tick finds the file.
			labelExists.Hide();

			if (BShowOpenFile == true)
				{
				MStrInitialDir = StrDocumentsDir;
				// The tick cannot run before the message loop does, which defers the picker until
				// the dialog is being shown.
				MTimerOpenFile = new System.Windows.Forms.Timer();
				MTimerOpenFile.Interval = 1;
				MTimerOpenFile.Tick += new EventHandler(MTimerOpenFile_Tick);
				MTimerOpenFile.Start();
				}
			}

		private void MTimerOpenFile_Tick(Object sender, EventArgs e)
			{
			// Stopping the timer first makes it fire only once.
			MTimerOpenFile.Stop();
			OpenFile(true);
			}

		private void MTimerCheckExists_Tick(Object sender, EventArgs e)
			{
			MTimerCheckExists.Stop();
			if (File.Exists(textBoxPath.Text) == true)
				{
				labelExists.Show();
				}
			else
				{
				labelExists.Hide();
				}
			}

		protected void OpenFile(bool BClickOkWhenDone)
			{
			// Use file open dialog box to get the file that the user wants to move the data to
			OpenFileDialog FileDlg = new OpenFileDialog();
			if (MStrInitialDir != null && MStrInitialDir.Length > 0)
				{
				FileDlg.InitialDirectory = MStrInitialDir;
				}
			// Cancelling the picker leaves the path unchanged and does not press OK.
			if (FileDlg.ShowDialog() == DialogResult.OK)
				{
				textBoxPath.Text = FileDlg.FileName;
				if (BClickOkWhenDone == true)
					{
					buttonOk.PerformClick();
					}
				}
			FileDlg.Dispose();
			}

		private void buttonChooseFolder_Click(object sender, EventArgs e)
			{
			string StrDir;
			string StrFileName;
			string StrCurrDir;
			
			StrCurrDir = textBoxPath.Text;
			StrDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			StrFileName = "SyvorixTemp.pst";
			// An empty box falls back to Documents and the default name. Otherwise "C:\Data\x.pst"
			// splits into "C:\Data" and "x.pst".
			if (StrCurrDir.Length > 0)
				{
				StrDir = Path.GetDirectoryName(StrCurrDir);
				StrFileName = Path.GetFileName(StrCurrDir);
				}
			folderBrowserDialog1.SelectedPath = StrDir;

			// The result isn't checked, so a cancel rebuilds the path from the unchanged
			// SelectedPath.
			folderBrowserDialog1.ShowDialog();

			textBoxPath.Text = folderBrowserDialog1.SelectedPath + @"\" + StrFileName;
			}

		public string GetPath()
			{
			return textBoxPath.Text;
			}

		private void textBoxPath_TextChanged(object sender, EventArgs e)
			{
			MTimerCheckExists.Stop();	// Turn off the existing timer, if it is running...
			MTimerCheckExists.Start();	// And turn it on again.
			}

		private void linkLabelExisting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			OpenFile(true);
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			if (disposing)
				{
				// This timer is created in the constructor rather than in components, so it has to
				// be disposed here.
				MTimerCheckExists.Dispose();
				}
			base.Dispose(disposing);
			}

		private void InitializeComponent()
			{
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxPath = new System.Windows.Forms.TextBox();
			this.buttonChooseFolder = new System.Windows.Forms.Button();
			this.labelPath = new System.Windows.Forms.Label();
			this.labelCreate = new System.Windows.Forms.Label();
			this.labelExists = new System.Windows.Forms.Label();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.linkLabelExisting = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(117, 116);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(77, 23);
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(203, 116);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(77, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// textBoxPath
			// 
			this.textBoxPath.Location = new System.Drawing.Point(12, 49);
			this.textBoxPath.Name = "textBoxPath";
			this.textBoxPath.Size = new System.Drawing.Size(268, 20);
			this.textBoxPath.TabIndex = 1;
			this.textBoxPath.TextChanged += new System.EventHandler(this.textBoxPath_TextChanged);
			// 
			// buttonChooseFolder
			// 
			this.buttonChooseFolder.Location = new System.Drawing.Point(286, 46);
			this.buttonChooseFolder.Name = "buttonChooseFolder";
			this.buttonChooseFolder.Size = new System.Drawing.Size(95, 23);
			this.buttonChooseFolder.TabIndex = 2;
			this.buttonChooseFolder.Text = "Choose &folder...";
			this.buttonChooseFolder.UseVisualStyleBackColor = true;
			this.buttonChooseFolder.Click += new System.EventHandler(this.buttonChooseFolder_Click);
			// 
			// labelPath
			// 
			this.labelPath.AutoSize = true;
			this.labelPath.Location = new System.Drawing.Point(12, 29);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new System.Drawing.Size(197, 13);
			this.labelPath.TabIndex = 3;
			this.labelPath.Text = "&Path for new Personal Folders (PST) file:";
			// 
			// labelCreate
			// 
			this.labelCreate.AutoSize = true;
			this.labelCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCreate.Location = new System.Drawing.Point(12, 9);
			this.labelCreate.Name = "labelCreate";
			this.labelCreate.Size = new System.Drawing.Size(237, 13);
			this.labelCreate.TabIndex = 4;
			this.labelCreate.Text = "Create a new Personal Folders (PST) file";
			// 
			// labelExists
			// 
			this.labelExists.AutoSize = true;
			this.labelExists.Location = new System.Drawing.Point(12, 72);
			this.labelExists.Name = "labelExists";
			this.labelExists.Size = new System.Drawing.Size(205, 13);
			this.labelExists.TabIndex = 3;
			this.labelExists.Text = "(The above file exists and will be opened).";
			// 
			// linkLabelExisting
			// 
			this.linkLabelExisting.AutoSize = true;
			this.linkLabelExisting.Location = new System.Drawing.Point(12, 89);
			this.linkLabelExisting.Name = "linkLabelExisting";
			this.linkLabelExisting.Size = new System.Drawing.Size(151, 13);
			this.linkLabelExisting.TabIndex = 5;
			this.linkLabelExisting.TabStop = true;
			this.linkLabelExisting.Text = "Or open an existing file instead";
			this.linkLabelExisting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelExisting_LinkClicked);
			// 
			// AddPSTDlg
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(392, 147);
			this.Controls.Add(this.linkLabelExisting);
			this.Controls.Add(this.labelCreate);
			this.Controls.Add(this.labelExists);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonChooseFolder);
			this.Controls.Add(this.labelPath);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.textBoxPath);
			this.Name = "AddPSTDlg";
			this.Text = "Add Personal Folders (PST) File";
			this.ResumeLayout(false);
			this.PerformLayout();
			}
	}
	}
