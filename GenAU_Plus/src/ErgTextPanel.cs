/*
 * Shows one result row: a description label, then one to three value fields, each with an LED
 * label whose image comes from a shared ImageList. The constructor chosen fixes the value kind for
 * the panel's life: plain labels, NumericUpDown spinners or ComboBox lists. ShowErgPanel,
 * GetNumericWert, Wert, MultiWerte and SetzeWert each check the lists first, then the spinners,
 * then fall back to the labels. User edits raise NeueAnzahlWerte with AnzahlWertIndex naming the
 * field, while the bEingabe flag holds that event back during changes made by the Setze methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GenAU_Plus
{
	/// <summary>
	/// Zusammengesetztes Panel zur Anzeige der Ergebnisttexte für mehr als 3 MPP-Spannungsbereiche
	/// </summary>
	public class ErgTextPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Added into the tab indices of spinners and lists when the constructors create them.
		/// </summary>
		int index;
		bool isMulti;
		ToolTip tp;
		/// <summary>
		/// Non-null only in spinner mode; holds exactly three controls.
		/// </summary>
		NumericUpDown[] nudVarWerte;
		/// <summary>
		/// Non-null only in list mode; holds exactly three controls.
		/// </summary>
		ComboBox[] cmbVarWerte;
		/// <summary>
		/// Raised after a user edit of a spinner or list, never for label changes.
		/// </summary>
		public EventHandler NeueAnzahlWerte;
		/// <summary>
		/// Index 0..2 of the field that raised NeueAnzahlWerte last, set just before the event
		/// fires so handlers can read it through NumericActualVal.
		/// </summary>
		public int	AnzahlWertIndex;
		/// <summary>
		/// True while a Setze method changes controls, so the change handlers do not raise
		/// NeueAnzahlWerte for programmatic updates.
		/// </summary>
		bool bEingabe;

		private System.Windows.Forms.Label lblWert;
		private System.Windows.Forms.Label lblBeschreibung;
		private System.Windows.Forms.Label lblLED;
		private System.Windows.Forms.Label lblWert3;
		private System.Windows.Forms.Label lblLED2;
		private System.Windows.Forms.Label lblErgaenzung;
		private System.Windows.Forms.Label lblLED3;
		private System.Windows.Forms.Label lblWert2;
		private System.ComponentModel.IContainer components;

		public ErgTextPanel(string lblBeschreibungsName)
		{
			InitializeComponent();
			// Transparent BackColor is only accepted once SupportsTransparentBackColor is set, so
			// both styles must come before the next line.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);			
			this.BackColor = System.Drawing.Color.Transparent;
			lblBeschreibung.Name = lblBeschreibungsName;
			lblErgaenzung.Visible = false;
			lblLED2.Visible = false;
			lblWert2.Visible = false;
			lblLED3.Visible = false;
			lblWert3.Visible = false;
			// Width 298 covers the description, the first value and the first LED (LED at x 278,
			// 15 wide).
			this.Width = 298;
		}
		public ErgTextPanel(string strBeschreibung,ImageList imgLED,string lblBeschreibungsName) : this(lblBeschreibungsName)
		{
			SetzeBeschreibung(strBeschreibung);
			SetzeLED(imgLED);
			this.Width = 298;
		}

		/// <summary>
		/// Each row i of nudSetting configures spinner i: columns 0 and 1 are Minimum and Maximum,
		/// 2 is Increment, 3 is DecimalPlaces; rows or columns left out keep the NumericUpDown
		/// defaults.
		/// </summary>
		public ErgTextPanel(decimal[,] nudSetting,string lblBeschreibungsName) : this(lblBeschreibungsName)
		{
			nudVarWerte = new NumericUpDown[3];
			for(int i=0;i<nudVarWerte.Length;i++)
			{
				nudVarWerte[i] = new NumericUpDown();
				nudVarWerte[i].Name = i.ToString();
				if(nudSetting != null && nudSetting.GetLength(0) > i)
				{
					// Min and max are applied only as a pair, so a one-column row changes nothing.
					if(nudSetting.GetLength(1) > 1)
					{
						nudVarWerte[i].Minimum = nudSetting[i,0];
						nudVarWerte[i].Maximum = nudSetting[i,1];
					}
					if(nudSetting.GetLength(1) > 2)
						nudVarWerte[i].Increment = nudSetting[i,2];
					if(nudSetting.GetLength(1) > 3)
						nudVarWerte[i].DecimalPlaces = (int)nudSetting[i,3];
				}
				nudVarWerte[i].Size = lblWert.Size;
				nudVarWerte[i].TextAlign = HorizontalAlignment.Right;
				nudVarWerte[i].Tag = i;
				// With index 0, spinner 1 gets tab index 1100 and spinner 2 gets 1200.
				nudVarWerte[i].TabIndex = 1000+i*100+this.index;
				nudVarWerte[i].ValueChanged += new System.EventHandler(this.nudVarWert_Changed);
				// Wired to both events, so one edit can raise NeueAnzahlWerte twice.
				nudVarWerte[i].Validated += new System.EventHandler(this.nudVarWert_Changed);
			}
			lblWert.Visible = false;
			lblWert2.Visible = false;
			lblWert3.Visible = false;
			lblErgaenzung.Visible = false;

			nudVarWerte[0].Location = new Point(201,4);
			nudVarWerte[1].Location = new Point(316,4);
			// Both LEDs move to x 600, past the 512 width ShowErgPanel sets at most, so in spinner
			// mode only the first LED lies inside the panel.
			lblLED2.Location = new Point(600,4);
			nudVarWerte[2].Location = new Point(426,4);
			lblLED3.Location = new Point(600,4);
			this.Controls.AddRange(nudVarWerte);
		}

		/// <summary>
		/// Aktualiisiert Anzahl der Modultypen wenn neue NUD-Werte
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void nudVarWert_Changed(object sender, System.EventArgs e)
		{
			NumericUpDown nud = (NumericUpDown)sender;
			// Writes the value back as text, so the display matches Value even after the control
			// clamps or rounds it.
			nud.Text = nud.Value.ToString();
			if(NeueAnzahlWerte != null && !bEingabe)
			{
				AnzahlWertIndex = (int)nud.Tag;
				NeueAnzahlWerte(this,e);}
		}

		public ErgTextPanel(object[] listenWerte,string lblBeschreibungsName) : this(lblBeschreibungsName)
		{
			cmbVarWerte = new ComboBox[3];
			for(int i=0;i<cmbVarWerte.Length;i++)
			{
				cmbVarWerte[i] = new ComboBox();
				cmbVarWerte[i].Name = i.ToString();
				cmbVarWerte[i].RightToLeft = RightToLeft.Yes;
				cmbVarWerte[i].Size = lblWert.Size;
				cmbVarWerte[i].Tag = i;
				cmbVarWerte[i].TabIndex = 2000+i*100+this.index;
				cmbVarWerte[i].Items.AddRange(listenWerte);
				cmbVarWerte[i].SelectedIndexChanged += new System.EventHandler(this.cmbVarWert_Changed);
				cmbVarWerte[i].Validated += new System.EventHandler(this.cmbVarWert_Changed);
				cmbVarWerte[i].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbVarWert_Key);
			}
			lblWert.Visible = false;
			lblWert2.Visible = false;
			lblWert3.Visible = false;
			lblErgaenzung.Visible = false;
			cmbVarWerte[0].Location = new Point(197,3);
			// The second and third lists take the positions of the hidden second and third value
			// labels.
			cmbVarWerte[1].Location = lblWert2.Location;
			cmbVarWerte[2].Location = lblWert3.Location;
			this.Controls.AddRange(cmbVarWerte);
		}

		/// <summary>
		/// Aktualiisiert Anzahl der Modultypen wenn neue CMB-Werte
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbVarWert_Changed(object sender, System.EventArgs e)
		{
			ComboBox cmb = (ComboBox)sender;
			if(cmb.SelectedItem != null)
				cmb.Text = cmb.SelectedItem.ToString();
			if(NeueAnzahlWerte != null && !bEingabe)
			{
				AnzahlWertIndex = (int)cmb.Tag;
				NeueAnzahlWerte(this,e);}
		}

		private void cmbVarWert_Key(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter commits typed text through the same path as a list selection.
			if (e.KeyChar == '\r') 
			{
				cmbVarWert_Changed(sender,new System.EventArgs());
				return;
			}
			e.Handled = !GenauGlobal.PruefeEingabeZeichen(e.KeyChar);

			// KeyPress runs before the control inserts the character, so this text does not yet
			// hold the key just pressed.
			string txt = ((ComboBox)sender).Text;				
			GenauGlobal.PruefeZahlenFormatInt32(ref txt);
			((ComboBox)sender).Text = txt;
		}


		public ToolTip ErgToolTip
		{
			set {this.tp = value; }
		}

		public string ErgToolTipText
		{
			// Ignored until ErgToolTip has been set; the tip attaches to the description label.
			set { if (this.tp != null) this.tp.SetToolTip(this.lblBeschreibung,value);}
		}

		/// <summary>
		/// Gibt an ob das ganze Ergebnis als Multi angezeigt wird
		/// </summary>
		public bool IsMultiXXX
		{
			get {return isMulti;}
		}

		/// <summary>
		/// Zeigt das gesamte Panel mit Multi Anzahl Wert Anzeigen
		/// </summary>
		/// <param name="multi">Anzahl der anzuzeigenden Felder (1..3)=</param>
		public void ShowErgPanel(int multi)
		{
			// Example: multi 2 shows LEDs and values 1 and 2, hides the third pair and sets width
			// 416; multi 3 gives 512, and 1 or less gives 298.
			this.Visible = true;
			lblLED.Visible = true;
			if(cmbVarWerte != null && cmbVarWerte[0] != null)
				cmbVarWerte[0].Visible = true;
			else
				if(nudVarWerte != null && nudVarWerte[0] != null)
					nudVarWerte[0].Visible = true;
				else
					lblWert.Visible = true;
			lblLED2.Visible = multi > 1 ;
			if(cmbVarWerte != null && cmbVarWerte[1] != null)
				cmbVarWerte[1].Visible = multi > 1 ;
			else
				if(nudVarWerte != null && nudVarWerte[1] != null)
					nudVarWerte[1].Visible = multi > 1 ;
				else
					lblWert2.Visible = multi > 1 ;
			lblLED3.Visible = multi > 2;
			if(cmbVarWerte != null && cmbVarWerte[2] != null)
				cmbVarWerte[2].Visible = multi > 2 ;
			else
				if(nudVarWerte != null && nudVarWerte[2] != null)
					nudVarWerte[2].Visible = multi > 2 ;
				else
					lblWert3.Visible = multi > 2;
			this.Width =  (multi > 1) ? ((multi > 2) ? 512 : 416) : 298;
		}


		public int IndexxxXXXXXXXX
		{
			set { this.index = value;}
			get {return index;}
		}
		#region Wertausgabe
		/// <summary>
		/// Gibt Wert des aktuellen AnzahlWertIndex 
		/// !Predecatd es sollte besser NumericActalValue(int index) verwendet werden!
		/// </summary>
		public double NumericActualVal { get { return GetNumericWert(AnzahlWertIndex); } }
		/// <summary>
		/// Gibt Wert des durch den übergebenen Index anzeigt
		/// </summary>
		/// <param name="index">Index der Wertanzeige im Bereich 0..2</param>
		/// <returns>double-Wert</returns>
		public double NumericActualValue( int index) { return GetNumericWert(index);}
		/// <summary>
		/// Gibt den Wert des durch den übergebenen Index bestimmten Werte zurück
		/// </summary>
		/// <param name="index">Index der Wertanzeige im Bereich 0..2</param>
		/// <returns>double Wert</returns>
		private double GetNumericWert(int index)
		{ double d;
			// In list mode text that does not parse as double gives -1, and label mode always
			// gives -1; an index outside 0..2 throws.
			if(cmbVarWerte != null && cmbVarWerte[index] != null)
			{
				try 
				{
					d = double.Parse(cmbVarWerte[index].Text);
				}
				catch 
				{
					d = -1;
				}
			}
			else
				if(nudVarWerte != null && nudVarWerte[index] != null)
					return (double)nudVarWerte[index].Value;
				else
					return -1;
			return d;
		}
		/// <summary>
		/// Wert bzw. Text des ersten bzw. einzigen Anzeigewerts
		/// </summary>
		public string Wert { get { if(cmbVarWerte != null) return cmbVarWerte[0].Text;
				else if (nudVarWerte != null) return nudVarWerte[0].Value.ToString();
				else return lblWert.Text; } }
		/// <summary>
		/// Always returns three strings, one per field, whether or not that field is shown.
		/// </summary>
		public string[] MultiWerte { get { string[] str = new string[3];
				if(cmbVarWerte != null)
				{
					for(int i=0;i<str.Length;i++) 
						str[i] = cmbVarWerte[i].Text;
				}
				else if(nudVarWerte != null)
				{
					for(int i=0;i<str.Length;i++) 
						str[i] = nudVarWerte[i].Value.ToString();
				}
				else str = new string[]{lblWert.Text,lblWert2.Text,lblWert3.Text};
				return str;
			}}
		#endregion

		#region erzeugt von Designer

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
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

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblWert = new System.Windows.Forms.Label();
			this.lblBeschreibung = new System.Windows.Forms.Label();
			this.lblLED = new System.Windows.Forms.Label();
			this.lblLED2 = new System.Windows.Forms.Label();
			this.lblWert3 = new System.Windows.Forms.Label();
			this.lblErgaenzung = new System.Windows.Forms.Label();
			this.lblLED3 = new System.Windows.Forms.Label();
			this.lblWert2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblWert
			// 
			this.lblWert.BackColor = System.Drawing.Color.Transparent;
			this.lblWert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblWert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWert.Location = new System.Drawing.Point(201, 2);
			this.lblWert.Name = "lblWert";
			this.lblWert.Size = new System.Drawing.Size(77, 30);
			this.lblWert.TabIndex = 1;
			this.lblWert.Text = "<< Wert >>";
			this.lblWert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblBeschreibung
			// 
			this.lblBeschreibung.BackColor = System.Drawing.Color.Transparent;
			this.lblBeschreibung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblBeschreibung.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblBeschreibung.Location = new System.Drawing.Point(4, 2);
			this.lblBeschreibung.Name = "lblBeschreibung";
			this.lblBeschreibung.Size = new System.Drawing.Size(196, 30);
			this.lblBeschreibung.TabIndex = 0;
			this.lblBeschreibung.Text = "<< Beschreibung >>";
			this.lblBeschreibung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLED
			// 
			this.lblLED.Location = new System.Drawing.Point(278, 8);
			this.lblLED.Name = "lblLED";
			this.lblLED.Size = new System.Drawing.Size(15, 15);
			this.lblLED.TabIndex = 2;
			// 
			// lblLED2
			// 
			this.lblLED2.BackColor = System.Drawing.Color.Transparent;
			this.lblLED2.Location = new System.Drawing.Point(388, 8);
			this.lblLED2.Name = "lblLED2";
			this.lblLED2.Size = new System.Drawing.Size(15, 15);
			this.lblLED2.TabIndex = 4;
			// 
			// lblWert3
			// 
			this.lblWert3.BackColor = System.Drawing.Color.Transparent;
			this.lblWert3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblWert3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWert3.Location = new System.Drawing.Point(416, 2);
			this.lblWert3.Name = "lblWert3";
			this.lblWert3.Size = new System.Drawing.Size(80, 30);
			this.lblWert3.TabIndex = 5;
			this.lblWert3.Text = "<< Wert >>";
			this.lblWert3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblErgaenzung
			// 
			this.lblErgaenzung.BackColor = System.Drawing.Color.Transparent;
			this.lblErgaenzung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblErgaenzung.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblErgaenzung.Location = new System.Drawing.Point(200, 16);
			this.lblErgaenzung.Name = "lblErgaenzung";
			this.lblErgaenzung.Size = new System.Drawing.Size(96, 14);
			this.lblErgaenzung.TabIndex = 7;
			this.lblErgaenzung.Text = "<< Ergänzung  >>";
			this.lblErgaenzung.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLED3
			// 
			this.lblLED3.BackColor = System.Drawing.Color.Transparent;
			this.lblLED3.Location = new System.Drawing.Point(496, 8);
			this.lblLED3.Name = "lblLED3";
			this.lblLED3.Size = new System.Drawing.Size(15, 15);
			this.lblLED3.TabIndex = 8;
			// 
			// lblWert2
			// 
			this.lblWert2.BackColor = System.Drawing.Color.Transparent;
			this.lblWert2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblWert2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWert2.Location = new System.Drawing.Point(308, 2);
			this.lblWert2.Name = "lblWert2";
			this.lblWert2.Size = new System.Drawing.Size(80, 30);
			this.lblWert2.TabIndex = 9;
			this.lblWert2.Text = "<< Wert >>";
			this.lblWert2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ErgTextPanel
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.lblWert2);
			this.Controls.Add(this.lblWert3);
			this.Controls.Add(this.lblLED3);
			this.Controls.Add(this.lblLED);
			this.Controls.Add(this.lblWert);
			this.Controls.Add(this.lblBeschreibung);
			this.Controls.Add(this.lblLED2);
			this.Controls.Add(this.lblErgaenzung);
			this.Name = "ErgTextPanel";
			this.Size = new System.Drawing.Size(530, 34);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ErgTextPanel_Paint);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Attached to Paint in InitializeComponent; draws nothing itself.
		/// </summary>
		private void ErgTextPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
		#endregion
		/// <summary>
		/// Setze Imagelist der Anzeige-LEDs
		/// </summary>
		/// <param name="imgLED">ImageList, die 2 Graphics mit 13*13 Pixel Größe enthält</param>
		public void SetzeLED(ImageList imgLED)
		{ lblLED.ImageList = lblLED2.ImageList = lblLED3.ImageList = imgLED; }

		/// <summary>
		/// Setze Text als Beschreibung in links liegendem Label
		/// </summary>
		/// <param name="text">Beschreibungstext</param>
		public void SetzeBeschreibung(string text)
		{ lblBeschreibung.Text = text; }

		/// <summary>
		/// Setzt Min Max Werte für NUD-Werte des entspr. Indexes
		/// </summary>
		/// <param name="index">Index des anzuzeigenden Werts</param>
		/// <param name="min">zulässiger Minimalwert</param>
		/// <param name="max">zulässiger Maximalwert</param>
		public void SetzeMinMax(int index,decimal min,decimal max)
		{ if(nudVarWerte != null && nudVarWerte[index] != null)
			{
				// Changing the limits can clamp Value and raise ValueChanged; the flag stops that
				// from reaching NeueAnzahlWerte.
				bEingabe = true;
				nudVarWerte[index].Minimum = min;
				nudVarWerte[index].Maximum = max;
				bEingabe = false;
			}
		}
		/// <summary>
		/// Setzt Liste für Werte für CMB-Werte des entspr. Indexes
		/// </summary>
		/// <param name="index">Index des anzuzeigenden Werts</param>
		/// <param name="listenWerte">List-werte</param>
		public void SetzeListe(int index, object[] listenWerte)
		{ if(cmbVarWerte != null && cmbVarWerte[index] != null && listenWerte != null)
			{
				// Clearing the items can change the selection and raise SelectedIndexChanged,
				// which the flag holds back; a null list leaves the items unchanged.
				bEingabe = true;
				cmbVarWerte[index].Items.Clear();
				cmbVarWerte[index].Items.AddRange(listenWerte);
				bEingabe = false;
			}
		}
		/// <summary>
		/// Setzt Farbe der LED des jeweiligen Indexwerts
		/// </summary>
		/// <param name="index"></param>
		/// <param name="farbe"></param>
		public void SetzeFarbe(int index,LED_Farbe farbe)
		{ switch(index)
			{
				case 0:
					// LED_Farbe.keine clears the image; any other value is used directly as the
					// ImageList index, and a field index outside 0..2 changes nothing.
					if(farbe == LED_Farbe.keine)
						lblLED.ImageIndex = -1;
					else
						lblLED.ImageIndex = (int)farbe;
					break;
				case 1:
					if(farbe == LED_Farbe.keine)
						lblLED2.ImageIndex= -1;
					else
						lblLED2.ImageIndex = (int)farbe;
					break;
				case 2:
					if(farbe == LED_Farbe.keine)
						lblLED3.ImageIndex= -1;
					else
						lblLED3.ImageIndex = (int)farbe;
					break;
			}
		}

		/// <summary>
		/// Wert für den entspr. Index einsetzen
		/// </summary>
		/// <param name="index"></param>
		/// <param name="wert"></param>
		public void SetzeWert(int index,string wert)
		{ bEingabe = true;
			// In spinner mode, wert must parse as a decimal within Minimum..Maximum, or an
			// exception is thrown; bEingabe is cleared all the same.
			try {
			if(cmbVarWerte != null && cmbVarWerte[index] != null)
				cmbVarWerte[index].Text = wert;
			else if(nudVarWerte != null && nudVarWerte[index] != null)
					nudVarWerte[index].Value = decimal.Parse(wert);
			else
			switch(index)
			{
				case 0:
					lblWert.Text = wert;
					break;
				case 1:
					lblWert2.Text = wert;
					break;
				case 2:
					lblWert3.Text = wert;
					break;
			}
			} finally {
			bEingabe = false;
			}
		}
	}
}
