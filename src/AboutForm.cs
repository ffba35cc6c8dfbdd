using System;
using System.Reflection;
using System.Windows.Forms;

namespace Brimelio.LogViewer
{

	public partial class AboutForm : Form
	{
		/// <summary>
		/// Shows the product, version, copyright and description that the assembly's attributes
		/// hold.
		/// </summary>
		public AboutForm()
		{
			InitializeComponent();
			Assembly assembly = Assembly.GetExecutingAssembly();
			this.productLabel.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
			this.versionLabel.Text = "Version " + assembly.GetName().Version;
			this.copyrightLabel.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;
			this.descriptionLabel.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))).Description;
			this.Text = "About " + this.productLabel.Text;
		}
	}
}
