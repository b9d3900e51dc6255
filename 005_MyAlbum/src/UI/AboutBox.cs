using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MyAlbum.UI
{
	/// <summary>
	/// 프로그램을 소개하는 정보를 보여주는 대화상자
	/// </summary>
	internal partial class AboutBox : System.Windows.Forms.Form
	{
		public AboutBox()
		{
			InitializeComponent();
            // Caption, product name and description come from localized strings, not assembly
            // attributes.
            this.Text = UILocalization.GetConfigString("AlbumForm.Menu.Help.Version.Text");
			this.labelProductName.Text = UILocalization.GetConfigString("AlbumForm.Text");
			this.labelVersion.Text = String.Format("Version {0}", 
                this.AssemblyVersion);
			this.labelCopyright.Text = this.AssemblyCopyright;
			this.labelCompanyName.Text = this.AssemblyCompany;
			this.textBoxDescription.Text = 
				UILocalization.GetConfigString("AboutBox.Description");
		}

		#region 어셈블리 특성 액세서

		public string AssemblyTitle
		{
			get{
				// Title 특성을 가져옵니다.
                object[] attributes = Assembly
                    .GetExecutingAssembly().GetCustomAttributes(
                        typeof(AssemblyTitleAttribute), false);
				// Falls back to the assembly file name without extension when there is no title
				// attribute or its title is empty.
				if (attributes.Length > 0)
				{
					AssemblyTitleAttribute titleAttribute = 	
						(AssemblyTitleAttribute)attributes[0];
					if (titleAttribute.Title != "")
					{
						return titleAttribute.Title;
					}
				}

				return Path.GetFileNameWithoutExtension(
					Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public string AssemblyVersion{
			get{
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public string AssemblyDescription{
			get{
				// Reads the localized description rather than an assembly description attribute.
				return UILocalization.GetConfigString("AboutBox.Description");
			}
		}

		public string AssemblyProduct{
			get{
				object[] attributes = Assembly.GetExecutingAssembly()
											.GetCustomAttributes(
												typeof(
												AssemblyProductAttribute), false);
				if(attributes.Length == 0) 
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}
		
		public string AssemblyCopyright {
			get{
				object[] attributes = Assembly.GetExecutingAssembly().
					GetCustomAttributes(typeof(AssemblyCopyrightAttribute),
										false);
				if(attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}

		public string AssemblyCompany {
			get{
				object[] attributes = Assembly.GetExecutingAssembly().
					GetCustomAttributes(typeof(AssemblyCompanyAttribute),
					false);
				if(attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}
		#endregion

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The designer also gives this button DialogResult Cancel, so the dialog ends as
			// cancelled.
			this.Close();
		}		
	}
}
