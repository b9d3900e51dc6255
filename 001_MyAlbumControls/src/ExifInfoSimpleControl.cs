/*
 * A user control that lists an image's EXIF data as name/value rows in a two-column details list
 * view and sizes the columns to fit. CreateExifInfo clears the list, reads items for the file
 * through ExifReader, and adds them in order. ClearExifInfo only empties the list. Both then call
 * AutoResize, which fits each column and stretches the value column across any leftover width.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using MetaDataExtractor;

namespace MyAlbum.Controls
{
	/// <summary>
	/// Summary description for ExifInfoSimpleControl.
	/// </summary>
	public class ExifInfoSimpleControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView exifListView;
		private System.Windows.Forms.ColumnHeader exifNameColumnHeader;
		private System.Windows.Forms.ColumnHeader exifValueColumnHeader;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public ExifInfoSimpleControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Replaces the designer's default "Name" and "Value" captions.
		/// </summary>
		public void SetColumHeaderText(string nameText, string valueText)
		{
			this.exifNameColumnHeader.Text = nameText;
			this.exifValueColumnHeader.Text = valueText;
		}
		public void ClearExifInfo()
		{
			exifListView.Items.Clear();
			AutoResize();
		}
		public void CreateExifInfo(string imageFilePath)
		{
			this.exifListView.Items.Clear();
			// The reader is kept in currentExifReader and replaced on every call.
			currentExifReader = new ExifReader(imageFilePath);
			List<SimpleExifItem> ary = currentExifReader.GetSimpleExifItems();
			int i = 0;
			foreach (SimpleExifItem sei in ary)
			{
				// Post-increment passes 0, 1, 2… so each item receives its own position in the
				// list.
				sei.SetItemDataAndBackColor(i++);
				exifListView.Items.Add(sei);
			}
			AutoResize();
		}
		private ExifReader currentExifReader;
		
		protected void AutoResize()
		{
			// With rows present, columns fit their contents; with an empty list they fit the
			// header text instead.
			if (this.exifListView.Items.Count > 0)
			{
				this.exifNameColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
				this.exifValueColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
			}
			else
			{
				this.exifNameColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
				this.exifValueColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
			}
			// Example: client width 359 and name column 80 give 279, so a value column of 200
			// grows to 279, while one of 300 stays at 300.
			int valueWidth = exifListView.ClientSize.Width - this.exifNameColumnHeader.Width;
			if (valueWidth > this.exifValueColumnHeader.Width)
			{
				this.exifValueColumnHeader.Width = valueWidth;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.exifListView = new System.Windows.Forms.ListView();
			this.exifNameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.exifValueColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// exifListView
			// 
			this.exifListView.BackColor = System.Drawing.SystemColors.Window;
			this.exifListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.exifNameColumnHeader,
			this.exifValueColumnHeader});
			this.exifListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.exifListView.ForeColor = System.Drawing.SystemColors.WindowText;
			this.exifListView.FullRowSelect = true;
			this.exifListView.GridLines = true;
			this.exifListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.exifListView.LabelWrap = false;
			this.exifListView.Location = new System.Drawing.Point(0, 0);
			this.exifListView.MultiSelect = false;
			this.exifListView.Name = "exifListView";
			this.exifListView.Size = new System.Drawing.Size(359, 186);
			this.exifListView.TabIndex = 0;
			this.exifListView.UseCompatibleStateImageBehavior = false;
			this.exifListView.View = System.Windows.Forms.View.Details;
			// 
			// exifNameColumnHeader
			// 
			this.exifNameColumnHeader.Text = "Name";
			this.exifNameColumnHeader.Width = 50;
			// 
			// exifValueColumnHeader
			// 
			this.exifValueColumnHeader.Text = "Value";
			this.exifValueColumnHeader.Width = 123;
			// 
			// ExifInfoSimpleControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.exifListView);
			this.Name = "ExifInfoSimpleControl";
			this.Size = new System.Drawing.Size(359, 186);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
