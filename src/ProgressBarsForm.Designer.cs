namespace FolderMasterAddIn
{
    partial class ProgressBarsForm
    {
        /// <summary>
        /// Set when the user closes the form while cancelling is allowed; Reset leaves it.
        /// </summary>
        protected bool MBCancelling;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Removes the progress bars and starts the fade from the lowest opacity again.
        /// </summary>
        public void Reset()
        {
            foreach (ProgressBarSub Progbar in MListProgbars)
            {
                Controls.Remove(Progbar);
            }
            MListProgbars.Clear();
            MOpacityCur = MOpacityMin;
            MOpacityCurCounter = 0;
            Opacity = MOpacityCur;
        }

        public bool Cancelling()
        {
            return MBCancelling;
        }

        private void ProgressBarsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && !MBSuppressCancel)
            {
                MBCancelling = true;
                if (MBUseProgressBarCancel && MProgcancelobsv != null)
                {
                    MProgcancelobsv.ProgBar_Cancel();
                }
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProgressBarsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 60);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProgressBarsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Processing...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressBarsForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
