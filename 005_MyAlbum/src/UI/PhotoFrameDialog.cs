/*
 * A dialog for choosing a photo frame, frame color, mask color and frame width for printing; it
 * reports choices to its owner only through its events. Frame definitions are read from
 * photoFrame.xml into a typed data set in the constructor. The first tab's panel is filled with
 * PhotoFrameButton thumbnails at construction, and the other two are filled the first time their
 * tab is selected. The frame and mask colors start from SystemSettings and are written back when
 * changed while a matching subscriber is attached. Clicking a thumbnail raises
 * OnPhotoFrameSelected, and the No Frame button raises OnClearPhotoFrame.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BZ.Document;
using MyAlbum.Controls;
using MyAlbum.Document;

#pragma warning disable 1591
namespace MyAlbum.UI {
    /// <summary>
    /// Summary description for PhotoFrameDialog.
    /// </summary>
    public class PhotoFrameDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Grid layout for frame thumbnails: 5 columns, 5-pixel gaps and margins, and buttons 60
        /// pixels high.
        /// </summary>
        private const int FRAME_COLUMNS = 5;
        private const int INSETS = 5;
        private const int FRAME_HEIGHT = 60;

        private TabControl frameTabControl;
        private TabPage frame1TabPage;
        private TabPage frame2TabPage;
        private TabPage frame3TabPage;
        private Panel frame1panel;
        private Panel frame2panel;
        private Panel frame3panel;
        private ToolBar toolBar;
        private Panel topPanel;
        private Button maskColorButton;
        private Button frameColorButton;
        private Label frameWidthLabel;
        private BZNumEdit frameWidthNumEdit;
        private Button clearFrameButton;
        private BZ.Document.FrameXMLSchema photoFrameXMLDataSet;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The base Dispose also disposes child controls, which include the frame buttons and,
        /// through them, their thumbnail images.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoFrameDialog));
            this.frameTabControl = new System.Windows.Forms.TabControl();
            this.frame1TabPage = new System.Windows.Forms.TabPage();
            this.frame1panel = new System.Windows.Forms.Panel();
            this.frame2TabPage = new System.Windows.Forms.TabPage();
            this.frame2panel = new System.Windows.Forms.Panel();
            this.frame3TabPage = new System.Windows.Forms.TabPage();
            this.frame3panel = new System.Windows.Forms.Panel();
            this.photoFrameXMLDataSet = new BZ.Document.FrameXMLSchema();
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.topPanel = new System.Windows.Forms.Panel();
            this.maskColorButton = new System.Windows.Forms.Button();
            this.frameColorButton = new System.Windows.Forms.Button();
            this.frameWidthLabel = new System.Windows.Forms.Label();
            this.clearFrameButton = new System.Windows.Forms.Button();
            this.frameWidthNumEdit = new MyAlbum.Controls.BZNumEdit();
            this.frameTabControl.SuspendLayout();
            this.frame1TabPage.SuspendLayout();
            this.frame2TabPage.SuspendLayout();
            this.frame3TabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photoFrameXMLDataSet)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // frameTabControl
            // 
            this.frameTabControl.Controls.Add(this.frame1TabPage);
            this.frameTabControl.Controls.Add(this.frame2TabPage);
            this.frameTabControl.Controls.Add(this.frame3TabPage);
            this.frameTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameTabControl.Location = new System.Drawing.Point(0, 0);
            this.frameTabControl.Name = "frameTabControl";
            this.frameTabControl.SelectedIndex = 0;
            this.frameTabControl.Size = new System.Drawing.Size(472, 349);
            this.frameTabControl.TabIndex = 0;
            this.frameTabControl.SelectedIndexChanged += new System.EventHandler(this.frameTabControl_SelectedIndexChanged);
            // 
            // frame1TabPage
            // 
            this.frame1TabPage.AutoScroll = true;
            this.frame1TabPage.Controls.Add(this.frame1panel);
            this.frame1TabPage.Location = new System.Drawing.Point(4, 22);
            this.frame1TabPage.Name = "frame1TabPage";
            this.frame1TabPage.Size = new System.Drawing.Size(464, 323);
            this.frame1TabPage.TabIndex = 0;
            this.frame1TabPage.Text = "frame1";
            // 
            // frame1panel
            // 
            this.frame1panel.AutoScroll = true;
            this.frame1panel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.frame1panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frame1panel.Location = new System.Drawing.Point(0, 0);
            this.frame1panel.Name = "frame1panel";
            this.frame1panel.Size = new System.Drawing.Size(464, 323);
            this.frame1panel.TabIndex = 0;
            // 
            // frame2TabPage
            // 
            this.frame2TabPage.Controls.Add(this.frame2panel);
            this.frame2TabPage.Location = new System.Drawing.Point(4, 22);
            this.frame2TabPage.Name = "frame2TabPage";
            this.frame2TabPage.Size = new System.Drawing.Size(464, 323);
            this.frame2TabPage.TabIndex = 1;
            this.frame2TabPage.Text = "frame2";
            // 
            // frame2panel
            // 
            this.frame2panel.AutoScroll = true;
            this.frame2panel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.frame2panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frame2panel.Location = new System.Drawing.Point(0, 0);
            this.frame2panel.Name = "frame2panel";
            this.frame2panel.Size = new System.Drawing.Size(464, 323);
            this.frame2panel.TabIndex = 0;
            // 
            // frame3TabPage
            // 
            this.frame3TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.frame3TabPage.Controls.Add(this.frame3panel);
            this.frame3TabPage.Location = new System.Drawing.Point(4, 22);
            this.frame3TabPage.Name = "frame3TabPage";
            this.frame3TabPage.Size = new System.Drawing.Size(464, 323);
            this.frame3TabPage.TabIndex = 2;
            this.frame3TabPage.Text = "frame3";
            // 
            // frame3panel
            // 
            this.frame3panel.AutoScroll = true;
            this.frame3panel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.frame3panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frame3panel.Location = new System.Drawing.Point(0, 0);
            this.frame3panel.Name = "frame3panel";
            this.frame3panel.Size = new System.Drawing.Size(464, 323);
            this.frame3panel.TabIndex = 0;
            // 
            // photoFrameXMLDataSet
            // 
            this.photoFrameXMLDataSet.DataSetName = "FrameXMLSchema";
            this.photoFrameXMLDataSet.Locale = new System.Globalization.CultureInfo("ja-JP");
            this.photoFrameXMLDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // toolBar
            // 
            this.toolBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.toolBar.ButtonSize = new System.Drawing.Size(39, 25);
            this.toolBar.DropDownArrows = true;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(472, 33);
            this.toolBar.TabIndex = 1;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.frameTabControl);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 33);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(472, 349);
            this.topPanel.TabIndex = 2;
            // 
            // maskColorButton
            // 
            this.maskColorButton.BackColor = System.Drawing.Color.White;
            this.maskColorButton.Location = new System.Drawing.Point(349, 7);
            this.maskColorButton.Name = "maskColorButton";
            this.maskColorButton.Size = new System.Drawing.Size(118, 24);
            this.maskColorButton.TabIndex = 3;
            this.maskColorButton.Text = "マスク色の設定";
            this.maskColorButton.UseVisualStyleBackColor = false;
            this.maskColorButton.Visible = false;
            this.maskColorButton.Click += new System.EventHandler(this.baseColorButton_Click);
            // 
            // frameColorButton
            // 
            this.frameColorButton.BackColor = System.Drawing.Color.Yellow;
            this.frameColorButton.Location = new System.Drawing.Point(225, 7);
            this.frameColorButton.Name = "frameColorButton";
            this.frameColorButton.Size = new System.Drawing.Size(118, 24);
            this.frameColorButton.TabIndex = 2;
            this.frameColorButton.Text = "フレーム色の設定";
            this.frameColorButton.UseVisualStyleBackColor = false;
            this.frameColorButton.Visible = false;
            this.frameColorButton.Click += new System.EventHandler(this.frameBaseColorButton_Click);
            // 
            // frameWidthLabel
            // 
            this.frameWidthLabel.Location = new System.Drawing.Point(12, 11);
            this.frameWidthLabel.Name = "frameWidthLabel";
            this.frameWidthLabel.Size = new System.Drawing.Size(88, 17);
            this.frameWidthLabel.TabIndex = 4;
            this.frameWidthLabel.Text = "Frame Width:";
            this.frameWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clearFrameButton
            // 
            this.clearFrameButton.Location = new System.Drawing.Point(152, 7);
            this.clearFrameButton.Name = "clearFrameButton";
            this.clearFrameButton.Size = new System.Drawing.Size(67, 24);
            this.clearFrameButton.TabIndex = 6;
            this.clearFrameButton.Text = "No Frame";
            this.clearFrameButton.UseVisualStyleBackColor = true;
            this.clearFrameButton.Click += new System.EventHandler(this.clearFrameButton_Click);
            // 
            // frameWidthNumEdit
            // 
            this.frameWidthNumEdit.CurrencyValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.frameWidthNumEdit.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.frameWidthNumEdit.InputType = MyAlbum.Controls.NumEditType.Integer;
            this.frameWidthNumEdit.Location = new System.Drawing.Point(106, 10);
            this.frameWidthNumEdit.Name = "frameWidthNumEdit";
            this.frameWidthNumEdit.Size = new System.Drawing.Size(28, 20);
            this.frameWidthNumEdit.SmallIntegerValue = ((short)(50));
            this.frameWidthNumEdit.TabIndex = 5;
            this.frameWidthNumEdit.Text = "50";
            this.frameWidthNumEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.frameWidthNumEdit.TextChanged += new System.EventHandler(this.frameWidthNumEdit_TextChanged);
            // 
            // PhotoFrameDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 382);
            this.Controls.Add(this.clearFrameButton);
            this.Controls.Add(this.frameWidthNumEdit);
            this.Controls.Add(this.frameWidthLabel);
            this.Controls.Add(this.frameColorButton);
            this.Controls.Add(this.maskColorButton);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.toolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhotoFrameDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PhotoFrameDialog";
            this.frameTabControl.ResumeLayout(false);
            this.frame1TabPage.ResumeLayout(false);
            this.frame2TabPage.ResumeLayout(false);
            this.frame3TabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.photoFrameXMLDataSet)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoFrameDialog"/> class.
        /// </summary>
        public PhotoFrameDialog() {
            InitializeComponent();

            // Overrides the designer's Integer input type so that the frame width accepts only
            // positive integers.
            frameWidthNumEdit.InputType = NumEditType.PositiveInteger;

            // Reads a relative path. If the file is missing or invalid, ReadXml throws and the
            // dialog cannot be constructed.
            photoFrameXMLDataSet.ReadXml("photoFrame.xml");
            ReadConfigStrings();

            // Only the first tab is filled now, with frames of category "real-frame" on page 1.
            setFrameThumbnails(frame1panel, "real-frame", 1);
        }

        private void ReadConfigStrings()
        {
            this.Text = UILocalization.GetConfigString("PhotoFrameDialog.Text");

            frame1TabPage.Text = UILocalization.GetConfigString("PhotoFrameDialog.frame1TabPage.Text");
            frame2TabPage.Text = UILocalization.GetConfigString("PhotoFrameDialog.frame2TabPage.Text");
            frame3TabPage.Text = UILocalization.GetConfigString("PhotoFrameDialog.frame3TabPage.Text");
            // The width label and its tooltip reuse the PrintForm keys rather than
            // PhotoFrameDialog keys.
            frameWidthLabel.Text = UILocalization.GetConfigString("PrintForm.frameWidthLabel.Text");
            frameColorButton.Text = UILocalization.GetConfigString("PhotoFrameDialog.frameColorButton.Text");
            maskColorButton.Text = UILocalization.GetConfigString("PhotoFrameDialog.maskColorButton.Text");
            clearFrameButton.Text = UILocalization.GetConfigString("PhotoFrameDialog.clearFrameButton.Text");

            // Set Photo Frame and BackColor defined by User's Property.
            maskColorButton.BackColor = SystemSettings.Instance().PhotoMaskColor4Print;
            frameColorButton.BackColor = SystemSettings.Instance().PhotoFrameColor4Print;

            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(frameColorButton, UILocalization.GetConfigString("PhotoFrameDialog.frameColorButton.toolTip"));
            toolTip.SetToolTip(maskColorButton, UILocalization.GetConfigString("PhotoFrameDialog.maskColorButton.toolTip"));
            toolTip.SetToolTip(clearFrameButton, UILocalization.GetConfigString("PhotoFrameDialog.clearFrameButton.toolTip"));
            toolTip.SetToolTip(frameWidthNumEdit, UILocalization.GetConfigString("PrintForm.frameWidthNumEdit.toolTip"));
        }

        /// <summary>
        /// Gets or sets the width of the frame.
        /// </summary>
        /// <value>The width of the frame.</value>
        public int FrameWidth {
            get {
                return this.frameWidthNumEdit.IntegerValue;
            }
            set {
                this.frameWidthNumEdit.IntegerValue = value;
            }
        }

        /// <summary>
        /// Gets the default color of the frame.
        /// </summary>
        /// <returns></returns>
        public Color getDefaultFrameColor() {
            // The "default" colors are simply the buttons' current back colors: the settings value
            // at startup, or the last color picked.
            return this.frameColorButton.BackColor;
        }

        /// <summary>
        /// Gets the default color of the mask.
        /// </summary>
        /// <returns></returns>
        public Color getDefaultMaskColor() {
            return this.maskColorButton.BackColor;
        }

        /* ---------------------------
         * EventHandler
         * ---------------------------*/

        //
        // OnPhotoFrameSelected(PhotoFrameSelectedHnadler)
        //
        public delegate void PhotoFrameSelectedHnadler(PhotoFrame selectedPhotoFrame);

        /// <summary>
        /// Each event may have no subscribers, so every raise below checks for null first.
        /// </summary>
        public event PhotoFrameSelectedHnadler OnPhotoFrameSelected;

        //
        // OnFrameColorChanged(FrameColorChangedHnadler)
        //
        public delegate void FrameColorChangedHnadler(Color newColor);

        public event FrameColorChangedHnadler OnFrameColorChanged;

        //
        // OnMaskColorChanged(MaskColorChangedHnadler)
        //
        public delegate void MaskColorChangedHnadler(Color newColor);

        public event MaskColorChangedHnadler OnMaskColorChanged;

        //
        // OnFrameWidthChanged(FrameWidthChangedHnadler)
        //
        public delegate void FrameWidthChangedHnadler(int newFrameWidth);

        public event FrameWidthChangedHnadler OnFrameWidthChanged;

        //
        // OnClearPhotoFrame(ClearPhotoFrameHnadler)
        //
        public delegate void ClearPhotoFrameHnadler();

        public event ClearPhotoFrameHnadler OnClearPhotoFrame;

        /* ------------------
         * Methods
         * ------------------*/
        private void AddFrameThumbnail(Panel framePanel, PhotoFrameButton photoFrameButton) {
            // Each button's grid position comes from the number of controls already in the panel.
            // For a panel 464 wide, the button width is (464-20)/5 = 88. The seventh button (cnt
            // 6) lands at row 1, column 1: x = 93*1+5 = 98 and y = 65*1+5 = 70 plus the scroll
            // offset.
            int cnt = framePanel.Controls.Count;
            int pnlWidth = framePanel.Width;
            int width = (pnlWidth - 20) / FRAME_COLUMNS;

            photoFrameButton.Width = width;
            photoFrameButton.Height = FRAME_HEIGHT;

            int i = cnt / FRAME_COLUMNS;
            int j = cnt % FRAME_COLUMNS;

            int x = (width + INSETS) * j + INSETS;

            // AutoScrollPosition.Y is zero or negative when the panel is scrolled, so adding it
            // keeps the new button at the right place in the scrolled content.
            int y = (FRAME_HEIGHT + INSETS) * i + INSETS + framePanel.AutoScrollPosition.Y;

            photoFrameButton.Location = new Point(x, y);

            framePanel.Controls.Add(photoFrameButton);
            photoFrameButton.Click += new EventHandler(OnClickFrameButton);
        }

        private void OnClickFrameButton(object sender, EventArgs e) {
            if (sender is PhotoFrameButton && OnPhotoFrameSelected != null) {
                OnPhotoFrameSelected(((PhotoFrameButton)sender).PhotoFrame);
            }
        }

        private void setFrameThumbnails(Panel framePanel, string frameCategory, int pageIndex) {
            // A panel that already has controls is left alone, so each tab is populated at most
            // once.
            if (framePanel.Controls.Count > 0) {
                return;
            }

            FrameXMLSchema.frameDataTable table = photoFrameXMLDataSet.frame;

            for (int i = 0; i < table.Rows.Count; i++) {
                try {
                    // A button is built for every row but added only when the row's category and
                    // page index match. Any exception while reading a row skips that row silently.
                    FrameXMLSchema.frameRow row = table.Rows[i] as FrameXMLSchema.frameRow;
                    PhotoFrame photoFrame = new PhotoFrame(row);

                    PhotoFrameButton photoFrameButton = new PhotoFrameButton(photoFrame);

                    if (photoFrame.category == frameCategory && photoFrame.pageIndex == pageIndex) {
                        this.AddFrameThumbnail(framePanel, photoFrameButton);
                    }
                } catch {
                    // invalid frame
                }
            }
        }

        private void frameTabControl_SelectedIndexChanged(object sender, System.EventArgs e) {

            // set frame setting button visible or invisible.
            bool visibleFlag = (frameTabControl.SelectedIndex == 1 ||
                                frameTabControl.SelectedIndex == 2);
            // The frame and mask color buttons appear only on the second and third tabs and are
            // hidden on the first.
            this.maskColorButton.Visible = visibleFlag;
            this.frameColorButton.Visible = visibleFlag;

            if (frameTabControl.SelectedIndex == 1) {
                // The second and third tabs both show the "grey-scale" category, split by page
                // index 1 and 2.
                setFrameThumbnails(frame2panel, "grey-scale", 1);
            } else if (frameTabControl.SelectedIndex == 2) {
                setFrameThumbnails(frame3panel, "grey-scale", 2);
            } // end if
        } // end private void

        private void frameBaseColorButton_Click(object sender, EventArgs e) {
            ColorDialog dialog = new ColorDialog();
            dialog.FullOpen = true;

            // Cancelling the dialog leaves the color unchanged.
            if (dialog.ShowDialog(this) == DialogResult.OK) {
                Color newColor = dialog.Color;
                this.frameColorButton.BackColor = newColor;
                // The button color updates regardless, but the event fires and the setting is
                // saved only when a subscriber is attached.
                if (OnFrameColorChanged != null) {
                    this.OnFrameColorChanged(newColor);
                    SystemSettings.Instance().PhotoFrameColor4Print = newColor;
                }
            }
            // The color dialog is disposed whichever button closed it.
            dialog.Dispose();
        }

        /// <summary>
        /// Same flow as the frame color, applied to the mask color button, OnMaskColorChanged and
        /// PhotoMaskColor4Print.
        /// </summary>
        private void baseColorButton_Click(object sender, EventArgs e) {
            ColorDialog dialog = new ColorDialog();
            dialog.FullOpen = true;

            if (dialog.ShowDialog(this) == DialogResult.OK) {
                Color newColor = dialog.Color;
                this.maskColorButton.BackColor = newColor;
                if (OnMaskColorChanged != null) {
                    this.OnMaskColorChanged(newColor);
                    SystemSettings.Instance().PhotoMaskColor4Print = newColor;
                }
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Fires on every text change, including each keystroke, passing the value as BZNumEdit
        /// parses it at that moment.
        /// </summary>
        private void frameWidthNumEdit_TextChanged(object sender, EventArgs e) {
            if (OnFrameWidthChanged != null) {
                this.OnFrameWidthChanged(frameWidthNumEdit.IntegerValue);
            }
        }

        private void clearFrameButton_Click(object sender, EventArgs e) {
            // The dialog raises the event only; removing the frame is left to subscribers.
            if (OnClearPhotoFrame != null) {
                this.OnClearPhotoFrame();
            }
        }
    }
}
#pragma warning restore 1591
