/*
 * A dialog that asks how old saved router configs must be before they are deleted, as a number in
 * a text box and a unit chosen with radio buttons. The caller can preset it through Time and
 * setTimeInterval, then read Time and getMultiplier once the dialog returns. OK closes only when
 * the text parses as an integer. Cancel returns DialogResult.Cancel through the button setup in
 * InitializeComponent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommandLine_Interface
{
	public class CustomDeleteOldOption : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label OlderThanLbl;
		private System.Windows.Forms.RadioButton daysRad;
		private System.Windows.Forms.RadioButton monthsrad;
		private System.Windows.Forms.RadioButton WeeksRad;
		private System.Windows.Forms.RadioButton YearsRad;
		private System.Windows.Forms.GroupBox TimeSelectorGrp;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.TextBox TimeBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CustomDeleteOldOption()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The parsed value is discarded, because the conversion only validates: "12" closes with
		/// OK, while "12a" or "" shows a warning and leaves the dialog open.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				Convert.ToInt32(TimeBox.Text);
				this.DialogResult=DialogResult.OK;
				this.Close();
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show("You must enter a number for the time interval.", "Invalid input", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
			}
		}

		public string Time
		{
			get{return TimeBox.Text;}

			set{TimeBox.Text = value;}
		}

		/// <summary>
		/// Gives days per selected unit, with months counted as 30 days and the final 365 covering
		/// years. For example, "2" with months checked means 2 × 30 = 60 days.
		/// </summary>
		public int getMultiplier()
		{
			if(daysRad.Checked == true)
				return 1;

			if(WeeksRad.Checked == true)
				return 7;
			
			if(monthsrad.Checked == true)
				return 30;

			return 365;
		}

		/// <summary>
		/// Matching is case-sensitive, so "days", "Weeks", null and any unknown string all select
		/// days.
		/// </summary>
		public void setTimeInterval(string t)
		{
			switch(t)
			{
				case "years":

					YearsRad.Checked = true;
					break;

				case "weeks":

					WeeksRad.Checked = true;
					break;

				case "months":

					monthsrad.Checked = true;
					break;

				default:

					daysRad.Checked = true;
					break;
			}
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
			this.OlderThanLbl = new System.Windows.Forms.Label();
			this.TimeBox = new System.Windows.Forms.TextBox();
			this.daysRad = new System.Windows.Forms.RadioButton();
			this.WeeksRad = new System.Windows.Forms.RadioButton();
			this.monthsrad = new System.Windows.Forms.RadioButton();
			this.YearsRad = new System.Windows.Forms.RadioButton();
			this.TimeSelectorGrp = new System.Windows.Forms.GroupBox();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.TimeSelectorGrp.SuspendLayout();
			this.SuspendLayout();
			// 
			// OlderThanLbl
			// 
			this.OlderThanLbl.Location = new System.Drawing.Point(8, 8);
			this.OlderThanLbl.Name = "OlderThanLbl";
			this.OlderThanLbl.Size = new System.Drawing.Size(184, 32);
			this.OlderThanLbl.TabIndex = 0;
			this.OlderThanLbl.Text = "Delete saved router configs that are older than";
			// 
			// TimeBox
			// 
			this.TimeBox.Location = new System.Drawing.Point(8, 72);
			this.TimeBox.Name = "TimeBox";
			this.TimeBox.Size = new System.Drawing.Size(32, 20);
			this.TimeBox.TabIndex = 1;
			this.TimeBox.Text = "0";
			// 
			// daysRad
			// 
			this.daysRad.Checked = true;
			this.daysRad.Location = new System.Drawing.Point(8, 16);
			this.daysRad.Name = "daysRad";
			this.daysRad.Size = new System.Drawing.Size(48, 24);
			this.daysRad.TabIndex = 2;
			this.daysRad.TabStop = true;
			this.daysRad.Text = "days";
			// 
			// WeeksRad
			// 
			this.WeeksRad.Location = new System.Drawing.Point(72, 16);
			this.WeeksRad.Name = "WeeksRad";
			this.WeeksRad.Size = new System.Drawing.Size(56, 24);
			this.WeeksRad.TabIndex = 3;
			this.WeeksRad.Text = "weeks";
			// 
			// monthsrad
			// 
			this.monthsrad.Location = new System.Drawing.Point(8, 40);
			this.monthsrad.Name = "monthsrad";
			this.monthsrad.Size = new System.Drawing.Size(64, 24);
			this.monthsrad.TabIndex = 4;
			this.monthsrad.Text = "months";
			// 
			// YearsRad
			// 
			this.YearsRad.Location = new System.Drawing.Point(72, 40);
			this.YearsRad.Name = "YearsRad";
			this.YearsRad.Size = new System.Drawing.Size(56, 24);
			this.YearsRad.TabIndex = 5;
			this.YearsRad.Text = "years";
			// 
			// TimeSelectorGrp
			// 
			this.TimeSelectorGrp.Controls.AddRange(new	
				System.Windows.Forms.Control[] {this.daysRad, this.WeeksRad, this.monthsrad, this.YearsRad});
			this.TimeSelectorGrp.Location = new System.Drawing.Point(48, 40);
			this.TimeSelectorGrp.Name = "TimeSelectorGrp";
			this.TimeSelectorGrp.Size = new System.Drawing.Size(136, 72);
			this.TimeSelectorGrp.TabIndex = 6;
			this.TimeSelectorGrp.TabStop = false;
			this.TimeSelectorGrp.Text = "Time Interval";
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(112, 120);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 7;
			this.CancelBtn.Text = "Cancel";
			// 
			// OKBtn
			// 
			this.OKBtn.Location = new System.Drawing.Point(32, 120);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.TabIndex = 8;
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CustomDeleteOldOption
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(192, 150);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.OKBtn, this.CancelBtn, 
																		  this.TimeSelectorGrp, 
																		  this.TimeBox, 
																		  this.OlderThanLbl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomDeleteOldOption";
			this.Text = "Custom Delete";
			this.TimeSelectorGrp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
