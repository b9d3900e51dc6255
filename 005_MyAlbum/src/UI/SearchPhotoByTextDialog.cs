/*
 * Asks for search text, requiring it to be non-empty after trimming before OK is accepted, and
 * shows the error through an ErrorProvider. The last accepted text is kept in a static field so
 * the next dialog opens pre-filled with it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using MyAlbum.Controls;

namespace MyAlbum.UI
{
	/// <summary>
	/// 문자로 사진을 찾기 위한 다이얼로그
	/// </summary>
	public class SearchPhotoByTextDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by every instance; set by the SearchText setter and by a valid OK.
		/// </summary>
		private static string s_lastSearchText;

		/// <summary> 
		/// 필수적인 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label searchTextLabel;
		private System.Windows.Forms.TextBox searchTextBox;
		private MyAlbum.Controls.ButtonXP okButtonXP;
		private MyAlbum.Controls.ButtonXP cancelButtonXP;
		private System.Windows.Forms.ErrorProvider errorProvider;		

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchPhotoByTextDialog));
			this.searchTextLabel = new System.Windows.Forms.Label();
			this.searchTextBox = new System.Windows.Forms.TextBox();
			this.okButtonXP = new MyAlbum.Controls.ButtonXP();
			this.cancelButtonXP = new MyAlbum.Controls.ButtonXP();
			this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
			( (System.ComponentModel.ISupportInitialize)( this.errorProvider ) ).BeginInit();
			this.SuspendLayout();
			// 
			// searchTextLabel
			// 
			resources.ApplyResources( this.searchTextLabel, "searchTextLabel" );
			this.searchTextLabel.Name = "searchTextLabel";
			// 
			// searchTextBox
			// 
			this.errorProvider.SetError( this.searchTextBox, resources.GetString( "searchTextBox.Error" ) );
			resources.ApplyResources( this.searchTextBox, "searchTextBox" );
			this.searchTextBox.Name = "searchTextBox";
			this.searchTextBox.Validating += new System.ComponentModel.CancelEventHandler( this.searchTextBox_Validating );
			// 
			// okButtonXP
			//
			this.okButtonXP._Image = null;
			resources.ApplyResources( this.okButtonXP, "okButtonXP" );
			this.okButtonXP.Image = null;
			this.okButtonXP.Click += new System.EventHandler( this.okButtonXP_Click );
			// 
			// cancelButtonXP
			//
			this.cancelButtonXP._Image = null;
			resources.ApplyResources( this.cancelButtonXP, "cancelButtonXP" );
			this.cancelButtonXP.Image = null;
			this.cancelButtonXP.CausesValidation = false;
			this.cancelButtonXP.Click += new System.EventHandler( this.cancelButtonXP_Click );
			// errorProvider
			//
			this.errorProvider.ContainerControl = this;
			// 
			// SearchPhotoByTextDialog
			//             
			this.AcceptButton = this.okButtonXP;
			resources.ApplyResources( this, "$this" );
			this.CancelButton = this.cancelButtonXP;
			this.Controls.Add( this.cancelButtonXP );
			this.Controls.Add( this.okButtonXP );
			this.Controls.Add( this.searchTextBox );
			this.Controls.Add( this.searchTextLabel );
			( (System.ComponentModel.ISupportInitialize)( this.errorProvider ) ).EndInit();
			this.ResumeLayout( false ); 
			this.PerformLayout();
		}
		#endregion

		public SearchPhotoByTextDialog()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			// Pre-fills the last search, then clears the error the designer attached to the text
			// box.
			this.SearchText = s_lastSearchText;
			this.errorProvider.SetError( this.searchTextBox, "");
		}

		public string SearchText {
			set{
				// Stores the value as given; only the getter trims.
				s_lastSearchText = value;
				this.searchTextBox.Text = value;
			}
			get{
				return this.searchTextBox.Text?.Trim();
			}
		}

		private bool IsValid()
		{
			// Whitespace-only text trims to empty and fails.
			return SearchText != null && SearchText.Length > 0;
		}
		private void searchTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorText = "";
			if(!this.IsValid()) {
				ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchPhotoByTextDialog));
				errorText = resources.GetString( "searchTextBox.Error" );
				// Cancelling keeps focus in the text box until the text is valid.
				e.Cancel = true;
			}
			this.errorProvider.SetError( this.searchTextBox, errorText);			
		}

		private void okButtonXP_Click(object sender, System.EventArgs e)
		{
			if( this.IsValid() ){
				// Stores the raw, untrimmed text.
				s_lastSearchText = this.searchTextBox.Text;
				this.DialogResult = DialogResult.OK;
			}else{
				// None keeps the dialog open on invalid text.
				this.DialogResult = DialogResult.None;
			}		
		}

		private void cancelButtonXP_Click(object sender, System.EventArgs e)
		{
			// The cancel button has CausesValidation off, so an empty box does not block it.
			this.DialogResult = DialogResult.Cancel;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Closing the window validates the text box first; an empty text must not keep a
			// cancelled dialog open.
			if (this.DialogResult != DialogResult.OK)
				e.Cancel = false;
			base.OnFormClosing(e);
		}
	}
}
