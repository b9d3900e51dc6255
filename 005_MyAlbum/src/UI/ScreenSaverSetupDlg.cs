/*
 * The constructor loads both settings from the DBManager instance into the controls. OK writes
 * them back through WriteSetting. Both are stored as text: the delay as a whole number of seconds
 * and the title flag as "true" or "false".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyAlbum.DBAdapter;

namespace MyAlbum.UI
{
	/// <summary>
	/// Sets how the screen saver shows the photos of the albums marked for it: seconds per
	/// photo and whether titles are shown. The values are system settings of the database,
	/// where the screen saver reads them.
	/// </summary>
	public class ScreenSaverSetupDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// These ids are the keys of the rows in the system setting table.
		/// </summary>
		public const string DELAY_TIME = "screenSaverDelayTime";
		public const string SHOW_TITLE = "screenSaverShowTitle";

		private System.Windows.Forms.Label delayLabel;
		private System.Windows.Forms.NumericUpDown delayNumericUpDown;
		private System.Windows.Forms.CheckBox showTitleCheckBox;
		private MyAlbum.Controls.ButtonXP okButtonXP;
		private MyAlbum.Controls.ButtonXP cancelButtonXP;

		public ScreenSaverSetupDlg()
		{
			InitializeComponent();
			this.Text = UILocalization.GetConfigString("ScreenSaverSetupDlg.Text");
			this.okButtonXP.Text = UILocalization.GetConfigString("okButton.Text");
			this.cancelButtonXP.Text = UILocalization.GetConfigString("cancelButton.Text");
			this.delayLabel.Text = UILocalization.GetConfigString("ScreenSaverSetupDlg.delayLabel.Text");
			this.showTitleCheckBox.Text = UILocalization.GetConfigString("ScreenSaverSetupDlg.showTitleCheckBox.Text");

			DBManager dbManager = DBManager.Instance();
			BizSystemSetting delay = dbManager.GetSystemSetting(DELAY_TIME);
			int seconds;
			// A missing or unparsable delay keeps the default of 5 seconds. A parsed value is
			// clamped to 1..3600, so 0 becomes 1 and 7200 becomes 3600.
			if (delay != null && int.TryParse(delay.Value, out seconds))
				this.delayNumericUpDown.Value = Math.Max(this.delayNumericUpDown.Minimum, Math.Min(this.delayNumericUpDown.Maximum, seconds));
			BizSystemSetting showTitle = dbManager.GetSystemSetting(SHOW_TITLE);
			// The comparison ignores case, so "True" also checks the box; a missing setting leaves
			// it unchecked.
			this.showTitleCheckBox.Checked = showTitle != null && string.Compare(showTitle.Value, "true", true) == 0;
		}

		private void InitializeComponent()
		{
			this.delayLabel = new System.Windows.Forms.Label();
			this.delayNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.showTitleCheckBox = new System.Windows.Forms.CheckBox();
			this.okButtonXP = new MyAlbum.Controls.ButtonXP();
			this.cancelButtonXP = new MyAlbum.Controls.ButtonXP();
			this.SuspendLayout();
			this.delayLabel.SetBounds(4, 12, 150, 25);
			this.delayLabel.TextAlign = ContentAlignment.MiddleRight;
			this.delayLabel.Text = "Seconds per photo";
			this.delayNumericUpDown.Name = "delayNumericUpDown";
			this.delayNumericUpDown.SetBounds(160, 15, 70, 20);
			this.delayNumericUpDown.Minimum = 1;
			this.delayNumericUpDown.Maximum = 3600;
			this.delayNumericUpDown.Value = 5;
			this.showTitleCheckBox.Name = "showTitleCheckBox";
			this.showTitleCheckBox.SetBounds(20, 44, 220, 24);
			this.showTitleCheckBox.Text = "Show the photo titles";
			this.okButtonXP.Name = "okButtonXP";
			this.okButtonXP.SetBounds(60, 80, 72, 26);
			this.okButtonXP.Click += new System.EventHandler(this.okButtonXP_Click);
			this.cancelButtonXP.Name = "cancelButtonXP";
			this.cancelButtonXP.SetBounds(150, 80, 72, 26);
			this.cancelButtonXP.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.okButtonXP;
			this.CancelButton = this.cancelButtonXP;
			this.ClientSize = new System.Drawing.Size(254, 118);
			this.Controls.AddRange(new Control[] { this.delayLabel, this.delayNumericUpDown, this.showTitleCheckBox, this.okButtonXP, this.cancelButtonXP });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds the setting when the id has no row yet; otherwise it changes the Value of the
		/// existing setting.
		/// </summary>
		private static void WriteSetting(string id, string value)
		{
			DBManager dbManager = DBManager.Instance();
			BizSystemSetting setting = dbManager.GetSystemSetting(id);
			if (setting == null)
				dbManager.AddSystemSetting(id, value);
			else
				setting.Value = value;
		}

		private void okButtonXP_Click(object sender, System.EventArgs e)
		{
			// The NumericUpDown holds a decimal; the int cast turns it into plain digits such as
			// "5".
			WriteSetting(DELAY_TIME, ((int)this.delayNumericUpDown.Value).ToString());
			WriteSetting(SHOW_TITLE, this.showTitleCheckBox.Checked ? "true" : "false");
			this.DialogResult = DialogResult.OK;
		}
	}
}
