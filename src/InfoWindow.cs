using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace OpenHalt
{
	/// <summary>
	/// This class displays a window with certain info so the user knows the 
	/// name and version of the program and the terms it is distributed under.
	/// </summary>
	public class InfoWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button OKbutton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Constructor takes care of initializing the info window.
		/// </summary>
		public InfoWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal, not from the
			// finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.OKbutton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(288, 104);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "OpenHalt " + OpenHalt.MainWindow.APP_VER +
"\r\nThis program is copyright (c) 2005  Sample Author" +
"\r\n\r\nOpenHalt is a small program that functions as a timer to shut down your " +
"operating system. Simply set a time to halt or reboot the computer and " +
"click 'ok'!" +
"\r\n\r\nThis program is licenced under the GNU General Public License (GPL) which " +
"means that you can modify and/or redistribute the program under certain " +
"conditions. Please read details on this in the enclosed file \"gpl.txt\".";
			// 
			// OKbutton
			// 
			this.OKbutton.Location = new System.Drawing.Point(224, 112);
			this.OKbutton.Name = "OKbutton";
			this.OKbutton.Size = new System.Drawing.Size(56, 24);
			this.OKbutton.TabIndex = 4;
			this.OKbutton.Text = "&OK";
			this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
			// 
			// InfoWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(290, 144);
			this.ControlBox = false;
			this.Controls.Add(this.OKbutton);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "InfoWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "OpenHalt Info";
			this.ResumeLayout(false);

		}
		#endregion
		
		private void OKbutton_Click(object sender, System.EventArgs e)
		{
			// Only hides the window, so MainWindow can keep its single instance and show it again
			// by setting Visible; closing would dispose it.
			this.Visible = false;
		}
		
	}
}
