/*
 * Shows a borderless splash form on its own background STA thread with its own message loop, while
 * the caller keeps loading. The static methods are the caller's side: ShowSplashScreen starts the
 * thread, SetStatus stores a percentage and a message in static fields, and CloseForm starts a
 * fade-out. The form's 50 ms timer does the rest on the splash thread: it copies the status text
 * to the label, fades the form in or out, advances the progress bar, and closes the form once it
 * is transparent. The bar is drawn by copying newly covered strips of a gradient bitmap made once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;

namespace MyAlbum.UI
{
  public class SplashScreen : Form
  {
    private const int TIMER_INTERVAL = 50;
    private static SplashScreen ms_frmSplash = null;
    private static Thread ms_oThread = null;
    private static string ms_sStatus;
    private static double m_completePercentage = 0.0;
    /// <summary>
    /// Added to Opacity on each tick, and made negative by CloseForm; fading in from 0 to 1 takes
    /// 20 ticks, about 1 s.
    /// </summary>
    private double m_dblOpacityIncrement = 0.05;
    /// <summary>
    /// Fade-out step: from full opacity this takes about 13 ticks, around 0.65 s.
    /// </summary>
    private double m_dblOpacityDecrement = 0.08;
    private double m_dblCompletionFraction = 0.0;
    private int m_iIndex = 1;
    private Rectangle m_progressedRect;
    private Rectangle m_invalidatingRect;
    private Bitmap m_progressBarImage;
    /// <summary>
    /// Bar growth per tick: at 20 ticks a second, with no status updates, it fills from empty in
    /// about 33 s.
    /// </summary>
    private double m_dblPBIncrementPerTimerInterval = 0.0015;
    /// <summary>
    /// Pixel width already painted; each tick invalidates only the part beyond it.
    /// </summary>
    private int m_lastWidthDrawn;
    private double m_dblLastCompletionFraction = 0.0;
    private int m_iActualTicks;
    private Label lblStatus;
    private System.Windows.Forms.Timer progressTimer;
    private Panel pnlStatus;
    private IContainer components;

    public SplashScreen()
    {
      this.InitializeComponent();
      this.Opacity = 0.0;
      this.progressTimer.Interval = TIMER_INTERVAL;
      this.progressTimer.Start();
      // Sized to the background image, replacing the designer size.
      this.ClientSize = this.BackgroundImage.Size;
      Rectangle clientRectangle = this.pnlStatus.ClientRectangle;
      LinearGradientBrush linearGradientBrush = new LinearGradientBrush(clientRectangle, Color.FromArgb(58, 96, 151), Color.FromArgb(181, 237, 254), LinearGradientMode.Horizontal);
      // The gradient is painted once into a bitmap the size of the panel, and later paints copy
      // strips from it.
      this.m_progressBarImage = new Bitmap(clientRectangle.Width, clientRectangle.Height);
      Graphics graphics = Graphics.FromImage(this.m_progressBarImage);
      graphics.FillRectangle((Brush) linearGradientBrush, clientRectangle);
      graphics.Dispose();
      linearGradientBrush.Dispose();
    }

    public static void ShowSplashScreen()
    {
      // Returns if a form already exists; ms_frmSplash is set on the new thread in ShowForm, not
      // here.
      if (SplashScreen.ms_frmSplash != null)
        return;
      SplashScreen.ms_oThread = new Thread(new ThreadStart(SplashScreen.ShowForm));
      SplashScreen.ms_oThread.IsBackground = true;
      // Windows Forms needs a single-threaded apartment on the thread that runs the form.
      SplashScreen.ms_oThread.TrySetApartmentState(ApartmentState.STA);
      SplashScreen.ms_oThread.Start();
    }

    public static SplashScreen SplashForm
    {
      get
      {
        return SplashScreen.ms_frmSplash;
      }
    }

    private static void ShowForm()
    {
      SplashScreen.ms_frmSplash = new SplashScreen();
      // Blocks this thread in the form's message loop until the form closes.
      Application.Run((Form) SplashScreen.ms_frmSplash);
    }

    public static void CloseForm()
    {
      // A splash thread that has not yet made its form is waited for, so that form is closed too.
      while (SplashScreen.ms_oThread != null && SplashScreen.ms_oThread.IsAlive && SplashScreen.ms_frmSplash == null)
        Thread.Sleep(10);
      // Instead of closing directly, the increment becomes -0.08, so the timer fades the form out
      // and closes it on its own thread.
      if (SplashScreen.ms_frmSplash != null && !SplashScreen.ms_frmSplash.IsDisposed)
        SplashScreen.ms_frmSplash.m_dblOpacityIncrement = -SplashScreen.ms_frmSplash.m_dblOpacityDecrement;
      // Clearing the statics makes SplashForm return null and lets a later ShowSplashScreen start
      // a new form while the old one finishes fading.
      SplashScreen.ms_oThread = (Thread) null;
      SplashScreen.ms_frmSplash = (SplashScreen) null;
    }

    public static void SetStatus(float percent, string newStatus)
    {
      SplashScreen.SetStatus(percent, newStatus, true);
    }

    public static void SetStatus(double percent, string newStatus, bool setReference)
    {
      // Percent is on a 0–100 scale and clamped at 1.0: 50 gives 0.5 and 130 gives 1.0.
      SplashScreen.m_completePercentage = Math.Min(percent / 100.0, 1.0);
      SplashScreen.ms_sStatus = newStatus;
      if (SplashScreen.ms_frmSplash == null)
        return;
      if (setReference)
        SplashScreen.ms_frmSplash.SetReferenceInternal();
    }

    public static void SetReferencePoint()
    {
      if (SplashScreen.ms_frmSplash == null)
        return;
      SplashScreen.ms_frmSplash.SetReferenceInternal();
    }

    private void SetReferenceInternal()
    {
      // Moves the bar to the reported fraction, from which it keeps creeping by the per-tick step.
      // A fraction below the width already drawn paints nothing new until growth passes it.
      this.m_dblLastCompletionFraction = SplashScreen.m_completePercentage;
      this.m_dblCompletionFraction = this.m_iIndex > 0 ? 1.0 : 0.0;
    }

    private void OnProgressTimerTick(object sender, EventArgs e)
    {
      // The status text is read here on the splash thread, so SetStatus callers never touch the
      // label.
      this.lblStatus.Text = SplashScreen.ms_sStatus;
      if (this.m_dblOpacityIncrement > 0.0)
      {
        // Counted only while fading in; the paint handler waits on this count.
        ++this.m_iActualTicks;
        if (this.Opacity < 1.0)
          this.Opacity = this.Opacity + this.m_dblOpacityIncrement;
      }
      else if (this.Opacity > 0.0)
      {
        this.Opacity = this.Opacity + this.m_dblOpacityIncrement;
      }
      else
      {
        // Fully transparent after the fade-out: stop ticking and close, which ends Application.Run
        // in ShowForm.
        this.progressTimer.Stop();
        this.Close();
      }
      this.m_dblLastCompletionFraction += this.m_dblPBIncrementPerTimerInterval;
      // With a 117-pixel panel and a fraction of 0.5, this gives 58 pixels.
      int width = (int) Math.Floor(this.pnlStatus.ClientRectangle.Width * this.m_dblLastCompletionFraction);
      int height = this.pnlStatus.ClientRectangle.Height;
      int x = this.pnlStatus.ClientRectangle.X;
      int y = this.pnlStatus.ClientRectangle.Y;
      if (width <= 0 || height <= 0)
        return;
      this.m_progressedRect = new Rectangle(x, y, width, height);
      if (this.m_progressedRect.Width > this.m_lastWidthDrawn)
      {
        // Strip from the last painted width to the new width, so earlier pixels are not redrawn.
        this.m_invalidatingRect = new Rectangle(x + this.m_lastWidthDrawn, y, this.m_progressedRect.Width - this.m_lastWidthDrawn, height);
        this.pnlStatus.Invalidate(this.m_invalidatingRect);
      }
    }

    private void pnlStatus_Paint(object sender, PaintEventArgs e)
    {
      // Painting is skipped until two fade-in ticks have passed.
      if (e.ClipRectangle.Width <= 0 || this.m_iActualTicks <= 1)
        return;
      // Copies the same strip of the gradient bitmap, so the colour matches the position along the
      // bar.
      e.Graphics.DrawImage(this.m_progressBarImage, this.m_invalidatingRect, this.m_lastWidthDrawn, 0, this.m_invalidatingRect.Width, this.m_invalidatingRect.Height, GraphicsUnit.Pixel);
      this.m_lastWidthDrawn = this.m_progressedRect.Width;
    }

    private void SplashScreen_DoubleClick(object sender, EventArgs e)
    {
      SplashScreen.CloseForm();
    }

    // <summary>
    // Clean up any resources being used.
    // </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout; a double-click on the form, the label or the panel calls CloseForm.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (SplashScreen));
      this.lblStatus = new Label();
      this.pnlStatus = new Panel();
      this.progressTimer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      this.lblStatus.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
      this.lblStatus.BackColor = Color.Transparent;
      this.lblStatus.ForeColor = Color.Lime;
      this.lblStatus.Location = new Point(210, 208);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new Size(175, 13);
      this.lblStatus.TabIndex = 0;
      this.lblStatus.Text = "message";
      this.lblStatus.DoubleClick += new EventHandler(this.SplashScreen_DoubleClick);
      this.pnlStatus.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
      this.pnlStatus.BackColor = Color.Transparent;
      this.pnlStatus.Location = new Point(41, 208);
      this.pnlStatus.Name = "pnlStatus";
      this.pnlStatus.Size = new Size(117, 12);
      this.pnlStatus.TabIndex = 1;
      this.pnlStatus.DoubleClick += new EventHandler(this.SplashScreen_DoubleClick);
      this.pnlStatus.Paint += new PaintEventHandler(this.pnlStatus_Paint);
      this.progressTimer.Tick += new EventHandler(this.OnProgressTimerTick);
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.LightGray;
      this.BackgroundImage = ImageResource.MyAlbumSplash;
      this.BackgroundImageLayout = ImageLayout.Stretch;
      this.ClientSize = new Size(421, 231);
      this.Controls.Add(this.pnlStatus);
      this.Controls.Add(this.lblStatus);
      this.DoubleBuffered = true;
      this.FormBorderStyle = FormBorderStyle.None;
      this.Icon = (Icon) resources.GetObject("$this.Icon");
      this.Name = "SplashScreen";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "SplashScreen";
      this.DoubleClick += new EventHandler(this.SplashScreen_DoubleClick);
      this.ResumeLayout(false);
    }
  }
}
