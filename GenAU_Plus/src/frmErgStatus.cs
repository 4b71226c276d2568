/*
 * Shows a small wait window whose progress bar a running calculation advances through write-only
 * properties. The caller sets the range with StatusAnfang and StatusEnde and may change
 * StatusStep. It then assigns StatusSet once per unit of work.
 */
namespace GenAU_Plus
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class frmErgStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar prgStatus;
		private System.Windows.Forms.Label lblStatus;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Also moves the bar back to the new minimum, so assigning this restarts the shown
		/// progress.
		/// </summary>
		public int StatusAnfang
		{
			set
			{
				prgStatus.Minimum = value;
				prgStatus.Value = prgStatus.Minimum;			
			}
		}
		
		public int StatusEnde
		{
			set
			{
				prgStatus.Maximum = value;
			}
		}

		public int StatusStep
		{
			set
			{
				prgStatus.Step = value;
			}
		}

		/// <summary>
		/// The assigned value is ignored, and each assignment calls PerformStep, which adds Step to
		/// Value and stops at Maximum; with range 0 to 10 and Step 1, ten assignments fill the bar.
		/// </summary>
		public int StatusSet
		{
			set
			{
				prgStatus.PerformStep();
			}
		}


		public frmErgStatus()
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
			this.prgStatus = new System.Windows.Forms.ProgressBar();
			this.lblStatus = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// prgStatus
			// 
			this.prgStatus.Location = new System.Drawing.Point(16, 56);
			this.prgStatus.Name = "prgStatus";
			this.prgStatus.Size = new System.Drawing.Size(344, 32);
			this.prgStatus.Step = 1;
			this.prgStatus.TabIndex = 0;
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(16, 16);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(216, 23);
			this.lblStatus.TabIndex = 1;
			this.lblStatus.Text = "Ergebnis wird berechnet ... bitte warten!";
			// 
			// frmErgStatus
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 109);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.prgStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmErgStatus";
			this.ShowInTaskbar = false;
			this.Text = "ErgStatus";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
