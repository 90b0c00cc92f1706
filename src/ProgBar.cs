/*
 * Shows a progress dialog on its own thread, and only if the work is still running after 2.5
 * seconds. Progress is kept as a unit count out of 500, worked out from major and optional minor
 * item counts. Each update is passed to the form's thread with Invoke once the controls exist.
 * Stop marks the work done and closes the form after one second, then tells the registered cancel
 * observer. NodeRefreshInfo pairs a tree node with a flag and compares by both values, so it can
 * serve as a hash key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Threading;

namespace FolderMasterAddIn {
	/// <summary>
	/// This form provides the progress bar.
	/// The form runs its own message loop on a separate thread, which is started by <Start>.
	/// The form is only shown if the operation has not finished after a short delay.
	/// </summary>
	public class ProgBar : Form, IFolderManagerProgressObserver
	{

		/// <summary>
		/// These parameterless delegates wrap the update methods so that the caller's thread can
		/// hand them to Invoke.
		/// </summary>
		private delegate void CloseDelegate();
		private delegate void SetRangeDelegate();
		private delegate void SetValueDelegate();
		private delegate void SetLabelTextDelegate();

		protected int MNumMajor, MNumMinor;		// Total number of non-recursive and recursive items
		protected int MIMajor, MIMinor; // Index of non-recursive item (0, ..., MNumMajor-1) and recursive item (0, ..., MNumMinor-1)
		protected int MNUnitsMajor, MNUnitsMinor, MCUnitsMax;	// Numbers of units corresponding to a non-recursive and recursive item, and total number of units
		protected int MIUnit; // Current unit (0, ..., MCUnitsMax-1)

		/// <summary>
		/// Set by Stop and read by RunThread and ProgBar_Load, so a quick operation never shows the
		/// form, or closes it as soon as it loads.
		/// </summary>
		protected bool MBDone;
		protected EventWaitHandle MEwh;
		protected System.Windows.Forms.Timer MTimerClose;
		protected string MStrText; // Text displayed at top of window
		protected IProgressBarCancelObserver MProgbarcancelobs;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.Button buttonCancel;

		public ProgBar()
		{
			InitializeComponent();

			// Make text and button background transparent
			Control[] RControl = { this.labelText, this.buttonCancel };
			foreach (Control c in RControl)
			{
				c.BackColor = Color.Transparent;
			}
		}


		public void Start(int NumMajor /* >= 0 */)
		{
			// Zero or negative counts become 1, which keeps the divisions below from dividing by
			// zero.
			if (NumMajor <= 0) NumMajor = 1;

			MNumMajor = NumMajor;
			MIMajor = 0; MIMinor = 0;
			MCUnitsMax = 500;
			// Rounds to the nearest unit; for NumMajor = 3 this gives (500 + 1) / 3 = 167 units
			// per major item.
			MNUnitsMajor = (MNumMajor > 0) ? (MCUnitsMax + MNumMajor / 2) / MNumMajor : 1; // Fill at least one unit
			MIUnit = 0;

			MBDone = false;

			// Until the form thread has created the bar, only the fields change; ProgBar_Load
			// applies the range later.
			if (progressBar1.Created)
			{
				if (progressBar1.InvokeRequired)
				{
					progressBar1.Invoke(new SetRangeDelegate(SetRange));
				}
				else
				{
					SetRange();
				}
			}

			// The calling thread returns at once, and the form runs on the new thread.
			CreateThread();
		}


		public void IncMajor(int CUnits)
		{
			MIMajor += CUnits;
			// Rounded share of all 500 units; after one of three major items, (1 * 500 + 1) / 3 =
			// 167.
			MIUnit = (MNumMajor > 0) ? (MIMajor * MCUnitsMax + MNumMajor / 2) / MNumMajor : 0;
			MIMinor = 0;

			// ProgressBar.Value throws if it is set above Maximum, so overshooting increments are
			// capped here.
			if (MIUnit > MCUnitsMax) MIUnit = MCUnitsMax;

			if (progressBar1.Created)
			{
				if (progressBar1.InvokeRequired)
				{
					progressBar1.Invoke(new SetValueDelegate(SetValue));
				}
				else
				{
					SetValue();
				}
			}
		}
		
		
		/// <summary>
		/// This must be called before IncMinor or SetPos, because both divide by MNumMinor.
		/// </summary>
		public void SetNumMinor(int NumMinor /* >= 0 */)
		{
			if (NumMinor <= 0) NumMinor = 1;

			MNumMinor = NumMinor;
			MNUnitsMinor = (MCUnitsMax + MNumMinor / 2) / MNumMinor;
		}
		
		
		public void IncMinor(int CUnits)
		{
			MIMinor += CUnits;
			// Adds the minor fraction inside the current major item; with 3 major items, 4 minor
			// items and both indices at 1, this is (500 + 125) / 3 = 208.
			MIUnit = (MIMajor * MCUnitsMax + (MIMinor * MCUnitsMax) / MNumMinor) / MNumMajor;

			if (MIUnit > MCUnitsMax) MIUnit = MCUnitsMax;

			if (progressBar1.Created)
			{
				if (progressBar1.InvokeRequired)
				{
					progressBar1.Invoke(new SetValueDelegate(SetValue));
				}
				else
				{
					SetValue();
				}
			}
		}
		
		
		public void SetPos(int IMajor, int IMinor)
		{
			MIMajor = IMajor; MIMinor = IMinor;
			MIUnit = (MIMajor * MCUnitsMax + (MIMinor * MCUnitsMax) / MNumMinor) / MNumMajor;

			if (MIUnit > MCUnitsMax) MIUnit = MCUnitsMax;

			if (progressBar1.Created)
			{
				if (progressBar1.InvokeRequired)
				{
					progressBar1.Invoke(new SetValueDelegate(SetValue));
				}
				else
				{
					SetValue();
				}
			}
		}


		public void GetPos(out int IMajor, out int IMinor) {
			IMajor = MIMajor; IMinor = MIMinor;
		}



		public void SetText(string StrText)
		{
			MStrText = StrText;

			if (labelText.Created)
			{
				if (labelText.InvokeRequired)
				{
					// The label belongs to the form's thread, so the form's Invoke reaches the
					// same thread.
					this.Invoke(new SetLabelTextDelegate(SetLabelText));
				}
				else
				{
					SetLabelText();
				}
			}
		}


		public void Done()
		{
			MIMinor = 0; MIMajor = MNumMajor; MIUnit = MCUnitsMax;
			if (progressBar1.Created)
			{
				progressBar1.Invoke(new SetValueDelegate(SetValue));
			}
		}


		public void Stop(bool BImmediately)
		{
			MBDone = true;

			// If the form does not exist yet, only the flag is set; RunThread skips the message
			// loop or ProgBar_Load calls Stop again.
			if (this.Created)
			{
				// The timer is made once, and a later Stop restarts its one-second countdown.
				if (MTimerClose == null)
				{
					MTimerClose = new System.Windows.Forms.Timer();
					MTimerClose.Tick += new EventHandler(MTimerClose_Tick);
				}
				else
				{
					MTimerClose.Stop();
				}
				
				MTimerClose.Interval = 1000; // ms
				MTimerClose.Start();
			}
		}


		public void RegisterCancelObserver(IProgressBarCancelObserver Progbarcancelobs)
		{
			MProgbarcancelobs = Progbarcancelobs;
		}


		public void UnregisterCancelObserver(IProgressBarCancelObserver Progbarcancelobs)
		{
			MProgbarcancelobs = null;
		}


		protected void MTimerClose_Tick(object sender, EventArgs e)
		{
			// Stopping first makes the close happen only once per Stop.
			MTimerClose.Stop();

			if (this.InvokeRequired)
			{
				this.Invoke(new CloseDelegate(Close));
			}
			else
			{
				Close();
			}

			if (MProgbarcancelobs != null)
			{
				// The observer hears about the close after the form is closed, which ends
				// Application.Run on the form thread.
				MProgbarcancelobs.ProgBar_Close();
			}
		}


		protected void SetValue()
		{
			progressBar1.Value = MIUnit;
		}


		protected void SetRange()
		{
			progressBar1.Minimum = 0;
			progressBar1.Maximum = MCUnitsMax;
		}


		protected void SetLabelText()
		{
			labelText.Text = MStrText;
		}


		private void ProgBar_Load(object sender, EventArgs e)
		{
			// Signal that the ProgressBar is loaded
			if (MEwh != null)
			{
				// Wakes whoever passed a handle to SetCreatedEvent, which must be called before
				// Start for this to happen.
				MEwh.Set();
			}
			
			SetRange();

			// Covers a Stop that came after RunThread's done check but before the form existed.
			if (this.IsDone())
			{
				Stop(false);
			}
		}


		public void SetCreatedEvent(EventWaitHandle Ewh)
		{
			MEwh = Ewh;
		}


		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (MProgbarcancelobs != null)
			{
				MProgbarcancelobs.ProgBar_Cancel();
			}
		}


		public bool IsDone()
		{
			return MBDone;
		}


		public void CreateThread()
		{
			Thread thread = new Thread(new ParameterizedThreadStart(RunThread));
			thread.Start(this);
		}


		/// <summary>
		/// Application.Run makes this thread the owner of the form, which is why other threads see
		/// InvokeRequired.
		/// </summary>
		public void RunThread(object ObjParam)
		{
            // Sleep: user should not see progress bar for quick operations
            Thread.Sleep(2500);
            if (this.IsDone()) 
                return;
			Application.Run(this);
		}

		/// <summary>
		/// Fills the client area with a vertical gradient from top to bottom and disposes the brush
		/// after each paint.
		/// </summary>
		private void ProgBar_Paint(object sender, PaintEventArgs e)
		{
			// Create gradient painting for background
			LinearGradientBrush brush = new LinearGradientBrush(
				 new Point(0, 0),
				 new Point(0, this.ClientSize.Height),
				 Color.FromArgb(233, 247, 248),   // Clear sky
			     Color.FromArgb(240, 240, 240));   // Parchment
			Rectangle r = this.ClientRectangle;
        
			e.Graphics.FillRectangle(brush, r);
			brush.Dispose();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgBar));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.labelText = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(25, 35);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(322, 25);
			this.progressBar1.TabIndex = 0;
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(25, 6);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(322, 28);
			this.labelText.TabIndex = 1;
			this.labelText.Text = "Please wait...";
			this.labelText.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(130, 65);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(108, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// ProgBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(375, 94);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.progressBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ProgBar";
			this.Text = "Processing...";
			this.Load += new System.EventHandler(this.ProgBar_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProgBar_Paint);
			this.ResumeLayout(false);
		}

		#endregion
	}


	/// <summary>
	/// Holds a tree node and a full-refresh flag as one value, so the same pair can be found again
	/// in hashed collections.
	/// </summary>
	public class NodeRefreshInfo {
		protected TreeNode MNode;
		protected bool MBFullyRefreshAdded;

		public NodeRefreshInfo(TreeNode NodeT, bool BFullyRefreshAdded) {
			MNode = NodeT; MBFullyRefreshAdded = BFullyRefreshAdded;
		}


		public override bool Equals(object obj) { // a.Equals(b)
			NodeRefreshInfo NriT = obj as NodeRefreshInfo;
			if (NriT == null) return false;
			// Nodes are compared by reference, and the flag must match too.
			return (NriT.MNode == MNode && NriT.MBFullyRefreshAdded == MBFullyRefreshAdded);
		}


		public override int GetHashCode() {
			// Uses the same two fields as Equals, so equal objects always get equal hash codes.
			return MNode.GetHashCode() + MBFullyRefreshAdded.GetHashCode();
		}


		public TreeNode Node() {
			return MNode;
		}


		public bool BFullyRefreshAdded(){
			return MBFullyRefreshAdded;
		}
	}
}
