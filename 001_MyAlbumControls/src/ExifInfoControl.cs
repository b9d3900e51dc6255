/*
 * Shows an image's EXIF entries in a details-mode list view with Index, Name and Value columns
 * that fill the control. SetExifInfo clears the list, builds a reader for the given path, adds its
 * items in order and then forces a column resize. The reader stays available through
 * CurrentExifReader until the next load. The public AutoResize redoes the column layout only when
 * the column widths no longer match the list's client width.
 */
namespace MyAlbum.Controls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;


	public class ExifInfoControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView exifListView;
		private System.Windows.Forms.ColumnHeader exifNameColumnHeader;
		private System.Windows.Forms.ColumnHeader exifValueColumnHeader;
		private System.Windows.Forms.ColumnHeader exifIndexColumnHeader;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.exifListView = new System.Windows.Forms.ListView();
			this.exifIndexColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.exifNameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.exifValueColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// exifListView
			// 
			this.exifListView.BackColor = System.Drawing.SystemColors.Window;
			this.exifListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.exifIndexColumnHeader,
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
			// exifIndexColumnHeader
			// 
			this.exifIndexColumnHeader.Text = "Index";
			this.exifIndexColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.exifIndexColumnHeader.Width = 50;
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
			// ExifInfoControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.exifListView);
			this.Name = "ExifInfoControl";
			this.Size = new System.Drawing.Size(359, 186);
			this.ResumeLayout(false);

		}
		#endregion

		public ExifInfoControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void SetColumHeaderText(string indexText, string nameText, string valueText)
		{
			this.exifIndexColumnHeader.Text = indexText;
			this.exifNameColumnHeader.Text = nameText;
			this.exifValueColumnHeader.Text = valueText;
		}

		/// <summary>
		/// Null until the first SetExifInfo call, then replaced by each later call.
		/// </summary>
		private MetaDataExtractor.ExifReader currentExifReader = null;

        public MetaDataExtractor.ExifReader CurrentExifReader
        {
            get { return currentExifReader; }
        }

		public void SetExifInfo(string imageFilePath)
		{
			this.exifListView.Items.Clear();

			// If the reader's constructor throws, the list stays empty and the previous reader is
			// kept.
			this.currentExifReader = new MetaDataExtractor.ExifReader(imageFilePath);

			System.Collections.Generic.List<MetaDataExtractor.ExifItem> exifItems = this.currentExifReader.GetExifItems();
			int itemCount = 0;

			foreach (MetaDataExtractor.ExifItem exifItem in exifItems)
			{
				// Each item gets its zero-based position, so items get 0, 1, 2 and so on in list
				// order.
				exifItem.SetItemDataAndBackColor(itemCount++);
				this.exifListView.Items.Add(exifItem);
			}

			// Forced, because new content can change the width the Name column needs even when the
			// total already matches.
			this.AutoResize(true);
		}

		public void AutoResize()
		{
			AutoResize(false);
		}

        /// <param name="resizeAlways"></param>
		protected void AutoResize(bool resizeAlways)
		{
			// Right after InitializeComponent this is 123 + 50 + 50 = 223.
			int listViewWidth = this.exifValueColumnHeader.Width + this.exifIndexColumnHeader.Width + this.exifNameColumnHeader.Width;

            if (!resizeAlways)
            {
                // Columns that exactly fill the client area are left as they are.
                if (this.exifListView.ClientSize.Width == listViewWidth)
                {
                    return;
                }
            }

			// Resize index column
			this.exifIndexColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

			// Resize Name column
			if (this.exifListView.Items.Count > 0)
			{
				this.exifNameColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
			}
			else
			{
				this.exifNameColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
			}

			// Resize value column
			int extraWidthNeeded = this.exifListView.ClientSize.Width - this.exifIndexColumnHeader.Width - this.exifNameColumnHeader.Width;

			// The Value column only grows here and is never narrowed, so a narrower client area
			// can leave a horizontal scroll bar.
			if (extraWidthNeeded > this.exifValueColumnHeader.Width)
			{
				this.exifValueColumnHeader.Width = extraWidthNeeded;
			}
		}
	}
}
