/*
 * Password exposes the first box's text, and it is read after the dialog returns OK. The OK button
 * has no preset DialogResult, so okButtonXP_Click alone decides whether the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyAlbum.UI
{
	/// <summary>
	/// Asks for a new password, typed twice. An empty password or two different entries are
	/// refused and the dialog stays open.
	/// </summary>
	public class PasswordDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label passwdLabel;
		private System.Windows.Forms.Label confirmLabel;
		private System.Windows.Forms.TextBox passwdTextBox;
		private System.Windows.Forms.TextBox confirmTextBox;
		private MyAlbum.Controls.ButtonXP okButtonXP;
		private MyAlbum.Controls.ButtonXP cancelButtonXP;

		public PasswordDialog()
		{
			InitializeComponent();
			this.Text = UILocalization.GetConfigString("SystemSetting.changePasswdButtonXP.Text");
			this.passwdLabel.Text = UILocalization.GetConfigString("LoginDialog.passwdLabel.Text");
			this.okButtonXP.Text = UILocalization.GetConfigString("okButton.Text");
			this.cancelButtonXP.Text = UILocalization.GetConfigString("cancelButton.Text");
			this.confirmLabel.Text = UILocalization.GetConfigString("PasswordDialog.confirmLabel.Text");
		}

		public string Password
		{
			get { return this.passwdTextBox.Text; }
		}

		private void InitializeComponent()
		{
			this.passwdLabel = new System.Windows.Forms.Label();
			this.confirmLabel = new System.Windows.Forms.Label();
			this.passwdTextBox = new System.Windows.Forms.TextBox();
			this.confirmTextBox = new System.Windows.Forms.TextBox();
			this.okButtonXP = new MyAlbum.Controls.ButtonXP();
			this.cancelButtonXP = new MyAlbum.Controls.ButtonXP();
			this.SuspendLayout();
			this.passwdLabel.SetBounds(4, 12, 90, 25);
			this.passwdLabel.TextAlign = ContentAlignment.MiddleRight;
			this.confirmLabel.SetBounds(4, 42, 90, 25);
			this.confirmLabel.TextAlign = ContentAlignment.MiddleRight;
			this.confirmLabel.Text = "Confirm";
			this.passwdTextBox.Name = "passwdTextBox";
			this.passwdTextBox.SetBounds(100, 15, 136, 20);
			this.passwdTextBox.PasswordChar = '*';
			this.passwdTextBox.TabIndex = 0;
			this.confirmTextBox.Name = "confirmTextBox";
			this.confirmTextBox.SetBounds(100, 45, 136, 20);
			this.confirmTextBox.PasswordChar = '*';
			this.confirmTextBox.TabIndex = 1;
			this.okButtonXP.Name = "okButtonXP";
			this.okButtonXP.SetBounds(60, 80, 72, 26);
			this.okButtonXP.TabIndex = 2;
			this.okButtonXP.Click += new System.EventHandler(this.okButtonXP_Click);
			this.cancelButtonXP.Name = "cancelButtonXP";
			this.cancelButtonXP.SetBounds(150, 80, 72, 26);
			this.cancelButtonXP.TabIndex = 3;
			this.cancelButtonXP.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.okButtonXP;
			this.CancelButton = this.cancelButtonXP;
			this.ClientSize = new System.Drawing.Size(254, 118);
			this.Controls.AddRange(new Control[] { this.passwdLabel, this.passwdTextBox, this.confirmLabel, this.confirmTextBox, this.okButtonXP, this.cancelButtonXP });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		private void okButtonXP_Click(object sender, System.EventArgs e)
		{
			string message = null;
			// Emptiness is checked before comparing, so two empty boxes are refused too.
			if (this.passwdTextBox.Text.Length == 0)
				message = "Enter a password.";
			else if (this.passwdTextBox.Text != this.confirmTextBox.Text)
				message = "The two passwords differ.";
			if (message != null)
			{
				MessageBox.Show(this, message, this.Text);
				// Only the confirmation box is cleared, so the user retypes just that entry.
				// Setting None keeps the form open after the click.
				this.confirmTextBox.Text = "";
				this.DialogResult = DialogResult.None;
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
