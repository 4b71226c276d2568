/*
 * Shows usage notes in a fixed-size dialog: a read-only, scrollable multiline text box above a
 * close button. The constructor builds the controls and then passes the form to GenauGlobal for
 * its text and tool tips.
 */
using System;
using System.Security;


using System.Resources;

using System.ComponentModel;

using System.Runtime.Serialization.Formatters.Binary;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Printing;

using System.Windows.Forms;

using CalriNix;
using SunnyD_GUI_Strc;

namespace GenAU_Plus
{
	/// <summary>
	/// Summary description for dlgNutzungInfo.
	/// </summary>
	public class dlgNutzungInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnEnde;
		/// <summary>
		/// A TextBox, not a Label, so that long text can scroll; ReadOnly keeps it from being
		/// edited.
		/// </summary>
		private System.Windows.Forms.TextBox lblNutzungshinweise;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dlgNutzungInfo(ToolTip tp)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent, so the controls reached through the form already
			// exist.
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
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(dlgNutzungInfo));
			this.btnEnde = new System.Windows.Forms.Button();
			this.lblNutzungshinweise = new System.Windows.Forms.TextBox();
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
			// lblNutzungshinweise
			// 
			this.lblNutzungshinweise.AcceptsReturn = true;
			this.lblNutzungshinweise.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.lblNutzungshinweise.BackColor = System.Drawing.SystemColors.Control;
			this.lblNutzungshinweise.Location = new System.Drawing.Point(24, 16);
			this.lblNutzungshinweise.Multiline = true;
			this.lblNutzungshinweise.Name = "lblNutzungshinweise";
			this.lblNutzungshinweise.ReadOnly = true;
			this.lblNutzungshinweise.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.lblNutzungshinweise.Size = new System.Drawing.Size(432, 304);
			this.lblNutzungshinweise.TabIndex = 2;
			this.lblNutzungshinweise.Text = "Nutzungshinweise";
			// 
			// dlgNutzungInfo
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(474, 375);
			this.Controls.Add(this.lblNutzungshinweise);
			this.Controls.Add(this.btnEnde);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgNutzungInfo";
			this.ShowInTaskbar = false;
			this.Text = "Nutzungshinweise";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnEnde_Click(object sender, System.EventArgs e)
		{
			// The only way out besides the window's own close button.
			this.Close();
		}
	}
}
