/*
 * Asks for the program password in a modal dialog and marks the main document as logged in when it
 * matches. The OK handler compares the typed text with the stored password. Cancel and Esc close
 * the dialog with a Cancel result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyAlbum.Controls;
using MyAlbum.Document;


namespace MyAlbum.UI
{
	public class LoginDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label passwdLabel;
		private System.Windows.Forms.TextBox passwdTextBox;
		private MyAlbum.Controls.ButtonXP okButtonXP;
		private MyAlbum.Controls.ButtonXP cancelButtonXP;

		private System.ComponentModel.Container components = null;

		public LoginDialog()
		{
			InitializeComponent();
			// Localized texts are applied after InitializeComponent, which creates the controls
			// they go into.
			ReadConfigStrings();
		}

		private void ReadConfigStrings()
		{
			this.Text = UILocalization.GetConfigString("LoginDialog.Text");
			this.passwdLabel.Text = UILocalization.GetConfigString("LoginDialog.passwdLabel.Text");
			this.okButtonXP.Text = UILocalization.GetConfigString("okButton.Text");
			this.cancelButtonXP.Text = UILocalization.GetConfigString("cancelButton.Text");
		}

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

		private void InitializeComponent()
		{ 
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginDialog));
			this.passwdLabel = new System.Windows.Forms.Label();
			this.passwdTextBox = new System.Windows.Forms.TextBox();
			this.okButtonXP = new MyAlbum.Controls.ButtonXP();
			this.cancelButtonXP = new MyAlbum.Controls.ButtonXP();
			this.SuspendLayout();
			// 
			// passwdLabel
			// 
			this.passwdLabel.Location = new System.Drawing.Point(4, 12);
			this.passwdLabel.Name = "passwdLabel";
			this.passwdLabel.Size = new System.Drawing.Size(78, 25);
			this.passwdLabel.TabIndex = 0;
			this.passwdLabel.Text = "password";
			this.passwdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// passwdTextBox
			// 
			this.passwdTextBox.Location = new System.Drawing.Point(88, 17);
			this.passwdTextBox.Name = "passwdTextBox";
			this.passwdTextBox.PasswordChar = '*';
			this.passwdTextBox.Size = new System.Drawing.Size(136, 20);
			this.passwdTextBox.TabIndex = 1;
			// 
			// okButtonXP
			// 
			this.okButtonXP._Image =  null;
			this.okButtonXP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.okButtonXP.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.okButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.okButtonXP.Image = null;
			this.okButtonXP.Location = new System.Drawing.Point(48, 50);
			this.okButtonXP.Name = "okButtonXP";
			this.okButtonXP.Size = new System.Drawing.Size(72, 26);
			this.okButtonXP.TabIndex = 2;
			this.okButtonXP.Text = "OK";
			this.okButtonXP.Click += new System.EventHandler(this.okButtonXP_Click);
			// 
			// cancelButtonXP
			// 
			this.cancelButtonXP._Image =  null;
			this.cancelButtonXP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButtonXP.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.cancelButtonXP.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButtonXP.Image = null;
			this.cancelButtonXP.Location = new System.Drawing.Point(137, 50);
			this.cancelButtonXP.Name = "cancelButtonXP";
			this.cancelButtonXP.Size = new System.Drawing.Size(72, 26);
			this.cancelButtonXP.TabIndex = 3;
			this.cancelButtonXP.Text = "Cancel";
			// 
			// LoginDialog
			// 
			this.AcceptButton = this.okButtonXP;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButtonXP;
			this.ClientSize = new System.Drawing.Size(254, 88);
			this.Controls.Add(this.cancelButtonXP);
			this.Controls.Add(this.okButtonXP);
			this.Controls.Add(this.passwdTextBox);
			this.Controls.Add(this.passwdLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LoginDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Login";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void okButtonXP_Click(object sender, System.EventArgs e)
		{
			MyAlbumMain doc = MyAlbumMain.Instance();
			// With no stored password, any input, even empty, is accepted; setting OK then closes
			// the modal dialog.
			if (doc.Password == null || doc.Password == this.passwdTextBox.Text)
			{
				doc.Logined = true;
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(this, UILocalization.GetConfigString("LoginDialog.invalidpassword.Msg"), UILocalization.GetConfigString("LoginDialog.Text"));
				// None keeps the dialog open for another attempt, and the password box is cleared.
				DialogResult = DialogResult.None;
				passwdTextBox.Text = "";
			}
		}
	}
}
