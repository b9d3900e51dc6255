/*
 * Two static fields remember the last accepted range for later dialogs in the same process. Before
 * any search, the range runs from one month ago to today.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyAlbum.UI
{
	/// <summary>
	/// Asks for a range of days to search photos by the date taken: FromDate is the start of
	/// the first day and ToDate the end of the last. The last range is offered again.
	/// </summary>
	public class SearchPhotoByDateDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static initializers run once, so "today" is the day the class is first used, not the day
		/// each dialog opens.
		/// </summary>
		private static DateTime s_lastFromDate = DateTime.Today.AddMonths(-1);
		private static DateTime s_lastToDate = DateTime.Today;

		private System.Windows.Forms.Label fromLabel;
		private System.Windows.Forms.Label toLabel;
		private System.Windows.Forms.DateTimePicker fromDateTimePicker;
		private System.Windows.Forms.DateTimePicker toDateTimePicker;
		private MyAlbum.Controls.ButtonXP okButtonXP;
		private MyAlbum.Controls.ButtonXP cancelButtonXP;

		public SearchPhotoByDateDialog()
		{
			InitializeComponent();
			this.Text = UILocalization.GetConfigString("AlbumForm.searchByDateButtonXP.toolTip");
			this.okButtonXP.Text = UILocalization.GetConfigString("okButton.Text");
			this.cancelButtonXP.Text = UILocalization.GetConfigString("cancelButton.Text");
			this.fromLabel.Text = UILocalization.GetConfigString("SearchPhotoByDateDialog.fromLabel.Text");
			this.toLabel.Text = UILocalization.GetConfigString("SearchPhotoByDateDialog.toLabel.Text");
			this.fromDateTimePicker.Value = s_lastFromDate;
			this.toDateTimePicker.Value = s_lastToDate;
		}

		public DateTime FromDate
		{
			get { return this.fromDateTimePicker.Value.Date; }
		}

		public DateTime ToDate
		{
			// The day after the chosen one, less one tick, is the last instant of the chosen day.
			// For a chosen day D, this gives D at 23:59:59.9999999, whatever time the picker
			// holds.
			get { return this.toDateTimePicker.Value.Date.AddDays(1).AddTicks(-1); }
		}

		private void InitializeComponent()
		{
			this.fromLabel = new System.Windows.Forms.Label();
			this.toLabel = new System.Windows.Forms.Label();
			this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.okButtonXP = new MyAlbum.Controls.ButtonXP();
			this.cancelButtonXP = new MyAlbum.Controls.ButtonXP();
			this.SuspendLayout();
			this.fromLabel.SetBounds(4, 12, 60, 25);
			this.fromLabel.TextAlign = ContentAlignment.MiddleRight;
			this.fromLabel.Text = "From";
			this.toLabel.SetBounds(4, 42, 60, 25);
			this.toLabel.TextAlign = ContentAlignment.MiddleRight;
			this.toLabel.Text = "To";
			this.fromDateTimePicker.Name = "fromDateTimePicker";
			this.fromDateTimePicker.Format = DateTimePickerFormat.Short;
			this.fromDateTimePicker.SetBounds(70, 15, 160, 20);
			this.toDateTimePicker.Name = "toDateTimePicker";
			this.toDateTimePicker.Format = DateTimePickerFormat.Short;
			this.toDateTimePicker.SetBounds(70, 45, 160, 20);
			this.okButtonXP.Name = "okButtonXP";
			this.okButtonXP.SetBounds(60, 80, 72, 26);
			this.okButtonXP.Click += new System.EventHandler(this.okButtonXP_Click);
			this.cancelButtonXP.Name = "cancelButtonXP";
			this.cancelButtonXP.SetBounds(150, 80, 72, 26);
			this.cancelButtonXP.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.okButtonXP;
			this.CancelButton = this.cancelButtonXP;
			this.ClientSize = new System.Drawing.Size(254, 118);
			this.Controls.AddRange(new Control[] { this.fromLabel, this.fromDateTimePicker, this.toLabel, this.toDateTimePicker, this.okButtonXP, this.cancelButtonXP });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		private void okButtonXP_Click(object sender, System.EventArgs e)
		{
			// Both sides are day-bounded, so choosing the same day for both passes; only a later
			// first day is refused and keeps the dialog open.
			if (this.FromDate > this.ToDate)
			{
				MessageBox.Show(this, "The first day is after the last day.", this.Text);
				this.DialogResult = DialogResult.None;
				return;
			}
			s_lastFromDate = this.FromDate;
			// The plain chosen day is stored, not ToDate, in the same form as the start day.
			s_lastToDate = this.toDateTimePicker.Value.Date;
			this.DialogResult = DialogResult.OK;
		}
	}
}
