namespace MyAlbum.UI
{
	internal partial class AboutBox
	{
		/// <summary>
		/// 필수적인 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.PictureBox logoPictureBox;
		private System.Windows.Forms.Label labelProductName;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Label labelCompanyName;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Button okButton;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메소드입니다.
		/// 이 메소드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.labelProductName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.labelCompanyName = new System.Windows.Forms.Label();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.tableLayoutPanel.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.logoPictureBox ) ).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources( this.tableLayoutPanel, "tableLayoutPanel" );
			this.tableLayoutPanel.Controls.Add( this.logoPictureBox, 0, 0 );
			this.tableLayoutPanel.Controls.Add( this.labelProductName, 1, 0 );
			this.tableLayoutPanel.Controls.Add( this.labelVersion, 1, 1 );
			this.tableLayoutPanel.Controls.Add( this.labelCopyright, 1, 2 );
			this.tableLayoutPanel.Controls.Add( this.labelCompanyName, 1, 3 );
			this.tableLayoutPanel.Controls.Add( this.textBoxDescription, 1, 4 );
			this.tableLayoutPanel.Controls.Add( this.okButton, 1, 5 );
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// logoPictureBox
			// 
			resources.ApplyResources( this.logoPictureBox, "logoPictureBox" );
			this.logoPictureBox.Name = "logoPictureBox";
			this.tableLayoutPanel.SetRowSpan( this.logoPictureBox, 6 );
			this.logoPictureBox.TabStop = false;
			// 
			// labelProductName
			// 
			resources.ApplyResources( this.labelProductName, "labelProductName" );
			this.labelProductName.MaximumSize = new System.Drawing.Size( 0, 16 );
			this.labelProductName.Name = "labelProductName";
			// 
			// labelVersion
			// 
			resources.ApplyResources( this.labelVersion, "labelVersion" );
			this.labelVersion.MaximumSize = new System.Drawing.Size( 0, 16 );
			this.labelVersion.Name = "labelVersion";
			// 
			// labelCopyright
			// 
			resources.ApplyResources( this.labelCopyright, "labelCopyright" );
			this.labelCopyright.MaximumSize = new System.Drawing.Size( 0, 16 );
			this.labelCopyright.Name = "labelCopyright";
			// 
			// labelCompanyName
			// 
			resources.ApplyResources( this.labelCompanyName, "labelCompanyName" );
			this.labelCompanyName.MaximumSize = new System.Drawing.Size( 0, 16 );
			this.labelCompanyName.Name = "labelCompanyName";
			// 
			// textBoxDescription
			// 
			resources.ApplyResources( this.textBoxDescription, "textBoxDescription" );
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.ReadOnly = true;
			this.textBoxDescription.TabStop = false;
			// 
			// okButton
			// 
			resources.ApplyResources( this.okButton, "okButton" );
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler( this.okButton_Click );
			// 
			// AboutBox
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.tableLayoutPanel );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tableLayoutPanel.ResumeLayout( false );
			this.tableLayoutPanel.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.logoPictureBox ) ).EndInit();
			this.ResumeLayout( false );
		}
		#endregion
	}
}
