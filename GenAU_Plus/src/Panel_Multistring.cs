/*
 * Groups three inverter input panels (MultiWRPanel) side by side under section headers and passes
 * values and event subscriptions through to all of them. Both constructors build the sub-panels
 * once, pass the manufacturer list and both callbacks to each one, and leave the panel hidden.
 * Values arrive either through WRMultiWerte, which fills all three sub-panels and shows the panel,
 * or through WRMultiWerte_Par, which fills and shows only the first n. The WRMultiNeu* properties
 * are write-only and subscribe the given handler to the matching event of every sub-panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SunnyD_GUI_Strc;

namespace GenAU_Plus {
   /// <summary>
   ///       Panel für die Erfassung aller Eingabedaten für die Multistring-Optimierung, public sichtbare 
   ///       Methoden bzw. Programmteile fungieren als Callbacks
   /// </summary>
   public class Panel_Multistring : UserControl {
      public CallBackCmbBox CallBackCmbNeigung;
      public CallBackCmbIUiBox CallBackCmbHersteller;

      // Definition des Events, welches die Programmsteuerung darauf Synchronisiert
      public event EventHandler PV_PlichtfelderOK;

      private bool bPflichtfelderOK;
      private bool bEingabe;
      /// <summary>
      /// Fixed at three sub-panels; the indexed setters and the layout loop assume this length.
      /// </summary>
      private MultiWRPanel[] wrMultiPanel = new MultiWRPanel[3];
      /// <summary>
      /// Set to 3 by the default constructor or to the passed value by the second constructor.
      /// </summary>
      private int index;

      Image imgWRMulti; // Hintergrundgrafik des Panels
      ToolTip tp;  // Tooltips
      private System.ComponentModel.Container components = null;
      #region Eigenschaften zur Anzeige im Panel
      /// <summary>
      ///       Schreibzugriff Properties
      /// </summary>
      public bool PflichtfelderOK
      {
         get { return bPflichtfelderOK; }
      }

      /// <summary>
      /// Requires value.Multi_Werte to hold at least three entries, one per sub-panel, and makes
      /// this panel visible afterwards.
      /// </summary>
      public StructGUI_MultiWR WRMultiWerte
      {
         set {
            SuspendLayout();
            bEingabe = true;
            wrMultiPanel[0].MultiWerte = value.Multi_Werte[0];
            wrMultiPanel[1].MultiWerte = value.Multi_Werte[1];
            wrMultiPanel[2].MultiWerte = value.Multi_Werte[2];
            bEingabe = false;
            ResumeLayout();
            Visible = true;
         }
      }
      /// <summary>
      /// Each assignment adds the handler to all three sub-panels with +=, so assigning the same
      /// handler twice subscribes it twice, and this property offers no way to unsubscribe. The
      /// other WRMultiNeu* setters follow the same pattern.
      /// </summary>
      public EventHandler WRMultiNeuHersteller
      {
         set {
            wrMultiPanel[0].MultiNeuHersteller += value;
            wrMultiPanel[1].MultiNeuHersteller += value;
            wrMultiPanel[2].MultiNeuHersteller += value;
         }
      }

      public EventHandler WRMultiNeuModulTyp
      {
         set {
            wrMultiPanel[0].MultiNeuModul += value;
            wrMultiPanel[1].MultiNeuModul += value;
            wrMultiPanel[2].MultiNeuModul += value;
         }
      }

      public EventHandler WRMultiNeuNeigung
      {
         set {
            wrMultiPanel[0].MultiNeuNeigung += value;
            wrMultiPanel[1].MultiNeuNeigung += value;
            wrMultiPanel[2].MultiNeuNeigung += value;
         }
      }

      public EventHandler WRMultiNeuNeigungOptimiert
      {
         set {
            wrMultiPanel[0].MultiNeuNeigungOptimiert += value;
            wrMultiPanel[1].MultiNeuNeigungOptimiert += value;
            wrMultiPanel[2].MultiNeuNeigungOptimiert += value;
         }
      }

      public EventHandler WRMultiNeuAzimuth
      {
         set {
            wrMultiPanel[0].MultiNeuAzimut += value;
            wrMultiPanel[1].MultiNeuAzimut += value;
            wrMultiPanel[2].MultiNeuAzimut += value;
         }
      }
      public EventHandler WRMultiNeuNachfuehrung
      {
         set {
            wrMultiPanel[0].MultiNeuNachfuehrg += value;
            wrMultiPanel[1].MultiNeuNachfuehrg += value;
            wrMultiPanel[2].MultiNeuNachfuehrg += value;
         }
      }

      public EventHandler WRMultiNeuAnzString
      {
         set {
            wrMultiPanel[0].MultiNeuAnzString += value;
            wrMultiPanel[1].MultiNeuAnzString += value;
            wrMultiPanel[2].MultiNeuAnzString += value;
         }
      }

      public EventHandler WRMultiNeuAnzModule
      {
         set {
            wrMultiPanel[0].MultiNeuAnzModule += value;
            wrMultiPanel[1].MultiNeuAnzModule += value;
            wrMultiPanel[2].MultiNeuAnzModule += value;
         }
      }
      public string WRMulti_Hintergrund
      {
         set {
            // Grafikname für die Hintergrund wird in schreibbaren Zustand gesetzt
            imgWRMulti = GenauGlobal.SetzeGrafik(value);
            BackgroundImage = imgWRMulti;
         }
      }
      /// <summary>
      /// Replaces the tooltip, clears all of its entries and registers this panel's texts again;
      /// the sub-panels keep the ToolTip passed to their constructors.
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

      #region Initialisierungen, Destruktor
      /// <summary>
      /// Standard Konstruktor mit drei Wechselrichter-Panels
      /// </summary>
      public Panel_Multistring(object[] hersteller, CallBackCmbI2UiBox neuerHersteller, CallBackWerte neueNeigung, ToolTip tp) {
         // Starts hidden; the panel becomes visible only when values are written through
         // WRMultiWerte or WRMultiWerte_Par.
         InitializeComponent();
         Visible = false;
         bEingabe = true;
         this.tp = tp;
         index = 3;
         ErstelleWRMultiPanel(hersteller, neuerHersteller, neueNeigung, tp);
         bEingabe = false;
      }
      /// <summary>
      /// Konstruktor mit vorgegebenem Index
      /// </summary>
      /// <param name="hersteller">Liste der Hersteller</param>
      /// <param name="indexm">Index</param>
      public Panel_Multistring(object[] hersteller, CallBackCmbI2UiBox neuerHersteller, CallBackWerte neueNeigung, ToolTip tp, int indexm) {


         // Same steps as the default constructor, except that index takes the given value.
         InitializeComponent();
         Visible = false;
         bEingabe = true;
         this.tp = tp;
         index = indexm;
         ErstelleWRMultiPanel(hersteller, neuerHersteller, neueNeigung, tp);
         bEingabe = false;
      }

      #region IDisposable Support
      protected override void Dispose(bool disposing) {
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
         BackColor = SystemColors.Control;
         Name = "Panel_Multistring";
         Size = new Size(748, 560);

      }
      #endregion
      #endregion
      #endregion

      #region Methoden
      // Prüft alle abgefragten Panels auf Ausfüllpflicht
      private void CheckPVPflichtfelder() {
         // The flag is set to true without inspecting the sub-panels, and the flag itself is
         // passed as sender.
         bPflichtfelderOK = true;

         if(PV_PlichtfelderOK != null) {
            PV_PlichtfelderOK(bPflichtfelderOK, new EventArgs());
         }
      }

      /// <summary>
      /// On the first call the array still holds nulls, so the three Remove calls matter only when
      /// the panels are rebuilt; header labels from an earlier call are not removed.
      /// </summary>
      private void ErstelleWRMultiPanel(object[] hersteller, CallBackCmbI2UiBox neuerHersteller, CallBackWerte neueNeigung, ToolTip tp) {
         Controls.Remove(wrMultiPanel[0]);
         Controls.Remove(wrMultiPanel[1]);
         Controls.Remove(wrMultiPanel[2]);
         Label[] labels = new Label[3];
         for(int i = 0; i < labels.Length; i++) {
            labels[i] = new Label();
            labels[i].Name = "headerPnlWRMulti" + i;
            labels[i].Size = new Size(205, 21);
            labels[i].Text = GenauGlobal.GetControlText(labels[i].Name);
            labels[i].BackColor = Color.Transparent;
            labels[i].ForeColor = Color.White;
            labels[i].Font = GenauGlobal.HeaderFont;
            // Header i sits above sub-panel i, at the shared three-column x positions and the
            // common inverter header height.
            labels[i].Location = new Point(GenauGlobal.x_Header3spaltig[i], GenauGlobal.y_HeaderWR);
         }
         for(int i = 0; i < wrMultiPanel.Length; i++) {
            wrMultiPanel[i] = new MultiWRPanel(hersteller, neuerHersteller, neueNeigung, tp);
            // Sub-panels are 240 pixels apart, at x 25, 265 and 505, all at y 72.
            wrMultiPanel[i].Location = new Point(25 + i * 240, 72);
            wrMultiPanel[i].Index = i;
            // Only the first sub-panel gets a minimum of one module and one string; the other two
            // keep whatever minimum MultiWRPanel starts with.
            if(i == 0) {
               wrMultiPanel[i].AnzahlMinModule = 1;
               wrMultiPanel[i].AnzahlMinString = 1;
            }
         }



         Controls.AddRange(labels);
         Controls.AddRange(wrMultiPanel);
      }
      #endregion

      /// <summary>
      /// Fills and shows only the first anzMultEing sub-panels and hides the rest; with 2, panels 0
      /// and 1 are filled and shown and panel 2 stays hidden. With 0, all three are hidden but this
      /// panel still becomes visible. A count above 3, or a Multi_Werte shorter than the count,
      /// fails on indexing.
      /// </summary>
      public void WRMultiWerte_Par(StructGUI_MultiWR gUI_WRMultiWerte, int anzMultEing) {
         SuspendLayout();
         bEingabe = true;
         // All three are hidden first, so a sub-panel shown by an earlier call with a larger count
         // does not stay visible.
         wrMultiPanel[0].Visible = false;
         wrMultiPanel[1].Visible = false;
         wrMultiPanel[2].Visible = false;
         for(int i = 0; i < anzMultEing; i++) {
            wrMultiPanel[i].MultiWerte = gUI_WRMultiWerte.Multi_Werte[i];
            wrMultiPanel[i].Visible = true;
         }
         bEingabe = false;
         ResumeLayout();
         Visible = true;
      }
   }
}
