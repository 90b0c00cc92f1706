/*
 * Builds a registration dialog that shows branding, the running version, a key entry box and a
 * purchase or website button, with the wording chosen by SetMode. The constructor lays out the
 * controls, makes most of them transparent so the gradient drawn by EnterRegKey_Paint shows
 * through, appends the version number and shrinks fonts when Nyala is missing. Callers construct
 * it, may call SetMode, show it and then read RegKey(). The Purchase button returns OK whatever
 * its caption, so an empty or non-empty RegKey() is what separates a purchase request from an
 * entered key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace FolderMasterAddIn
{
  public class EnterRegKey : Form
  {
    protected OFMApp MOfmapp;
    /// <summary>
    /// Mode last passed to SetMode; the constructor starts it at ErkmNormal.
    /// </summary>
    protected EnterRegKeyMode MErkm;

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
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterRegKey));
          this.labelSyvorix = new System.Windows.Forms.Label();
          this.labelTitle = new System.Windows.Forms.Label();
          this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
          this.labelVersion = new System.Windows.Forms.Label();
          this.labelThanks = new System.Windows.Forms.Label();
          this.labelEnterKey = new System.Windows.Forms.Label();
          this.textBoxKey = new System.Windows.Forms.TextBox();
          this.labelPurchase = new System.Windows.Forms.Label();
          this.buttonPurchase = new System.Windows.Forms.Button();
          this.buttonCancel = new System.Windows.Forms.Button();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
          this.SuspendLayout();
          // 
          // labelSyvorix
          // 
          this.labelSyvorix.AutoSize = true;
          this.labelSyvorix.Font = new System.Drawing.Font("Nyala", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.labelSyvorix.ForeColor = System.Drawing.Color.DarkBlue;
          this.labelSyvorix.Location = new System.Drawing.Point(101, 8);
          this.labelSyvorix.Name = "labelSyvorix";
          this.labelSyvorix.Size = new System.Drawing.Size(74, 25);
          this.labelSyvorix.TabIndex = 0;
          this.labelSyvorix.Text = "Syvorix";
          // 
          // labelTitle
          // 
          this.labelTitle.AutoSize = true;
          this.labelTitle.Font = new System.Drawing.Font("Nyala", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.labelTitle.ForeColor = System.Drawing.Color.DarkCyan;
          this.labelTitle.Location = new System.Drawing.Point(168, 8);
          this.labelTitle.Name = "labelTitle";
          this.labelTitle.Size = new System.Drawing.Size(210, 25);
          this.labelTitle.TabIndex = 1;
          this.labelTitle.Text = "Folder Master for Outlook";
          // 
          // pictureBoxLogo
          // 
          this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
          this.pictureBoxLogo.Location = new System.Drawing.Point(12, 6);
          this.pictureBoxLogo.Name = "pictureBoxLogo";
          this.pictureBoxLogo.Size = new System.Drawing.Size(65, 52);
          this.pictureBoxLogo.TabIndex = 2;
          this.pictureBoxLogo.TabStop = false;
          // 
          // labelVersion
          // 
          this.labelVersion.AutoSize = true;
          this.labelVersion.Font = new System.Drawing.Font("Nyala", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.labelVersion.Location = new System.Drawing.Point(189, 30);
          this.labelVersion.Name = "labelVersion";
          this.labelVersion.Size = new System.Drawing.Size(58, 19);
          this.labelVersion.TabIndex = 3;
          this.labelVersion.Text = "Version ";
          // 
          // labelThanks
          // 
          this.labelThanks.AutoSize = true;
          this.labelThanks.Location = new System.Drawing.Point(12, 81);
          this.labelThanks.MaximumSize = new System.Drawing.Size(400, 0);
          this.labelThanks.Name = "labelThanks";
          this.labelThanks.Size = new System.Drawing.Size(396, 26);
          this.labelThanks.TabIndex = 4;
          this.labelThanks.Text = "Thank you for trying out this version of the Syvorix Folder Master for Outlook.  " +
              "The 30-day trial period has now finished.";
          // 
          // labelEnterKey
          // 
          this.labelEnterKey.AutoSize = true;
          this.labelEnterKey.Location = new System.Drawing.Point(12, 120);
          this.labelEnterKey.Name = "labelEnterKey";
          this.labelEnterKey.Size = new System.Drawing.Size(397, 13);
          this.labelEnterKey.TabIndex = 5;
          this.labelEnterKey.Text = "If you have already purchased the registration for this product, enter the &key b" +
              "elow:";
          // 
          // textBoxKey
          // 
          this.textBoxKey.Location = new System.Drawing.Point(15, 136);
          this.textBoxKey.Name = "textBoxKey";
          this.textBoxKey.Size = new System.Drawing.Size(394, 20);
          this.textBoxKey.TabIndex = 6;
          this.textBoxKey.TextChanged += new System.EventHandler(this.textBoxKey_TextChanged);
          // 
          // labelPurchase
          // 
          this.labelPurchase.AutoSize = true;
          this.labelPurchase.Location = new System.Drawing.Point(12, 172);
          this.labelPurchase.MaximumSize = new System.Drawing.Size(400, 0);
          this.labelPurchase.Name = "labelPurchase";
          this.labelPurchase.Size = new System.Drawing.Size(389, 26);
          this.labelPurchase.TabIndex = 7;
          this.labelPurchase.Text = "Otherwise, you can purchase the registration by clicking the button below, which" +
              " will take you to the Syvorix website.";
          // 
          // buttonPurchase
          // 
          this.buttonPurchase.DialogResult = System.Windows.Forms.DialogResult.OK;
          this.buttonPurchase.Image = ((System.Drawing.Image)(resources.GetObject("buttonPurchase.Image")));
          this.buttonPurchase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.buttonPurchase.Location = new System.Drawing.Point(291, 219);
          this.buttonPurchase.Name = "buttonPurchase";
          this.buttonPurchase.Size = new System.Drawing.Size(118, 23);
          this.buttonPurchase.TabIndex = 8;
          this.buttonPurchase.Text = "&Purchase";
          this.buttonPurchase.UseVisualStyleBackColor = true;
          // 
          // buttonCancel
          // 
          this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.buttonCancel.Location = new System.Drawing.Point(16, 219);
          this.buttonCancel.Name = "buttonCancel";
          this.buttonCancel.Size = new System.Drawing.Size(81, 23);
          this.buttonCancel.TabIndex = 8;
          this.buttonCancel.Text = "Cancel";
          this.buttonCancel.UseVisualStyleBackColor = true;
          // 
          // EnterRegKey
          // 
          this.AcceptButton = this.buttonPurchase;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.buttonCancel;
          this.ClientSize = new System.Drawing.Size(419, 251);
          this.Controls.Add(this.buttonCancel);
          this.Controls.Add(this.buttonPurchase);
          this.Controls.Add(this.labelPurchase);
          this.Controls.Add(this.textBoxKey);
          this.Controls.Add(this.labelEnterKey);
          this.Controls.Add(this.labelThanks);
          this.Controls.Add(this.labelVersion);
          this.Controls.Add(this.pictureBoxLogo);
          this.Controls.Add(this.labelTitle);
          this.Controls.Add(this.labelSyvorix);
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.Name = "EnterRegKey";
          this.Text = "30-Day Trial Has Ended";
          this.Paint += new System.Windows.Forms.PaintEventHandler(this.EnterRegKey_Paint);
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.Label labelSyvorix;
      private System.Windows.Forms.Label labelTitle;
      private System.Windows.Forms.PictureBox pictureBoxLogo;
      private System.Windows.Forms.Label labelVersion;
      private System.Windows.Forms.Label labelThanks;
      private System.Windows.Forms.Label labelEnterKey;
      private System.Windows.Forms.TextBox textBoxKey;
      private System.Windows.Forms.Label labelPurchase;
      private System.Windows.Forms.Button buttonPurchase;
      private System.Windows.Forms.Button buttonCancel;

      /// <summary>
      /// Each value selects a text set in SetMode; ErkmNormal keeps the designer's trial-ended
      /// wording except for the random variant.
      /// </summary>
      public enum EnterRegKeyMode { ErkmNormal, ErkmAlreadyRegistered, ErkmEnterRegKey, ErkmInfo };

    public EnterRegKey(OFMApp Ofmapp)
    {
      InitializeComponent();
        
        MErkm = EnterRegKeyMode.ErkmNormal;
        MOfmapp = Ofmapp;

        // Only these controls get a transparent background, so textBoxKey and buttonCancel keep
        // their own fill over the painted gradient.
        foreach (Control Ctrl in new Control[] { labelSyvorix, labelTitle, labelVersion, labelThanks, labelPurchase, labelEnterKey, buttonPurchase, pictureBoxLogo })
            Ctrl.BackColor = Color.Transparent;
       
        {
        int NMajorVersion = 
        0,
        NMinorVersion = 
        0;

        // Both numbers come back through out parameters; with 2 and 5 the label reads "Version
        // 2.5", since the designer text already ends in a space.
        Ofmapp.GetVersion(out NMajorVersion, out NMinorVersion);
        labelVersion.Text += String.Format("{0}.{1}", NMajorVersion, NMinorVersion);

        // If Nyala isn't installed, shrink the fallback font.
        if (labelSyvorix.Font.FontFamily.Name != "Nyala")
        {
            // Each of the three fonts drops by 4 points, e.g. 15.75 to 11.75 for the titles and 12
            // to 8 for the version.
            labelSyvorix.Font = FolderManagerUtils.ChangeFontSize(labelSyvorix.Font, labelSyvorix.Font.Size - 4);
            labelTitle.Font = FolderManagerUtils.ChangeFontSize(labelTitle.Font, labelTitle.Font.Size - 4);
            labelVersion.Font = FolderManagerUtils.ChangeFontSize(labelVersion.Font, labelVersion.Font.Size - 4);
        }
        }
    }

    /// <summary>
    /// Paints in three layers in order: a header band, an ellipse drawn over it to give a curved
    /// edge, then the lower area.
    /// </summary>
    private void EnterRegKey_Paint(object sender, PaintEventArgs e)
    {
      int
        NSplitY = 58;
      
      System.Drawing.Drawing2D.LinearGradientBrush
        GbEllipse = 
        new System.Drawing.Drawing2D.LinearGradientBrush
          (new Point(0, 0), new Point(0, NSplitY), Color.FromArgb(240, 242, 250), Color.FromArgb(250, 250, 250)),
        GbHeader = 
        new System.Drawing.Drawing2D.LinearGradientBrush
          (new Point(0, 0), new Point(0, NSplitY), Color.FromArgb(250, 250, 250), Color.FromArgb(240, 242, 250)),
        GbLower = 
        new System.Drawing.Drawing2D.LinearGradientBrush
          (new Point(0, NSplitY), new Point(0, ClientSize.Height), Color.FromArgb(233, 247, 248), Color.FromArgb(240, 240, 240));
      
      Rectangle
        RcEllipse, RcLower, RcHeader;

      RcEllipse = RcLower = RcHeader = ClientRectangle;
      RcEllipse.X += 40;
      RcEllipse.Y = -55;
      // With Y at -55 the height is 58 - (-55) = 113, so the ellipse's Bottom lands exactly on the
      // split line at 58 and its top curve is clipped off-screen.
      RcEllipse.Height = NSplitY - RcEllipse.Y;
      // RcLower keeps the full client height, so it runs past the bottom of the form and is
      // clipped there.
      RcLower.Y = RcEllipse.Bottom;
      RcHeader.Height = NSplitY;
      e.Graphics.FillRectangle(GbHeader, RcHeader);
      e.Graphics.FillEllipse(GbEllipse, RcEllipse);
      e.Graphics.FillRectangle(GbLower, RcLower);
    }

    public String RegKey()
    {
      // Raw text as typed; empty if nothing was entered or after ErkmAlreadyRegistered cleared the
      // box.
      return textBoxKey.Text;
    }

    /// <summary>
    /// Keeps the OK button's caption in step with the box: empty text shows Purchase, any other
    /// text shows Enter Key.
    /// </summary>
    private void textBoxKey_TextChanged(object sender, EventArgs e)
    {
      if (textBoxKey.Text.Length == 0)
        buttonPurchase.Text = "&Purchase";
      else
        buttonPurchase.Text = "&Enter Key";
    }

    public void SetMode(EnterRegKeyMode Erkm)
    {
      MErkm = Erkm;

      if (Erkm == EnterRegKeyMode.ErkmAlreadyRegistered)
      {
        labelThanks.Text = "Thanks for trying out the Syvorix Folder Master for Outlook.  You've already registered this version of the product.";
        labelEnterKey.Text = "There is no need to re-enter the registration key.";
        labelPurchase.Text = "You can click the button below to go to the Folder Master registration page at the Syvorix website.";
        // Clearing the text fires textBoxKey_TextChanged, which sets the caption to Purchase, so
        // the caption assignment below must come after this line.
        textBoxKey.Text = "";
        textBoxKey.Visible = false;
        textBoxKey.Enabled = false;
        buttonPurchase.Text = "Go To &Website";
        Text = "You've Already Registered";
      }
      else if (Erkm == EnterRegKeyMode.ErkmEnterRegKey)
      {
        labelThanks.Text = "Thanks for trying out the Syvorix Folder Master for Outlook!";
        Text = "Enter Registration Key";
      }
      else if (Erkm == EnterRegKeyMode.ErkmInfo)
      {
        labelThanks.Text = "Thanks for trying out the Syvorix Folder Master for Outlook.  There is a 30-day free trial period for this version of the product.";

        int NDaysLeft = Registration.NDaysTrialPeriodLeft();
        // One day left gives "1 day", two gives "2 days"; zero or a negative count gives the
        // expired sentence.
        if (NDaysLeft > 0)
          labelThanks.Text += " You have " + NDaysLeft + (NDaysLeft == 1 ? " day" : " days") + " remaining.";
        else
          labelThanks.Text += " The trial period has expired.";

        labelPurchase.Text = "Otherwise you can get more information on registration by clicking the button below to go to the website.";
        buttonPurchase.Text = "Go To &Website";
        Text = "Registration Information";
      }
      else if (Erkm == EnterRegKeyMode.ErkmNormal)
      {
          // Next(4) yields 0 to 3, so values 0 and 1, half the cases, switch to the expense
          // wording and title.
          if (new Random(System.Environment.TickCount).Next(4) < 2)
          {
              labelPurchase.Text = "Otherwise, click below to purchase the registration.  It's cheap!  And if you're using this tool at the office, let them know what a time-saver it is and you can probably expense it!";
              Text = "Expense It!";
          }
      }
    }
  }
}
