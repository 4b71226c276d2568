/*
 * Shows two cable-input subpanels side by side, index 0 for DC and index 1 for AC, and passes
 * their edits on to the host. The host supplies a CallBackWerte whose returned object array holds
 * a StructGUI_VK_AC_DC in its first element. Each subpanel gets its own callback from this class,
 * which unchecks the recalculation checkbox and returns only that subpanel's half of the
 * structure. Toggling the checkbox raises NeuManuelleBerechnung and can reload both subpanels. The
 * constructor builds the subpanels, and every forwarding property and Kabelwerte index into them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CalriNix;
using SunnyD_GUI_Strc;


namespace GenAU_Plus
{
	/// <summary>
	/// Panel fuer die Eingabe der DC- und AC-Verkabelung.
	/// </summary>
	public class Panel_Verkabelung : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Host callback asked for the current AC and DC cable values; only element 0 of its result
        /// is read, cast to StructGUI_VK_AC_DC.
        /// </summary>
        private CallBackWerte callBackNeueKabelwerteACDC;        
        public CallBackWerte CallBackNeueKabelwerteACDC
        {
            get
            {
                return callBackNeueKabelwerteACDC;
            }
            set
            {
                callBackNeueKabelwerteACDC = value;
            }
        }
        
        /// <summary>
        /// Raised with the checkbox state boxed as the sender, not this control; the add and remove
        /// accessors lock on the instance.
        /// </summary>
        private EventHandler neuManuelleBerechnungHandler;
        public event EventHandler NeuManuelleBerechnung
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { neuManuelleBerechnungHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { neuManuelleBerechnungHandler -= value; }
		}
	      
        /// <summary>
        /// Raised by CheckVerkPflichtfelder with the boolean result as the sender.
        /// </summary>
        private EventHandler pflichtfelderOKHandler;
        public event EventHandler Verkabelung_PlichtfelderOK
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { pflichtfelderOKHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { pflichtfelderOKHandler -= value; }
        }
        private bool bPflichtfelderOK;
        public bool PflichtfelderOK
        {
            get
            {
                return bPflichtfelderOK;
            }
        }
        /// <summary>
        /// Element 0 is the DC subpanel and element 1 the AC subpanel; both are filled by
        /// ErstelleWRVerkablgPanel.
        /// </summary>
        private VerkabelungWRPanel[] wrVerkablgPanel = new VerkabelungWRPanel[2];
        private bool bEingabe;
        public StructGUI_VK_AC_DC Kabelwerte
        {
            set
            {
                // Writes VK_Werte[0] to DC and VK_Werte[1] to AC, so the incoming array needs at
                // least two entries.
                this.SuspendLayout();

                bEingabe = true;
                wrVerkablgPanel[0].Kabelwerte = value.VK_Werte[0];
                wrVerkablgPanel[1].Kabelwerte = value.VK_Werte[1];
                // Changing the checked state here fires chbWRAutoBerechnung_CheckedChanged, which
                // may raise NeuManuelleBerechnung and reload both subpanels from the host
                // callback.
                chbWRAutoBerechnung.Checked = value.bManuell;
                bEingabe = false;

                this.ResumeLayout();
                // The panel stays hidden from construction until values are first assigned here.
                this.Visible = true;
            }
        }

        /// <summary>
        /// Each assignment subscribes with += and never replaces, so assigning the same handler
        /// twice makes it run twice; the same holds for the five properties below.
        /// </summary>
        public EventHandler VerkabelungNeuErgRelevanzDC
		{
			set
			{
				wrVerkablgPanel[0].NeueErgebnisRelevanz += value;
			}
		}

		public EventHandler VerkabelungNeuLaengeDC
		{
			set
			{
				wrVerkablgPanel[0].NeueKabelWerteLaenge += value;
            }
		}

        public EventHandler VerkabelungNeuQuerschnDC
		{
			set
			{
				wrVerkablgPanel[0].NeueKabelWerteQuerschnitt += value;
            }
        }
        
        public EventHandler VerkabelungNeuErgRelevanzAC
        {
            set
            {
                wrVerkablgPanel[1].NeueErgebnisRelevanz += value;
            }
        }

        public EventHandler VerkabelungNeuLaengeAC
        {
            set
            {
                wrVerkablgPanel[1].NeueKabelWerteLaenge += value;
            }
        }

        public EventHandler VerkabelungNeuQuerschnAC
        {
            set
            {
                wrVerkablgPanel[1].NeueKabelWerteQuerschnitt += value;
            }
        }


        public string Verkabelung_Hintergrund
        {
            set
            {
                // The result of GenauGlobal.SetzeGrafik is kept in imgVerkablg and used as the
                // background.
                imgVerkablg = GenauGlobal.SetzeGrafik(value);
                this.BackgroundImage = imgVerkablg;
            }
        }
        private Image imgVerkablg;

        public ToolTip PanelToolTip
        {
            set
            {
                tp = value;
                // Clears every tooltip on the passed ToolTip before GenauGlobal.SetToolTip
                // registers this control.
                tp.RemoveAll();
                GenauGlobal.SetToolTip(this, tp);
            }
        }
        private ToolTip tp;
        private System.Windows.Forms.CheckBox chbWRAutoBerechnung;
        private System.Windows.Forms.Label lblVKHinweis1;
        private System.ComponentModel.Container components;

        /// Erstellt eine Instanz der Panel_Verkabelung
        public Panel_Verkabelung(double[] cmbQuerschnitte, CallBackWerte neueKabelwerte, ImageList imgLED, ToolTip tp)
		{
            InitializeComponent();
            this.Visible = false;
            bEingabe = true;
            this.tp = tp;

            // Must run before the two AuswahlQuerschnitt assignments, which read the array
            // elements it creates.
            ErstelleWRVerkablgPanel(imgLED, tp);
     
            // Both subpanels share the same cross-section array instance.
            wrVerkablgPanel[0].AuswahlQuerschnitt = cmbQuerschnitte;
            wrVerkablgPanel[1].AuswahlQuerschnitt = cmbQuerschnitte;
            bEingabe = false;

            CallBackNeueKabelwerteACDC = neueKabelwerte;
		}
		/// Bereinigt alle verwendeten Ressourcen.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Vom Komponenten-Designer generierter Code

        /// Erforderliche Methode für die Designerunterstützung.
        private void InitializeComponent()
        {
            this.chbWRAutoBerechnung = new System.Windows.Forms.CheckBox();
            this.lblVKHinweis1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chbWRAutoBerechnung
            // 
            this.chbWRAutoBerechnung.BackColor = System.Drawing.Color.Transparent;
            this.chbWRAutoBerechnung.Checked = true;
            this.chbWRAutoBerechnung.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbWRAutoBerechnung.ForeColor = System.Drawing.Color.White;
            this.chbWRAutoBerechnung.Location = new System.Drawing.Point(282, 67);
            this.chbWRAutoBerechnung.Name = "chbWRAutoBerechnung";
            this.chbWRAutoBerechnung.Size = new System.Drawing.Size(184, 24);
            this.chbWRAutoBerechnung.TabIndex = 1;
            this.chbWRAutoBerechnung.Text = "automatische Neuberechung";
            this.chbWRAutoBerechnung.CheckedChanged += new System.EventHandler(this.chbWRAutoBerechnung_CheckedChanged);
            // 
            // lblVKHinweis1
            // 
            this.lblVKHinweis1.BackColor = System.Drawing.Color.Transparent;
            this.lblVKHinweis1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVKHinweis1.Location = new System.Drawing.Point(55, 400);
            this.lblVKHinweis1.Name = "lblVKHinweis1";
            this.lblVKHinweis1.Size = new System.Drawing.Size(638, 40);
            this.lblVKHinweis1.TabIndex = 123;
            this.lblVKHinweis1.Text = "Hinweis Verkabelung";
            this.lblVKHinweis1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Panel_Verkabelung
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblVKHinweis1);
            this.Controls.Add(this.chbWRAutoBerechnung);
            this.Name = "Panel_Verkabelung";
            this.Size = new System.Drawing.Size(748, 560);
            this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Always reports success: it sets the flag to true and notifies subscribers.
        /// </summary>
        private void CheckVerkPflichtfelder()
        {
            bPflichtfelderOK = true;
            
            if(pflichtfelderOKHandler != null)
                pflichtfelderOKHandler(bPflichtfelderOK, new EventArgs());
        }
        
        private void chbWRAutoBerechnung_CheckedChanged(object sender, EventArgs e)
        {
            // Without a NeuManuelleBerechnung subscriber the subpanels are not reloaded either.
            if (neuManuelleBerechnungHandler != null)
            {
                neuManuelleBerechnungHandler(chbWRAutoBerechnung.Checked, new EventArgs());

                if (CallBackNeueKabelwerteACDC != null)
                {
                    // Both subpanels are refreshed from one callback result, VK_Werte[0] for DC
                    // and VK_Werte[1] for AC.
                    object[] ausgabe = CallBackNeueKabelwerteACDC();
                    wrVerkablgPanel[0].Kabelwerte = ((StructGUI_VK_AC_DC)ausgabe[0]).VK_Werte[0];
                    wrVerkablgPanel[1].Kabelwerte = ((StructGUI_VK_AC_DC)ausgabe[0]).VK_Werte[1];
                }
            }
        }

        private void ErstelleWRVerkablgPanel (ImageList imgLED, ToolTip tp)
        {
            // Removes earlier subpanels from Controls before new ones replace the array elements.
            this.Controls.Remove(wrVerkablgPanel[0]);
            this.Controls.Remove(wrVerkablgPanel[1]);
            
            Label[] lblHeaderWRVK2Spaltig = new Label[2];

            for (int i = 0; i < lblHeaderWRVK2Spaltig.Length; i++)
            {
                lblHeaderWRVK2Spaltig[i] = new Label();
                lblHeaderWRVK2Spaltig[i].Name = "headerPnlVerkablg" + i.ToString();
                lblHeaderWRVK2Spaltig[i].Size = new Size(286, 21);
                // Header text is looked up by control name, so the names headerPnlVerkablg0 and
                // headerPnlVerkablg1 act as lookup keys.
                lblHeaderWRVK2Spaltig[i].Text = GenauGlobal.GetControlText(lblHeaderWRVK2Spaltig[i].Name);
                lblHeaderWRVK2Spaltig[i].BackColor = Color.Transparent;
                lblHeaderWRVK2Spaltig[i].ForeColor = Color.White;
                lblHeaderWRVK2Spaltig[i].Font = GenauGlobal.HeaderFont;
                lblHeaderWRVK2Spaltig[i].Location = new Point(GenauGlobal.x_Header2spaltig[i], GenauGlobal.y_HeaderWRVerkablg);
            }

            // The DC subpanel calls back into NeueKabelWerteDC; the two subpanels sit at x 59 and
            // x 397 on the same row.
            wrVerkablgPanel[0] = new VerkabelungWRPanel(new CallBackWerte(NeueKabelWerteDC), imgLED, "DC", tp);
            wrVerkablgPanel[0].Location = new Point(59, 139);
            
            wrVerkablgPanel[1] = new VerkabelungWRPanel(new CallBackWerte(NeueKabelWerteAC), imgLED, "AC", tp);
            wrVerkablgPanel[1].Location = new Point(397, 139);

            this.Controls.AddRange(lblHeaderWRVK2Spaltig);
            this.Controls.AddRange(wrVerkablgPanel);
        }

        #region Callback Funktion Verkabelung
        /// <summary>
        /// Returns null when no host callback is set. Otherwise it clears the checkbox first. If
        /// the box was checked, this raises NeuManuelleBerechnung with false and may reload both
        /// subpanels before the host is asked again.
        /// </summary>
        private object[] NeueKabelWerteDC()
        {
            if (CallBackNeueKabelwerteACDC != null)
            {
                chbWRAutoBerechnung.Checked = false;
                object[] ausgabe = CallBackNeueKabelwerteACDC();
                // Wraps only the DC entry, VK_Werte[0], in a one-element array for the DC
                // subpanel.
                return new object[] { ((StructGUI_VK_AC_DC)ausgabe[0]).VK_Werte[0] };
            }
            return null;
        }

        /// <summary>
        /// Works like NeueKabelWerteDC but returns the AC entry, VK_Werte[1].
        /// </summary>
        private object[] NeueKabelWerteAC()
        {
            if (CallBackNeueKabelwerteACDC != null)
            {
                chbWRAutoBerechnung.Checked = false;
                object[] ausgabe = CallBackNeueKabelwerteACDC();
                return new object[] { ((StructGUI_VK_AC_DC)ausgabe[0]).VK_Werte[1] };
            }
            return null;
        }
        #endregion
    }
}
