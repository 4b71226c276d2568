using System;
using System.Windows.Forms;
using System.Drawing;
using SunnyD_GUI_Strc;

namespace GenAU_Plus
{
	/// <summary>
	/// Die Klasse Panel_Checkliste erzeugt ein Panel in dem Ergebnisse angezeigt werden können.
	/// Dabei bzieht der Panel alle Ergebnisse anhand der Eigenschaft ChecklistenWerte.
	/// </summary>
	public class Panel_Checkliste : System.Windows.Forms.UserControl
	{	
		#region delegate Deklarationen

		/// <summary>CallbackNeueChecklist ist das Structur für ein Button Callback </summary>
		public event EventHandler ChecklisteMultiBtn;

		/// <summary>CallbackNeueChecklist ist das Structur für ein Button Callback </summary>
		public event EventHandler SystemansichtReset;

		/// <summary>CallbackNeueChecklist ist das Structur für ein Button Callback </summary>
		public event EventHandler PV_PlichtfelderOK;

		/// <summary>CallbackNeueChecklist ist das Structur für ein Button Callback </summary>
		public CallBackWerte CallBackNeueCheckliste;
		
		/// <summary>CallBackKategorieListe ist der Callback von der Auswahl nach Kategorienliste </summary>
		public CallBackObjectWerte CallBackCmbKategorieListe;

		/// <summary>CallBackWRBild ist der Callback für das Bild des Wechselrichters </summary>
		public CallBackWerte CallBackCmbWRBild;

		/// <summary>CallBackWRInfoText ist der Callback für den Info Text des Wechselrichters </summary>
		public CallBackWerte CallBackCmbWRInfoText;

		/// <summary>CallBackWRInfoText ist der Callback ob ein multi Eingang bei diesem Wechselrichter vorhanden ist </summary>
		public CallBackCmbBox CallBackCmbWRMulti;

		/// <summary>CallbackNeueChecklist ist das Structur für ein Button Callback </summary>
		public event EventHandler WRNeuWRTyp;
		#endregion

		#region Eigenschaften

		private System.Windows.Forms.Label lblWRChecklistGrafik;
		private System.Windows.Forms.Button btnMulti;
		private System.Windows.Forms.Label lblHinweisModulanzahl1;
		private System.Windows.Forms.Label lblChkMultiHinweis1;
		private System.Windows.Forms.Label lblChkMultiHinweis2;
		private System.Windows.Forms.Label lblChkMultiHinweis3;
		private System.Windows.Forms.Label lblChkMultiHinweis4;
		private System.Windows.Forms.Label lblWRAuswahl;
		private System.Windows.Forms.ComboBox cmbWRAuswahl;
		private System.Windows.Forms.Button btnKat;
		private Label lblButton;
		private TextBox txtCountryCode;
		
		/// <summary>Erforderliche Designervariable.</summary>
		private System.ComponentModel.Container components = null;
		private bool bPflichtfelderOK = false;
		private bool _btnMultiSiteShow = false;
		private bool _MultiSiteShow = false;
		private int MultiEing;
		private object[] CmbListenWerte;
		private bool bEingabe;

		private ErgTextPanel[] ergListPanel;
		private Struct_GUI_ErgebnisLayout[] ergListPanelInfo;

		private Image[] imgErgCheck;
		private Image[] imgErgCheck_klein;
		private Panel_WR_Kategorie_Auswahl pnlKatAuswahl;
		private Panel_WR_InfoAnzeige pnlWRInfo;
		private Image imgCheckliste;
		private Image imgChecklisteTmp;
		private Image imgChecklisteKatAuswahl;
		private String WR_Image_Path;

		private ToolTip tp;
		private bool Zeilengeaendert = true;

		private uint uiKategorieCode = GenauGlobal.uiWR_KategorieStart;
		private bool bIgnoreLandAuswahl = true;


		#region public Eigenschaften

		/// <summary>
		/// MultiSiteShow ist eine Eigenschaft ,die angibt ob der MultiPanel sichtbar ist oder nicht
		/// </summary>
		public bool MultiSiteShow
		{
			get
			{
				return _MultiSiteShow;
			}

			set
			{
				// Only the wide-view flag is written here. The getter returns _MultiSiteShow,
				// which AnzeigeChecklist copies from this flag and the view switches overwrite.
				_btnMultiSiteShow = value;
			}
		}

		/// <summary>
		/// Schaltet sprachabhängige Combos auf andere Werte um
		/// </summary>		
		public void SpezielleSprachumschaltung()
		{
			// This suppresses WRNeuWRTyp while the placeholder is swapped, since both removing
			// item 0 and restoring the index can change the selection.
			bEingabe = true;
			if(cmbWRAuswahl.Items.Count > 0)
			{
				int iIndex = cmbWRAuswahl.SelectedIndex;
				cmbWRAuswahl.Items.RemoveAt(0);

				// If nothing remains after removing item 0, the placeholder was the only entry, so
				// the no-inverter text replaces it. Otherwise the start text goes back in front,
				// and the old index points at the same item again.
				if(cmbWRAuswahl.Items.Count > 0)
					cmbWRAuswahl.Items.Insert(0, GenauGlobal.StartWR);
				else
					cmbWRAuswahl.Items.Add(GenauGlobal.KeinWR);
				cmbWRAuswahl.SelectedIndex = iIndex;

			}

			if(pnlKatAuswahl != null)
				pnlKatAuswahl.AuswahllisteGenerieren();

			bEingabe = false;

		}
		
		/// <summary>
		/// PflichtfelderOK ist eine Eigenschaft, die der Mainform mitteilt ob alle Pflichtfelder (Checkliste) des Projekteditors ok sind.
		/// </summary>
		public bool PflichtfelderOK
		{
			get
			{
				return bPflichtfelderOK;
			}
			
		}

		/// <summary>
		/// ErgListPanelInfo listet alle Strukturen der Eigenschaften auf die in diesem Panel anzuzeigen sind.
		/// </summary>
		public Struct_GUI_ErgebnisLayout[] ErgListPanelInfo
		{
			get{ return ergListPanelInfo;}
		}

		/// <summary>
		/// ChecklistenWerte ist ein Struct in dem alle Werte angezeigt werden.
		/// </summary>
		public Struct_GUI_Ergebnisse ChecklistenWerte
		{
			set
			{
				lblButton.Visible = true;
				this.SuspendLayout();
				// While bEingabe is true, the selection changes caused below by filling the list
				// and setting Text do not raise WRNeuWRTyp.
				bEingabe = true;
				if(string.IsNullOrEmpty(value.WR_Typ))
				{
					cmbWRAuswahl_Fill();
				}
				else
				{
					
					// Wenn Country in der Checkliste noch nicht definiert wurde, hier setzen
					if((value.WR_Kategorie & uiKategorieCode) == 0)
					{
						uiKategorieCode = GenauGlobal.uiWR_KategorieStart;
					}

					// Once set to false here, the country flag stays false until the OK button of
					// the category panel sets it again.
					if(!value.WR_IsCertifedForActualCountry)
					{
						bIgnoreLandAuswahl = false;
					}

					// The archive bit (512) is removed from the filter only when both the inverter's
					// category and the filter carry it. For example, a filter of 1536 becomes 1024.
					if(((value.WR_Kategorie & (uint)GenauGlobal.WR_Kategorie.Archiv) == (uint)GenauGlobal.WR_Kategorie.Archiv)
						&& ((uiKategorieCode & (uint)GenauGlobal.WR_Kategorie.Archiv) == (uint)GenauGlobal.WR_Kategorie.Archiv))
					{
						uiKategorieCode -= (uint)GenauGlobal.WR_Kategorie.Archiv;
					}

					cmbWRAuswahl_Fill();
					// A DropDownList combo can only select an existing item. If the type is
					// missing from the filtered list, the placeholder at index 0 from the fill
					// stays selected.
					if(cmbWRAuswahl.Items.Contains(value.WR_Typ))  //Prüft ob der Wert vorhanden ist
					{
						cmbWRAuswahl.Text = value.WR_Typ;
					}
					CmbListenWerte = value.Netzliste;
				}
				AnzeigeChecklist(value);

				PanelWRInfoZeigen();
				this.ResumeLayout();
				bEingabe = false;

				// This runs after bEingabe is cleared and the selection is final, so
				// PV_PlichtfelderOK reports the loaded inverter.
				CheckPVPflichtfelder();

                this.Visible = true;
			}
		}

		/// <summary>
		/// EventHander für die neuen Anzahl Wechselrichter
		/// </summary>
		public EventHandler ChecklisteNeuAnzWR
		{
			set
			{
				// Index 2 is the AnzahlDerWechselrichter row of InitPanelCheck. Each
				// assignment adds a handler, so assigning twice subscribes twice.
				ergListPanel[2].NeueAnzahlWerte += value;
			}
		}

		/// <summary>
		/// EventHander für die neue Netzspannung
		/// </summary>
		public EventHandler ChecklisteNeuNetzspannung
		{
			set
			{
				ergListPanel[5].NeueAnzahlWerte += value;
			}

		}

		/// <summary>
		/// EventHander für die neuen Anzahl Strings
		/// </summary>
		public EventHandler ChecklisteNeuAnzString
		{
			set
			{
				ergListPanel[18].NeueAnzahlWerte += value;
			}
		}

		/// <summary>
		/// The argument selects the input column, and the decimal value is truncated to int.
		/// </summary>
		public int AnzStrings(int index)
		{
			return (int)ergListPanel[18].NumericActualValue(index);
		}

		/// <summary>
		/// EventHander für die neuen Anzahl Module
		/// </summary>
		public EventHandler ChecklisteNeuAnzModule
		{
			set
			{
				ergListPanel[19].NeueAnzahlWerte += value;
			}
		}

		public int AnzModule(int index)
		{
			return (int)ergListPanel[19].NumericActualValue(index);
		}
		
		/// <summary>
		/// EventHander für den neuen Verschiebungsfaktor
		/// </summary>
		public EventHandler ChecklisteNeuVerschiebungsfaktor
		{
			set
			{
				ergListPanel[20].NeueAnzahlWerte += value;
			}
		}

		/// <summary>
		/// Checkliste_Hintergrund ist die Checkliste in der die einzelnen Werte angezeigt werden
		/// default = Checkliste
		/// </summary>
		public string Checkliste_Hintergrund
		{
			set
			{
				imgCheckliste = GenauGlobal.SetzeGrafik(value);
				this.BackgroundImage = imgCheckliste;
			}
		}
		/// <summary>
		/// Checkliste_Hintergrund ist die Checkliste in der die einzelnen Werte angezeigt werden
		/// default = CheckListeTemp
		/// </summary>
		public string Checkliste_HintergrundTemp
		{
			set
			{
				imgChecklisteTmp = GenauGlobal.SetzeGrafik(value);
			}
		}

        public string Checkliste_HintergrundKatAuswahl
        {
            set
            {
                imgChecklisteKatAuswahl = GenauGlobal.SetzeGrafik(value);
            }
        }

		/// <summary>
		/// Wechselrichter ist der Typ des gewählten Wechselrichters.
		/// </summary>
		public string Wechselrichter
		{
			get
			{
				// Returns an empty string for the placeholder at index 0.
				if(cmbWRAuswahl.SelectedIndex > 0)
					return cmbWRAuswahl.Text;
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// Sets the WR_Image_Path
		/// </summary>
		public string Image_Path
		{
			set
			{
				WR_Image_Path = value;
			}
		}

		/// <summary>
		/// PanelToolTip is Property by the ToolTip of this Panel
		/// </summary>
		public ToolTip PanelToolTip
		{
			set
			{
				tp = value;
				if(tp != null)
				{
					tp.RemoveAll();
					GenauGlobal.SetToolTip(this, tp);
				}
			}
		}

		#endregion

		#endregion

		#region Konstruktor
		/// <summary>
		/// Grundkonstruktor
		/// </summary>
		public Panel_Checkliste(ImageList imgLED, Image[] imgErgGrafiken, Image[] imgChkGrafiken, ToolTip tp, CallBackObjectWerte callBackKategorieListe, CallBackWerte callBackWRBild, CallBackWerte callBackWRInfoText, CallBackCmbBox callBackWRMulti)
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();
			// The panel stays hidden until ChecklistenWerte is set.
			this.Visible=false;
			// This must run before ErstelleChecklistPanel, which sizes and builds the rows from
			// ergListPanelInfo.
			InitPanelCheck();
			ErstelleChecklistPanel(imgLED, tp);

			imgErgCheck = imgErgGrafiken;
			imgErgCheck_klein = imgChkGrafiken;

			lblChkMultiHinweis4.BackColor = GenauGlobal.ColorSD_Grau;
			lblButton.BackColor = GenauGlobal.ColorSD_FensterBlau;

			lblHinweisModulanzahl1.Visible = false;
			_btnMultiSiteShow = false;
			SetzeMultiHinweis(false);

			this.tp = tp;

			// PanelKatErstellen must run before PanelWRInfoZeigen, which sets
			// pnlKatAuswahl.Visible.
			PanelKatErstellen();
			PanelWRInfoErstellen();
			PanelWRInfoZeigen();

			CallBackCmbKategorieListe = callBackKategorieListe;
			CallBackCmbWRBild = callBackWRBild;
			CallBackCmbWRInfoText = callBackWRInfoText;
			CallBackCmbWRMulti = callBackWRMulti;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region "Vom Designer generierter Code"
		/// <summary>
		/// Die bei Verwendung der Windows Form-Designers generierte Methode.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblWRChecklistGrafik = new System.Windows.Forms.Label();
			this.btnMulti = new System.Windows.Forms.Button();
			this.lblHinweisModulanzahl1 = new System.Windows.Forms.Label();
			this.lblChkMultiHinweis1 = new System.Windows.Forms.Label();
			this.lblChkMultiHinweis2 = new System.Windows.Forms.Label();
			this.lblChkMultiHinweis3 = new System.Windows.Forms.Label();
			this.lblChkMultiHinweis4 = new System.Windows.Forms.Label();
			this.lblWRAuswahl = new System.Windows.Forms.Label();
			this.cmbWRAuswahl = new System.Windows.Forms.ComboBox();
			this.btnKat = new System.Windows.Forms.Button();
			this.lblButton = new System.Windows.Forms.Label();
			this.txtCountryCode = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblWRChecklistGrafik
			// 
			this.lblWRChecklistGrafik.BackColor = System.Drawing.Color.Transparent;
			this.lblWRChecklistGrafik.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWRChecklistGrafik.ForeColor = System.Drawing.Color.White;
			this.lblWRChecklistGrafik.Location = new System.Drawing.Point(393, 42);
			this.lblWRChecklistGrafik.Name = "lblWRChecklistGrafik";
			this.lblWRChecklistGrafik.Size = new System.Drawing.Size(298, 28);
			this.lblWRChecklistGrafik.TabIndex = 27;
			this.lblWRChecklistGrafik.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnMulti
			// 
			this.btnMulti.BackColor = System.Drawing.Color.Transparent;
			this.btnMulti.Location = new System.Drawing.Point(668, 24);
			this.btnMulti.Name = "btnMulti";
			this.btnMulti.Size = new System.Drawing.Size(20, 17);
			this.btnMulti.TabIndex = 28;
			this.btnMulti.UseVisualStyleBackColor = false;
			this.btnMulti.Click += new System.EventHandler(this.btnMulti_Click);
			// 
			// lblHinweisModulanzahl1
			// 
			this.lblHinweisModulanzahl1.BackColor = System.Drawing.Color.Transparent;
			this.lblHinweisModulanzahl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHinweisModulanzahl1.Location = new System.Drawing.Point(124, 0);
			this.lblHinweisModulanzahl1.Name = "lblHinweisModulanzahl1";
			this.lblHinweisModulanzahl1.Size = new System.Drawing.Size(500, 20);
			this.lblHinweisModulanzahl1.TabIndex = 29;
			this.lblHinweisModulanzahl1.Text = "aufgerundet";
			this.lblHinweisModulanzahl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblChkMultiHinweis1
			// 
			this.lblChkMultiHinweis1.BackColor = System.Drawing.Color.Transparent;
			this.lblChkMultiHinweis1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChkMultiHinweis1.ForeColor = System.Drawing.Color.White;
			this.lblChkMultiHinweis1.Location = new System.Drawing.Point(555, 24);
			this.lblChkMultiHinweis1.Name = "lblChkMultiHinweis1";
			this.lblChkMultiHinweis1.Size = new System.Drawing.Size(105, 17);
			this.lblChkMultiHinweis1.TabIndex = 31;
			this.lblChkMultiHinweis1.Text = "weitere S. -->";
			this.lblChkMultiHinweis1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblChkMultiHinweis1.Click += new System.EventHandler(this.lblChkMultiHinweis1_Click);
			// 
			// lblChkMultiHinweis2
			// 
			this.lblChkMultiHinweis2.BackColor = System.Drawing.Color.Transparent;
			this.lblChkMultiHinweis2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChkMultiHinweis2.ForeColor = System.Drawing.Color.White;
			this.lblChkMultiHinweis2.Location = new System.Drawing.Point(555, 24);
			this.lblChkMultiHinweis2.Name = "lblChkMultiHinweis2";
			this.lblChkMultiHinweis2.Size = new System.Drawing.Size(105, 17);
			this.lblChkMultiHinweis2.TabIndex = 32;
			this.lblChkMultiHinweis2.Text = "---";
			this.lblChkMultiHinweis2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblChkMultiHinweis2.Click += new System.EventHandler(this.lblChkMultiHinweis2_Click);
			// 
			// lblChkMultiHinweis3
			// 
			this.lblChkMultiHinweis3.BackColor = System.Drawing.Color.Transparent;
			this.lblChkMultiHinweis3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChkMultiHinweis3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblChkMultiHinweis3.Location = new System.Drawing.Point(104, 472);
			this.lblChkMultiHinweis3.Name = "lblChkMultiHinweis3";
			this.lblChkMultiHinweis3.Size = new System.Drawing.Size(480, 40);
			this.lblChkMultiHinweis3.TabIndex = 33;
			this.lblChkMultiHinweis3.Text = "Multi Info";
			this.lblChkMultiHinweis3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblChkMultiHinweis4
			// 
			this.lblChkMultiHinweis4.BackColor = System.Drawing.Color.Transparent;
			this.lblChkMultiHinweis4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChkMultiHinweis4.Location = new System.Drawing.Point(395, 254);
			this.lblChkMultiHinweis4.Name = "lblChkMultiHinweis4";
			this.lblChkMultiHinweis4.Size = new System.Drawing.Size(294, 54);
			this.lblChkMultiHinweis4.TabIndex = 34;
			this.lblChkMultiHinweis4.Text = "alle strings";
			this.lblChkMultiHinweis4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWRAuswahl
			// 
			this.lblWRAuswahl.BackColor = System.Drawing.Color.Transparent;
			this.lblWRAuswahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWRAuswahl.ForeColor = System.Drawing.Color.White;
			this.lblWRAuswahl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWRAuswahl.Location = new System.Drawing.Point(65, 21);
			this.lblWRAuswahl.Name = "lblWRAuswahl";
			this.lblWRAuswahl.Size = new System.Drawing.Size(211, 21);
			this.lblWRAuswahl.TabIndex = 119;
			this.lblWRAuswahl.Text = "Wechselrichtertyp";
			this.lblWRAuswahl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbWRAuswahl
			// 
			this.cmbWRAuswahl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWRAuswahl.DropDownWidth = 280;
			this.cmbWRAuswahl.ItemHeight = 13;
			this.cmbWRAuswahl.Location = new System.Drawing.Point(65, 47);
			this.cmbWRAuswahl.MaxDropDownItems = 25;
			this.cmbWRAuswahl.Name = "cmbWRAuswahl";
			this.cmbWRAuswahl.Size = new System.Drawing.Size(280, 21);
			this.cmbWRAuswahl.TabIndex = 118;
			this.cmbWRAuswahl.SelectedIndexChanged += new System.EventHandler(this.cmbWRAuswahl_SelectedIndexChanged);
			// 
			// btnKat
			// 
			this.btnKat.Location = new System.Drawing.Point(130, 271);
			this.btnKat.Name = "btnKat";
			this.btnKat.Size = new System.Drawing.Size(150, 24);
			this.btnKat.TabIndex = 124;
			this.btnKat.Text = "Kat";
			this.btnKat.Click += new System.EventHandler(this.btnKat_Click);
			// 
			// lblButton
			// 
			this.lblButton.Location = new System.Drawing.Point(672, 24);
			this.lblButton.Name = "lblButton";
			this.lblButton.Size = new System.Drawing.Size(12, 17);
			this.lblButton.TabIndex = 128;
			// 
			// txtCountryCode
			// 
			this.txtCountryCode.Location = new System.Drawing.Point(352, 48);
			this.txtCountryCode.Name = "txtCountryCode";
			this.txtCountryCode.Size = new System.Drawing.Size(32, 20);
			this.txtCountryCode.TabIndex = 129;
			this.txtCountryCode.Text = "1024";
			this.txtCountryCode.Visible = false;
			// 
			// Panel_Checkliste
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.txtCountryCode);
			this.Controls.Add(this.lblButton);
			this.Controls.Add(this.btnKat);
			this.Controls.Add(this.lblWRAuswahl);
			this.Controls.Add(this.cmbWRAuswahl);
			this.Controls.Add(this.lblChkMultiHinweis4);
			this.Controls.Add(this.lblChkMultiHinweis3);
			this.Controls.Add(this.lblChkMultiHinweis2);
			this.Controls.Add(this.lblChkMultiHinweis1);
			this.Controls.Add(this.lblHinweisModulanzahl1);
			this.Controls.Add(this.btnMulti);
			this.Controls.Add(this.lblWRChecklistGrafik);
			this.Name = "Panel_Checkliste";
			this.Size = new System.Drawing.Size(748, 560);
			this.Leave += new System.EventHandler(this.Panel_Checkliste_Leave);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region private interne Methoden

		private void CheckPVPflichtfelder()
		{
			//	Prüft alle Pflichtfelder die befüllt und läßt die Anzeige aktiv bzw. inaktiv
			bPflichtfelderOK = (cmbWRAuswahl.SelectedIndex > 0);

			if(PV_PlichtfelderOK != null)
				PV_PlichtfelderOK(bPflichtfelderOK, new EventArgs());
		}

		private void ErstelleChecklistPanel(ImageList imgLED, ToolTip tp)
		{
			// labels für Multi em
			lblChkMultiHinweis1.Text = GenauGlobal.GetControlText("lblChkMultiHinweis1");
			lblChkMultiHinweis1.TextAlign = ContentAlignment.MiddleRight;
			lblChkMultiHinweis2.Text = GenauGlobal.GetControlText("lblChkMultiHinweis2");
			lblChkMultiHinweis2.TextAlign = ContentAlignment.MiddleRight;
			lblChkMultiHinweis3.Text = GenauGlobal.GetControlText("lblChkMultiHinweis3");
			lblChkMultiHinweis3.TextAlign = ContentAlignment.MiddleCenter;

			// Header / Labels
			Label[] lblHd = new Label[3];

			for (int i = 0; i < lblHd.Length; i++)
			{
				lblHd[i] = new Label();
				lblHd[i].Name = "headerPnlChecklist" + i.ToString();
				lblHd[i].Size = new Size(205, 21);
				lblHd[i].Text = GenauGlobal.GetControlText(lblHd[i].Name);
				lblHd[i].BackColor = System.Drawing.Color.Transparent;
				lblHd[i].ForeColor = System.Drawing.Color.White;
				lblHd[i].Font = GenauGlobal.HeaderFont;
			}

			lblHd[0].Location = new Point(GenauGlobal.x_Header2spaltig[0], GenauGlobal.y_HeaderCheck[0]);
			lblHd[1].Location = new Point(GenauGlobal.x_Header2spaltig[0], GenauGlobal.y_HeaderCheck[1]);
			lblHd[2].Location = new Point(GenauGlobal.x_Header2spaltig[1], GenauGlobal.y_HeaderCheck[0]);



			// Panel
			ergListPanel = new ErgTextPanel[ergListPanelInfo.Length];

			int[] x,y;
			x = new int[] {57, 393};
			y = new int[]{342,72};

			int xx = x[0];
			int yy = y[0];

			const int yschritt = 30;

			Struct_GUI_ErgebnisLayout.Translator = new CallBackUebersetzung(GenauGlobal.GetCheckListTexte);

			for (int i = 0; i < ergListPanelInfo.Length; i++)
			{
				switch (ergListPanelInfo[i].Typ)
				{
					case FeldTyp.NORMAL:
						// Every FeldTyp must have a case here. Any other value leaves the entry
						// null, and the first call after the switch throws.
						ergListPanel[i] = new ErgTextPanel("CheckList" + i);
						break;
					case FeldTyp.NUMERIC_UP_DOWN:
						ergListPanel[i] = new ErgTextPanel(ergListPanelInfo[i].FeldInfo, "CheckList" + i);
						break;
					case FeldTyp.COMBOBOX:
						ergListPanel[i] = new ErgTextPanel(new object[] {}, "CheckList" + i);
						break;
				}

				ergListPanel[i].SetzeLED(imgLED);
				ergListPanel[i].SetzeBeschreibung(ergListPanelInfo[i].GetTextForChecklist());
				// Positions advance after each row is placed, so each case sets where the next row
				// goes. Rows 0 to 5 run down column one from y 342 in 30-pixel steps. Row 6 starts
				// column two at (393, 72). Row 13 sits 28 below row 12, and row 14 sits 32 below
				// row 13. Row 20 goes back to (57, 462), the same spot as row 4.
				ergListPanel[i].Location = new Point(xx, yy);
				ergListPanel[i].ErgToolTip = tp;
				ergListPanel[i].ErgToolTipText = GenauGlobal.GetTooltip("CheckList" + i);
				
				switch (i )
				{
					case 5:
						xx = x[1];
						yy = y[1];
						break;
					case 12:
						yy += yschritt-2;
						break;
					case 13:
						yy += yschritt+2;
						break;
					case 19:
						xx = x[0];
						yy = y[0] + 4*yschritt;
						break;
					default:
						yy += yschritt	;
						break;
				}
		
				// Every row starts hidden, and ZeilenAnzeigen decides which ones to show.
				ergListPanel[i].Visible=false;
			}

			this.Controls.AddRange(lblHd);
			this.Controls.AddRange(ergListPanel);
		}

		public void SetzteModuleMinMax(int index, decimal min, decimal max)
		{
			ergListPanel[19].SetzeMinMax(index, min, max);
		}


		/// <summary>
		/// (Unter)Struktur für den Aufruf der Checkliste
		/// </summary>		
		public void AnzeigeChecklist(Struct_GUI_Ergebnisse werte)
		{
			this.SuspendLayout();
			_MultiSiteShow = _btnMultiSiteShow;
			btnMulti.Visible = false;
			lblButton.Visible = true; 
			btnKat.Enabled = true;
			cmbWRAuswahl.Enabled = true;
			if(!string.IsNullOrEmpty(werte.WR_Typ))
			{
				Struct_GUI_ErgebnisLayout.Translator = new CallBackUebersetzung(GenauGlobal.GetCheckListTexte);

				bEingabe = true;
				int i = 0;
				foreach (Struct_GUI_ErgebnisLayout ch in ergListPanelInfo)
				{
					ErgWertGUI loName = ch.Name;
					if(loName == ErgWertGUI.Leistungsfaktor)
						ergListPanel[i].SetzeMinMax(0, Convert.ToDecimal(werte.GetAdditionalInfo(loName, 0)), 1.0m);
					if (loName == ErgWertGUI.MPPSpgMin || loName == ErgWertGUI.MPPSpgArb || loName == ErgWertGUI.MPPSpgMax || loName == ErgWertGUI.MinMPPSpg || loName == ErgWertGUI.StringLeerlaufspg || loName == ErgWertGUI.MaxDCSpg || loName == ErgWertGUI.Stringanzahl || loName == ErgWertGUI.Modulanzahl)
					{
						ergListPanel[i].SetzeBeschreibung(werte.GetChecklistBeschreibung(ergListPanelInfo[i]));
					}
					if (loName == ErgWertGUI.Netzspannung)
					{
						ergListPanel[i].SetzeListe(0, werte.Netzliste);
					}
					if ((ergListPanelInfo[i].IsMultiValue) == false)
					{
						ergListPanel[i].SetzeWert(0, werte.GetSingleWerte(ch));
						ergListPanel[i].SetzeFarbe(0, (LED_Farbe)werte.GetSingleWerteFarbe(loName));
					}
					else
					{
						// Multi rows get one value and lamp colour per input, from 0 to
						// MultiEingaenge - 1. With zero inputs nothing is written.
						for (int iMulti = 0; iMulti < werte.MultiEingaenge; iMulti++)
						{
							ergListPanel[i].SetzeWert(iMulti, werte.GetMultiWerte(ch, iMulti));
							ergListPanel[i].SetzeFarbe(iMulti, (LED_Farbe)werte.GetMultiWerteFarbe(loName, iMulti));
						}
					}

					i++;
				}

				bEingabe = false;
				// ZeilenAnzeigen and Multi_Ansicht_Ein read this value to give multi rows that
				// many columns.
				MultiEing = werte.MultiEingaenge;
			}
			
			// Zeilengeaendert starts true, is set by SelectedIndexChanged and is cleared at the
			// end of this method, so rows are only rearranged on the first call or after a
			// selection change.
			if(Zeilengeaendert)
				ZeilenAnzeigen(string.IsNullOrEmpty(werte.WR_Typ), werte.IsMulti, werte.IsBlindleistung);

			SetzeErgGrafik(werte.ErgBildIndex);
			tp.SetToolTip(this.lblWRChecklistGrafik, werte.GetHilfeText());
			SetzeMultiHinweis(werte.IsMulti);
			PrintModulGerundet(werte);
			Zeilengeaendert = false;
			this.ResumeLayout();
		}

		/// <summary>
		/// Ermittelt die Bildschirmausgabe und dient der Controlsteuerung je nach Bild
		/// </summary>
		/// <param name="bildIndex"></param>
		private void SetzeErgGrafik(int bildIndex)
		{
			// The text for image index n comes from entry n - 1; for 0 it is replaced by the plain
			// checklist text below.
			lblWRChecklistGrafik.Text = GenauGlobal.pnlErgGrafikErklaerung(bildIndex-1);
			switch(bildIndex)
			{
				case 0:
					lblWRChecklistGrafik.Text = GenauGlobal.GetText("txtWRCheckliste");
					lblWRChecklistGrafik.BackColor = System.Drawing.Color.LightGray;
					break;
				// Index 1 is green, 2 to 4 and 9 to 10 are orange, 5 to 8 and 11 are red, and any
				// other value leaves the label transparent.
				case 1:lblWRChecklistGrafik.BackColor = System.Drawing.Color.LimeGreen;
					break;
				case 2:
				case 3:
				case 4:
					lblWRChecklistGrafik.BackColor = GenauGlobal.ColorSD_Orange;
					break;
				case 5:
				case 6:
				case 7:
				case 8:
				case 11:
					lblWRChecklistGrafik.BackColor = System.Drawing.Color.Red;
					break;
				case 9:
				case 10:
					lblWRChecklistGrafik.BackColor = GenauGlobal.ColorSD_Orange;
					break;
				default:
					lblWRChecklistGrafik.BackColor = System.Drawing.Color.Transparent;
					break;
			}
		}

        /// <summary>
        /// Anzeige der Zeilen die je nach Leistungsmodus aktiv sind.
        /// </summary>
        /// <param name="deactiveAll">Bei true werden alle Anzeigen(zeilen) deaktiviert</param>
        private void ZeilenAnzeigen(bool deactiveAll, bool isMulti, bool isBlindleistung)
        {
            // alle Felder Deaktivieren, wenn keine Leistung konfiguriert ist

            if (!deactiveAll)
            {
                // If checkbox Multi not Check and Is Multi Site then Multi Site Hide
                if (!isMulti && this._btnMultiSiteShow)
                {
                    // This leaves the wide view when the current inverter has no multi inputs.
                    Multi_Ansicht_Aus();
                }

                for (int i = 0; i < ergListPanelInfo.Length; i++)
                {
                    if ((ergListPanelInfo[i].IsMultiValue) && (isMulti != false))
                    {
                        //Zeige Multizeilen
                        if (_btnMultiSiteShow)
                        {
                            // In the narrow view, multi rows of a multi inverter get no call here
                            // and keep their previous state.
                            ergListPanel[i].ShowErgPanel(MultiEing);
                        }
                    }
                    else // sonst das Label der Multi_Zeilen
                    {
                        ergListPanel[i].ShowErgPanel(1);
                    }

                    if (ergListPanelInfo[i].Name == ErgWertGUI.Leistungsfaktor)
                    {
                        if (isBlindleistung)
                        {
                            ergListPanel[i].ShowErgPanel(1);
                        }
                        else
                        {
                            // Rows 4 and 20 share the spot (57, 462), so isBlindleistung picks
                            // exactly one of Leistungsfaktor and WR_Max_ACPower to show.
                            ergListPanel[i].Visible = false;
                        }
                    }
                    else if (ergListPanelInfo[i].Name == ErgWertGUI.WR_Max_ACPower)
                    {
                        if (!isBlindleistung)
                        {
                            ergListPanel[i].ShowErgPanel(1);
                        }
                        else
                        {
                            ergListPanel[i].Visible = false;
                        }
                    }
                }

                if (isMulti && _btnMultiSiteShow)
                {
                    Multi_Ansicht_Ein();
                }
                else
                    if (isMulti)
                    {
                        // A multi inverter in the narrow view also goes through Multi_Ansicht_Aus,
                        // which hides rows 8 to 19 after the loop above.
                        Multi_Ansicht_Aus();
                    }
            }
            else    // wenn kein WR ausgewählt wurde
            {
                if (_btnMultiSiteShow)
                {
                    Multi_Ansicht_Aus();
                }

                foreach (ErgTextPanel pnl in ergListPanel)
                {
                    pnl.Visible = false;
                }
            }
        }

		/// <summary>
		/// SetzeMultiHinweis ist für die Anzeige des MultiHinweises zuständig
		/// </summary>
		/// <param name="multi"></param>
		private void SetzeMultiHinweis(bool multi)
		{
			if(multi ==  true)
			{
				if(_btnMultiSiteShow)
				{
					lblChkMultiHinweis1.Visible = false;
					lblChkMultiHinweis2.Visible = true;
					lblChkMultiHinweis3.Visible = true;
					lblChkMultiHinweis4.Visible = false;			
				}
				else
				{
					lblChkMultiHinweis1.Visible = true;
					lblChkMultiHinweis2.Visible = false;
					lblChkMultiHinweis4.Visible = true;		
					lblChkMultiHinweis3.Visible = false;
				}
				lblButton.Visible = false;
				btnMulti.Visible = true;
			}
			else
			{
				lblChkMultiHinweis1.Visible = false;
				lblChkMultiHinweis2.Visible = false;
				lblChkMultiHinweis3.Visible = false;
				lblChkMultiHinweis4.Visible = false;	
			}
		}

		/// <summary>
		/// PrintModulGerundet prüft ob das Modul auf oder abgerundet wird.
		/// </summary>
		/// <param name="werte">Struct_GUI_Ergebnisse</param>
		private void PrintModulGerundet(Struct_GUI_Ergebnisse werte)
		{

			if(werte.IsModAufgerundet)
			{
				lblHinweisModulanzahl1.Text = GenauGlobal.GetControlText("lblHinweisModulanzahl1");
				lblHinweisModulanzahl1.Visible = true;
			}
			else
			{
				if(werte.IsModAbgerundet)
				{
					lblHinweisModulanzahl1.Text = GenauGlobal.GetControlText("lblHinweisModulanzahl2");
					lblHinweisModulanzahl1.Visible = true;
				}
				else
				{
					lblHinweisModulanzahl1.Visible = false;
				}
			}

		}
		
		/// <summary>
		/// Anzeigeaktivierung in Abhängigkeit ausgewählltem Wechelrichter
		/// Wechselrichter wird das Anzeigepanel geschlossen
		/// </summary>
		/// <param name="anzMulti">1 bei einer einspaligen WR, größer/gleich eine mehrspaltige WR</param>
		private void AnzeigeChecklistMultiXXXX(int anzMulti)
		{
			foreach (ErgTextPanel panelListElement in ergListPanel)
				panelListElement.ShowErgPanel(anzMulti);
		}
		#endregion

		#region EventHandler

		/// <summary>
		/// btnMulti_Click ist für die Schaltung des WR_Image - EventHandler zuständig
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnMulti_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			
			// Mainform muss den Leistungrechner neu checken	
			if(_btnMultiSiteShow)
			{
				Multi_Ansicht_Aus();
				// ChecklisteMultiBtn is raised without a null check, so the owner must subscribe
				// before btnMulti or the page labels can be clicked.
				ChecklisteMultiBtn(sender, new EventArgs());
			}
			else			
			{
				Multi_Ansicht_Ein();
				ChecklisteMultiBtn(sender, new EventArgs());
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Panel_Checkliste_Leave gibt bei einem leave Event den Befehl zur Rechnerfreigabe und zum schließen des Panels
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Panel_Checkliste_Leave(object sender, System.EventArgs e)
		{
			if(_btnMultiSiteShow)
			{
				_MultiSiteShow = true;
				ChecklisteMultiBtn(sender, new EventArgs());
			}
				
			this.Visible = false;
			
			// SystemansichtReset is raised without a null check, so a handler must be attached
			// before the panel can lose focus.
			SystemansichtReset(sender, new EventArgs());
		}
		
		/// <summary>
		/// Multi_Ansicht_Aus lässt das Panel für die MultiSitePanel wieder auf ohne.
		/// </summary>
		public void Multi_Ansicht_Aus()
		{
			// Wird bei Leave nicht mehr berücksichtigt.
			this.SuspendLayout();
			_MultiSiteShow = true;
			this.BackgroundImage = imgCheckliste;

			lblChkMultiHinweis1.Location = new Point(555, 24);
			lblChkMultiHinweis2.Location = new Point(555, 24);
			lblWRChecklistGrafik.Width = 298;
			lblChkMultiHinweis1.Visible = true;
			lblChkMultiHinweis4.Visible = true;
			lblChkMultiHinweis2.Visible = false;
			lblChkMultiHinweis3.Visible = false;
			
			btnMulti.Location = new Point(664, 25);
			this.Size = new System.Drawing.Size(748, 560);
			_btnMultiSiteShow = false;

			// Only rows 8 to 19 are hidden; rows 0 to 7 and row 20 are left as they are.
			for (int i = 8; i <ergListPanel.Length-1; i++)
			{
				ergListPanel[i].Visible = false;
			}
			this.ResumeLayout();
		}
		
		/// <summary>
		/// Multi_Ansicht_Ein lässt die Anzeige des MultiSitePanel auf (Breitbildanzeige)
		/// </summary>
		public void Multi_Ansicht_Ein()
		{
			this.SuspendLayout();
			_MultiSiteShow = false;
			this.BackgroundImage =imgChecklisteTmp;
			// The wide view is 222 pixels wider (748 to 970 wide). btnMulti moves by the same
			// amount, from 664 to 886, and the page labels move by 224.
			lblChkMultiHinweis1.Location = new Point((555 + 224), 24);
			lblChkMultiHinweis2.Location = new Point((555 + 224), 24);
			lblWRChecklistGrafik.Width = 298 + 222;
			lblChkMultiHinweis3.Width = 470 + 40;
			lblChkMultiHinweis3.Location = new Point(395, 493);

			lblChkMultiHinweis1.Visible = false;
			lblChkMultiHinweis4.Visible = false;
			lblChkMultiHinweis2.Visible = true;
			lblChkMultiHinweis3.Visible = true;

			
			btnMulti.Location = new Point(886, 25);
			this.Size = new System.Drawing.Size(970, 560);
			_btnMultiSiteShow = true;
			// This uses the same row range as Multi_Ansicht_Aus, and each row is opened with
			// MultiEing columns.
			for (int i = 8; i < ergListPanel.Length-1; i++)
			{
				ergListPanel[i].ShowErgPanel(MultiEing);
			}
			this.ResumeLayout();
		}

		/// <summary>
		/// delegiert ein Klick auf lblCheklistMulti auf btnMulti.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lblChkMultiHinweis1_Click(object sender, System.EventArgs e)
		{
			btnMulti_Click(sender, e);
		}

		/// <summary>
		/// delegiert ein Klick auf lblCheklistMulti auf btnMulti.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lblChkMultiHinweis2_Click(object sender, System.EventArgs e)
		{
			btnMulti_Click(sender, e);
		}
		/// <summary>
		/// Comoboboxfür die Wechselrichterliste 
		/// </summary>
		private void cmbWRAuswahl_Fill()
		{
			if(CallBackCmbKategorieListe != null)
			{
				this.Cursor = Cursors.WaitCursor;

				// The callback receives the category code first and the country flag second.
				object[] loEingaenge = new object[2] {uiKategorieCode, bIgnoreLandAuswahl};

				object[] loRueckWRListe = CallBackCmbKategorieListe.Invoke(loEingaenge);

				// A null result leaves the current list and selection untouched.
				if(loRueckWRListe != null)
				{
					cmbWRAuswahl.Items.Clear();

					// Index 0 always holds a placeholder: the start text ahead of the inverters,
					// or the no-inverter text on its own. That is why SelectedIndex > 0 is the
					// test for a real selection throughout this class.
					if(loRueckWRListe.Length > 0)
					{
						cmbWRAuswahl.Items.Insert(0, GenauGlobal.StartWR);
						cmbWRAuswahl.Items.AddRange(loRueckWRListe);
					}
					else
					{
						cmbWRAuswahl.Items.Add(GenauGlobal.KeinWR);
					}

					// Setting index 0 raises SelectedIndexChanged when the selection changes. That
					// sets Zeilengeaendert and resets the limits for the second input.
					cmbWRAuswahl.SelectedIndex = 0;
				}

				this.Cursor = Cursors.Default;
			}
		}


		/// <summary>
		/// Mit den SelectedIndexChanged Evant wird ein Callback zum Hauptfenster 
		/// ausgelöst. Damit holt das Hauptfenster die Wechselrichterwerte aus der MDB und
		/// zeigt sie im ErgebnisPanel an
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbWRAuswahl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Zeilengeaendert = true;
			
			// Index 1 is the second input. Its string and module ranges return to 0 to 10000, the
			// bounds given in InitPanelCheck.
			ergListPanel[18].SetzeMinMax(1, 0, 10000);
			ergListPanel[19].SetzeMinMax(1, 0, 10000);
			if(!bEingabe)
				WRNeuWRTyp(cmbWRAuswahl.Text, new EventArgs());
			
			object[] loRueckBild;
			object[] loRueckInfo;
			if(Check_WRAuswahl())
			{
				if(CallBackCmbWRBild != null)
				{
					loRueckBild = CallBackCmbWRBild();
					if(loRueckBild != null)
					{
						if(loRueckBild.Length > 0)
						{
							pnlWRInfo.WR_Info_Bild = loRueckBild[0].ToString();
						}
					}
				}

				if(CallBackCmbWRInfoText != null)
				{
					loRueckInfo = CallBackCmbWRInfoText();
					if(loRueckInfo != null)
					{
						if(loRueckInfo.Length > 0)
						{
							pnlWRInfo.WR_Info_Text = loRueckInfo[0].ToString();
						}
					}
				}
			}
			else
			{
				// With the placeholder selected, the info panel is cleared, the mandatory-field
				// check reports no inverter, and the multi-input query below is skipped.
				pnlWRInfo.Reset();
				CheckPVPflichtfelder();
                return;
			}
			
			PanelWRInfoZeigen();

			int iRueckWert = 0;

			if(CallBackCmbWRMulti != null)
			{
				// The callback must return a non-empty array whose first element is a boxed int;
				// anything else throws here.
				iRueckWert = (int)CallBackCmbWRMulti(WR_Image_Path)[0];
			}

			// The wide view is reapplied only if it is already open and the inverter reports at
			// least one multi input. It uses MultiEing from the last AnzeigeChecklist call.
			if(iRueckWert > 0 && _btnMultiSiteShow)
			{
				Multi_Ansicht_Ein();
			}

			CheckPVPflichtfelder();
		}

		/// <summary>
		/// WR_Image_löschen lässt die (de)aktivierung des Buttons im (Multi)site Panel
		/// aus.
		/// </summary>
		public void WR_Image_löschen()
		{
            pnlWRInfo.Reset();
		}
		
		
		/// <summary>
		/// Check_WRAuswahl prüft die ComboBoxenauswahl WR aus und setzt die entsprechenden Werte
		/// </summary>
		/// <returns></returns>
		private bool Check_WRAuswahl()
		{
			bool bAusgewaehlt = false;
			if(cmbWRAuswahl.SelectedIndex <= 0)
				bAusgewaehlt = false;
			else
				bAusgewaehlt = true;
	
			return bAusgewaehlt;
		}


		#endregion

		#region Panel für Kategorieauswahl

		private void btnStrings_Click(object sender, EventArgs e)
		{
			btnMulti_Click(sender, new EventArgs());
		}

		/// <summary>
		/// Erstellt den Panel für die Anzeige der Wechselrichterinformationen
		/// </summary>
		private void PanelWRInfoErstellen()
		{
			pnlWRInfo = new Panel_WR_InfoAnzeige();
			pnlWRInfo.PanelToolTip = tp;
			pnlWRInfo.Location = new Point(56, 68);
			pnlWRInfo.Visible = false;	
			this.Controls.Add(pnlWRInfo);
		}

		/// <summary>
		/// Zeigt den Panel für die Anzeige der Wechselrichterinformationen
		/// </summary>
		private void PanelWRInfoZeigen()
		{
			pnlWRInfo.Visible = true;
			btnKat.Visible = true;
			cmbWRAuswahl.Visible = true;
			pnlKatAuswahl.Visible = false;
		}

		/// <summary>
		/// Im Projekt sollen nur ausgewählte Elemente angezeigt werden.
		/// Hier kommt man ein Panel mit Checkboxen zum ändern der Ansicht.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnKat_Click(object sender, EventArgs e)
		{
			// This must come before hiding the combo and the button, because showing the category
			// panel runs On_KategorieUnVisible, which shows them again.
			PanelKatZeigen();
			cmbWRAuswahl.Visible = false;
			btnKat.Visible = false;
		}

		/// <summary>
		/// Kategorienpanel bis auf weiteres zuklappen da sonst die Projektinformation nicht angezeigt wird
		/// </summary>
		private void PanelKatErstellen()
		{
			// A previous instance is removed first, so Controls only ever holds one category
			// panel.
			if(pnlKatAuswahl != null)
				this.Controls.Remove(pnlKatAuswahl);
			
			pnlKatAuswahl = new Panel_WR_Kategorie_Auswahl(uiKategorieCode);

			pnlKatAuswahl.PanelToolTip = tp;
			pnlKatAuswahl.IgnoreCountry = bIgnoreLandAuswahl;
			pnlKatAuswahl.Location = new Point(56, 42);
			pnlKatAuswahl.On_ButtonOK += new EventHandler(On_KategorieButtonOk_Click);
			pnlKatAuswahl.VisibleChanged += new EventHandler(On_KategorieUnVisible);
			pnlKatAuswahl.Visible = false;	
			this.Controls.Add(pnlKatAuswahl);
		}

		/// <summary>
		/// Kategoriepanel aufklappen
		/// </summary>
		private void PanelKatZeigen()
		{
			pnlKatAuswahl.KategorieCode = uiKategorieCode;
			pnlKatAuswahl.IgnoreCountry = bIgnoreLandAuswahl;
			// Showing the category panel raises VisibleChanged, and its handler makes the combo,
			// the button and pnlWRInfo visible again. They are hidden only after that, by the next
			// line and by btnKat_Click, so this order must stay.
			pnlKatAuswahl.Visible = true;
			pnlWRInfo.Visible = false;
		}

		/// <summary>
		/// wenn im KaterPanel der BtnOK gedrückt wird, wird die Filterung vorgenommen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void On_KategorieButtonOk_Click(object sender, EventArgs e)
		{
			uiKategorieCode = pnlKatAuswahl.KategorieCode;
			bIgnoreLandAuswahl = pnlKatAuswahl.IgnoreCountry;
			cmbWRAuswahl_Fill();
			cmbWRAuswahl.Enabled = true;
		}

		/// <summary>
		/// Kategorienpanel zuklappen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void On_KategorieUnVisible(object sender, EventArgs e)
		{
			// VisibleChanged fires when the category panel is shown as well as when it is hidden,
			// so this also runs on opening. The callers hide these controls again afterwards.
			btnKat.Visible = true;
			cmbWRAuswahl.Visible = true;
			if(pnlWRInfo != null)
				pnlWRInfo.Visible = true;
		}
		#endregion

		#region Initialisierung
		public void InitPanelCheck()
		{
			// The order of this array fixes the row indices used elsewhere: 2 is
			// AnzahlDerWechselrichter, 5 Netzspannung, 18 Stringanzahl, 19
			// Modulanzahl and 20 Leistungsfaktor. The view switches loop over rows 8 to 19.
			// Inserting or moving an entry shifts all of these, and also the "CheckList" + i
			// tooltip keys.
			ergListPanelInfo = new Struct_GUI_ErgebnisLayout[]
				{
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.Nennleistung, Units.kwp, 2, FeldTyp.NORMAL),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.GesamtPVGenArea, Units.qm, 1, FeldTyp.NORMAL),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.AnzahlDerWechselrichter, Units.none, 0, FeldTyp.NUMERIC_UP_DOWN, new decimal [,] { {1.00m, 50000.00m}}),
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.WR_Max_DCPower, Units.kw, 2, FeldTyp.NORMAL),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.WR_Max_ACPower, Units.kw, 2, FeldTyp.NORMAL),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.Netzspannung, Units.none, 0, FeldTyp.COMBOBOX),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.AnzahPVModule, Units.none, 0, FeldTyp.NORMAL),
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.Nennleistungsverhaeltnis, Units.prozent, 0, FeldTyp.NORMAL),	

					new Struct_GUI_ErgebnisLayout(ErgWertGUI.Stringleistung, Units.kw, 2, FeldTyp.NORMAL),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.Leistungsanteil, Units.prozent, 0, FeldTyp.NORMAL),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.MPPSpgMax, Units.v, 0, FeldTyp.NORMAL),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.MPPSpgArb, Units.v, 0, FeldTyp.NORMAL),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.MPPSpgMin, Units.v, 0, FeldTyp.NORMAL),	
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.MinMPPSpg, Units.v, 0, FeldTyp.NORMAL),
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.StringLeerlaufspg, Units.v, 0, FeldTyp.NORMAL),
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.MaxDCSpg, Units.v, 0, FeldTyp.NORMAL),

					new Struct_GUI_ErgebnisLayout(ErgWertGUI.MaxPVGeneratorstrom, Units.a, 1, FeldTyp.NORMAL),
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.MaxDCStrom, Units.a, 1, FeldTyp.NORMAL),
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.Stringanzahl, Units.none, 0, FeldTyp.NUMERIC_UP_DOWN, new decimal [,] { {1.00m, 10000.00m}, {0.00m, 10000.00m}, {0.00m, 10000.00m}}),
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.Modulanzahl, Units.none, 0, FeldTyp.NUMERIC_UP_DOWN, new decimal [,] { {1.00m, 10000.00m}, {0.00m, 10000.00m}, {0.00m, 10000.00m}}),
					
					// geändert in cos_phi_min, weil der Wert im Label angepasst wird.
					new Struct_GUI_ErgebnisLayout(ErgWertGUI.Leistungsfaktor, Units.none, 2, FeldTyp.NUMERIC_UP_DOWN, new decimal [,] { {0.00m, 1.00m, 0.01m, 2.00m}})

				};
		}
		#endregion // Initialisierung

	}
}
