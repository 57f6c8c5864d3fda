using System;
using System.Reflection;
using System.Windows.Forms;

namespace ElleTra
{
	/// <summary>
	/// О программе: the assembly's title, version and copyright beside the logo.
	/// </summary>
	public class AboutBox : Form
	{
		public AboutBox()
		{
			InitializeComponent();

			Assembly assembly = Assembly.GetExecutingAssembly();
			AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
			AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));

			Text = "О программе " + title.Title;
			lText.Text = string.Format("{0}\nВерсия {1}\n{2}", title.Title, assembly.GetName().Version, copyright.Copyright);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.PictureBox pbLogo = new System.Windows.Forms.PictureBox();
			System.Windows.Forms.Button btnOk = new System.Windows.Forms.Button();
			this.lText = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(pbLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// pbLogo
			// 
			pbLogo.Image = Properties.Resources.Logo;
			pbLogo.Location = new System.Drawing.Point(12, 12);
			pbLogo.Name = "pbLogo";
			pbLogo.Size = new System.Drawing.Size(64, 64);
			pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// lText
			// 
			this.lText.Location = new System.Drawing.Point(88, 12);
			this.lText.Name = "lText";
			this.lText.Size = new System.Drawing.Size(280, 64);
			// 
			// btnOk
			// 
			btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOk.Location = new System.Drawing.Point(293, 88);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 0;
			btnOk.Text = "OK";
			// 
			// AboutBox
			// 
			this.AcceptButton = btnOk;
			this.CancelButton = btnOk;
			this.ClientSize = new System.Drawing.Size(380, 123);
			this.Controls.Add(pbLogo);
			this.Controls.Add(this.lText);
			this.Controls.Add(btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(pbLogo)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lText;
	}
}
