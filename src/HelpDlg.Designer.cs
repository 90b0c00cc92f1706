namespace FolderMasterAddIn
{
    partial class HelpDlg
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonFeedback = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelSyvorix = new System.Windows.Forms.Label();
            this.linkLabelNewVer = new System.Windows.Forms.LinkLabel();
            this.linkLabelSupport = new System.Windows.Forms.LinkLabel();
            this.linkLabelEmail = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Nyala", 15.75F, 
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.DarkCyan;
            this.labelTitle.Location = new System.Drawing.Point(89, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(210, 25);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Folder Master for Outlook";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(22, 43);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(45, 13);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "Version ";
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(24, 102);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(87, 23);
            this.buttonHelp.TabIndex = 1;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonFeedback
            // 
            this.buttonFeedback.Location = new System.Drawing.Point(117, 102);
            this.buttonFeedback.Name = "buttonFeedback";
            this.buttonFeedback.Size = new System.Drawing.Size(87, 23);
            this.buttonFeedback.TabIndex = 1;
            this.buttonFeedback.Text = "Feedback";
            this.buttonFeedback.UseVisualStyleBackColor = true;
            this.buttonFeedback.Click += new System.EventHandler(this.buttonFeedback_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(210, 102);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(87, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // labelSyvorix
            // 
            this.labelSyvorix.AutoSize = true;
            this.labelSyvorix.Font = new System.Drawing.Font("Nyala", 15.75F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSyvorix.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelSyvorix.Location = new System.Drawing.Point(20, 18);
            this.labelSyvorix.Name = "labelSyvorix";
            this.labelSyvorix.Size = new System.Drawing.Size(74, 25);
            this.labelSyvorix.TabIndex = 0;
            this.labelSyvorix.Text = "Syvorix";
            // 
            // linkLabelNewVer
            // 
            this.linkLabelNewVer.AutoSize = true;
            this.linkLabelNewVer.Location = new System.Drawing.Point(149, 43);
            this.linkLabelNewVer.Name = "linkLabelNewVer";
            this.linkLabelNewVer.Size = new System.Drawing.Size(111, 13);
            this.linkLabelNewVer.TabIndex = 2;
            this.linkLabelNewVer.TabStop = true;
            this.linkLabelNewVer.Text = "New version available";
            this.linkLabelNewVer.Visible = false;
            this.linkLabelNewVer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNewVer_LinkClicked);
            // 
            // linkLabelSupport
            // 
            this.linkLabelSupport.AutoSize = true;
            this.linkLabelSupport.Location = new System.Drawing.Point(24, 83);
            this.linkLabelSupport.Name = "linkLabelSupport";
            this.linkLabelSupport.Size = new System.Drawing.Size(83, 13);
            this.linkLabelSupport.TabIndex = 3;
            this.linkLabelSupport.TabStop = true;
            this.linkLabelSupport.Text = "Support website";
            this.linkLabelSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSupport_LinkClicked);
            // 
            // linkLabelEmail
            // 
            this.linkLabelEmail.AutoSize = true;
            this.linkLabelEmail.Location = new System.Drawing.Point(189, 83);
            this.linkLabelEmail.Name = "linkLabelEmail";
            this.linkLabelEmail.Size = new System.Drawing.Size(110, 13);
            this.linkLabelEmail.TabIndex = 3;
            this.linkLabelEmail.TabStop = true;
            this.linkLabelEmail.Text = "support@vendor.example";
            this.linkLabelEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelEmail_LinkClicked);
            // 
            // HelpDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(316, 134);
            this.Controls.Add(this.linkLabelEmail);
            this.Controls.Add(this.linkLabelSupport);
            this.Controls.Add(this.linkLabelNewVer);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonFeedback);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelSyvorix);
            this.Controls.Add(this.labelTitle);
            this.Name = "HelpDlg";
            this.Text = "Help";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.HelpDlg_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonFeedback;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelSyvorix;
        private System.Windows.Forms.LinkLabel linkLabelNewVer;
        private System.Windows.Forms.LinkLabel linkLabelSupport;
        private System.Windows.Forms.LinkLabel linkLabelEmail;
    }
}
