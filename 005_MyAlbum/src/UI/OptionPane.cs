/*
 * Modal prompt for a single line of text. ShowDialog fills the window caption, the label and the
 * text box, shows the form over the parent, and returns the edited text on OK or null otherwise.
 * The OK and Cancel buttons close the dialog by setting the form's DialogResult in their click
 * handlers, and their captions come from UILocalization.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MyAlbum;

namespace MyAlbum.UI
{
	public class OptionPane : System.Windows.Forms.Form
	{		
        private System.Windows.Forms.TextBox textBox;
        private MyAlbum.Controls.ButtonXP cancelButton;
        private MyAlbum.Controls.ButtonXP okButton;
        private System.Windows.Forms.Label TitleLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only DialogResult.OK yields the text, so cancelling and closing the window both return
        /// null. The text is read before the using block disposes the form.
        /// </summary>
        public static string ShowDialog(Form parent, string caption, string title, string text)
        {
            using (OptionPane dlg = new OptionPane())
            {
                dlg.Caption   = caption;
                dlg.Title     = title;
                dlg.InputText = text;
                if (dlg.ShowDialog(parent) == DialogResult.OK)
                {
                    return dlg.InputText;
                }
                else
                    return null;
            }
        }


		public OptionPane()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // These must run after InitializeComponent, which sets the designer captions "Ok" and
            // "Cancel" that these lines replace.
            okButton.Text     = UILocalization.GetConfigString( "okButton.Text");
            cancelButton.Text = UILocalization.GetConfigString("cancelButton.Text");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Child components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionPane));
            this.TitleLabel = new System.Windows.Forms.Label();
            this.textBox = new System.Windows.Forms.TextBox();
            this.cancelButton = new MyAlbum.Controls.ButtonXP();
            this.okButton = new MyAlbum.Controls.ButtonXP();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Location = new System.Drawing.Point(8, 9);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(232, 25);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Text";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(8, 35);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(232, 20);
            this.textBox.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton._Image = null;
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = null;
            this.cancelButton.Location = new System.Drawing.Point(138, 62);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(56, 26);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton._Image = null;
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.okButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.okButton.Image = null;
            this.okButton.Location = new System.Drawing.Point(60, 62);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(56, 26);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Ok";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // OptionPane
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(250, 96);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.TitleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OptionPane";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OptionPane";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// okButton has DialogResult.None in the designer, so this handler is what makes the dialog
        /// return OK. Setting DialogResult closes a modal form, and the Enter key reaches this
        /// handler through AcceptButton.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The Escape key also ends up here through CancelButton.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region Public properties
        /// <summary>
        /// Caption maps to the window's title bar text.
        /// </summary>
        public string Caption
        {
            set
            {
                Text = value;           
            }
            get
            {
                return Text;
            }
        }

        /// <summary>
        /// Title maps to the label shown above the text box.
        /// </summary>
        public string Title
        {
            set
            {
                TitleLabel.Text = value;           
            }
            get
            {
                return TitleLabel.Text;
            }
        }

        public string InputText
        {
            set
            {
                textBox.Text = value;
                // Selecting all of the preset text lets the user replace it by simply typing.
                textBox.SelectAll();
            }
            get
            {
                return textBox.Text;
            }
        }
        #endregion
    }
}
