/*
 * Lets the user pick inverter families and filter properties as checkboxes and turns the selection
 * into one uint bit mask. Each checkbox carries its category bit in its Tag. KategorieAendern ORs
 * the bits of the checked boxes into uiKategorie, and KategorieEintragen checks each box whose bit
 * is set, so the KategorieCode getter and setter both go through these two. The country checkbox
 * carries bit zero and is read separately through IgnoreCountry. OK hides the panel, recomputes
 * the mask and raises On_ButtonOK; Abbrechen hides it and raises On_ButtonCancel.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace GenAU_Plus
{
	/// <summary>
	/// UI Control zur
	/// Auswahl der zu zeigenden Wechselrichtertypen
	/// </summary>
	public class Panel_WR_Kategorie_Auswahl : UserControl
	{
		private Button btnAbruch;
		private Button btnOK;
		private Container components;
		/// <summary>
		/// Holds the last mask computed or set; the KategorieCode getter rebuilds it from the boxes
		/// before returning, so it acts only as a cache.
		/// </summary>
		private uint uiKategorie;
		private bool bIgnoreCountry;

		/// <summary>
		/// Ereignis Handle auf Button OK
		/// </summary>
		public EventHandler On_ButtonOK;

		/// <summary>
		/// Ereignis Handle auf Button Abbruch
		/// </summary>
		public EventHandler On_ButtonCancel;
		private GroupBox grbWRFamilie;
		private CheckBox chbWRTriPower;
		private CheckBox chbWRSunnyBoy;
		private CheckBox chbWRSMiniCentral;
		private CheckBox chbWRSCentral;
		private GroupBox grbWRFilter;
		private CheckBox chbWRBlind;
		private CheckBox chbWROutdoor;
		private CheckBox chbWRIndoor;
		private CheckBox chbWRTrafoloseWR;
		private CheckBox chbWRLand;
		private CheckBox chbWRArchiv;
		private CheckBox chbWRMultistringWR;
		private CheckBox chbWRTrafoWR;

		/// <summary>
		/// Kategoriecode der Panel Belegung
		/// </summary>
		public uint KategorieCode
		{
			get
			{
				// Recomputed on every read, so any box the user changed since the last OK is
				// included.
				KategorieAendern();
				return uiKategorie;
			}
			set
			{
				uiKategorie = value;
				// Writing a mask updates the boxes at once; the handlers of the trafo pair may
				// then clear one of them.
				KategorieEintragen();
			}
		}

		/// <summary>
		/// Indikation des Status von Checkbox
		/// 'Länderauswahl berücksichtigen'.
		/// </summary>
		public bool IgnoreCountry
		{
			get
			{
				bIgnoreCountry = chbWRLand.Checked;
				return bIgnoreCountry;
			}
			set
			{
				bIgnoreCountry = value;
				chbWRLand.Checked = bIgnoreCountry;
			}
		}

		private ToolTip tp;

		/// <summary>
		/// Schreiben des Tooltipps
		/// für Panel Kategorie
		/// </summary>
		public ToolTip PanelToolTip
		{
			set
			{
				tp = value;
				// Clears any tips already registered on this ToolTip before GenauGlobal.SetToolTip
				// fills it for this panel.
				tp.RemoveAll();
				GenauGlobal.SetToolTip(this, tp);
			}
		}

		/// <summary>
		/// UI Control zur
		/// Auswahl der zu zeigenden Wechselrichtertypen
		/// </summary>
		/// <param name="uiStartKategorie">
		/// Startkategorie</param>
		public Panel_WR_Kategorie_Auswahl(uint uiStartKategorie)
		{
            
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both styles must be set before BackColor can become Transparent; without
			// SupportsTransparentBackColor that assignment throws.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			BackColor = Color.Transparent;

			// Startkategorie
			uiKategorie = uiStartKategorie;

			// Tag <==> Kategory-Bit
			chbWRLand.Tag = 0u;
			// These uint Tags replace the designer's string or missing Tags. They must be set
			// before AuswahllisteGenerieren runs, because KategorieEintragen unboxes each Tag as
			// uint, and a string or null Tag would throw.
			chbWRArchiv.Tag = (uint)GenauGlobal.WR_Kategorie.Archiv;
			chbWRBlind.Tag = (uint)GenauGlobal.WR_Kategorie.Blindleistung;
			chbWRIndoor.Tag = (uint)GenauGlobal.WR_Kategorie.Indoor;
			chbWRMultistringWR.Tag = (uint)GenauGlobal.WR_Kategorie.MultiString;
			chbWROutdoor.Tag = (uint)GenauGlobal.WR_Kategorie.Outdoor;
			chbWRSunnyBoy.Tag = (uint)GenauGlobal.WR_Kategorie.String;
			chbWRSCentral.Tag = (uint)GenauGlobal.WR_Kategorie.SunnyCentral;
			chbWRSMiniCentral.Tag = (uint)GenauGlobal.WR_Kategorie.SunnyMiniCentral;
			chbWRTrafoloseWR.Tag = (uint)GenauGlobal.WR_Kategorie.Trafolos;
			chbWRTrafoWR.Tag = (uint)GenauGlobal.WR_Kategorie.Trafo;
			chbWRTriPower.Tag = (uint)GenauGlobal.WR_Kategorie.TriPower;

			AuswahllisteGenerieren();
		}

		/// <summary>
		/// Entsorgung der verwendeten Ressourcen.
		/// </summary>
		/// <param name="disposing">true, wenn verwaltete Ressourcen entsorgt werden sollen; andernfalls false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#region Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode muss nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnAbruch = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grbWRFamilie = new System.Windows.Forms.GroupBox();
            this.chbWRTriPower = new System.Windows.Forms.CheckBox();
            this.chbWRSunnyBoy = new System.Windows.Forms.CheckBox();
            this.chbWRSMiniCentral = new System.Windows.Forms.CheckBox();
            this.chbWRSCentral = new System.Windows.Forms.CheckBox();
            this.chbWRMultistringWR = new System.Windows.Forms.CheckBox();
            this.grbWRFilter = new System.Windows.Forms.GroupBox();
            this.chbWRTrafoWR = new System.Windows.Forms.CheckBox();
            this.chbWRBlind = new System.Windows.Forms.CheckBox();
            this.chbWROutdoor = new System.Windows.Forms.CheckBox();
            this.chbWRIndoor = new System.Windows.Forms.CheckBox();
            this.chbWRTrafoloseWR = new System.Windows.Forms.CheckBox();
            this.chbWRLand = new System.Windows.Forms.CheckBox();
            this.chbWRArchiv = new System.Windows.Forms.CheckBox();
            this.grbWRFamilie.SuspendLayout();
            this.grbWRFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAbruch
            // 
            this.btnAbruch.BackColor = System.Drawing.SystemColors.Control;
            this.btnAbruch.Location = new System.Drawing.Point(153, 229);
            this.btnAbruch.Name = "btnAbruch";
            this.btnAbruch.Size = new System.Drawing.Size(72, 24);
            this.btnAbruch.TabIndex = 105;
            this.btnAbruch.Text = "Abbrechen";
            this.btnAbruch.UseVisualStyleBackColor = false;
            this.btnAbruch.Click += new System.EventHandler(this.btnAbruch_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Location = new System.Drawing.Point(73, 229);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.TabIndex = 104;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grbWRFamilie
            // 
            this.grbWRFamilie.Controls.Add(this.chbWRTriPower);
            this.grbWRFamilie.Controls.Add(this.chbWRSunnyBoy);
            this.grbWRFamilie.Controls.Add(this.chbWRSMiniCentral);
            this.grbWRFamilie.Controls.Add(this.chbWRSCentral);
            this.grbWRFamilie.Location = new System.Drawing.Point(3, 6);
            this.grbWRFamilie.Name = "grbWRFamilie";
            this.grbWRFamilie.Size = new System.Drawing.Size(292, 73);
            this.grbWRFamilie.TabIndex = 106;
            this.grbWRFamilie.TabStop = false;
            this.grbWRFamilie.Text = "RENMENO-Produktfamilien";
            // 
            // chbWRTriPower
            // 
            this.chbWRTriPower.Location = new System.Drawing.Point(157, 19);
            this.chbWRTriPower.Name = "chbWRTriPower";
            this.chbWRTriPower.Size = new System.Drawing.Size(130, 17);
            this.chbWRTriPower.TabIndex = 3;
            this.chbWRTriPower.Tag = "0";
            this.chbWRTriPower.Text = "Sunny Tripower";
            this.chbWRTriPower.UseVisualStyleBackColor = true;
            // 
            // chbWRSunnyBoy
            // 
            this.chbWRSunnyBoy.Location = new System.Drawing.Point(6, 19);
            this.chbWRSunnyBoy.Name = "chbWRSunnyBoy";
            this.chbWRSunnyBoy.Size = new System.Drawing.Size(130, 17);
            this.chbWRSunnyBoy.TabIndex = 2;
            this.chbWRSunnyBoy.Tag = "256";
            this.chbWRSunnyBoy.Text = "Sunny Boy";
            this.chbWRSunnyBoy.UseVisualStyleBackColor = true;
            // 
            // chbWRSMiniCentral
            // 
            this.chbWRSMiniCentral.Location = new System.Drawing.Point(6, 42);
            this.chbWRSMiniCentral.Name = "chbWRSMiniCentral";
            this.chbWRSMiniCentral.Size = new System.Drawing.Size(130, 17);
            this.chbWRSMiniCentral.TabIndex = 1;
            this.chbWRSMiniCentral.Tag = "128";
            this.chbWRSMiniCentral.Text = "Sunny Mini Central";
            this.chbWRSMiniCentral.UseVisualStyleBackColor = true;
            // 
            // chbWRSCentral
            // 
            this.chbWRSCentral.Location = new System.Drawing.Point(157, 42);
            this.chbWRSCentral.Name = "chbWRSCentral";
            this.chbWRSCentral.Size = new System.Drawing.Size(130, 17);
            this.chbWRSCentral.TabIndex = 0;
            this.chbWRSCentral.Tag = "2";
            this.chbWRSCentral.Text = "Sunny Central";
            this.chbWRSCentral.UseVisualStyleBackColor = true;
            // 
            // chbWRMultistringWR
            // 
            this.chbWRMultistringWR.Location = new System.Drawing.Point(157, 42);
            this.chbWRMultistringWR.Name = "chbWRMultistringWR";
            this.chbWRMultistringWR.Size = new System.Drawing.Size(130, 17);
            this.chbWRMultistringWR.TabIndex = 4;
            this.chbWRMultistringWR.Text = "Multi-String";
            this.chbWRMultistringWR.UseVisualStyleBackColor = true;
            // 
            // grbWRFilter
            // 
            this.grbWRFilter.Controls.Add(this.chbWRMultistringWR);
            this.grbWRFilter.Controls.Add(this.chbWRTrafoWR);
            this.grbWRFilter.Controls.Add(this.chbWRBlind);
            this.grbWRFilter.Controls.Add(this.chbWROutdoor);
            this.grbWRFilter.Controls.Add(this.chbWRIndoor);
            this.grbWRFilter.Controls.Add(this.chbWRTrafoloseWR);
            this.grbWRFilter.Location = new System.Drawing.Point(3, 85);
            this.grbWRFilter.Name = "grbWRFilter";
            this.grbWRFilter.Size = new System.Drawing.Size(292, 93);
            this.grbWRFilter.TabIndex = 107;
            this.grbWRFilter.TabStop = false;
            this.grbWRFilter.Text = "Filter";
            // 
            // chbWRTrafoWR
            // 
            this.chbWRTrafoWR.Location = new System.Drawing.Point(6, 19);
            this.chbWRTrafoWR.Name = "chbWRTrafoWR";
            this.chbWRTrafoWR.Size = new System.Drawing.Size(130, 17);
            this.chbWRTrafoWR.TabIndex = 4;
            this.chbWRTrafoWR.Text = "mit Trafo";
            this.chbWRTrafoWR.UseVisualStyleBackColor = true;
            this.chbWRTrafoWR.CheckedChanged += new System.EventHandler(this.ChbWrTrafoWrCheckedChanged);
            // 
            // chbWRBlind
            // 
            this.chbWRBlind.Location = new System.Drawing.Point(6, 42);
            this.chbWRBlind.Name = "chbWRBlind";
            this.chbWRBlind.Size = new System.Drawing.Size(130, 17);
            this.chbWRBlind.TabIndex = 3;
            this.chbWRBlind.Tag = "0";
            this.chbWRBlind.Text = "Bildleistung";
            this.chbWRBlind.UseVisualStyleBackColor = true;
            // 
            // chbWROutdoor
            // 
            this.chbWROutdoor.Location = new System.Drawing.Point(157, 65);
            this.chbWROutdoor.Name = "chbWROutdoor";
            this.chbWROutdoor.Size = new System.Drawing.Size(130, 17);
            this.chbWROutdoor.TabIndex = 2;
            this.chbWROutdoor.Tag = "2048";
            this.chbWROutdoor.Text = "outdoor";
            this.chbWROutdoor.UseVisualStyleBackColor = true;
            // 
            // chbWRIndoor
            // 
            this.chbWRIndoor.Location = new System.Drawing.Point(6, 65);
            this.chbWRIndoor.Name = "chbWRIndoor";
            this.chbWRIndoor.Size = new System.Drawing.Size(130, 17);
            this.chbWRIndoor.TabIndex = 1;
            this.chbWRIndoor.Tag = "1024";
            this.chbWRIndoor.Text = "indoor";
            this.chbWRIndoor.UseVisualStyleBackColor = true;
            // 
            // chbWRTrafoloseWR
            // 
            this.chbWRTrafoloseWR.Location = new System.Drawing.Point(157, 19);
            this.chbWRTrafoloseWR.Name = "chbWRTrafoloseWR";
            this.chbWRTrafoloseWR.Size = new System.Drawing.Size(130, 17);
            this.chbWRTrafoloseWR.TabIndex = 0;
            this.chbWRTrafoloseWR.Tag = "16";
            this.chbWRTrafoloseWR.Text = "trafolos";
            this.chbWRTrafoloseWR.UseVisualStyleBackColor = true;
            this.chbWRTrafoloseWR.CheckedChanged += new System.EventHandler(this.ChbWrTrafoloseWrCheckedChanged);
            // 
            // chbWRLand
            // 
            this.chbWRLand.Location = new System.Drawing.Point(9, 184);
            this.chbWRLand.Name = "chbWRLand";
            this.chbWRLand.Size = new System.Drawing.Size(260, 17);
            this.chbWRLand.TabIndex = 1;
            this.chbWRLand.Tag = "0";
            this.chbWRLand.Text = "Länderauswahl berücksichtigen";
            this.chbWRLand.UseVisualStyleBackColor = true;
            // 
            // chbWRArchiv
            // 
            this.chbWRArchiv.Location = new System.Drawing.Point(9, 207);
            this.chbWRArchiv.Name = "chbWRArchiv";
            this.chbWRArchiv.Size = new System.Drawing.Size(260, 17);
            this.chbWRArchiv.TabIndex = 0;
            this.chbWRArchiv.Tag = "512";
            this.chbWRArchiv.Text = "Archiv";
            this.chbWRArchiv.UseVisualStyleBackColor = true;
            // 
            // Panel_WR_Kategorie_Auswahl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.chbWRArchiv);
            this.Controls.Add(this.chbWRLand);
            this.Controls.Add(this.grbWRFilter);
            this.Controls.Add(this.grbWRFamilie);
            this.Controls.Add(this.btnAbruch);
            this.Controls.Add(this.btnOK);
            this.Name = "Panel_WR_Kategorie_Auswahl";
            this.Size = new System.Drawing.Size(298, 261);
            this.grbWRFamilie.ResumeLayout(false);
            this.grbWRFilter.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		private void btnAbruch_Click(object sender, EventArgs e)
		{
			// Hides the panel without recomputing uiKategorie; the next KategorieCode read still
			// reflects the boxes as they are.
			Visible = false;
			if (On_ButtonCancel != null)
				On_ButtonCancel(this, e);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Visible = false;
			// Fixes uiKategorie to the selection at the moment OK is pressed, before the OK
			// handlers run.
			KategorieAendern();
			if (On_ButtonOK != null)
				On_ButtonOK(this, e);
		}

		private void KategorieAendern()
		{
			// Starts from zero so unchecked boxes clear their bits. Example: with only "mit Trafo"
			// and "indoor" checked, the result is Trafo | Indoor; a checked country box adds 0.
			uiKategorie = 0;
			foreach (Control c in Controls)
			{
				if (c is GroupBox)
				{
					GroupBox gb = (GroupBox) c;
					// Every child of both group boxes is a CheckBox; any other control placed
					// there would make this typed foreach throw an InvalidCastException.
					foreach (CheckBox chb in gb.Controls)
						if (chb.Checked)
							uiKategorie |= (uint) chb.Tag;
				}
				else if (c is CheckBox)
				{
					CheckBox chb = (CheckBox) c;
					if (chb.Checked)
						uiKategorie |= (uint) chb.Tag;
				}
			}
		}

		/// <summary>
		/// Sets each box from its bit, so bits no box owns are dropped on the next read of
		/// KategorieCode. The country box owns no bit and keeps its state.
		/// </summary>
		private void KategorieEintragen()
		{
			foreach (Control c in Controls)
			{
				if (c is GroupBox)
				{
					GroupBox gb = (GroupBox) c;
					foreach (CheckBox chb in gb.Controls)
						chb.Checked = ((uint) chb.Tag & uiKategorie) != 0;
				}
				else if (c is CheckBox && c != chbWRLand)
				{
					CheckBox chb = (CheckBox) c;
					chb.Checked = ((uint) chb.Tag & uiKategorie) != 0;
				}
			}
		}

		/// <summary>
		/// Texte für GUI Wechselrichter-Auswahl
		/// </summary>
		public void AuswahllisteGenerieren()
		{
			// GenauGlobal.SetControlText sets the control texts first; the boxes are then set from
			// uiKategorie.
			GenauGlobal.SetControlText(this);
			//
			// jetzt die chb-Checked einstellen
			//
			KategorieEintragen();
		}

		/// <summary>
		/// Mit WR + Trafo
		/// sind "trafolos" und "mit Trafo" gegenseitig ausschliessend.
		/// </summary>
		private void ChbWrTrafoWrCheckedChanged(object sender, EventArgs e)
		{
			// Only checking a box reacts. Unchecking one never checks the other, so both may be
			// unchecked, and then neither bit is set.
			if (chbWRTrafoWR.Checked)
				chbWRTrafoloseWR.Checked = false;
		}

		/// <summary>
		/// Trafolos +
		/// sind "trafolos" und "mit Trafo" gegenseitig ausschliessend.
		/// </summary>
		private void ChbWrTrafoloseWrCheckedChanged(object sender, EventArgs e)
		{
			if (chbWRTrafoloseWR.Checked)
				chbWRTrafoWR.Checked = false;
		}
	}
}
