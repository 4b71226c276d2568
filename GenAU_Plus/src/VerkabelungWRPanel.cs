/*
 * Shows one cable run as a small panel: a relevance checkbox, a length spinner, a cross-section
 * drop-down, and read-only labels for voltage drop, resistance and two loss values with LED
 * images. A user edit raises one of three events that carry the new value as the sender. For
 * length and cross-section, the handler then calls CallBackNeueKabelwerte and writes the first
 * element it returns back through Kabelwerte. The owner must fill AuswahlQuerschnitt before
 * setting Kabelquerschnitt, since that setter only selects values already in the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalriNix;
using SunnyD_GUI_Strc;

namespace GenAU_Plus {
	/// <summary>
	/// Input panel for one cable run, the DC or the AC side. It raises change events only for
	/// user edits; every programmatic write sets bEingabe first so no event fires.
	/// </summary>
	public class VerkabelungWRPanel : UserControl {
		/// <summary>
		/// Each event passes the new value itself, a double or a boxed bool, in the sender
		/// argument, not the panel.
		/// </summary>
		public event EventHandler NeueKabelWerteLaenge, NeueKabelWerteQuerschnitt, NeueErgebnisRelevanz;
		/// <summary>
		/// Called after a length or cross-section event; element 0 of the returned array must be a
		/// StructGUI_VK, otherwise the cast in the handlers throws.
		/// </summary>
		public CallBackWerte CallBackNeueKabelwerte;
		/// <summary>
		/// Caption for the error box shown when the hidden length text fails validation.
		/// </summary>
		public string titel;
		private System.Windows.Forms.Label lblQuerschnitt;
		private System.Windows.Forms.Label lblLaenge;
		private System.Windows.Forms.ComboBox cmbQuerschnitt;
		private System.Windows.Forms.TextBox txtLaenge;
		private System.Windows.Forms.Label lblSpgAbfall;
		private System.Windows.Forms.Label lblWiderstand2;
		private System.Windows.Forms.Label lblWiderstand;
		private System.Windows.Forms.Label lblLEDWiderstand;
		private System.Windows.Forms.Label lblLEDVerlustleistgW;
		private System.Windows.Forms.Label lblLEDVerlustleistgP;
		private System.Windows.Forms.Label txtSpgAbfall;
		private System.Windows.Forms.Label txtWiderstand;
		private System.Windows.Forms.Label txtVerlustleistgW;
		private System.Windows.Forms.Label txtVerlustleistgP;
		private System.Windows.Forms.Label lblVerlustleistgW;
		private System.Windows.Forms.Label lblVerlustleistgP;
		private System.Windows.Forms.Label lblQuerschnitt2;
		private System.Windows.Forms.Label lblQuerschnitt3;
		private System.Windows.Forms.Label lblLaenge2;
		private System.Windows.Forms.Label lblSpgAbfall2;
		private System.Windows.Forms.Label lblVerlustleistgW2;
		private System.Windows.Forms.Label lblVerlustleistgP2;
		/// <summary>
		/// True while code writes to controls; the change handlers check it and stay silent. It is
		/// a plain flag, not a counter, so any setter that ends by clearing it does so even when
		/// called from inside another setter.
		/// </summary>
		private bool bEingabe;
		private System.Windows.Forms.CheckBox chbBerechnung;
		private CalriNix.RENMENONumericUpDownBox nudLaenge;
		private System.ComponentModel.Container components;

		public VerkabelungWRPanel (CallBackWerte neueKabelwerte, ImageList imgLED, 
			string strErgName, System.Windows.Forms.ToolTip tp) {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			// Replaces the designer's placeholder unit text.
			lblQuerschnitt2.Text = GenauGlobal.strQuadratmillimeter;
			
			// Appends the suffix to the name of each direct child, so several panels on one form
			// get distinct control names; nested controls are not renamed. This runs before
			// SetControlText and SetToolTip, which receive the renamed controls.
			if (strErgName != null && strErgName != String.Empty) {
				foreach(Control c in this.Controls) {
					c.Name += strErgName;				
				}
			}
			
			GenauGlobal.SetControlText(this);
			GenauGlobal.SetToolTip(this, tp);	
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
			lblLEDWiderstand.ImageList = lblLEDVerlustleistgP.ImageList = lblLEDVerlustleistgW.ImageList = imgLED;
			this.CallBackNeueKabelwerte = neueKabelwerte;
		}
		
		public bool EndergebnisRelevanz {
			get {
				return (chbBerechnung.Checked);
			}
			set {
				bEingabe = true;
				this.chbBerechnung.Checked = value;
				bEingabe = false;
			}
		}
		
		public double Kabellaenge {
			get {
				// The spinner holds the length the user sees and changes, clamped to 1 to 10000.
				return (double)nudLaenge.Value;
			}
			set {
				bEingabe = true;
				// The hidden text box gets the unclamped value; only the spinner is clamped, e.g.
				// 0.5 gives 1 and 20000 gives 10000. A NaN or a value outside decimal range makes
				// the decimal cast throw OverflowException.
				this.txtLaenge.Text = value.ToString(GenauGlobal.format2);
				if ((decimal)value < nudLaenge.Minimum)
					nudLaenge.Value = nudLaenge.Minimum;
				else if ((decimal)value > nudLaenge.Maximum)
					nudLaenge.Value = nudLaenge.Maximum;
				else
					nudLaenge.Value = (decimal)value;
				bEingabe = false;
			}
		}		                            

		public double[] AuswahlQuerschnitt {
			set {
				bEingabe = true;
				// Appends to any items already present without clearing them, then selects the
				// first item with events suppressed; an empty array leaves no selection.
				foreach (double dQuerschnitt in value) {
					this.cmbQuerschnitt.Items.Add(dQuerschnitt);
				}
				if (this.cmbQuerschnitt.Items.Count > 0)
					this.cmbQuerschnitt.SelectedIndex = 0;
				bEingabe = false;
			}
		}
		
		public double Kabelquerschnitt {
			set {
				// A value not in the list is ignored and the previous selection stays; the check
				// compares boxed doubles by value, so 2.5 matches an item added as 2.5.
				if (this.cmbQuerschnitt.Items.Contains(value)) {
					bEingabe = true;
					this.cmbQuerschnitt.SelectedItem = value;
					bEingabe = false;
				}
			}
			get {
				if (this.cmbQuerschnitt.SelectedIndex > -1)
					return ((double)this.cmbQuerschnitt.SelectedItem);
				return 0;
			}
		}
		
		public SunnyD_GUI_Strc.StructGUI_VK_AC_DC.StructGUI_VK Kabelwerte {
			set {
				this.SuspendLayout();
				// The EndergebnisRelevanz setter on the next line clears this flag again. Each
				// nested setter guards its own control write, and the later writes go to labels
				// and image indices that have no change handlers.
				bEingabe = true;		
				EndergebnisRelevanz = value.ErgebnisRelevanz;		
				Kabellaenge = value.Kabellaenge;
				Kabelquerschnitt = value.Querschnitt;
				this.txtSpgAbfall.Text = value.SpgAbfall.ToString(GenauGlobal.format2);
				this.txtWiderstand.Text = value.Widerstand.ToString(GenauGlobal.format2);
				// Each check value is used as an image index into the LED list passed to the
				// constructor.
				this.lblLEDWiderstand.ImageIndex = value.WiderstandCheck;
				this.txtVerlustleistgW.Text = value.VerlustLeistungW.ToString(GenauGlobal.format2);
				this.lblLEDVerlustleistgW.ImageIndex = value.VerlustLeistgWCheck;
				this.txtVerlustleistgP.Text = value.VerlustLeistungP.ToString(GenauGlobal.format2);
				this.lblLEDVerlustleistgP.ImageIndex = value.VerlustLeistgPCheck;
				bEingabe = false;
				this.ResumeLayout();
			}
		}
	
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.lblSpgAbfall = new System.Windows.Forms.Label();
			this.lblQuerschnitt = new System.Windows.Forms.Label();
			this.lblLaenge = new System.Windows.Forms.Label();
			this.cmbQuerschnitt = new System.Windows.Forms.ComboBox();
			this.lblWiderstand2 = new System.Windows.Forms.Label();
			this.lblWiderstand = new System.Windows.Forms.Label();
			this.txtLaenge = new System.Windows.Forms.TextBox();
			this.lblVerlustleistgW = new System.Windows.Forms.Label();
			this.lblLEDWiderstand = new System.Windows.Forms.Label();
			this.lblLEDVerlustleistgW = new System.Windows.Forms.Label();
			this.lblLEDVerlustleistgP = new System.Windows.Forms.Label();
			this.txtSpgAbfall = new System.Windows.Forms.Label();
			this.txtWiderstand = new System.Windows.Forms.Label();
			this.txtVerlustleistgW = new System.Windows.Forms.Label();
			this.txtVerlustleistgP = new System.Windows.Forms.Label();
			this.lblVerlustleistgP = new System.Windows.Forms.Label();
			this.lblQuerschnitt2 = new System.Windows.Forms.Label();
			this.lblQuerschnitt3 = new System.Windows.Forms.Label();
			this.lblLaenge2 = new System.Windows.Forms.Label();
			this.lblSpgAbfall2 = new System.Windows.Forms.Label();
			this.lblVerlustleistgW2 = new System.Windows.Forms.Label();
			this.lblVerlustleistgP2 = new System.Windows.Forms.Label();
			this.chbBerechnung = new System.Windows.Forms.CheckBox();
			this.nudLaenge = new CalriNix.RENMENONumericUpDownBox();
			((System.ComponentModel.ISupportInitialize)(this.nudLaenge)).BeginInit();
			this.SuspendLayout();
			// 
			// lblSpgAbfall
			// 
			this.lblSpgAbfall.BackColor = System.Drawing.Color.Transparent;
			this.lblSpgAbfall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSpgAbfall.Location = new System.Drawing.Point(0, 90);
			this.lblSpgAbfall.Name = "lblSpgAbfall";
			this.lblSpgAbfall.Size = new System.Drawing.Size(181, 30);
			this.lblSpgAbfall.TabIndex = 118;
			this.lblSpgAbfall.Text = "Spannungsabfall";
			this.lblSpgAbfall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblQuerschnitt
			// 
			this.lblQuerschnitt.BackColor = System.Drawing.Color.Transparent;
			this.lblQuerschnitt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblQuerschnitt.Location = new System.Drawing.Point(0, 60);
			this.lblQuerschnitt.Name = "lblQuerschnitt";
			this.lblQuerschnitt.Size = new System.Drawing.Size(184, 30);
			this.lblQuerschnitt.TabIndex = 116;
			this.lblQuerschnitt.Text = "Leitungsquerschnitt";
			this.lblQuerschnitt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLaenge
			// 
			this.lblLaenge.BackColor = System.Drawing.Color.Transparent;
			this.lblLaenge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblLaenge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLaenge.Location = new System.Drawing.Point(0, 30);
			this.lblLaenge.Name = "lblLaenge";
			this.lblLaenge.Size = new System.Drawing.Size(181, 30);
			this.lblLaenge.TabIndex = 115;
			this.lblLaenge.Text = "einfache Kabellänge";
			this.lblLaenge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbQuerschnitt
			// 
			this.cmbQuerschnitt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbQuerschnitt.ItemHeight = 13;
			this.cmbQuerschnitt.Location = new System.Drawing.Point(189, 63);
			this.cmbQuerschnitt.MaxDropDownItems = 12;
			this.cmbQuerschnitt.Name = "cmbQuerschnitt";
			this.cmbQuerschnitt.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cmbQuerschnitt.Size = new System.Drawing.Size(50, 21);
			this.cmbQuerschnitt.TabIndex = 113;
			this.cmbQuerschnitt.SelectedIndexChanged += new System.EventHandler(this.cmbQuerschnitt_SelectedIndexChanged);
			// 
			// lblWiderstand2
			// 
			this.lblWiderstand2.BackColor = System.Drawing.Color.Transparent;
			this.lblWiderstand2.Font = new System.Drawing.Font("Symbol", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.lblWiderstand2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWiderstand2.Location = new System.Drawing.Point(240, 120);
			this.lblWiderstand2.Name = "lblWiderstand2";
			this.lblWiderstand2.Size = new System.Drawing.Size(16, 28);
			this.lblWiderstand2.TabIndex = 117;
			this.lblWiderstand2.Text = "W";
			this.lblWiderstand2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblWiderstand
			// 
			this.lblWiderstand.BackColor = System.Drawing.Color.Transparent;
			this.lblWiderstand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWiderstand.Location = new System.Drawing.Point(0, 120);
			this.lblWiderstand.Name = "lblWiderstand";
			this.lblWiderstand.Size = new System.Drawing.Size(181, 30);
			this.lblWiderstand.TabIndex = 118;
			this.lblWiderstand.Text = "Widerstand (Kabel)";
			this.lblWiderstand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLaenge
			// 
			this.txtLaenge.Location = new System.Drawing.Point(248, 16);
			this.txtLaenge.Name = "txtLaenge";
			this.txtLaenge.Size = new System.Drawing.Size(50, 20);
			this.txtLaenge.TabIndex = 123;
			this.txtLaenge.Text = "";
			this.txtLaenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtLaenge.Visible = false;
			this.txtLaenge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLaenge_KeyPress);
			this.txtLaenge.Validating += new System.ComponentModel.CancelEventHandler(this.txtLaenge_Validating);
			this.txtLaenge.TextChanged += new System.EventHandler(this.txtLaenge_TextChanged);
			// 
			// lblVerlustleistgW
			// 
			this.lblVerlustleistgW.BackColor = System.Drawing.Color.Transparent;
			this.lblVerlustleistgW.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblVerlustleistgW.Location = new System.Drawing.Point(0, 150);
			this.lblVerlustleistgW.Name = "lblVerlustleistgW";
			this.lblVerlustleistgW.Size = new System.Drawing.Size(181, 30);
			this.lblVerlustleistgW.TabIndex = 118;
			this.lblVerlustleistgW.Text = "Verlustleistung bezügl. Nennleistung";
			this.lblVerlustleistgW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLEDWiderstand
			// 
			this.lblLEDWiderstand.BackColor = System.Drawing.Color.Transparent;
			this.lblLEDWiderstand.Location = new System.Drawing.Point(269, 127);
			this.lblLEDWiderstand.Name = "lblLEDWiderstand";
			this.lblLEDWiderstand.Size = new System.Drawing.Size(15, 15);
			this.lblLEDWiderstand.TabIndex = 124;
			// 
			// lblLEDVerlustleistgW
			// 
			this.lblLEDVerlustleistgW.BackColor = System.Drawing.Color.Transparent;
			this.lblLEDVerlustleistgW.Location = new System.Drawing.Point(269, 157);
			this.lblLEDVerlustleistgW.Name = "lblLEDVerlustleistgW";
			this.lblLEDVerlustleistgW.Size = new System.Drawing.Size(15, 15);
			this.lblLEDVerlustleistgW.TabIndex = 124;
			// 
			// lblLEDVerlustleistgP
			// 
			this.lblLEDVerlustleistgP.BackColor = System.Drawing.Color.Transparent;
			this.lblLEDVerlustleistgP.Location = new System.Drawing.Point(269, 187);
			this.lblLEDVerlustleistgP.Name = "lblLEDVerlustleistgP";
			this.lblLEDVerlustleistgP.Size = new System.Drawing.Size(15, 15);
			this.lblLEDVerlustleistgP.TabIndex = 124;
			// 
			// txtSpgAbfall
			// 
			this.txtSpgAbfall.BackColor = System.Drawing.Color.Transparent;
			this.txtSpgAbfall.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.txtSpgAbfall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtSpgAbfall.Location = new System.Drawing.Point(189, 90);
			this.txtSpgAbfall.Name = "txtSpgAbfall";
			this.txtSpgAbfall.Size = new System.Drawing.Size(50, 28);
			this.txtSpgAbfall.TabIndex = 118;
			this.txtSpgAbfall.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtWiderstand
			// 
			this.txtWiderstand.BackColor = System.Drawing.Color.Transparent;
			this.txtWiderstand.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.txtWiderstand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtWiderstand.Location = new System.Drawing.Point(189, 120);
			this.txtWiderstand.Name = "txtWiderstand";
			this.txtWiderstand.Size = new System.Drawing.Size(50, 28);
			this.txtWiderstand.TabIndex = 118;
			this.txtWiderstand.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtVerlustleistgW
			// 
			this.txtVerlustleistgW.BackColor = System.Drawing.Color.Transparent;
			this.txtVerlustleistgW.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.txtVerlustleistgW.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtVerlustleistgW.Location = new System.Drawing.Point(189, 150);
			this.txtVerlustleistgW.Name = "txtVerlustleistgW";
			this.txtVerlustleistgW.Size = new System.Drawing.Size(50, 28);
			this.txtVerlustleistgW.TabIndex = 118;
			this.txtVerlustleistgW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtVerlustleistgP
			// 
			this.txtVerlustleistgP.BackColor = System.Drawing.Color.Transparent;
			this.txtVerlustleistgP.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.txtVerlustleistgP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtVerlustleistgP.Location = new System.Drawing.Point(189, 180);
			this.txtVerlustleistgP.Name = "txtVerlustleistgP";
			this.txtVerlustleistgP.Size = new System.Drawing.Size(50, 28);
			this.txtVerlustleistgP.TabIndex = 118;
			this.txtVerlustleistgP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblVerlustleistgP
			// 
			this.lblVerlustleistgP.BackColor = System.Drawing.Color.Transparent;
			this.lblVerlustleistgP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblVerlustleistgP.Location = new System.Drawing.Point(0, 180);
			this.lblVerlustleistgP.Name = "lblVerlustleistgP";
			this.lblVerlustleistgP.Size = new System.Drawing.Size(181, 30);
			this.lblVerlustleistgP.TabIndex = 118;
			this.lblVerlustleistgP.Text = "Verlustleistung bezügl. Nennleistung";
			this.lblVerlustleistgP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblQuerschnitt2
			// 
			this.lblQuerschnitt2.BackColor = System.Drawing.Color.Transparent;
			this.lblQuerschnitt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblQuerschnitt2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblQuerschnitt2.Location = new System.Drawing.Point(240, 60);
			this.lblQuerschnitt2.Name = "lblQuerschnitt2";
			this.lblQuerschnitt2.Size = new System.Drawing.Size(28, 30);
			this.lblQuerschnitt2.TabIndex = 125;
			this.lblQuerschnitt2.Text = "mm";
			this.lblQuerschnitt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblQuerschnitt3
			// 
			this.lblQuerschnitt3.BackColor = System.Drawing.Color.Transparent;
			this.lblQuerschnitt3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblQuerschnitt3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblQuerschnitt3.Location = new System.Drawing.Point(262, 60);
			this.lblQuerschnitt3.Name = "lblQuerschnitt3";
			this.lblQuerschnitt3.Size = new System.Drawing.Size(6, 30);
			this.lblQuerschnitt3.TabIndex = 126;
			this.lblQuerschnitt3.Text = "2";
			this.lblQuerschnitt3.Visible = false;
			// 
			// lblLaenge2
			// 
			this.lblLaenge2.BackColor = System.Drawing.Color.Transparent;
			this.lblLaenge2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLaenge2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLaenge2.Location = new System.Drawing.Point(250, 29);
			this.lblLaenge2.Name = "lblLaenge2";
			this.lblLaenge2.Size = new System.Drawing.Size(16, 30);
			this.lblLaenge2.TabIndex = 117;
			this.lblLaenge2.Text = "m";
			this.lblLaenge2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSpgAbfall2
			// 
			this.lblSpgAbfall2.BackColor = System.Drawing.Color.Transparent;
			this.lblSpgAbfall2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSpgAbfall2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSpgAbfall2.Location = new System.Drawing.Point(240, 90);
			this.lblSpgAbfall2.Name = "lblSpgAbfall2";
			this.lblSpgAbfall2.Size = new System.Drawing.Size(16, 28);
			this.lblSpgAbfall2.TabIndex = 117;
			this.lblSpgAbfall2.Text = "V";
			this.lblSpgAbfall2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVerlustleistgW2
			// 
			this.lblVerlustleistgW2.BackColor = System.Drawing.Color.Transparent;
			this.lblVerlustleistgW2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVerlustleistgW2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblVerlustleistgW2.Location = new System.Drawing.Point(240, 150);
			this.lblVerlustleistgW2.Name = "lblVerlustleistgW2";
			this.lblVerlustleistgW2.Size = new System.Drawing.Size(16, 28);
			this.lblVerlustleistgW2.TabIndex = 117;
			this.lblVerlustleistgW2.Text = "W";
			this.lblVerlustleistgW2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVerlustleistgP2
			// 
			this.lblVerlustleistgP2.BackColor = System.Drawing.Color.Transparent;
			this.lblVerlustleistgP2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVerlustleistgP2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblVerlustleistgP2.Location = new System.Drawing.Point(240, 180);
			this.lblVerlustleistgP2.Name = "lblVerlustleistgP2";
			this.lblVerlustleistgP2.Size = new System.Drawing.Size(16, 28);
			this.lblVerlustleistgP2.TabIndex = 117;
			this.lblVerlustleistgP2.Text = "%";
			this.lblVerlustleistgP2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chbBerechnung
			// 
			this.chbBerechnung.Checked = true;
			this.chbBerechnung.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbBerechnung.Location = new System.Drawing.Point(0, 3);
			this.chbBerechnung.Name = "chbBerechnung";
			this.chbBerechnung.Size = new System.Drawing.Size(290, 26);
			this.chbBerechnung.TabIndex = 127;
			this.chbBerechnung.Text = "für Endergebnis relevant";
			this.chbBerechnung.CheckedChanged += new System.EventHandler(this.chbBerechnung_CheckedChanged);
			// 
			// nudLaenge
			// 
			this.nudLaenge.DecimalPlaces = 1;
			this.nudLaenge.Location = new System.Drawing.Point(189, 35);
			this.nudLaenge.Maximum = new System.Decimal(new int[] {
																	  10000,
																	  0,
																	  0,
																	  0});
			this.nudLaenge.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.nudLaenge.Name = "nudLaenge";
			this.nudLaenge.Size = new System.Drawing.Size(60, 20);
			this.nudLaenge.TabIndex = 128;
			this.nudLaenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudLaenge.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.nudLaenge.Value = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			this.nudLaenge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudLaenge_KeyPress);
			this.nudLaenge.ValueChanged += new System.EventHandler(this.nudLaenge_ValueChanged);
			// 
			// VerkabelungWRPanel
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.nudLaenge);
			this.Controls.Add(this.chbBerechnung);
			this.Controls.Add(this.lblQuerschnitt3);
			this.Controls.Add(this.lblQuerschnitt2);
			this.Controls.Add(this.lblLEDWiderstand);
			this.Controls.Add(this.lblSpgAbfall);
			this.Controls.Add(this.lblQuerschnitt);
			this.Controls.Add(this.lblLaenge);
			this.Controls.Add(this.cmbQuerschnitt);
			this.Controls.Add(this.lblWiderstand2);
			this.Controls.Add(this.lblWiderstand);
			this.Controls.Add(this.txtLaenge);
			this.Controls.Add(this.lblVerlustleistgW);
			this.Controls.Add(this.lblLEDVerlustleistgW);
			this.Controls.Add(this.lblLEDVerlustleistgP);
			this.Controls.Add(this.txtSpgAbfall);
			this.Controls.Add(this.txtWiderstand);
			this.Controls.Add(this.txtVerlustleistgW);
			this.Controls.Add(this.txtVerlustleistgP);
			this.Controls.Add(this.lblVerlustleistgP);
			this.Controls.Add(this.lblLaenge2);
			this.Controls.Add(this.lblSpgAbfall2);
			this.Controls.Add(this.lblVerlustleistgW2);
			this.Controls.Add(this.lblVerlustleistgP2);
			this.Name = "VerkabelungWRPanel";
			this.Size = new System.Drawing.Size(298, 210);
			((System.ComponentModel.ISupportInitialize)(this.nudLaenge)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		private void chbBerechnung_CheckedChanged(object sender, System.EventArgs e) {
			Console.WriteLine("chbBerechnung geändert");
			// Only the relevance event is raised here; unlike length and cross-section, no
			// recomputed values are pulled back.
			if (bEingabe == false && NeueErgebnisRelevanz != null) {
				Console.WriteLine("Event neueKabelWerte werfen ...");
				NeueErgebnisRelevanz(this.chbBerechnung.Checked, new EventArgs());
			}
		}
		
		private void txtLaenge_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			e.Handled = !GenauGlobal.PruefeEingabeZeichen(e.KeyChar);
		}

		private void txtLaenge_TextChanged(object sender, System.EventArgs e) {
			string strWert = this.txtLaenge.Text;
			// Raises the length event only when the text passes the number check and the change
			// came from the user; the parse uses the text box contents as they stand.
			if (GenauGlobal.PruefeZahlenFormatDouble(ref strWert)) {
				if (bEingabe == false && NeueKabelWerteLaenge != null) {
					NeueKabelWerteLaenge(double.Parse(txtLaenge.Text), new EventArgs());
					if (CallBackNeueKabelwerte != null) {
						// Pulls the recomputed values and shows them under suppression, so this
						// write raises no second event. The callback runs only when a length
						// subscriber exists.
						object[] objTmp = CallBackNeueKabelwerte();
						this.Kabelwerte = (StructGUI_VK_AC_DC.StructGUI_VK)objTmp[0];
					}
				}
			}
		}

		private void txtLaenge_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			TextBox tb = (TextBox)sender;
			string strWert = tb.Text;
			// An empty entry becomes 1, the spinner's minimum. Assigning the text fires
			// TextChanged, which can raise the length event.
			if (strWert != null && strWert.Length == 0) {
				strWert = "1";
				txtLaenge.Text = "1";
			}
			if (GenauGlobal.PruefeZahlenFormatDouble(ref strWert)) {
				e.Cancel = false;
				tb.Text = strWert;
			} else {
				// Cancelling keeps focus in the text box until the entry passes the check.
				e.Cancel = true;
				MessageBox.Show(GenauGlobal.GetText("FehlerTxt12"), titel, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmbQuerschnitt_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (bEingabe == false && NeueKabelWerteQuerschnitt != null) {
				// Parses the displayed text of the selected item back into a double.
				NeueKabelWerteQuerschnitt(double.Parse(this.cmbQuerschnitt.Text), new EventArgs());
				if (CallBackNeueKabelwerte != null) {
					object[] objTmp = CallBackNeueKabelwerte();
					this.Kabelwerte = (StructGUI_VK_AC_DC.StructGUI_VK)objTmp[0];
				}
			}
		}
		private void nudLaenge_ValueChanged(object sender, System.EventArgs e) {
			// Reports the new spinner value, then refreshes all outputs from the callback, in the
			// same way as the cross-section handler.
			if (bEingabe == false && NeueKabelWerteLaenge != null) {
				NeueKabelWerteLaenge((double)this.nudLaenge.Value, new EventArgs());
				if (CallBackNeueKabelwerte != null) {
					object[] objTmp = CallBackNeueKabelwerte();
					this.Kabelwerte = (StructGUI_VK_AC_DC.StructGUI_VK)objTmp[0];
				}
			}
		}
		private void nudLaenge_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
		}
	}
}
