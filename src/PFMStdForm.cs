/*
 * Base form that paints its whole client area with a vertical two-colour gradient whenever it is
 * drawn.
 */
using System;

namespace FolderMasterAddIn
{
    public class PFMStdForm : System.Windows.Forms.Form
    {
        public PFMStdForm()
        {
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PFMStdForm_Paint);
        }

        private void PFMStdForm_Paint(Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The gradient runs from the first colour at the top edge to the second at the client
            // height, so it stretches with the form.
            System.Drawing.Drawing2D.LinearGradientBrush LgbBack = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, this.ClientSize.Height),System.Drawing.Color.FromArgb(233, 247, 248), System.Drawing.Color.FromArgb(240, 240, 240));
            e.Graphics.FillRectangle(LgbBack, this.ClientRectangle);
            // Disposed on every paint because a new brush is created each time.
            LgbBack.Dispose();
        }
    }
}
