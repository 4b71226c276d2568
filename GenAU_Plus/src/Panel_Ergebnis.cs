/*
 * Shows the computed results of a plant calculation as thirteen labelled value rows, a result
 * picture with an explanation, and three buttons that only forward their clicks as events. The
 * constructor builds a fixed layout table in InitPanelErg and then one ErgTextPanel per table
 * entry, so table entries and rows match by index. Writing ErgWerte pushes in a result set. Each
 * row gets its value through its table entry, and the two inverter power rows also get a new
 * caption. A no-yield result raises evKeinErtrag, and a positive picture index selects the image,
 * its text and its tooltip. Background and tooltip are set through write-only properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SunnyD_GUI_Strc;

namespace GenAU_Plus {
   /// <summary>
   ///       Panel für die Ergebnisdarstellung der Programmbausteins GenAU
   /// </summary>
   public class Panel_Ergebnis : UserControl {
      // Definition des Events, welches die Programmsteuerung darauf Synchronisiert
      public event EventHandler ErgDrucken;
      public event EventHandler ErgVorschau;
      public event EventHandler ErgLayout;
      /// <summary>
      /// Raised at most once per ErgWerte assignment when the result set reports no yield; the
      /// result set itself is passed as sender instead of this panel.
      /// </summary>
      public event EventHandler evKeinErtrag;
      /// <summary>
      /// Raised by CheckErgPflichtfelder with the boolean flag as sender instead of this panel.
      /// </summary>
      public event EventHandler Erg_PlichtfelderOK;
      private bool bPflichtfelderOK;



      /// <summary>
      /// True while the constructor or the ErgWerte setter fills the controls in code, false
      /// otherwise.
      /// </summary>
      private bool bEingabe;
      Image imgErg; // Hintergrundgrafik des Panels
                    /// <summary>
                    ///       Properties
                    /// </summary>
      public bool PflichtfelderOK
      {
         get { return bPflichtfelderOK; }
      }

      /// <summary>
      /// Result pictures, indexed by ErgBildIndex minus one; assigned in the constructor only after
      /// the rows are built.
      /// </summary>
      Image[] imgErgCheck;
      /// <summary>
      /// One row control per entry of ergListPanelInfo, in the same order; AnzeigeErglist pairs
      /// table entry i with row i.
      /// </summary>
      ErgTextPanel[] ergListPanel;
      Struct_GUI_ErgebnisLayout[] ergListPanelInfo; // Array für darzustellende Ergebniswerte
      ToolTip tp;  // Tooltips

      private Button btnErgVorschau;
      private Label lblErgGrafik;
      private Button btnErgLayout;
      private Button btnErgDruck;
      private Label lblErgNutzung;
      private System.ComponentModel.Container components = null;
      #region Eigenschaften zur Grafikanzeige im Ergebnispanel
      /// <summary>
      ///       Ergebniswerte des Anlagenberechnung anzeigen
      /// </summary>
      public Struct_GUI_ErgebnisLayout[] ErgListPanelInfo
      {
         get { return ergListPanelInfo; }
      }
      /// <summary>
      /// Write-only; layout is suspended so the thirteen rows and the picture are laid out once,
      /// after all updates.
      /// </summary>
      public Struct_GUI_Ergebnisse ErgWerte
      {
         set {
            SuspendLayout();
            bEingabe = true;


            AnzeigeErglist(value); // Create List of Ergebnis


            bEingabe = false;
            ResumeLayout();
         }


      }


      public string Ergebnis_Hintergrund
      {
         set {
            // Grafikname für die Hintergrund wird in schreibbaren Zustand gesetzt
            imgErg = GenauGlobal.SetzeGrafik(value);
            BackgroundImage = imgErg;
         }
      }

      /// <summary>
      /// Replaces the tooltip used for this panel and the result picture and clears its earlier
      /// entries; the rows keep the ToolTip that was handed to them when they were built.
      /// </summary>
      public ToolTip PanelToolTip
      {
         set {
            tp = value;
            tp.RemoveAll(); // vorhandene Liste in der Toolbox löschen
            GenauGlobal.SetToolTip(this, tp);
         }
      }
      #endregion
      #region Konstruktor
      /// <summary>
      /// Starts hidden; imgErgCheck is only read by AnzeigeErglist, so assigning it after the rows
      /// are built is enough as long as ErgWerte is not written before the constructor returns.
      /// </summary>
      public Panel_Ergebnis(Image[] imgErgGrafiken, ImageList imgLED, ToolTip tp) {


         InitializeComponent();
         this.tp = tp;
         Visible = false;
         bEingabe = true;

         InitPanelErg(); // initialisiert ergListPanelInfo. Muss vor ErstelleErgebnisPanel aufgerufen werden.
         ErstelleErgebnisPanel(imgLED, this.tp); // übergibt die LED-Bitmaps und den ToolTip an die ErgTextPanels
         imgErgCheck = imgErgGrafiken;


         bEingabe = false;
      }

      #region IDisposable Support
      /// <summary>
      ///       Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         // Only the designer container is disposed here; the child controls in Controls are
         // released by the UserControl base class.
         if(disposing ) {
            if(components != null )
               components.Dispose();
         }

         base.Dispose(disposing);
      }
      #region Component Designer generated code

      /// <summary>
      ///       Required method for Designer support - do not modify
      ///       the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         btnErgVorschau = new Button();
         lblErgGrafik = new Label();
         btnErgLayout = new Button();
         btnErgDruck = new Button();
         lblErgNutzung = new Label();
         SuspendLayout();


         btnErgVorschau.BackColor = Color.Transparent;
         btnErgVorschau.FlatStyle = FlatStyle.Popup;
         btnErgVorschau.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
         btnErgVorschau.ForeColor = Color.White;
         btnErgVorschau.Location = new Point(54, 504);
         btnErgVorschau.Name = "btnErgVorschau";
         btnErgVorschau.Size = new Size(90, 22);
         btnErgVorschau.TabIndex = 7;
         btnErgVorschau.TextAlign = ContentAlignment.MiddleRight;
         btnErgVorschau.Click += new EventHandler(btnErgVorschau_Click);


         lblErgGrafik.BackColor = Color.Transparent;
         lblErgGrafik.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
         lblErgGrafik.ForeColor = Color.White;
         lblErgGrafik.Location = new Point(393, 97);
         lblErgGrafik.Name = "lblErgGrafik";
         lblErgGrafik.Size = new Size(298, 218);
         lblErgGrafik.TabIndex = 4;
         lblErgGrafik.TextAlign = ContentAlignment.TopCenter;


         btnErgLayout.BackColor = Color.Transparent;
         btnErgLayout.FlatStyle = FlatStyle.Popup;
         btnErgLayout.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
         btnErgLayout.ForeColor = Color.White;
         btnErgLayout.Location = new Point(152, 504);
         btnErgLayout.Name = "btnErgLayout";
         btnErgLayout.Size = new Size(112, 22);
         btnErgLayout.TabIndex = 6;
         btnErgLayout.Click += new EventHandler(btnErgLayout_Click);


         btnErgDruck.BackColor = Color.Transparent;
         btnErgDruck.FlatStyle = FlatStyle.Popup;
         btnErgDruck.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
         btnErgDruck.ForeColor = Color.White;
         btnErgDruck.Location = new Point(272, 504);
         btnErgDruck.Name = "btnErgDruck";
         btnErgDruck.Size = new Size(80, 22);
         btnErgDruck.TabIndex = 5;
         btnErgDruck.TextAlign = ContentAlignment.MiddleRight;
         btnErgDruck.Click += new EventHandler(btnErgDruck_Click);


         lblErgNutzung.BackColor = Color.Transparent;
         lblErgNutzung.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
         lblErgNutzung.ForeColor = SystemColors.ControlText;
         lblErgNutzung.Location = new Point(4, 544);
         lblErgNutzung.Name = "lblErgNutzung";
         lblErgNutzung.Size = new Size(740, 40);
         lblErgNutzung.TabIndex = 8;
         lblErgNutzung.Text = "Nutzungshinweise";
         lblErgNutzung.TextAlign = ContentAlignment.MiddleCenter;


         BackColor = SystemColors.Control;
         Controls.Add(this.lblErgNutzung);
         Controls.Add(this.btnErgVorschau);
         Controls.Add(this.lblErgGrafik);
         Controls.Add(this.btnErgLayout);
         Controls.Add(this.btnErgDruck);
         Name = "Panel_Ergebnis";
         Size = new Size(748, 590);
         ResumeLayout(false);


      }
      #endregion
      #endregion
      #endregion


      #region Methoden
      // Prüft alle abgefragten Panels auf Ausfüllpflicht
      private void CheckErgPflichtfelder() {
         // The flag is set to true unconditionally; no field is inspected before the event is
         // raised.
         bPflichtfelderOK = true;

         if(Erg_PlichtfelderOK != null) {
            Erg_PlichtfelderOK(bPflichtfelderOK, new EventArgs());
         }
      }

      /// <summary>
      /// Builds four white section headers and the result rows; rows from an earlier call are
      /// removed from Controls first, so a second call replaces the rows rather than duplicating
      /// them.
      /// </summary>
      private void ErstelleErgebnisPanel(ImageList imgLED, ToolTip tp) {
         if(ergListPanel != null) {
            for(int i = 0; i < ergListPanel.Length; i++) {
               Controls.Remove(ergListPanel[i]);
            }
         }
         Label[] headerLabel = new Label[4];
         for(int i = 0; i < headerLabel.Length; i++) {
            headerLabel[i] = new Label();
            headerLabel[i].Name = "headerPnlErgList" + i;
            headerLabel[i].Size = new Size(250, 21);
            headerLabel[i].Text = GenauGlobal.GetControlText(headerLabel[i].Name);
            headerLabel[i].BackColor = Color.Transparent;
            headerLabel[i].ForeColor = Color.White;
            headerLabel[i].Font = GenauGlobal.HeaderFont;
         }
         // Headers 0 and 1 share the left column at the first and second header height, headers 2
         // and 3 the right column at the first and third.
         headerLabel[0].Location = new Point(GenauGlobal.x_Header2spaltig[0], GenauGlobal.y_HeaderResult[0]);
         headerLabel[1].Location = new Point(GenauGlobal.x_Header2spaltig[0], GenauGlobal.y_HeaderResult[1]);
         headerLabel[2].Location = new Point(GenauGlobal.x_Header2spaltig[1], GenauGlobal.y_HeaderResult[0]);
         headerLabel[3].Location = new Point(GenauGlobal.x_Header2spaltig[1], GenauGlobal.y_HeaderResult[2]);

         // Rows go top-down in 30-pixel steps and jump to a new block after rows 2 and 8: rows 0
         // to 2 at x 57 from y 95, rows 3 to 8 at x 57 from y 269, rows 9 to 12 at x 393 from y
         // 357, so row 12 lands at y 447.
         ergListPanel = new ErgTextPanel[ergListPanelInfo.Length];
         int[] x = {57, 393};
         int[] y = {95, 269, 357};
         int X = x[0];
         int Y = y[0];
         int sy = 30;
         // Texterstellung für Ergebnisbezeichnungen
         Struct_GUI_ErgebnisLayout.Translator = new CallBackUebersetzung(GenauGlobal.GetErgListTexte);

         // Each row gets a static caption, the shared LED images and a tooltip looked up by its
         // name, ErgList plus the index.
         for(int i = 0; i < ergListPanelInfo.Length; i++) {
            ergListPanel[i] = new ErgTextPanel("ErgList" + i);
            ergListPanel[i].SetzeBeschreibung(ergListPanelInfo[i].GetTextForErgebnis(false));
            ergListPanel[i].SetzeLED(imgLED);
            ergListPanel[i].Location = new Point(X, Y);
            ergListPanel[i].ErgToolTip = tp;
            ergListPanel[i].ErgToolTipText = GenauGlobal.GetTooltip("ErgList" + i);
            Y += sy;
            // After row 2 (y 155) the left column continues lower down at y 269; after row 8 (y
            // 419) placement moves to the right column.
            if(i == 2) Y = y[1];
            if(i == 8) {
               X = x[1];
               Y = y[2];
            }
         }

         Controls.AddRange(headerLabel);
         Controls.AddRange(ergListPanel);
      }
      #endregion

      /// <summary>
      /// Walks the layout table and the rows in step. The translator is set on the layout type
      /// again, before any caption is fetched, because it is a static setting shared by all layout
      /// entries.
      /// </summary>
      private void AnzeigeErglist(Struct_GUI_Ergebnisse werte) {
         bool bNoErtrag = true;
         Struct_GUI_ErgebnisLayout.Translator = new CallBackUebersetzung(GenauGlobal.GetErgListTexte);
         int mPanelNr = 0;
         foreach(Struct_GUI_ErgebnisLayout layInfo in ergListPanelInfo) {
            ErgWertGUI iEnum = layInfo.Name;
            // The check sits inside the loop, but bNoErtrag lets it fire only on the first entry;
            // with an empty table no event is raised.
            if(bNoErtrag && werte.IsNoErtrag && evKeinErtrag != null) {
               // Es soll einmal ein Event-Aufruf anlässlich des ersten kein-Ertrag-Findings erfolgen
               evKeinErtrag.Invoke(werte, new EventArgs());
               bNoErtrag = false;
            }
            // Slot 0 of the row receives the value that this layout entry selects from the result
            // set.
            ergListPanel[mPanelNr].SetzeWert(0, werte.GetSingleWerte(layInfo));
            // Only the maximum DC and AC power rows get a new caption from the result set on each
            // update; all other captions stay as set in ErstelleErgebnisPanel.
            if((iEnum == ErgWertGUI.WR_Max_DCPower) || (iEnum == ErgWertGUI.WR_Max_ACPower)) {
               // dynamische Beschriftung notwendig
               ergListPanel[mPanelNr].SetzeBeschreibung(werte.GetErgebnisBeschreibung(layInfo));
            }

            mPanelNr++;
         }
         {
            // ErgBildIndex is one-based and values of zero or less mean no new picture. With index
            // 2, the image imgErgCheck[1], explanation 1 and tooltip key pnlErgGrafik1 are used.
            // With zero, the previous picture and text stay.
            if(werte.ErgBildIndex > 0) {
               lblErgGrafik.Image = imgErgCheck[werte.ErgBildIndex - 1];
               lblErgGrafik.Text = GenauGlobal.pnlErgGrafikErklaerung(werte.ErgBildIndex - 1);
               string s = GenauGlobal.GetTooltip("pnlErgGrafik" + (werte.ErgBildIndex - 1).ToString());
               tp.SetToolTip(lblErgGrafik, s);
            }
         }
      }


      /// <summary>
      /// The three button handlers forward the click with the button as sender and do nothing when
      /// there is no subscriber.
      /// </summary>
      private void btnErgVorschau_Click(object sender, EventArgs e) {
         if(ErgVorschau != null) {
            ErgVorschau(sender, e);
         }
      }

      private void btnErgLayout_Click(object sender, EventArgs e) {
         if(ErgLayout != null) {
            ErgLayout(sender, e);
         }
      }

      private void btnErgDruck_Click(object sender, EventArgs e) {
         if(ErgDrucken != null) {
            ErgDrucken(sender, e);
         }
      }


      /// <summary>
      /// Fixes the order, unit and decimal places of the thirteen result rows, e.g. Nennleistung in
      /// kWp with two decimals; the row placement in ErstelleErgebnisPanel depends on this count
      /// and order.
      /// </summary>
      private void InitPanelErg() {
         this.ergListPanelInfo = new Struct_GUI_ErgebnisLayout[] {
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.Nennleistung,Units.kwp, 2, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.AnzahPVModule, Units.none, 0, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.GesamtPVGenArea, Units.qm, 1, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.AnzahlDerWechselrichter, Units.none, 0, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.WR_Max_DCPower, Units.kw, 2, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.WR_Max_ACPower, Units.kw, 2, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.WR_Nutzungsgrad, Units.prozent, 1, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.Nennleistungsverhaeltnis, Units.prozent, 0, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.EnergyFeedIntoGrid, Units.kwh, 0, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.Energienutzungsfaktor, Units.prozent, 1, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.PerformanceRatio, Units.prozent, 0, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.Energieertrag, Units.kwhkwp, 0, FeldTyp.NORMAL),
                                        new Struct_GUI_ErgebnisLayout(ErgWertGUI.Cablelosses, Units.prozent, 1, FeldTyp.NORMAL),};

      }
   }
}
