/*
 * Shows a fixed-size yes/no dialog explaining that a private key file must be created to store
 * router passwords, and returns the user's answer as the dialog result. The constructor builds the
 * controls first, then sets the message and the button results.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommandLine_Interface
{
	public class KeyGeneration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label ExplinationLbl;
		private System.Windows.Forms.Button YesBtn;
		private System.Windows.Forms.Button NoBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public KeyGeneration()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because the label and buttons it changes are
			// created there.
			ExplinationMessage();
		}

		public void ExplinationMessage()
		{
			ExplinationLbl.Text = "In order for this tool to store your router passwords, a private key must be generated and stored on this computer.  If you ever need to move this application to another computer, you will be required to move the configuration and the private key.  Failure to move this private key will cause you to re-enter all router passwords on the new machine.\r\n\r\nWould you like to generate this key now?" ;
			YesBtn.DialogResult = DialogResult.Yes;
			// Replaces the Cancel result set in InitializeComponent, so pressing Escape, which
			// clicks the CancelButton, also yields No.
			NoBtn.DialogResult = DialogResult.No;
			Application.DoEvents();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ExplinationLbl = new System.Windows.Forms.Label();
			this.YesBtn = new System.Windows.Forms.Button();
			this.NoBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ExplinationLbl
			// 
			this.ExplinationLbl.Location = new System.Drawing.Point(8, 8);
			this.ExplinationLbl.Name = "ExplinationLbl";
			this.ExplinationLbl.Size = new System.Drawing.Size(304, 120);
			this.ExplinationLbl.TabIndex = 0;
			// 
			// YesBtn
			// 
			this.YesBtn.Location = new System.Drawing.Point(144, 136);
			this.YesBtn.Name = "YesBtn";
			this.YesBtn.TabIndex = 1;
			this.YesBtn.Text = "Yes";
			// 
			// NoBtn
			// 
			this.NoBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.NoBtn.Location = new System.Drawing.Point(232, 136);
			this.NoBtn.Name = "NoBtn";
			this.NoBtn.TabIndex = 2;
			this.NoBtn.Text = "No";
			// 
			// KeyGeneration
			// 
			this.AcceptButton = this.YesBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.NoBtn;
			this.ClientSize = new System.Drawing.Size(312, 166);
			this.Controls.Add(this.NoBtn);
			this.Controls.Add(this.YesBtn);
			this.Controls.Add(this.ExplinationLbl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "KeyGeneration";
			this.ShowInTaskbar = false;
			this.Text = "KeyGeneration";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
