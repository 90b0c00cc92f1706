/*
 * A borderless welcome and progress window that acts as a progress observer. Only IncMajor and
 * GetPos have an effect, while the other observer members do nothing. SetProgbarInfo sets the
 * bar's range and step before any stepping. Once StartDoneTimer runs, the window closes either on
 * the timer's tick or when a later step finds through CheckIfTimeIsUp that MsTilClose has passed.
 * The second path lets it close even while the UI thread is busy stepping and cannot deliver
 * ticks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace FolderMasterAddIn
{
    public partial class WaitDlg : Form, IFolderManagerProgressObserver
    {
        //--------------------------
        // INSTANCE INITIALIZATION
        public WaitDlg()
        {
            InitializeComponent();    // Form initialization

            // int.MaxValue is a sentinel meaning no close timer is running, so CheckIfTimeIsUp
            // does nothing until StartDoneTimer replaces it.
            MTickStart = int.MaxValue;     // Close not imminent

            // Set up labels
            Control[] Aui = { labelWelcome, labelSyvorix, labelTitle, labelVer, pictureBoxLogo };
            // A transparent background lets the gradient painted in WaitDlg_Paint show through the
            // labels and the logo.
            foreach (Control CoCur in Aui)
            {
                CoCur.BackColor = Color.Transparent;
            }

            // The rendering of the ampersand in "&&" causes bad ghosting in non-Nyala fonts
            if (labelSyvorix.Font.FontFamily.Name != "Nyala")
            {
                labelSyvorix.Font =
                    FolderManagerUtils.ChangeFontSize(labelSyvorix.Font, labelSyvorix.Font.Size - 4);
                labelTitle.Font =
                    FolderManagerUtils.ChangeFontSize(labelTitle.Font, labelTitle.Font.Size - 4);
            }
            // Major.Minor
            labelVer.Text += OFMApp.VersionStringExt();
        }

        //----------------------
        // INSTANCE PROPERTIES
        protected static int MsTilClose = 2500;

        /// <summary>
        /// This stays null until StartDoneTimer creates it.
        /// </summary>
        protected Timer MTimerDone;

        protected int MTickStart;       // Tick count when the close timer was started

        //----------------
        // INTERFACES
        public void StartDoneTimer()
        {
            // Create timer, start it, and start counting ticks
            MTimerDone = new Timer();
            // The timer fires once after 2500 ms.
            MTimerDone.Interval = MsTilClose;
            MTimerDone.Tick += new EventHandler(TimerEventProcessor);
            MTimerDone.Start();
            // The start tick is recorded next to Start, so both close paths measure from about the
            // same moment.
            MTickStart = Environment.TickCount;
        }

        public void SetProgbarInfo(int MinVal, int MaxVal, int ValCur, int ValStep)
        {
            // Minimum and Maximum are set before Value so that the value is checked against the
            // new range, not the old one.
            progressBarWait.Minimum = MinVal;
            progressBarWait.Maximum = MaxVal;
            progressBarWait.Value = ValCur;
            progressBarWait.Step = ValStep;
        }

        public void StepProgbar()
        {
            // Step progress bar
            progressBarWait.PerformStep();
            CheckIfTimeIsUp();
        }

        //--------------------------------
        // IFolderManagerProgressObserver

        public void Start(int NumMajor)
        {
        }

        /// <summary>
        /// This steps the bar CUnits times by the Step from SetProgbarInfo. For example, a Step of
        /// 10 with CUnits of 3 adds 30. A zero or negative count adds nothing but still checks the
        /// time.
        /// </summary>
        public void IncMajor(int CUnits)
        {
            for (int I = 0; I < CUnits; I++)
            {
                progressBarWait.PerformStep();
            }
            CheckIfTimeIsUp();
        }

        /// <summary>
        /// This and the following observer members are empty, so minor counts, positions, text and
        /// completion calls leave the window unchanged.
        /// </summary>
        public void SetNumMinor(int NumMinor)
        {
        }

        public void IncMinor(int CUnits)
        {
        }

        public void SetPos(int IMajor, int IMinor)
        {
        }

        public void GetPos(out int IMajor, out int IMinor)
        {
            // The bar's current Value is reported as the major position, and the minor position is
            // always 0.
            IMajor = progressBarWait.Value;
            IMinor = 0;
        }

        public void SetText(String StrText)
        {
        }

        public void Done()
        {
        }

        public void Stop(bool BImmediately)
        {
        }

        //------------
        // UI HANDLERS
        private void WaitDlg_Paint(object sender, PaintEventArgs e)
        {
            GraphicsPath GpFrame = new GraphicsPath();
            int RWidth = 5;
            int RHeight = 5;
            // Increase size so gradient starts and ends way outside of client area
            int WidthAll = this.Width + (this.Width / 3);
            int HeightAll = this.Height + (this.Height / 3);
            // For a form 343 wide, WidthAll is 457 and the rectangle spans x from -114 to 343, so
            // the path extends past the top and left edges only.
            GpFrame.AddRectangle(new Rectangle(-this.Width / 3, -this.Height / 3,
                WidthAll, HeightAll));
            PathGradientBrush PgbCur = new PathGradientBrush(GpFrame);
            PgbCur.CenterColor = Color.FromArgb(255, 235, 255, 245);
            Color[] SurCol = { Color.FromArgb(255, 113, 118, 196) };
            PgbCur.SurroundColors = SurCol;
            // Four strips RWidth or RHeight thick along the left, bottom, right and top edges form
            // a 5-pixel frame.
            e.Graphics.FillRectangle(PgbCur, 0, 0, RWidth, this.Height);
            e.Graphics.FillRectangle(PgbCur, 0, this.Height - RHeight, this.Width, RHeight);
            e.Graphics.FillRectangle(PgbCur, this.Width - RWidth, 0, RWidth, this.Height);
            e.Graphics.FillRectangle(PgbCur, 0, 0, this.Width, RHeight);

            LinearGradientBrush LgbBack;
            LgbBack = new LinearGradientBrush(new Point(0, 0),
                new Point(0, ClientSize.Height),
                Color.FromArgb(240, 240, 240), Color.FromArgb(233, 247, 248));
            Rectangle RctCur = ClientRectangle;
            // The background is inset by 5 on every side, so a 343 by 167 client area gives the
            // rectangle (5, 5, 333, 157).
            RctCur.X += RWidth; RctCur.Y += RHeight; RctCur.Width -= 2 * RWidth;
            RctCur.Height -= 2 * RHeight;
            e.Graphics.FillRectangle(LgbBack, RctCur);
            LgbBack.Dispose();
            PgbCur.Dispose();
            GpFrame.Dispose();
        }

        protected void CheckIfTimeIsUp()
        {
            // The elapsed time is the difference between tick counts and must exceed MsTilClose,
            // which is 2500 ms.
            if (MTickStart != int.MaxValue && (Environment.TickCount - MTickStart) > MsTilClose)
            {
                // If the timer is null, the state is logged, and the window closes either way.
                if (MTimerDone == null)
                {
                    OFMDbg.Log(OFMDbg.LogLevel.LoglevInfo, "NULL timer somehow.  MTickStart is " +
                        MTickStart + " and TickCount is " + Environment.TickCount);
                }
                else
                    MTimerDone.Stop();
                Close();
            }
        }

        private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            // Stopping the timer first keeps it from ticking again before the window is gone.
            MTimerDone.Stop();
            Close();
        }
    }
}
