namespace FolderMasterAddIn
{
    partial class WaitDlg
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
            System.ComponentModel.ComponentResourceManager resources = new
                System.ComponentModel.ComponentResourceManager(typeof(WaitDlg));
            this.labelWait = new System.Windows.Forms.Label();
            this.progressBarWait = new System.Windows.Forms.ProgressBar();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelSyvorix = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelVer = new System.Windows.Forms.Label();
            this.labelWelcome = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelWait
            // 
            this.labelWait.AutoSize = true;
            this.labelWait.Location = new System.Drawing.Point(13, 17);
            this.labelWait.Name = "labelWait";
            this.labelWait.Size = new System.Drawing.Size(253, 13);
            this.labelWait.TabIndex = 0;
            this.labelWait.Text = "Please wait while the Outlook folder list is retrieved...";
            this.labelWait.Visible = false;
            // 
            // progressBarWait
            // 
            this.progressBarWait.Location = new System.Drawing.Point(16, 41);
            this.progressBarWait.Name = "progressBarWait";
            this.progressBarWait.Size = new System.Drawing.Size(302, 19);
            this.progressBarWait.TabIndex = 1;
            this.progressBarWait.Visible = false;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.Location = new System.Drawing.Point(32, 58);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(78, 74);
            this.pictureBoxLogo.TabIndex = 2;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelSyvorix
            // 
            this.labelSyvorix.AutoSize = true;
            this.labelSyvorix.Font = new System.Drawing.Font("Nyala", 18F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSyvorix.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelSyvorix.Location = new System.Drawing.Point(108, 57);
            this.labelSyvorix.Name = "labelSyvorix";
            this.labelSyvorix.Size = new System.Drawing.Size(81, 27);
            this.labelSyvorix.TabIndex = 3;
            this.labelSyvorix.Text = "Syvorix";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Nyala", 15.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.DarkCyan;
            this.labelTitle.Location = new System.Drawing.Point(108, 81);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(210, 25);
            this.labelTitle.TabIndex = 3;
            this.labelTitle.Text = "Folder Master for Outlook";
            // 
            // labelVer
            // 
            this.labelVer.AutoSize = true;
            this.labelVer.Location = new System.Drawing.Point(110, 119);
            this.labelVer.Name = "labelVer";
            this.labelVer.Size = new System.Drawing.Size(45, 13);
            this.labelVer.TabIndex = 3;
            this.labelVer.Text = "Version ";
            // 
            // labelWelcome
            // 
            this.labelWelcome.AutoSize = true;
            this.labelWelcome.Font = new System.Drawing.Font("Nyala", 12F, System.Drawing.FontStyle.Italic,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWelcome.Location = new System.Drawing.Point(29, 18);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(86, 19);
            this.labelWelcome.TabIndex = 3;
            this.labelWelcome.Text = "Welcome to...";
            // 
            // WaitDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 167);
            this.Controls.Add(this.labelVer);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelWelcome);
            this.Controls.Add(this.labelSyvorix);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.progressBarWait);
            this.Controls.Add(this.labelWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WaitDlg";
            this.Text = "Welcome...";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WaitDlg_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelWait;
        private System.Windows.Forms.ProgressBar progressBarWait;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelSyvorix;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelVer;
        private System.Windows.Forms.Label labelWelcome;
    }
}
