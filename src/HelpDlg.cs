/*
 * A small dialog that shows the version and offers help, feedback, support and email actions, each
 * of which is passed on to the OFMApp given to the constructor. The owner may call SetNewVerAvail
 * to reveal the hidden new-version link. The feedback and support handlers disable the buttons and
 * the support link while the call runs, then enable them again. Each Paint fills the client area
 * with a vertical gradient.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FolderMasterAddIn
{
    public partial class HelpDlg : Form
    {
        public HelpDlg(OFMApp Ofmapp)
        {
            InitializeComponent();

            // Every handler calls through this reference, so a null argument fails only when a
            // button or link is clicked.
            MOfmapp = Ofmapp;

            // A transparent background lets the gradient drawn in HelpDlg_Paint show behind these
            // labels, buttons and links.
            Control[] AUiControls = { labelSyvorix, labelTitle, labelVersion, 
                    buttonHelp, buttonFeedback, buttonClose, linkLabelNewVer, linkLabelEmail, 
                    linkLabelSupport };
            foreach (Control CoCur in AUiControls)
            {
                CoCur.BackColor = Color.Transparent;
            }
            // The rendering of the ampersand in "&&" causes bad ghosting in non-Nyala fonts
            if (labelSyvorix.Font.FontFamily.Name != "Nyala")
            {
                // Both heading labels shrink by 4 points together, for example 15.75 to 11.75, so
                // they keep their relative sizes.
                labelSyvorix.Font =
                    FolderManagerUtils.ChangeFontSize(labelSyvorix.Font, labelSyvorix.Font.Size - 4);
                labelTitle.Font =
                    FolderManagerUtils.ChangeFontSize(labelTitle.Font, labelTitle.Font.Size - 4);
            }
            // This appends to the designer text "Version ", so running the constructor once gives
            // a single version suffix.
            labelVersion.Text += OFMApp.VersionStringExt();
        }

        //----------------------
        // INSTANCE PROPERTIES
        protected OFMApp MOfmapp;

        //--------------------
        // UI EVENT HANDLERS
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Only if succeeded may be close
            if (MOfmapp.ShowHelpDoc()) Close();
        }

        private void buttonFeedback_Click(object sender, EventArgs e)
        {
            buttonHelp.Enabled = false;
            buttonClose.Enabled = false;
            buttonFeedback.Enabled = false;
            linkLabelSupport.Enabled = false;

            // The call runs on the UI thread, and the controls stay disabled until it returns.
            MOfmapp.Feedback();

            buttonHelp.Enabled = true;
            buttonClose.Enabled = true;
            buttonFeedback.Enabled = true;
            linkLabelSupport.Enabled = true;
        }

        private void HelpDlg_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientBrush LgbBack;

            // The brush runs from a pale cyan at the top to a neutral gray at the bottom of the
            // client height, and one brush is made and disposed per paint.
            LgbBack = new LinearGradientBrush(new Point(0, 0),
                new Point(0, ClientSize.Height), Color.FromArgb(233, 247, 248),
                Color.FromArgb(240, 240, 240));
            Rectangle RctCur = ClientRectangle;
            e.Graphics.FillRectangle(LgbBack, RctCur);
            LgbBack.Dispose();
        }

        public void SetNewVerAvail(int NVerNewMaj, int NVerNewMin)
        {
            // With 3 and 2 the link reads "New version available (3.2)". Each call appends again,
            // so a second call would add a second suffix.
            linkLabelNewVer.Text += String.Format(" ({0}.{1})", NVerNewMaj, NVerNewMin);
            linkLabelNewVer.Visible = true;
        }

        private void linkLabelNewVer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing true sets the flag named in the inline comment.
            MOfmapp.GoToWeb(GoToWebPage.GtwOFM,
                true /* BAddOfmBrowseVersion */);
        }

        private void linkLabelSupport_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            buttonHelp.Enabled = false;
            buttonClose.Enabled = false;
            buttonFeedback.Enabled = false;
            linkLabelSupport.Enabled = false;

            // This uses the same disable, call, re-enable pattern as buttonFeedback_Click.
            MOfmapp.Support();

            buttonHelp.Enabled = true;
            buttonClose.Enabled = true;
            buttonFeedback.Enabled = true;
            linkLabelSupport.Enabled = true;
        }

        private void linkLabelEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MOfmapp.SupportEmail();
        }
    }
}
