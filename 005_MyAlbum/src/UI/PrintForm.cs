/*
 * Previews a photo on a panel and prints it through PhotoPrintDocument, which the print, preview
 * and page setup dialogs also take as their document. Frame width and stretch-to-fit changes go
 * into the document and are saved in SystemSettings. The frame dialog is created on first use and
 * kept; its events carry frame, colour and width changes to handlers that update the document and
 * repaint the panel. A width from that dialog reaches the document only through the edit box's
 * TextChanged handler.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using MyAlbum.Controls;
using MyAlbum.Document;


namespace MyAlbum.UI
{
	public class PrintForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created on the first click of the frame button and reused, so its choices persist while
		/// the form is open.
		/// </summary>
		private PhotoFrameDialog	_photoFrameDialog = null;
		private PhotoPrintDocument	_photoPrintDoc;
        private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.Panel photoPanel;
        private BZNumEdit frameWidthNumEdit;
        private System.Windows.Forms.Label frameWidthLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button printButton;
        private System.Windows.Forms.Button printPreviewButton;
        private System.Windows.Forms.Button pagerSetupButton;
        private System.Windows.Forms.Button photoFrameButton;
        private System.Windows.Forms.CheckBox strechToFitCheckBox;
        private System.ComponentModel.IContainer components;

		public PrintForm(Image photo, string photoTitle)
		{
			InitializeComponent();

			// The document is built before the saved settings are loaded, so it first takes the
			// designer default of the check box; setting Checked below raises CheckedChanged only
			// if the stored value differs, and that handler updates the document.
			// The document keeps its own copy: the main window disposes its picture when another
			// photo is selected.
			_photoPrintDoc = new PhotoPrintDocument(new Bitmap(photo), photoTitle, strechToFitCheckBox.Checked);

			// Overrides the designer's PositiveSmallInteger type. Setting Text raises TextChanged
			// when the stored thickness differs from the designer's "50", and that handler copies
			// it into the document and writes it back to the settings.
			frameWidthNumEdit.InputType = NumEditType.PositiveInteger;
			SystemSettings settings = SystemSettings.Instance();

			frameWidthNumEdit.Text = settings.PhotoFrameThickness4Print.ToString();
			strechToFitCheckBox.Checked = settings.StretchPhoto4Print;

			UpdateUI();
		}

		private void UpdateUI()
		{
			this.Text = UILocalization.GetConfigString("PrintForm.Text");
			frameWidthLabel.Text = UILocalization.GetConfigString("PrintForm.frameWidthLabel.Text");
			strechToFitCheckBox.Text = UILocalization.GetConfigString("PrintForm.strechToFitCheckBox.Text");
			toolTip.SetToolTip(photoFrameButton, UILocalization.GetConfigString("PrintForm.setFrameToolBarButton.toolTip"));
			toolTip.SetToolTip(pagerSetupButton, UILocalization.GetConfigString("PrintForm.setupPaperToolBarButton.toolTip"));
			toolTip.SetToolTip(printButton, UILocalization.GetConfigString("PrintForm.printToolBarButton.toolTip"));
			toolTip.SetToolTip(printPreviewButton, UILocalization.GetConfigString("PrintForm.printPreviewToolBarButton.toolTip"));
			toolTip.SetToolTip(frameWidthNumEdit, UILocalization.GetConfigString("PrintForm.frameWidthNumEdit.toolTip"));
			toolTip.SetToolTip(strechToFitCheckBox, UILocalization.GetConfigString("PrintForm.strechToFitCheckBox.toolTip"));
		}

		private void photoPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The preview is drawn into the panel's client area by the same document that prints.
			_photoPrintDoc.paintPhoto(e.Graphics, photoPanel.ClientRectangle);
		}
		 
		private void OnPhotoFrameSelected(PhotoFrame selectedPhotoFrame)
		{
			// Repaints only when a different frame is picked.
			if (_photoPrintDoc.PhotoFrame != selectedPhotoFrame)
			{
				_photoPrintDoc.PhotoFrame = selectedPhotoFrame;
				photoPanel.Invalidate();
			}
		}
		
		private void OnFrameColorChanged(Color  newColor)
		{
			_photoPrintDoc.FrameColor = newColor;
			// The colour is always stored, but the preview is repainted only for a frame of the
			// "grey-scale" category; with no frame or another category the new colour is not
			// redrawn.
			if (_photoPrintDoc.PhotoFrame != null && _photoPrintDoc.PhotoFrame.category == "grey-scale")
			{
				photoPanel.Invalidate();
			}
		}

		private void OnMaskColorChanged(Color  newColor)
		{
			_photoPrintDoc.MaskColor = newColor;
			if (_photoPrintDoc.PhotoFrame != null && _photoPrintDoc.PhotoFrame.category == "grey-scale")
			{
				photoPanel.Invalidate();
			}
		}

		private void OnFrameWidthChanged(int newFrameWidth)
		{
			// The width goes into the edit box, not the document; its TextChanged handler then
			// updates the document and the settings. The check skips a set that would change
			// nothing.
			if (frameWidthNumEdit.IntegerValue != newFrameWidth)
			{
				frameWidthNumEdit.IntegerValue = newFrameWidth;
			}
		}

		private void frameWidthNumEdit_TextChanged(object sender, System.EventArgs e)
		{
			// Stored and saved on every text change; the panel is repainted only when a frame is
			// set.
			_photoPrintDoc.FrameThickness = frameWidthNumEdit.IntegerValue;
			if (_photoPrintDoc.PhotoFrame != null)
			{
				photoPanel.Invalidate();
			}

			SystemSettings settings = SystemSettings.Instance();
			settings.PhotoFrameThickness4Print = frameWidthNumEdit.IntegerValue;
		}

		private void printButton_Click(object sender, System.EventArgs e)
		{
            PrintDialog printDlg = new PrintDialog();
			printDlg.Document = _photoPrintDoc;

			if (printDlg.ShowDialog(this) == DialogResult.OK)
			{
				// StandardPrintController prints without the status dialog that the default
				// controller shows.
				_photoPrintDoc.PrintController = new StandardPrintController();
				_photoPrintDoc.Print();
			}
		}

		private void pagerSetupButton_Click(object sender, System.EventArgs e)
		{
			PageSetupDialog pageSetup	= new PageSetupDialog();
			// In hundredths of an inch, so 10 is a tenth of an inch on each side.
			pageSetup.MinMargins		= new Margins(10, 10, 10, 10);
			Margins oldMargins			= _photoPrintDoc.DefaultPageSettings.Margins;

			// Windows' dialog reads the margins as tenths of a millimetre in a metric region, so
			// there they are converted from hundredths of an inch before it opens; Mono's dialog and
			// other regions take them as they are. A cancelled dialog puts the originals back.
			if (System.Globalization.RegionInfo.CurrentRegion.IsMetric && Type.GetType("Mono.Runtime") == null)
			{
				Margins marginsInTenths		= PrinterUnitConvert.Convert(_photoPrintDoc.DefaultPageSettings.Margins, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter);
				_photoPrintDoc.DefaultPageSettings.Margins  = marginsInTenths;
			}

			pageSetup.Document			= _photoPrintDoc;

			DialogResult result = pageSetup.ShowDialog(this);
			if (result != DialogResult.OK)
			{
				_photoPrintDoc.DefaultPageSettings.Margins = oldMargins;
			}
		}

		private void photoFrameButton_Click(object sender, System.EventArgs e)
		{
			// Handlers are hooked and default colours copied into the document only on first
			// creation; later clicks reopen the same dialog with its last state.
			if (_photoFrameDialog == null)
			{
				_photoFrameDialog = new PhotoFrameDialog();
				_photoFrameDialog.OnPhotoFrameSelected += new PhotoFrameDialog.PhotoFrameSelectedHnadler(OnPhotoFrameSelected);
				_photoFrameDialog.OnFrameColorChanged += new PhotoFrameDialog.FrameColorChangedHnadler(OnFrameColorChanged);
				_photoFrameDialog.OnMaskColorChanged += new PhotoFrameDialog.MaskColorChangedHnadler(OnMaskColorChanged);
				_photoFrameDialog.OnFrameWidthChanged += new PhotoFrameDialog.FrameWidthChangedHnadler(OnFrameWidthChanged);
				_photoFrameDialog.OnClearPhotoFrame += new PhotoFrameDialog.ClearPhotoFrameHnadler(OnClearPhotoFrame);
				// Seeds the dialog with the edit box's current width.
				_photoFrameDialog.FrameWidth = frameWidthNumEdit.IntegerValue;
				_photoPrintDoc.MaskColor = _photoFrameDialog.getDefaultMaskColor();
				_photoPrintDoc.FrameColor = _photoFrameDialog.getDefaultFrameColor();
			}

			_photoFrameDialog.ShowDialog(this);
		}

		private void printPreviewButton_Click(object sender, System.EventArgs e)
		{
			PrintPreviewDialog printPreview	= new PrintPreviewDialog();
			printPreview.Document			= _photoPrintDoc;
			printPreview.StartPosition		= FormStartPosition.CenterParent;
			printPreview.WindowState		= FormWindowState.Maximized;

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintForm));  
			// The preview window takes this form's icon from its resources.
			printPreview.Icon				= ((Icon)(resources.GetObject("$this.Icon")));

			// Mono's preview keeps its controller in the document; the print's own is put back.
			PrintController printController = _photoPrintDoc.PrintController;
			_photoPrintDoc.PrintController = new PreviewPrintController();
			printPreview.ShowDialog(this);
			_photoPrintDoc.PrintController = printController;
			printPreview.Dispose();
		}

		private void strechToFitCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Saved at once, so the next print form starts with this choice. The panel is
			// repainted only when NeedToStrech returns true for its client area.
			_photoPrintDoc.StrechToFit = strechToFitCheckBox.Checked;
			SystemSettings settings = SystemSettings.Instance();
			settings.StretchPhoto4Print = strechToFitCheckBox.Checked;
			
			if (_photoPrintDoc.NeedToStrech(photoPanel.ClientRectangle))
			{
				photoPanel.Invalidate();
			}
		}

		private void OnClearPhotoFrame()
		{
			if (_photoPrintDoc.PhotoFrame != null)
			{
				_photoPrintDoc.PhotoFrame = null;
				photoPanel.Invalidate();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}

				 // The document and the frame dialog are not in components, so they are disposed
				 // here.
				 _photoPrintDoc.Dispose();

				if (_photoFrameDialog != null)
				{
					_photoFrameDialog.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer defaults of width 50 and stretch checked; the constructor replaces both with
		/// the saved settings.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.photoPanel = new System.Windows.Forms.Panel();
            this.frameWidthNumEdit = new MyAlbum.Controls.BZNumEdit();
            this.frameWidthLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.printButton = new System.Windows.Forms.Button();
            this.printPreviewButton = new System.Windows.Forms.Button();
            this.pagerSetupButton = new System.Windows.Forms.Button();
            this.photoFrameButton = new System.Windows.Forms.Button();
            this.strechToFitCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.DropDownArrows = true;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(397, 42);
            this.toolBar.TabIndex = 0;
            // 
            // photoPanel
            // 
            this.photoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.photoPanel.BackColor = System.Drawing.Color.White;
            this.photoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.photoPanel.Location = new System.Drawing.Point(0, 35);
            this.photoPanel.Name = "photoPanel";
            this.photoPanel.Size = new System.Drawing.Size(397, 229);
            this.photoPanel.TabIndex = 2;
            this.photoPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.photoPanel_Paint);
            // 
            // frameWidthNumEdit
            // 
            this.frameWidthNumEdit.CurrencyValue = new decimal(new int[] {0, 0, 0, 65536});
            this.frameWidthNumEdit.DecimalValue = new decimal(new int[] {0, 0, 0, 65536});
            this.frameWidthNumEdit.InputType = MyAlbum.Controls.NumEditType.PositiveSmallInteger;
            this.frameWidthNumEdit.Location = new System.Drawing.Point(216, 9);
            this.frameWidthNumEdit.Name = "frameWidthNumEdit";
            this.frameWidthNumEdit.Size = new System.Drawing.Size(48, 20);
            this.frameWidthNumEdit.SmallIntegerValue = ((short)(50));
            this.frameWidthNumEdit.TabIndex = 3;
            this.frameWidthNumEdit.Text = "50";
            this.frameWidthNumEdit.TextChanged += new System.EventHandler(this.frameWidthNumEdit_TextChanged);
            // 
            // frameWidthLabel
            // 
            this.frameWidthLabel.Location = new System.Drawing.Point(120, 9);
            this.frameWidthLabel.Name = "frameWidthLabel";
            this.frameWidthLabel.Size = new System.Drawing.Size(88, 17);
            this.frameWidthLabel.TabIndex = 4;
            this.frameWidthLabel.Text = "Frame Width:";
            this.frameWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // printButton
            // 
            this.printButton.Image = ((System.Drawing.Image)(resources.GetObject("printButton.Image")));
            this.printButton.Location = new System.Drawing.Point(85, 7);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(23, 24);
            this.printButton.TabIndex = 5;
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // printPreviewButton
            // 
            this.printPreviewButton.Image = ImageResource.PrintPreview;
            this.printPreviewButton.Location = new System.Drawing.Point(58, 7);
            this.printPreviewButton.Name = "printPreviewButton";
            this.printPreviewButton.Size = new System.Drawing.Size(23, 24);
            this.printPreviewButton.TabIndex = 6;
            this.printPreviewButton.UseVisualStyleBackColor = true;
            this.printPreviewButton.Click += new System.EventHandler(this.printPreviewButton_Click);
            // 
            // pagerSetupButton
            // 
            this.pagerSetupButton.Image = ImageResource.PaperSetup;
            this.pagerSetupButton.Location = new System.Drawing.Point(31, 7);
            this.pagerSetupButton.Name = "pagerSetupButton";
            this.pagerSetupButton.Size = new System.Drawing.Size(23, 24);
            this.pagerSetupButton.TabIndex = 7;
            this.pagerSetupButton.UseVisualStyleBackColor = true;
            this.pagerSetupButton.Click += new System.EventHandler(this.pagerSetupButton_Click);
            // 
            // photoFrameButton
            // 
            this.photoFrameButton.Image = ImageResource.PhotoFrame;
            this.photoFrameButton.Location = new System.Drawing.Point(4, 7);
            this.photoFrameButton.Name = "photoFrameButton";
            this.photoFrameButton.Size = new System.Drawing.Size(23, 24);
            this.photoFrameButton.TabIndex = 8;
            this.photoFrameButton.UseVisualStyleBackColor = true;
            this.photoFrameButton.Click += new System.EventHandler(this.photoFrameButton_Click);
            // 
            // strechToFitCheckBox
            // 
            this.strechToFitCheckBox.AutoSize = true;
            this.strechToFitCheckBox.Checked = true;
            this.strechToFitCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.strechToFitCheckBox.Location = new System.Drawing.Point(284, 10);
            this.strechToFitCheckBox.Name = "strechToFitCheckBox";
            this.strechToFitCheckBox.Size = new System.Drawing.Size(78, 17);
            this.strechToFitCheckBox.TabIndex = 9;
            this.strechToFitCheckBox.Text = "strech to fit";
            this.strechToFitCheckBox.UseVisualStyleBackColor = true;
            this.strechToFitCheckBox.CheckedChanged += new System.EventHandler(this.strechToFitCheckBox_CheckedChanged);
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 266);
            this.Controls.Add(this.strechToFitCheckBox);
            this.Controls.Add(this.photoFrameButton);
            this.Controls.Add(this.pagerSetupButton);
            this.Controls.Add(this.printPreviewButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.frameWidthLabel);
            this.Controls.Add(this.frameWidthNumEdit);
            this.Controls.Add(this.photoPanel);
            this.Controls.Add(this.toolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrintForm";
            this.Text = "PrintForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
