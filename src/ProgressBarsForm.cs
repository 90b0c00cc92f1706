/*
 * Form that holds a list of ProgressBarSub bars and the display settings for them: opacity bounds,
 * bar and status line heights, and flags for fade-in, cancel and sub-progress. A cancel observer
 * registered through RegisterProgBarObserver also turns on UseProgressBarCancel.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace FolderMasterAddIn
{
    public partial class ProgressBarsForm : Form
    {
        protected List<ProgressBarSub> MListProgbars;
        protected IProgressBarCancelObserver MProgcancelobsv;
        protected bool MBUseProgressBarCancel;
        protected bool MBNoFadeIn;
        protected bool MBSuppressCancel;
        /// <summary>
        /// Opacity bounds, set to 0.02 and 0.85 by the constructor.
        /// </summary>
        protected double MOpacityMax;
        protected double MOpacityMin;
        protected double MOpacityDelta;
        protected double MOpacityDeltaSave;
        protected double MOpacityCur;
        protected double MOpacityCurCounter;

        protected bool MBShowSubProgress;
        /// <summary>
        /// Heights of one progress bar and one status line, set to 24 and 14 by the constructor.
        /// </summary>
        protected int MHeightProgBar;
        protected int MHeightStatusLine;
        protected int MWidthMax;
        protected int MHeightMax;

        /// <summary>
        /// InitializeComponent runs first so the designer controls exist before the fields are set;
        /// cancel handling stays off until an observer is registered.
        /// </summary>
        public ProgressBarsForm()
        {
            InitializeComponent();

            MBShowSubProgress = true;
            MHeightProgBar = 24;
            MHeightStatusLine = 14;
            MListProgbars = new List<ProgressBarSub>(2);


            MOpacityMin = 0.02;
            MOpacityMax = 0.85;
            MBUseProgressBarCancel = false;
            MBNoFadeIn = false;
            MBSuppressCancel = false;
        }

        public void SetBackgroundColor(Color Colr)
        {
            BackColor = Colr;
        }

        public Color GetBackgroundColor()
        {
            return BackColor;
        }

        public bool UseProgressBarCancel
        {
            get
            {
                return MBUseProgressBarCancel;
            }
            set
            {
                MBUseProgressBarCancel = value;
            }
        }

        /// <summary>
        /// Reset runs before Cancelling is read, so the result reflects the state after the reset.
        /// </summary>
        public bool Done()
        {
            Reset();

            return Cancelling();
        }

        public void NoFadeIn()
        {
            MBNoFadeIn = true;
        }

        public void SuppressCancel(bool BSuppress)
        {
            MBSuppressCancel = BSuppress;
        }

        /// <summary>
        /// Shifts every control by the difference from the form's own Top, which this method leaves
        /// unchanged. For example, Top 100 and TopNew 130 move each control down by 30. Only the
        /// form's own controls are moved, since nested controls are placed within their parent.
        /// </summary>
        public void MoveTopTo(int TopNew)
        {
            int DTop = TopNew - Top;

            int ControlIndex;
            for (ControlIndex = 0; ControlIndex < Controls.Count; ControlIndex++)
            {
                Controls[ControlIndex].Top += DTop;
            }
        }

        // Hide, and close unless just completing
        public void Update(bool BGotResults)
        {
            // When BGotResults is true, the form is only hidden and stays available to show again.
            Hide();
            if (!BGotResults)  // Not just completing
            {
                Close();
            }
        }

        /// <summary>
        /// Replaces any earlier observer and turns cancel handling on.
        /// </summary>
        public void RegisterProgBarObserver(IProgressBarCancelObserver ProgcancelobsvNew)
        {
            MProgcancelobsv = ProgcancelobsvNew;
            MBUseProgressBarCancel = true;
        }

        public void ShowSubProgress(bool BShowSubProgress)
        {
            MBShowSubProgress = BShowSubProgress;
        }

        /// <summary>
        /// Shifts ControlCurWindow and, depth first, every control nested inside it by DTop.
        /// </summary>
        protected void ControlsMoveVerticallyRecursive(
        Control ControlCurWindow, int DTop)
        {
            ControlCurWindow.Top += DTop;
            int ControlIndex;
            for (ControlIndex = 0; ControlIndex < ControlCurWindow.Controls.Count; ControlIndex++)
            {
                ControlsMoveVerticallyRecursive(ControlCurWindow.Controls[ControlIndex], DTop);
            }
        }
    }
}
