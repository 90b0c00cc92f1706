/*
 * Asks whether to move folders to or from another machine and reports the choice through the
 * dialog result: Transfer To returns Yes, Transfer From returns No, and Cancel returns Cancel. The
 * link opens an instruction page through OFMApp and then closes the dialog as if Cancel had been
 * pressed.
 */
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using System.Drawing;
using stdole;

namespace FolderMasterAddIn
	{
	public class TransferIntro : PFMStdForm
		{
		protected OFMApp MOfmapp;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelChoose;
		private System.Windows.Forms.Button buttonTransferTo;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.Label labelFrom;
		private System.Windows.Forms.Button buttonTransferFrom;
		private System.Windows.Forms.GroupBox groupBoxTo;
		private System.Windows.Forms.GroupBox groupBoxFrom;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.PictureBox pictureBoxTo;
		private System.Windows.Forms.PictureBox pictureBoxFrom;
		private System.Windows.Forms.LinkLabel linkLabelGmail;
		private System.Windows.Forms.Label labelGmail;

		public TransferIntro(OFMApp Ofmapp)
			{
			InitializeComponent();
			MOfmapp = Ofmapp;

			// Makes these controls transparent so their backgrounds do not paint over the form's
			// background.
			Control[] ControlsNoBack = {labelChoose,
										groupBoxTo,groupBoxFrom, buttonCancel,
										labelGmail,
										linkLabelGmail
										};

			foreach (Control Ctl in ControlsNoBack)
				{
				Ctl.BackColor = System.Drawing.Color.Transparent;
				}

			}

		private void linkLabelGmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			MOfmapp.GoToWeb(GoToWebPage.GtwGmailInst, true);
			// Closes the dialog with DialogResult.Cancel once the instruction page has been
			// requested.
			buttonCancel.PerformClick();
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		private void InitializeComponent()
			{
			this.labelChoose = new System.Windows.Forms.Label();
			this.buttonTransferTo = new System.Windows.Forms.Button();
			this.labelTo = new System.Windows.Forms.Label();
			this.labelFrom = new System.Windows.Forms.Label();
			this.buttonTransferFrom = new System.Windows.Forms.Button();
			this.groupBoxTo = new System.Windows.Forms.GroupBox();
			this.pictureBoxTo = new System.Windows.Forms.PictureBox();
			this.groupBoxFrom = new System.Windows.Forms.GroupBox();
			this.pictureBoxFrom = new System.Windows.Forms.PictureBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.linkLabelGmail = new System.Windows.Forms.LinkLabel();
			this.labelGmail = new System.Windows.Forms.Label();
			this.groupBoxTo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTo)).BeginInit();
			this.groupBoxFrom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrom)).BeginInit();
			this.SuspendLayout();
			// 
			// labelChoose
			// 
			this.labelChoose.Location = new System.Drawing.Point(13, 9);
			this.labelChoose.Name = "labelChoose";
			this.labelChoose.Size = new System.Drawing.Size(259, 23);
			this.labelChoose.TabIndex = 0;
			this.labelChoose.Text = "Choose an option below:";
			// 
			// buttonTransferTo
			// 
			this.buttonTransferTo.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonTransferTo.Location = new System.Drawing.Point(75, 19);
			this.buttonTransferTo.Name = "buttonTransferTo";
			this.buttonTransferTo.Size = new System.Drawing.Size(114, 23);
			this.buttonTransferTo.TabIndex = 1;
			this.buttonTransferTo.Text = "Transfer &To...";
			this.buttonTransferTo.UseVisualStyleBackColor = true;
			// 
			// labelTo
			// 
			this.labelTo.Location = new System.Drawing.Point(75, 49);
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new System.Drawing.Size(240, 30);
			this.labelTo.TabIndex = 0;
			this.labelTo.Text = "Choose this if you want to move folders from this machine to Outlook on another machine.";
			// 
			// labelFrom
			// 
			this.labelFrom.Location = new System.Drawing.Point(75, 49);
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.Size = new System.Drawing.Size(240, 27);
			this.labelFrom.TabIndex = 0;
			this.labelFrom.Text = "Choose this if you want to bring Outlook folders copied from another machine to this machine.";
			// 
			// buttonTransferFrom
			// 
			this.buttonTransferFrom.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonTransferFrom.Location = new System.Drawing.Point(75, 19);
			this.buttonTransferFrom.Name = "buttonTransferFrom";
			this.buttonTransferFrom.Size = new System.Drawing.Size(114, 23);
			this.buttonTransferFrom.TabIndex = 1;
			this.buttonTransferFrom.Text = "Transfer &From...";
			this.buttonTransferFrom.UseVisualStyleBackColor = true;
			// 
			// groupBoxTo
			// 
			this.groupBoxTo.Controls.Add(this.pictureBoxTo);
			this.groupBoxTo.Controls.Add(this.buttonTransferTo);
			this.groupBoxTo.Controls.Add(this.labelTo);
			this.groupBoxTo.Location = new System.Drawing.Point(13, 28);
			this.groupBoxTo.Name = "groupBoxTo";
			this.groupBoxTo.Size = new System.Drawing.Size(320, 91);
			this.groupBoxTo.TabIndex = 2;
			this.groupBoxTo.TabStop = false;
			this.groupBoxTo.Text = "Transfer To Another Machine";
			// 
			// pictureBoxTo
			// 
			this.pictureBoxTo.Image = global::FolderMasterAddIn.Properties.Resources.transfer_intro_to;
			this.pictureBoxTo.Location = new System.Drawing.Point(7, 18);
			this.pictureBoxTo.Name = "pictureBoxTo";
			this.pictureBoxTo.Size = new System.Drawing.Size(62, 66);
			this.pictureBoxTo.TabIndex = 2;
			this.pictureBoxTo.TabStop = false;
			// 
			// groupBoxFrom
			// 
			this.groupBoxFrom.Controls.Add(this.pictureBoxFrom);
			this.groupBoxFrom.Controls.Add(this.labelFrom);
			this.groupBoxFrom.Controls.Add(this.buttonTransferFrom);
			this.groupBoxFrom.Location = new System.Drawing.Point(13, 125);
			this.groupBoxFrom.Name = "groupBoxFrom";
			this.groupBoxFrom.Size = new System.Drawing.Size(320, 91);
			this.groupBoxFrom.TabIndex = 3;
			this.groupBoxFrom.TabStop = false;
			this.groupBoxFrom.Text = "Transfer From Another Machine";
			// 
			// pictureBoxFrom
			// 
			this.pictureBoxFrom.Image = global::FolderMasterAddIn.Properties.Resources.transfer_intro_from;
			this.pictureBoxFrom.Location = new System.Drawing.Point(7, 18);
			this.pictureBoxFrom.Name = "pictureBoxFrom";
			this.pictureBoxFrom.Size = new System.Drawing.Size(62, 66);
			this.pictureBoxFrom.TabIndex = 2;
			this.pictureBoxFrom.TabStop = false;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(13, 271);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// linkLabelGmail
			// 
			this.linkLabelGmail.AutoSize = true;
			this.linkLabelGmail.Location = new System.Drawing.Point(13, 251);
			this.linkLabelGmail.Name = "linkLabelGmail";
			this.linkLabelGmail.Size = new System.Drawing.Size(125, 13);
			this.linkLabelGmail.TabIndex = 5;
			this.linkLabelGmail.TabStop = true;
			this.linkLabelGmail.Text = "Click here for instructions";
			this.linkLabelGmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGmail_LinkClicked);
			// 
			// labelGmail
			// 
			this.labelGmail.Location = new System.Drawing.Point(13, 220);
			this.labelGmail.Name = "labelGmail";
			this.labelGmail.Size = new System.Drawing.Size(315, 30);
			this.labelGmail.TabIndex = 0;
			this.labelGmail.Text = "Want to transfer folders to/from Gmail or another email system that uses IMAP?";
			// 
			// TransferIntro
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(345, 300);
			this.Controls.Add(this.linkLabelGmail);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelGmail);
			this.Controls.Add(this.groupBoxFrom);
			this.Controls.Add(this.groupBoxTo);
			this.Controls.Add(this.labelChoose);
			this.Name = "TransferIntro";
			this.Text = "Transfer Folders";
			this.groupBoxTo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTo)).EndInit();
			this.groupBoxFrom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrom)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
			}
		}
	}
