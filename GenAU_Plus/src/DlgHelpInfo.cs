/*
 * Shows a fixed-size about dialog with three read-only, scrollable multiline boxes for program,
 * database and weather-data text, a resource image and a close button. The caller builds the
 * dialog with its own ToolTip. It then fills the boxes through write-only properties, each of
 * which replaces that box's whole text. The constructor hands the finished form to GenauGlobal for
 * control texts and tooltips.
 */
namespace GenAU_Plus
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;

	public class dlgHelpInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnEnde;
		private System.Windows.Forms.TextBox lblWetterDBInfo;
		private System.Windows.Forms.Label lblWetter;
		private System.Windows.Forms.Label lblProgramm;
		private System.Windows.Forms.Label lblDatenbank;
		private System.Windows.Forms.TextBox lblDBInfo;
		private System.Windows.Forms.TextBox lblProgInfo;
		private System.Windows.Forms.PictureBox pcbSMA;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Write-only, with no getter; because the box is multiline, line breaks in the value show
		/// as separate lines.
		/// </summary>
		public string Programminfo
		{
			set
			{
				this.lblProgInfo.Text = value;
			}
		}

		public string Datenbankinfo
		{
			set
			{
				this.lblDBInfo.Text = value;
			}
		}
		public string WetterDBinfo
		{
			set
			{
				lblWetterDBInfo.Text = value;
			}
		}


		public dlgHelpInfo(ToolTip tp)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Both GenauGlobal calls must follow InitializeComponent, since they work on the
			// form's controls, which exist only after it runs.
			GenauGlobal.SetControlText(this);
			GenauGlobal.SetToolTip(this,tp);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(dlgHelpInfo));
			this.btnEnde = new System.Windows.Forms.Button();
			this.lblProgramm = new System.Windows.Forms.Label();
			this.lblDatenbank = new System.Windows.Forms.Label();
			this.lblWetterDBInfo = new System.Windows.Forms.TextBox();
			this.lblWetter = new System.Windows.Forms.Label();
			this.lblDBInfo = new System.Windows.Forms.TextBox();
			this.lblProgInfo = new System.Windows.Forms.TextBox();
			this.pcbSMA = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// btnEnde
			// 
			this.btnEnde.Location = new System.Drawing.Point(344, 336);
			this.btnEnde.Name = "btnEnde";
			this.btnEnde.Size = new System.Drawing.Size(112, 24);
			this.btnEnde.TabIndex = 0;
			this.btnEnde.Text = "schliessen";
			this.btnEnde.Click += new System.EventHandler(this.btnEnde_Click);
			// 
			// lblProgramm
			// 
			this.lblProgramm.Location = new System.Drawing.Point(16, 24);
			this.lblProgramm.Name = "lblProgramm";
			this.lblProgramm.Size = new System.Drawing.Size(224, 16);
			this.lblProgramm.TabIndex = 1;
			this.lblProgramm.Text = "Programminfo";
			// 
			// lblDatenbank
			// 
			this.lblDatenbank.Location = new System.Drawing.Point(16, 200);
			this.lblDatenbank.Name = "lblDatenbank";
			this.lblDatenbank.Size = new System.Drawing.Size(200, 16);
			this.lblDatenbank.TabIndex = 1;
			this.lblDatenbank.Text = "Datenbankinfo";
			// 
			// lblWetterDBInfo
			// 
			this.lblWetterDBInfo.AcceptsReturn = true;
			this.lblWetterDBInfo.BackColor = System.Drawing.SystemColors.Control;
			this.lblWetterDBInfo.Location = new System.Drawing.Point(248, 224);
			this.lblWetterDBInfo.Multiline = true;
			this.lblWetterDBInfo.Name = "lblWetterDBInfo";
			this.lblWetterDBInfo.ReadOnly = true;
			this.lblWetterDBInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.lblWetterDBInfo.Size = new System.Drawing.Size(208, 100);
			this.lblWetterDBInfo.TabIndex = 2;
			this.lblWetterDBInfo.Text = "Standortdaten";
			// 
			// lblWetter
			// 
			this.lblWetter.Location = new System.Drawing.Point(248, 200);
			this.lblWetter.Name = "lblWetter";
			this.lblWetter.Size = new System.Drawing.Size(208, 16);
			this.lblWetter.TabIndex = 3;
			this.lblWetter.Text = "vorhandene Wetterdaten:";
			// 
			// lblDBInfo
			// 
			this.lblDBInfo.AcceptsReturn = true;
			this.lblDBInfo.BackColor = System.Drawing.SystemColors.Control;
			this.lblDBInfo.Location = new System.Drawing.Point(16, 224);
			this.lblDBInfo.Multiline = true;
			this.lblDBInfo.Name = "lblDBInfo";
			this.lblDBInfo.ReadOnly = true;
			this.lblDBInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.lblDBInfo.Size = new System.Drawing.Size(208, 100);
			this.lblDBInfo.TabIndex = 2;
			this.lblDBInfo.Text = "DB-Info";
			// 
			// lblProgInfo
			// 
			this.lblProgInfo.AcceptsReturn = true;
			this.lblProgInfo.BackColor = System.Drawing.SystemColors.Control;
			this.lblProgInfo.Location = new System.Drawing.Point(16, 48);
			this.lblProgInfo.Multiline = true;
			this.lblProgInfo.Name = "lblProgInfo";
			this.lblProgInfo.ReadOnly = true;
			this.lblProgInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.lblProgInfo.Size = new System.Drawing.Size(288, 136);
			this.lblProgInfo.TabIndex = 2;
			this.lblProgInfo.Text = "Programminfo";
			// 
			// pcbSMA
			// 
			this.pcbSMA.Image = ((System.Drawing.Image)(resources.GetObject("pcbSMA.Image")));
			this.pcbSMA.Location = new System.Drawing.Point(320, 48);
			this.pcbSMA.Name = "pcbSMA";
			this.pcbSMA.Size = new System.Drawing.Size(144, 136);
			this.pcbSMA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pcbSMA.TabIndex = 4;
			this.pcbSMA.TabStop = false;
			// 
			// dlgHelpInfo
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(474, 375);
			this.Controls.Add(this.pcbSMA);
			this.Controls.Add(this.lblWetter);
			this.Controls.Add(this.lblWetterDBInfo);
			this.Controls.Add(this.lblDBInfo);
			this.Controls.Add(this.lblProgInfo);
			this.Controls.Add(this.lblProgramm);
			this.Controls.Add(this.btnEnde);
			this.Controls.Add(this.lblDatenbank);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgHelpInfo";
			this.ShowInTaskbar = false;
			this.Text = "about SunnyDesign ...";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnEnde_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
