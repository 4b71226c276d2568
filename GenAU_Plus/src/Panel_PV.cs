/*
 * Binds a photovoltaic input panel (location, module, angles, temperatures and plant sizing) to
 * the host through two channels: callback delegates given to the constructor that supply dependent
 * list contents, and events that report user edits, each carrying the new value as its sender.
 * Choosing a region asks for countries, a country asks for cities, a manufacturer asks for module
 * types, and a city asks for tilt and azimuth. The flag bEingabe is raised around programmatic
 * changes so that handlers skip their events. The flag bWinkel keeps the angle lookups from
 * overwriting loaded values. CheckPVPflichtfelder recomputes the required-field state after each
 * relevant change and announces it through PV_PlichtfelderOK. The host is expected to construct
 * the panel with its lists, set the image and tooltip properties, and then assign PVWerte, which
 * is also what makes the panel visible.
 */
#region using directives

using System;

using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using CalriNix;



#endregion

namespace GenAU_Plus
{
    /// <summary>
    /// Summary description for Panel.
    /// </summary>
    public class Panel_PV : UserControl
    {
        #region Deklarationen

        #region Delegaten

        /// <summary>
        /// Called with the displayed region text, which is the start entry when index 0 is
        /// selected; the returned array becomes the country list of cmbPVLand.
        /// </summary>
        public CallBackCmbBox CallBackCmbRegion;
        /// <summary>
        /// Called with the displayed country text; the returned array becomes the city list, and a
        /// null or empty result leads to a no-entry item or an empty list.
        /// </summary>
        public CallBackCmbBox CallBackCmbLand;
        /// <summary>
        /// Called without arguments by SetzeNeigungswinkel; only element 0 is read, and only when
        /// it is a boxed decimal.
        /// </summary>
        public CallBackWerte CallBackCmbNeigung;
        /// <summary>
        /// Called with the displayed city text by SetzeAzimutwinkel; only element 0 is read, and
        /// only when it is a boxed decimal.
        /// </summary>
        public CallBackCmbBox CallBackCmbAzimut;
        /// <summary>
        /// Receives the manufacturer name with any GenauGlobal.strUser suffix removed, 1 for a user
        /// module or 0 otherwise, and the current uiKategorie; the result fills cmbPVModulTyp.
        /// </summary>
        public CallBackCmbIUiBox CallBackCmbHersteller;
        /// <summary>
        /// Receives the module type text and must return at least two elements; elements 0 and 1,
        /// when they are decimals, become the width and length minimums.
        /// </summary>
        public CallBackCmbBox CallBackCmbModul;
        
        #region EventHandler
        /// <summary>
        /// Every event here passes the new value in the sender slot rather than the control.
        /// PVNeuLand is raised with the region text from the region box and with the country text
        /// from the country box.
        /// </summary>
        public event System.EventHandler PVNeuLand;
        public event System.EventHandler PVNeuOrt;
        public event System.EventHandler PVNeuTempMin;
        public event System.EventHandler PVNeuTempMax;
        public event System.EventHandler PVNeuTempArbeit;
        public event System.EventHandler PVNeuHersteller;
        public event System.EventHandler PVNeuModul;
        /// <summary>
        /// Sender is a double[2] holding the power value and the unit index (0 for kWp, 1 for MWp).
        /// </summary>
        public event System.EventHandler PVNeuLeistung;
        public event System.EventHandler PVNeuModulAnz;
        /// <summary>
        /// Sender is a double[2] holding length then width from the area fields.
        /// </summary>
        public event System.EventHandler PVNeuFlaeche;
        public event System.EventHandler PVNeuNeigung;
        /// <summary>
        /// Sender is the boxed Checked state of the tilt "optimiert" box.
        /// </summary>
        public event System.EventHandler PVNeuNeigungOptimiert;
        public event System.EventHandler PVNeuAzimut;
        /// <summary>
        /// Sender is the boxed Checked state of the tracking box.
        /// </summary>
        public event System.EventHandler PVNeuNachfuehrg;
        /// <summary>
        /// Raised from the button click with the button as sender; the handler invokes it without
        /// checking for subscribers.
        /// </summary>
        public event System.EventHandler PVModulEing;
        public event System.EventHandler PVModulBearb;
        /// <summary>
        /// Sender is the boxed uint category, 0 or 1, taken from cbModArchiv.
        /// </summary>
        public event System.EventHandler PVNeuKategorieAuswahl;

        /// <summary>
        /// Sender is the boxed bool result of the last required-field check.
        /// </summary>
        public event System.EventHandler PV_PlichtfelderOK;
        
        #endregion

        #endregion

        #region private Variablen

        /// <summary>
        /// Cached result of CheckPVPflichtfelder, exposed through PflichtfelderOK; it is false
        /// until the first check runs.
        /// </summary>
        bool bPflichtfelderOK;

        // Flag für Eingabe von ComboBoxen
        // somit werden keine Funktionen ausgeführt
        // falls sie setting programmatisch verändert werden
        bool bEingabe;

        // Flag für Eingabe vom Winkel
        // somit wird keine Funktion von ComboBox Land und Stadt
        // ausgeführt
        bool bWinkel;

        // Panelwerte 
        Image imgPV;
        /// <summary>
        /// Background shown while the details toggle is pressed; imgPV is restored when it is
        /// released.
        /// </summary>
        Image imgPVTemp;


        // Bilder 
        string strImgagePV_Neigung;
        /// <summary>
        /// Passed with a computed index to GenauGlobal.SetPicture; while null, the angle handlers
        /// leave the picture boxes unchanged.
        /// </summary>
        string strImgagePV_Azimut;


        // ToolTipp
        ToolTip tp;

        #endregion

        #region Steuerelemente

        /// <summary>
        /// Item 0 is "kWp" and item 1 is "MWp". SetPower and GeneratorleistungkW use the selected
        /// index directly as the unit.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPVLeistung;
        private System.Windows.Forms.Label lblPVRegion;
        private System.Windows.Forms.ComboBox cmbPVRegion;
        private CalriNix.RENMENONumericUpDownBox nudPVTempMin;
        private System.Windows.Forms.Label lblPVNeigung;
        private System.Windows.Forms.PictureBox pcbPVNeigung;
        /// <summary>
        /// A checkbox drawn as a button, wired to Click, that shows or hides the temperature fields
        /// and swaps the background.
        /// </summary>
        private System.Windows.Forms.CheckBox btnPVDetails;
        private System.Windows.Forms.Label lblPVOrt;
        private System.Windows.Forms.Label lblPVLand;
        private CalriNix.RENMENONumericUpDownBox nudPVAzimut;
        private CalriNix.RENMENONumericUpDownBox nudPVNeigung;
        /// <summary>
        /// When checked, manual tilt entry is disabled and the tilt comes from CallBackCmbNeigung.
        /// </summary>
        private System.Windows.Forms.CheckBox chbPVNeigung;
        /// <summary>
        /// When checked, manual azimuth entry and dragging are disabled.
        /// </summary>
        private System.Windows.Forms.CheckBox chbPVAzimut;
        private System.Windows.Forms.Label lblPVModultyp;
        private System.Windows.Forms.Label lblPVHersteller;
        private System.Windows.Forms.ComboBox cmbPVModulTyp;
        private System.Windows.Forms.ComboBox cmbPVHersteller;
        private System.Windows.Forms.Label lblPVTempArbeit;
        private CalriNix.RENMENONumericUpDownBox nudPVTempArbeit;
        private System.Windows.Forms.Label lblPVTempMax;
        private System.Windows.Forms.Label lblPVTempMin;
        private CalriNix.RENMENONumericUpDownBox nudPVTempMax;
        private System.Windows.Forms.ComboBox cmbPVStadt;
        private System.Windows.Forms.ComboBox cmbPVLand;
        private System.Windows.Forms.RadioButton rdbPVLeistung;
        private System.Windows.Forms.RadioButton rdbPVFlaeche;
        private System.Windows.Forms.RadioButton rdbPVModule;
        private System.Windows.Forms.Label lblPVFlaecheLaenge;
        private System.Windows.Forms.Label lblPVFlaecheBreite;
        private System.Windows.Forms.PictureBox pcbPVAzimut;
        private System.Windows.Forms.Label lblPVModule;
        private System.Windows.Forms.Label lblPVStandort;
        private System.Windows.Forms.Label lblPVNeigungswinkel;
        private System.Windows.Forms.Label lblPVAzimut;
        private System.Windows.Forms.Label lblPVTemperatur;
        private System.Windows.Forms.Label lblPVAzimutwinkel;
        private System.Windows.Forms.Label lblPVAnlage;
        private CalriNix.RENMENONumericUpDownBox nudPVLeistung;
        private CalriNix.RENMENONumericUpDownBox nudPVModule;
        private CalriNix.RENMENONumericUpDownBox nudPVLaenge;
        private CalriNix.RENMENONumericUpDownBox nudPVBreite;
        private System.Windows.Forms.Button btnModNeu;
        private System.Windows.Forms.Button btnModBearb;
        /// <summary>
        /// Its Checked state becomes uiKategorie, which is passed on to the manufacturer callback.
        /// </summary>
        private System.Windows.Forms.CheckBox cbModArchiv;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #endregion



        #region öffentliche Sprachumschaltung


        /// <summary>
        /// verändert die Sprache 
        /// >> bei einer Änderung des Moduldateinamens
        /// </summary>
        /// <param name="strRegionList"></param>
        /// <param name="strCountryList"></param>
        /// <param name="strCityList"></param>
        public void SpezielleSprachumschaltung(Object[] strRegionList, string aktRegion,
                                               Object[] strCountryList, string aktCountry,
                                               Object[] strCityList, string aktCity)
        {
            // Schalter setzen
            bEingabe = true;

            // ComboListen
            SprachumschaltungComboBox(this.cmbPVRegion, aktRegion, GenauGlobal.StartRegion, GenauGlobal.KeinOrt, strRegionList);
            // Region, country and city lists are rebuilt from the new-language arrays, and the
            // previous selection is reselected by its text.
            SprachumschaltungComboBox(this.cmbPVLand, aktCountry, GenauGlobal.StartLand, GenauGlobal.KeinOrt, strCountryList);
            SprachumschaltungComboBox(this.cmbPVStadt, aktCity, GenauGlobal.StartOrt, GenauGlobal.KeinOrt, strCityList);
            // Manufacturer and module lists keep their entries; only the item at index 0 is
            // swapped for the new-language text.
            SprachumschaltungComboBox(this.cmbPVHersteller, GenauGlobal.StartHersteller, GenauGlobal.KeinHersteller);
            // An empty string is passed as the no-entry text, so a module list that held only its
            // no-entry item ends up with an empty entry.
            SprachumschaltungComboBox(this.cmbPVModulTyp, GenauGlobal.StartModul, "");

            // Schalter löschen
            bEingabe = false;
        }


        /// <summary>
        /// verändert die Sprache 
        /// >> bei einer Änderung des Grundpfades
        /// </summary>
        public void SpezielleSprachumschaltung()
        {
            // Schalter setzen
            bEingabe = true;

            // ComboListen
            SprachumschaltungComboBox(this.cmbPVRegion, GenauGlobal.StartRegion, GenauGlobal.KeinOrt);
            // Here all five lists keep their entries, and only the start or no-entry text at index
            // 0 is replaced.
            SprachumschaltungComboBox(this.cmbPVLand, GenauGlobal.StartLand, GenauGlobal.KeinOrt);
            SprachumschaltungComboBox(this.cmbPVStadt, GenauGlobal.StartOrt, GenauGlobal.KeinOrt);
            SprachumschaltungComboBox(this.cmbPVHersteller, GenauGlobal.StartHersteller, GenauGlobal.KeinHersteller);
            SprachumschaltungComboBox(this.cmbPVModulTyp, GenauGlobal.StartModul, "");

            // Schalter löschen
            bEingabe = false;
        }


        /// <summary>
        /// Sprachumschaltung bei den Comboboxen
        /// 
        /// hier steht der aktuell gewählte Ort noch in der alten Sprache
        /// => bei Sprachumschaltung ist er eigentlich falsch
        /// => nach Sprachumschaltung (wenn nicht mehr Bearbeitung)
        /// nochmals neu einlesen, da der Ort und Hersteller nicht
        /// sofort korrekt umgeschaltet send 
        /// ( müssen ja in Datenbank gefunden werden ... )
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strStartTxt"></param>
        private void SprachumschaltungComboBox(ComboBox cb, string strStartTxt, string strKeinTxt)
        {
            // An empty box is left untouched, so a list that was never filled stays empty.
            if (cb.Items.Count > 0)
            {
                // Speicherherung der Stadt
                int iIndex = cb.SelectedIndex;
                // Index 0 is assumed to hold either the start text or the single no-entry text. If
                // items remain after removal, index 0 held the start text and the new one is
                // inserted; otherwise the lone no-entry text is replaced. Example: [start, A, B]
                // with index 2 selected becomes [A, B], then [newStart, A, B], and index 2 selects
                // B again.
                cb.Items.RemoveAt(0);

                if (cb.Items.Count > 0)
                {
                    cb.Items.Insert(0, strStartTxt);
                }
                else
                {
                    cb.Items.Add(strKeinTxt);
                }
                // Assigning the index may raise SelectedIndexChanged. The callers hold bEingabe,
                // so the handlers skip their events, but the callback parts of the region, country
                // and manufacturer handlers do not check that flag.
                cb.SelectedIndex = iIndex;
            }
        }

        /// <summary>
        /// durch diese Funktion lässt sich die Sprache 
        /// der Box ändern
        /// </summary>
        /// <param name="cb">Combobox, deren Inhalt geändert werden soll</param>
        /// <param name="strAktTxt">der aktuell gewählte Eintrag in cb</param>
        /// <param name="strStartTxt">Starttxt der neuen Sprache; wird bei Clear eingefügt</param>
        /// <param name="strKeinTxt">Fehlermeldung der neuen Sprache; wird bei Clear eingefügt</param>
        /// <param name="newValueList">die neuen Inhalte der cb</param>
        private void SprachumschaltungComboBox(ComboBox cb, string strAktTxt,
                                               string strStartTxt, string strKeinTxt, object[] newValueList)
        {
            // The list is rebuilt only when it already had items, so a never-filled box stays
            // empty after a language switch.
            if (cb.Items.Count > 0)
            {
                cb.Items.Clear();
                // A non-empty new list gets the start text at index 0, followed by the entries.
                if (newValueList != null && newValueList.Length > 0)
                {
                    cb.Items.Add(strStartTxt);

                    cb.Items.AddRange(newValueList);

                    // Without a previous selection the start entry is chosen; otherwise the item
                    // is selected by its text, which must match an entry of the new list.
                    if (String.IsNullOrEmpty(strAktTxt))
                    {
                        cb.SelectedIndex = 0;
                    }
                    else
                    {
                        cb.Text = strAktTxt;
                    }
                }
                else
                {
                    // KeinOrt
                    cb.Items.Add(strKeinTxt);
                    // With no entries, only the no-entry text remains at index 0, which the
                    // required-field check treats as not selected.
                    cb.SelectedIndex = 0;
                }
            }
        }
        #endregion

        #region öffentliche Properties

        /// <summary>
        /// Returns the cached flag; it is refreshed only by CheckPVPflichtfelder, not by reading
        /// the boxes here.
        /// </summary>
        public bool PflichtfelderOK
        {
            get { return (bPflichtfelderOK); }
        }

        /// <summary>
        /// Loads a stored record into the controls, with bEingabe raised so that most handlers
        /// raise no events. Region is set before country, and country before city, because each
        /// selection makes its handler rebuild the next list through the callbacks. The
        /// manufacturer is set before the module type for the same reason.
        /// </summary>
        public SunnyD_GUI_Strc.StructGUI_PV PVWerte
        {
            set
            {
                // Layout is suspended while many controls change and resumed once the values are
                // in place.
                this.SuspendLayout();
                // Schalter setzen
                bEingabe = true;
                
                cmbPVHersteller.Text = "";

                // A null Land means no stored location; the else branch only writes texts into the
                // boxes.
                if (value.Land != null)
                {
                    bWinkel = true;
                    // The region handler's callback runs despite bEingabe and refills the country
                    // list, so the country text is then looked up in the new list.
                    cmbPVRegion.Text = value.Region;
                    cmbPVLand.Text = value.Land;

                    // A stored city that is missing from the freshly filled list falls back to the
                    // placeholder at index 0, which leaves the required fields unmet. A country
                    // missing from its list leaves the city list empty, with nothing to select.
                    if (cmbPVStadt.Items.Contains(value.Stadt))
                    {
                        // Selecting an existing city raises its handler, but that handler returns
                        // at once while bEingabe is set.
                        cmbPVStadt.Text = value.Stadt;
                    }
                    else if (cmbPVStadt.Items.Count > 0)
                    {
                        cmbPVStadt.SelectedIndex = 0;
                    }
                    bWinkel = false;
                }
                else
                {
                    cmbPVLand.Text = "";
                    cmbPVStadt.Text = value.Stadt; ;
                }

                // The angles and temperatures are assigned directly from the doubles; only power
                // and module count go through clamping setters below.
                nudPVNeigung.Value = (decimal)value.Neigung;
                nudPVAzimut.Value = (decimal)value.Azimut;
                nudPVTempMax.Value = (decimal)value.maxerwarteteTemp;
                nudPVTempMin.Value = (decimal)value.minerwarteteTemp;
                nudPVTempArbeit.Value = (decimal)value.ArbeitsTemp;

                if (value.Hersteller != null)
                {
                    // User modules appear in the manufacturer list with GenauGlobal.strUser
                    // appended, so the stored name gets the same suffix before the lookup.
                    if (value.User_Modul)
                        value.Hersteller += GenauGlobal.strUser;
                    
                    bWinkel = true;

                    // A manufacturer not found in the list falls back to the start entry.
                    // Selecting one runs the manufacturer callback, which refills cmbPVModulTyp
                    // before the module lookup below.
                    if (cmbPVHersteller.Items.Contains(value.Hersteller))
                    {
                        cmbPVHersteller.Text = value.Hersteller;
                    }
                    else
                    {
                        cmbPVHersteller.SelectedIndex = 0;
                    }

                    // The module name is searched in the list just rebuilt for the chosen
                    // manufacturer.
                    if (cmbPVModulTyp.Items.Contains(value.Modulbezeichnung))
                    {
                        cmbPVModulTyp.Text = value.Modulbezeichnung;
                    }
                    else
                    {
                        cmbPVModulTyp.SelectedIndex = 0;
                    }
                    bWinkel = false;
                }
                else
                {
                    cmbPVHersteller.Text = ""; ;
                    cmbPVModulTyp.Text = value.Modulbezeichnung;
                }

                // Welches Modul ist gewählt?
                switch (value.Vorgabe_Auslegung)
                {
                    case "V_Leistung":
                        rdbPVLeistung.Checked = true;
                        break;

                    case "V_Modulanzahl":
                        rdbPVModule.Checked = true;
                        break;
                }


                // SetPower, the Modulanzahl setter and the two bool setters each clear bEingabe on
                // exit, so from this point the flag is already false; the later assignment only
                // repeats that.
                SetPower(value.Leistung, value.LeistungEinheit);

                Modulanzahl = value.Modulanzahl;

                Nachfuehrung = value.Nachfuehrung;
                Optimierung = value.Optimiert;

                // Fokus setzen
                cmbPVLand.Focus();
 
                // Schalter löschen
                bEingabe = false;

                // Layout is resumed before the picture handlers run, so the new angle images are
                // laid out normally.
                this.ResumeLayout();

                // Anpassung der Bilder
                nudPVNeigung_ValueChanged(new object(), new EventArgs());
                nudPVAzimut_ValueChanged(new object(), new EventArgs());

                // The constructor hides the panel, so it first becomes visible once a record has
                // been loaded.
                this.Visible = true;

                // Pflichtfelder setzen 
                CheckPVPflichtfelder();

            }
        }

        /// <summary>
        /// Index 0 (kWp) returns the value unchanged; any other index (MWp) multiplies it by 1000.
        /// For example, 2.5 MWp gives 2500.
        /// </summary>
        public double GeneratorleistungkW
        {
            get {
                if (cmbPVLeistung.SelectedIndex == 0) { 
                    return ((double)nudPVLeistung.Value); 
                }
                else { 
                    return ((double)nudPVLeistung.Value * 1000); 
                }
            }
        }

        /// <summary>
        /// Converts the double to decimal and clamps it to the box range of 0.1 to 9999.9. For
        /// example, 20000 becomes 9999.9 and 0 becomes 0.1. A NaN or infinite val makes the decimal
        /// conversion throw an OverflowException.
        /// </summary>
        public void SetPower(double val, SunnyD_GUI_Strc.PowerUnit unit)
        {
            //SPC-Begründung: Wenn diese Funktion aufgerufen wird, um die GUI zu aktualisieren, dann sollen die PVNeu-Ereignisse nicht ausgelöst werden.
            bEingabe = true;

            // The unit enum value is used as the list index; changing it runs
            // nudPVAnlagenauslegung_ValueChanged, which returns early because bEingabe is set.
            cmbPVLeistung.SelectedIndex = (int)unit;

            if ((decimal)val < nudPVLeistung.Minimum)
            {
                nudPVLeistung.Value = nudPVLeistung.Minimum;
            }
            else if ((decimal)val > nudPVLeistung.Maximum)
            {
                nudPVLeistung.Value = nudPVLeistung.Maximum;
            }
            else
            {
                nudPVLeistung.Value = (decimal)val;
            }
            bEingabe = false;
        }

        /// <summary>
        /// Clamps to the box range of 1 to 500000 without raising PVNeuModulAnz. For example, 0
        /// becomes 1.
        /// </summary>
        public double Modulanzahl
        {
            set
            {
                bEingabe = true;
                if ((decimal)value < nudPVModule.Minimum)
                {
                    nudPVModule.Value = nudPVModule.Minimum;
                }
                else if ((decimal)value > nudPVModule.Maximum)
                {
                    nudPVModule.Value = nudPVModule.Maximum;
                }
                else
                {
                    nudPVModule.Value = (decimal)value;
                }
                bEingabe = false;
            }
            get { return ((double)nudPVModule.Value); }
        }

        /// <summary>
        /// Setting this runs chbPVNeigung_CheckedChanged, which still enables or disables the tilt
        /// box but returns before raising PVNeuNeigungOptimiert or querying the tilt callback.
        /// </summary>
        public bool Optimierung
        {
            get { return (chbPVNeigung.Checked); }
            set
            {
                bEingabe = true;
                chbPVNeigung.Checked = value;
                bEingabe = false;
            }
        }

        /// <summary>
        /// Setting this runs chbPVAzimut_CheckedChanged, which updates the azimuth box and ends any
        /// drag but raises no event.
        /// </summary>
        public bool Nachfuehrung
        {
            get { return (chbPVAzimut.Checked); }
            set
            {
                bEingabe = true;
                chbPVAzimut.Checked = value;
                bEingabe = false;
            }
        }

        /// <summary>
        /// Index 0 holds the start or no-entry text, so only indices of 1 or more count as a real
        /// choice; otherwise an empty string is returned. The same rule holds for Land, Stadt,
        /// Hersteller and Modultyp.
        /// </summary>
        public string Region 
        { 
            get { 
                if (cmbPVRegion.SelectedIndex > 0) {
                    return cmbPVRegion.Text;
                }
                else {
                    return string.Empty;
                }
            } 
        }


        public string Land
        {
            get { 
                if (cmbPVLand.SelectedIndex > 0) {
                    return cmbPVLand.Text;
                }
                else {
                    return string.Empty;
                }
            } 
        }

        public string Stadt 
        { 
            get { 
                if (cmbPVStadt.SelectedIndex > 0) {
                    return cmbPVStadt.Text;
                }
                else {
                    return string.Empty;
                }
            } 
        }
        public string Hersteller
        {
            get
            {
                if (cmbPVHersteller.SelectedIndex > 0) {
                    return cmbPVHersteller.Text;
                }
                else {
                    return string.Empty;
                }
            }
        }

        public string Modultyp
        {
            get
            {
                if (cmbPVModulTyp.SelectedIndex > 0) {
                    return cmbPVModulTyp.Text;
                }
                else {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The loaded image is both shown at once and kept in imgPV so the details toggle can
        /// switch back to it.
        /// </summary>
        public string PV_Hintergrund
        {
            set
            {
                imgPV = GenauGlobal.SetzeGrafik(value);
                this.BackgroundImage = imgPV;
            }
        }

        /// <summary>
        /// Only stored here; it is shown while btnPVDetails is pressed.
        /// </summary>
        public string PV_HintergrundTemp
        {
            set { this.imgPVTemp = GenauGlobal.SetzeGrafik(value); }
        }
        
        /// <summary>
        /// Stored for nudPVNeigung_ValueChanged, which takes effect on the next tilt change or the
        /// next PVWerte load.
        /// </summary>
        public string PV_Neigungswinkel
        {
            set
            {
                // Property setzen
                strImgagePV_Neigung = value;
            }
        }

        public string PV_Azimut
        {
            set 
            {
                // Property setzen
                this.strImgagePV_Azimut = value;
            }
        }

        /// <summary>
        /// The given tooltip is cleared of all earlier entries before GenauGlobal.SetToolTip
        /// registers this panel's controls.
        /// </summary>
        public ToolTip PanelToolTip
        {
            set
            {
                tp = value;
                tp.RemoveAll();
                GenauGlobal.SetToolTip(this, tp);
            }
        }
        #endregion

        #region Konstruktoren und KLASSENüberschriebene

        /// <summary>
        /// The lists are filled while the callback fields are still null, so the region and
        /// manufacturer handlers skip their callbacks and the country and module lists stay empty
        /// until a selection is made later. The delegates are assigned last for this reason.
        /// </summary>
        public Panel_PV(Object[] cmbRegionElemente,
                        Object[] cmbHerstellerElemente,
                        CallBackCmbBox callBackRegion,
                        CallBackCmbBox callBackLand,
                        CallBackWerte callBackNeigung,
                        CallBackCmbBox callBackAzimut,
                        CallBackCmbIUiBox callBackHersteller,
                        CallBackCmbBox callBackModul)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The panel stays hidden until the PVWerte setter makes it visible.
            this.Visible = false;
            // The edit button is shown only when a user module is selected, as decided in
            // cmbPVModulTyp_SelectedIndexChanged.
            this.btnModBearb.Visible = false;

            //Anfangswerte
            // Eingabeschalter setzen
            bEingabe = true;
            CmbPVRegion_Fill(cmbRegionElemente);
            CmbPVHersteller_Fill(cmbHerstellerElemente);
            // Checking this runs rdbAnlagenauslegung_CheckedChanged, which shows the module-count
            // field and hides the power fields; the event is suppressed by bEingabe.
            this.rdbPVModule.Checked = true;
            bEingabe = false;

            // Delegat setzen
            CallBackCmbRegion = callBackRegion;
            CallBackCmbLand = callBackLand;
            CallBackCmbNeigung = callBackNeigung;
            CallBackCmbAzimut = callBackAzimut;
            CallBackCmbHersteller = callBackHersteller;
            CallBackCmbModul = callBackModul;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are disposed by the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nudPVTempMin = new CalriNix.RENMENONumericUpDownBox();
            this.lblPVNeigung = new System.Windows.Forms.Label();
            this.pcbPVNeigung = new System.Windows.Forms.PictureBox();
            this.btnPVDetails = new System.Windows.Forms.CheckBox();
            this.lblPVOrt = new System.Windows.Forms.Label();
            this.lblPVLand = new System.Windows.Forms.Label();
            this.nudPVAzimut = new CalriNix.RENMENONumericUpDownBox();
            this.nudPVNeigung = new CalriNix.RENMENONumericUpDownBox();
            this.chbPVNeigung = new System.Windows.Forms.CheckBox();
            this.chbPVAzimut = new System.Windows.Forms.CheckBox();
            this.lblPVModultyp = new System.Windows.Forms.Label();
            this.lblPVHersteller = new System.Windows.Forms.Label();
            this.cmbPVModulTyp = new System.Windows.Forms.ComboBox();
            this.cmbPVHersteller = new System.Windows.Forms.ComboBox();
            this.lblPVTempArbeit = new System.Windows.Forms.Label();
            this.nudPVTempArbeit = new CalriNix.RENMENONumericUpDownBox();
            this.lblPVTempMax = new System.Windows.Forms.Label();
            this.lblPVTempMin = new System.Windows.Forms.Label();
            this.nudPVTempMax = new CalriNix.RENMENONumericUpDownBox();
            this.cmbPVStadt = new System.Windows.Forms.ComboBox();
            this.cmbPVLand = new System.Windows.Forms.ComboBox();
            this.rdbPVLeistung = new System.Windows.Forms.RadioButton();
            this.rdbPVFlaeche = new System.Windows.Forms.RadioButton();
            this.rdbPVModule = new System.Windows.Forms.RadioButton();
            this.lblPVFlaecheLaenge = new System.Windows.Forms.Label();
            this.lblPVFlaecheBreite = new System.Windows.Forms.Label();
            this.pcbPVAzimut = new System.Windows.Forms.PictureBox();
            this.lblPVModule = new System.Windows.Forms.Label();
            this.lblPVStandort = new System.Windows.Forms.Label();
            this.lblPVNeigungswinkel = new System.Windows.Forms.Label();
            this.lblPVAzimut = new System.Windows.Forms.Label();
            this.lblPVTemperatur = new System.Windows.Forms.Label();
            this.lblPVAzimutwinkel = new System.Windows.Forms.Label();
            this.lblPVAnlage = new System.Windows.Forms.Label();
            this.nudPVLeistung = new CalriNix.RENMENONumericUpDownBox();
            this.nudPVModule = new CalriNix.RENMENONumericUpDownBox();
            this.nudPVLaenge = new CalriNix.RENMENONumericUpDownBox();
            this.nudPVBreite = new CalriNix.RENMENONumericUpDownBox();
            this.btnModNeu = new System.Windows.Forms.Button();
            this.btnModBearb = new System.Windows.Forms.Button();
            this.cbModArchiv = new System.Windows.Forms.CheckBox();
            this.cmbPVLeistung = new System.Windows.Forms.ComboBox();
            this.lblPVRegion = new System.Windows.Forms.Label();
            this.cmbPVRegion = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVTempMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbPVNeigung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVAzimut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVNeigung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVTempArbeit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVTempMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbPVAzimut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVLeistung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVLaenge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVBreite)).BeginInit();
            this.SuspendLayout();
            // 
            // nudPVTempMin
            // 
            this.nudPVTempMin.Location = new System.Drawing.Point(278, 200);
            this.nudPVTempMin.Maximum = new decimal(new int[] {
            85,
            0,
            0,
            0});
            this.nudPVTempMin.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
            this.nudPVTempMin.Name = "nudPVTempMin";
            this.nudPVTempMin.Size = new System.Drawing.Size(70, 20);
            this.nudPVTempMin.TabIndex = 31;
            this.nudPVTempMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPVTempMin.Visible = false;
            this.nudPVTempMin.ValueChanged += new System.EventHandler(this.nudPVTempMin_ValueChanged);
            // 
            // lblPVNeigung
            // 
            this.lblPVNeigung.BackColor = System.Drawing.Color.Transparent;
            this.lblPVNeigung.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVNeigung.Location = new System.Drawing.Point(62, 344);
            this.lblPVNeigung.Name = "lblPVNeigung";
            this.lblPVNeigung.Size = new System.Drawing.Size(200, 20);
            this.lblPVNeigung.TabIndex = 21;
            this.lblPVNeigung.Text = "Neigungswinkel";
            this.lblPVNeigung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pcbPVNeigung
            // 
            this.pcbPVNeigung.BackColor = System.Drawing.Color.Transparent;
            this.pcbPVNeigung.Location = new System.Drawing.Point(102, 413);
            this.pcbPVNeigung.Name = "pcbPVNeigung";
            this.pcbPVNeigung.Size = new System.Drawing.Size(201, 136);
            this.pcbPVNeigung.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcbPVNeigung.TabIndex = 128;
            this.pcbPVNeigung.TabStop = false;
            this.pcbPVNeigung.MouseLeave += new System.EventHandler(this.pcbPVNeigung_MouseLeave);
            this.pcbPVNeigung.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pcbPVNeigung_MouseMove);
            this.pcbPVNeigung.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pcbPVNeigung_MouseDown);
            this.pcbPVNeigung.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pcbPVNeigung_MouseUp);
            // 
            // btnPVDetails
            // 
            this.btnPVDetails.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnPVDetails.BackColor = System.Drawing.Color.Transparent;
            this.btnPVDetails.Location = new System.Drawing.Point(330, 176);
            this.btnPVDetails.Name = "btnPVDetails";
            this.btnPVDetails.Size = new System.Drawing.Size(20, 16);
            this.btnPVDetails.TabIndex = 29;
            this.btnPVDetails.UseVisualStyleBackColor = false;
            this.btnPVDetails.Click += new System.EventHandler(this.btnPVDetails_CheckedChanged);
            // 
            // lblPVOrt
            // 
            this.lblPVOrt.BackColor = System.Drawing.Color.Transparent;
            this.lblPVOrt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVOrt.Location = new System.Drawing.Point(62, 130);
            this.lblPVOrt.Name = "lblPVOrt";
            this.lblPVOrt.Size = new System.Drawing.Size(80, 21);
            this.lblPVOrt.TabIndex = 3;
            this.lblPVOrt.Text = "Ort";
            this.lblPVOrt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPVLand
            // 
            this.lblPVLand.BackColor = System.Drawing.Color.Transparent;
            this.lblPVLand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPVLand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVLand.Location = new System.Drawing.Point(62, 100);
            this.lblPVLand.Name = "lblPVLand";
            this.lblPVLand.Size = new System.Drawing.Size(80, 21);
            this.lblPVLand.TabIndex = 1;
            this.lblPVLand.Text = "Land";
            this.lblPVLand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudPVAzimut
            // 
            this.nudPVAzimut.Location = new System.Drawing.Point(610, 344);
            this.nudPVAzimut.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudPVAzimut.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nudPVAzimut.Name = "nudPVAzimut";
            this.nudPVAzimut.Size = new System.Drawing.Size(70, 20);
            this.nudPVAzimut.TabIndex = 26;
            this.nudPVAzimut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPVAzimut.ValueChanged += new System.EventHandler(this.nudPVAzimut_ValueChanged);
            // 
            // nudPVNeigung
            // 
            this.nudPVNeigung.Location = new System.Drawing.Point(278, 344);
            this.nudPVNeigung.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudPVNeigung.Name = "nudPVNeigung";
            this.nudPVNeigung.Size = new System.Drawing.Size(70, 20);
            this.nudPVNeigung.TabIndex = 22;
            this.nudPVNeigung.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPVNeigung.ValueChanged += new System.EventHandler(this.nudPVNeigung_ValueChanged);
            // 
            // chbPVNeigung
            // 
            this.chbPVNeigung.BackColor = System.Drawing.Color.Transparent;
            this.chbPVNeigung.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chbPVNeigung.Location = new System.Drawing.Point(62, 374);
            this.chbPVNeigung.Name = "chbPVNeigung";
            this.chbPVNeigung.Size = new System.Drawing.Size(200, 21);
            this.chbPVNeigung.TabIndex = 23;
            this.chbPVNeigung.Text = "optimiert";
            this.chbPVNeigung.UseVisualStyleBackColor = false;
            this.chbPVNeigung.CheckedChanged += new System.EventHandler(this.chbPVNeigung_CheckedChanged);
            // 
            // chbPVAzimut
            // 
            this.chbPVAzimut.BackColor = System.Drawing.Color.Transparent;
            this.chbPVAzimut.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chbPVAzimut.Location = new System.Drawing.Point(400, 374);
            this.chbPVAzimut.Name = "chbPVAzimut";
            this.chbPVAzimut.Size = new System.Drawing.Size(200, 21);
            this.chbPVAzimut.TabIndex = 27;
            this.chbPVAzimut.Text = "Nachführung";
            this.chbPVAzimut.UseVisualStyleBackColor = false;
            this.chbPVAzimut.CheckedChanged += new System.EventHandler(this.chbPVAzimut_CheckedChanged);
            // 
            // lblPVModultyp
            // 
            this.lblPVModultyp.BackColor = System.Drawing.Color.Transparent;
            this.lblPVModultyp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVModultyp.Location = new System.Drawing.Point(400, 130);
            this.lblPVModultyp.Name = "lblPVModultyp";
            this.lblPVModultyp.Size = new System.Drawing.Size(110, 21);
            this.lblPVModultyp.TabIndex = 8;
            this.lblPVModultyp.Text = "Typ";
            this.lblPVModultyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPVHersteller
            // 
            this.lblPVHersteller.BackColor = System.Drawing.Color.Transparent;
            this.lblPVHersteller.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPVHersteller.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVHersteller.Location = new System.Drawing.Point(400, 100);
            this.lblPVHersteller.Name = "lblPVHersteller";
            this.lblPVHersteller.Size = new System.Drawing.Size(110, 21);
            this.lblPVHersteller.TabIndex = 6;
            this.lblPVHersteller.Text = "Hersteller";
            this.lblPVHersteller.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbPVModulTyp
            // 
            this.cmbPVModulTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPVModulTyp.ItemHeight = 13;
            this.cmbPVModulTyp.Location = new System.Drawing.Point(515, 130);
            this.cmbPVModulTyp.MaxDropDownItems = 20;
            this.cmbPVModulTyp.Name = "cmbPVModulTyp";
            this.cmbPVModulTyp.Size = new System.Drawing.Size(170, 21);
            this.cmbPVModulTyp.TabIndex = 9;
            this.cmbPVModulTyp.SelectedIndexChanged += new System.EventHandler(this.cmbPVModulTyp_SelectedIndexChanged);
            // 
            // cmbPVHersteller
            // 
            this.cmbPVHersteller.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPVHersteller.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbPVHersteller.ItemHeight = 13;
            this.cmbPVHersteller.Location = new System.Drawing.Point(515, 100);
            this.cmbPVHersteller.MaxDropDownItems = 20;
            this.cmbPVHersteller.Name = "cmbPVHersteller";
            this.cmbPVHersteller.Size = new System.Drawing.Size(170, 21);
            this.cmbPVHersteller.TabIndex = 7;
            this.cmbPVHersteller.SelectedIndexChanged += new System.EventHandler(this.cmbPVHersteller_SelectedIndexChanged);
            // 
            // lblPVTempArbeit
            // 
            this.lblPVTempArbeit.BackColor = System.Drawing.Color.Transparent;
            this.lblPVTempArbeit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVTempArbeit.Location = new System.Drawing.Point(62, 230);
            this.lblPVTempArbeit.Name = "lblPVTempArbeit";
            this.lblPVTempArbeit.Size = new System.Drawing.Size(200, 20);
            this.lblPVTempArbeit.TabIndex = 32;
            this.lblPVTempArbeit.Text = "Auslegungstemperatur [°C]";
            this.lblPVTempArbeit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPVTempArbeit.Visible = false;
            // 
            // nudPVTempArbeit
            // 
            this.nudPVTempArbeit.Location = new System.Drawing.Point(278, 230);
            this.nudPVTempArbeit.Maximum = new decimal(new int[] {
            85,
            0,
            0,
            0});
            this.nudPVTempArbeit.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            -2147483648});
            this.nudPVTempArbeit.Name = "nudPVTempArbeit";
            this.nudPVTempArbeit.Size = new System.Drawing.Size(70, 20);
            this.nudPVTempArbeit.TabIndex = 33;
            this.nudPVTempArbeit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPVTempArbeit.Visible = false;
            this.nudPVTempArbeit.ValueChanged += new System.EventHandler(this.nudPVTempArbeit_ValueChanged);
            // 
            // lblPVTempMax
            // 
            this.lblPVTempMax.BackColor = System.Drawing.Color.Transparent;
            this.lblPVTempMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVTempMax.Location = new System.Drawing.Point(62, 260);
            this.lblPVTempMax.Name = "lblPVTempMax";
            this.lblPVTempMax.Size = new System.Drawing.Size(200, 20);
            this.lblPVTempMax.TabIndex = 34;
            this.lblPVTempMax.Text = "Maximale Temp. [°C]";
            this.lblPVTempMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPVTempMax.Visible = false;
            // 
            // lblPVTempMin
            // 
            this.lblPVTempMin.BackColor = System.Drawing.Color.Transparent;
            this.lblPVTempMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVTempMin.Location = new System.Drawing.Point(62, 200);
            this.lblPVTempMin.Name = "lblPVTempMin";
            this.lblPVTempMin.Size = new System.Drawing.Size(200, 20);
            this.lblPVTempMin.TabIndex = 30;
            this.lblPVTempMin.Text = "Minimale Temp. [°C]";
            this.lblPVTempMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPVTempMin.Visible = false;
            // 
            // nudPVTempMax
            // 
            this.nudPVTempMax.Location = new System.Drawing.Point(278, 260);
            this.nudPVTempMax.Maximum = new decimal(new int[] {
            85,
            0,
            0,
            0});
            this.nudPVTempMax.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            -2147483648});
            this.nudPVTempMax.Name = "nudPVTempMax";
            this.nudPVTempMax.Size = new System.Drawing.Size(70, 20);
            this.nudPVTempMax.TabIndex = 35;
            this.nudPVTempMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPVTempMax.Visible = false;
            this.nudPVTempMax.ValueChanged += new System.EventHandler(this.nudPVTempMax_ValueChanged);
            // 
            // cmbPVStadt
            // 
            this.cmbPVStadt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPVStadt.ItemHeight = 13;
            this.cmbPVStadt.Location = new System.Drawing.Point(148, 130);
            this.cmbPVStadt.MaxDropDownItems = 25;
            this.cmbPVStadt.Name = "cmbPVStadt";
            this.cmbPVStadt.Size = new System.Drawing.Size(200, 21);
            this.cmbPVStadt.TabIndex = 4;
            this.cmbPVStadt.SelectedIndexChanged += new System.EventHandler(this.cmbPVStadt_SelectedIndexChanged);
            // 
            // cmbPVLand
            // 
            this.cmbPVLand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPVLand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbPVLand.ItemHeight = 13;
            this.cmbPVLand.Location = new System.Drawing.Point(148, 100);
            this.cmbPVLand.MaxDropDownItems = 25;
            this.cmbPVLand.Name = "cmbPVLand";
            this.cmbPVLand.Size = new System.Drawing.Size(200, 21);
            this.cmbPVLand.TabIndex = 2;
            this.cmbPVLand.SelectedIndexChanged += new System.EventHandler(this.cmbPVLand_SelectedIndexChanged);
            // 
            // rdbPVLeistung
            // 
            this.rdbPVLeistung.BackColor = System.Drawing.Color.Transparent;
            this.rdbPVLeistung.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbPVLeistung.Location = new System.Drawing.Point(400, 256);
            this.rdbPVLeistung.Name = "rdbPVLeistung";
            this.rdbPVLeistung.Size = new System.Drawing.Size(160, 28);
            this.rdbPVLeistung.TabIndex = 11;
            this.rdbPVLeistung.Text = "Leistung [kW]:";
            this.rdbPVLeistung.UseVisualStyleBackColor = false;
            this.rdbPVLeistung.CheckedChanged += new System.EventHandler(this.rdbAnlagenauslegung_CheckedChanged);
            // 
            // rdbPVFlaeche
            // 
            this.rdbPVFlaeche.BackColor = System.Drawing.Color.Transparent;
            this.rdbPVFlaeche.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbPVFlaeche.Location = new System.Drawing.Point(144, 560);
            this.rdbPVFlaeche.Name = "rdbPVFlaeche";
            this.rdbPVFlaeche.Size = new System.Drawing.Size(200, 28);
            this.rdbPVFlaeche.TabIndex = 15;
            this.rdbPVFlaeche.Text = "Fläche";
            this.rdbPVFlaeche.UseVisualStyleBackColor = false;
            this.rdbPVFlaeche.Visible = false;
            // 
            // rdbPVModule
            // 
            this.rdbPVModule.BackColor = System.Drawing.Color.Transparent;
            this.rdbPVModule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbPVModule.Location = new System.Drawing.Point(400, 227);
            this.rdbPVModule.Name = "rdbPVModule";
            this.rdbPVModule.Size = new System.Drawing.Size(200, 28);
            this.rdbPVModule.TabIndex = 13;
            this.rdbPVModule.Text = "Modulanzahl:";
            this.rdbPVModule.UseVisualStyleBackColor = false;
            this.rdbPVModule.CheckedChanged += new System.EventHandler(this.rdbAnlagenauslegung_CheckedChanged);
            // 
            // lblPVFlaecheLaenge
            // 
            this.lblPVFlaecheLaenge.BackColor = System.Drawing.Color.Transparent;
            this.lblPVFlaecheLaenge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVFlaecheLaenge.Location = new System.Drawing.Point(352, 560);
            this.lblPVFlaecheLaenge.Name = "lblPVFlaecheLaenge";
            this.lblPVFlaecheLaenge.Size = new System.Drawing.Size(115, 20);
            this.lblPVFlaecheLaenge.TabIndex = 16;
            this.lblPVFlaecheLaenge.Text = "Länge [m]:";
            this.lblPVFlaecheLaenge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPVFlaecheLaenge.Visible = false;
            // 
            // lblPVFlaecheBreite
            // 
            this.lblPVFlaecheBreite.BackColor = System.Drawing.Color.Transparent;
            this.lblPVFlaecheBreite.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVFlaecheBreite.Location = new System.Drawing.Point(544, 560);
            this.lblPVFlaecheBreite.Name = "lblPVFlaecheBreite";
            this.lblPVFlaecheBreite.Size = new System.Drawing.Size(115, 20);
            this.lblPVFlaecheBreite.TabIndex = 18;
            this.lblPVFlaecheBreite.Text = "Breite [m]:";
            this.lblPVFlaecheBreite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPVFlaecheBreite.Visible = false;
            // 
            // pcbPVAzimut
            // 
            this.pcbPVAzimut.BackColor = System.Drawing.Color.Transparent;
            this.pcbPVAzimut.Location = new System.Drawing.Point(442, 413);
            this.pcbPVAzimut.Name = "pcbPVAzimut";
            this.pcbPVAzimut.Size = new System.Drawing.Size(201, 138);
            this.pcbPVAzimut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcbPVAzimut.TabIndex = 129;
            this.pcbPVAzimut.TabStop = false;
            this.pcbPVAzimut.MouseLeave += new System.EventHandler(this.pcbPVAzimut_MouseLeave);
            this.pcbPVAzimut.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pcbPVAzimut_MouseMove);
            this.pcbPVAzimut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pcbPVAzimut_MouseDown);
            this.pcbPVAzimut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pcbPVAzimut_MouseUp);
            // 
            // lblPVModule
            // 
            this.lblPVModule.BackColor = System.Drawing.Color.Transparent;
            this.lblPVModule.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPVModule.ForeColor = System.Drawing.Color.White;
            this.lblPVModule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVModule.Location = new System.Drawing.Point(410, 48);
            this.lblPVModule.Name = "lblPVModule";
            this.lblPVModule.Size = new System.Drawing.Size(270, 21);
            this.lblPVModule.TabIndex = 5;
            this.lblPVModule.Text = "Module";
            // 
            // lblPVStandort
            // 
            this.lblPVStandort.BackColor = System.Drawing.Color.Transparent;
            this.lblPVStandort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPVStandort.ForeColor = System.Drawing.Color.White;
            this.lblPVStandort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVStandort.Location = new System.Drawing.Point(70, 48);
            this.lblPVStandort.Name = "lblPVStandort";
            this.lblPVStandort.Size = new System.Drawing.Size(270, 21);
            this.lblPVStandort.TabIndex = 0;
            this.lblPVStandort.Text = "Standort";
            // 
            // lblPVNeigungswinkel
            // 
            this.lblPVNeigungswinkel.BackColor = System.Drawing.Color.Transparent;
            this.lblPVNeigungswinkel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPVNeigungswinkel.ForeColor = System.Drawing.Color.White;
            this.lblPVNeigungswinkel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVNeigungswinkel.Location = new System.Drawing.Point(70, 321);
            this.lblPVNeigungswinkel.Name = "lblPVNeigungswinkel";
            this.lblPVNeigungswinkel.Size = new System.Drawing.Size(270, 21);
            this.lblPVNeigungswinkel.TabIndex = 20;
            this.lblPVNeigungswinkel.Text = "Neigungswinkel";
            // 
            // lblPVAzimut
            // 
            this.lblPVAzimut.BackColor = System.Drawing.Color.Transparent;
            this.lblPVAzimut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPVAzimut.ForeColor = System.Drawing.Color.White;
            this.lblPVAzimut.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVAzimut.Location = new System.Drawing.Point(410, 321);
            this.lblPVAzimut.Name = "lblPVAzimut";
            this.lblPVAzimut.Size = new System.Drawing.Size(270, 21);
            this.lblPVAzimut.TabIndex = 24;
            this.lblPVAzimut.Text = "Azimut";
            // 
            // lblPVTemperatur
            // 
            this.lblPVTemperatur.BackColor = System.Drawing.Color.Transparent;
            this.lblPVTemperatur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPVTemperatur.ForeColor = System.Drawing.Color.White;
            this.lblPVTemperatur.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVTemperatur.Location = new System.Drawing.Point(70, 176);
            this.lblPVTemperatur.Name = "lblPVTemperatur";
            this.lblPVTemperatur.Size = new System.Drawing.Size(250, 18);
            this.lblPVTemperatur.TabIndex = 28;
            this.lblPVTemperatur.Text = "Temperaturen";
            // 
            // lblPVAzimutwinkel
            // 
            this.lblPVAzimutwinkel.BackColor = System.Drawing.Color.Transparent;
            this.lblPVAzimutwinkel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVAzimutwinkel.Location = new System.Drawing.Point(400, 344);
            this.lblPVAzimutwinkel.Name = "lblPVAzimutwinkel";
            this.lblPVAzimutwinkel.Size = new System.Drawing.Size(200, 20);
            this.lblPVAzimutwinkel.TabIndex = 25;
            this.lblPVAzimutwinkel.Text = "Azimutwinkel";
            this.lblPVAzimutwinkel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPVAnlage
            // 
            this.lblPVAnlage.BackColor = System.Drawing.Color.Transparent;
            this.lblPVAnlage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPVAnlage.ForeColor = System.Drawing.Color.White;
            this.lblPVAnlage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVAnlage.Location = new System.Drawing.Point(410, 205);
            this.lblPVAnlage.Name = "lblPVAnlage";
            this.lblPVAnlage.Size = new System.Drawing.Size(270, 22);
            this.lblPVAnlage.TabIndex = 10;
            this.lblPVAnlage.Text = "Anlagenauslegung";
            // 
            // nudPVLeistung
            // 
            this.nudPVLeistung.DecimalPlaces = 2;
            this.nudPVLeistung.ForeColor = System.Drawing.SystemColors.WindowText;
            this.nudPVLeistung.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPVLeistung.Location = new System.Drawing.Point(565, 259);
            this.nudPVLeistung.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            65536});
            this.nudPVLeistung.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPVLeistung.Name = "nudPVLeistung";
            this.nudPVLeistung.Size = new System.Drawing.Size(70, 20);
            this.nudPVLeistung.TabIndex = 12;
            this.nudPVLeistung.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPVLeistung.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPVLeistung.ValueChanged += new System.EventHandler(this.nudPVAnlagenauslegung_ValueChanged);
            // 
            // nudPVModule
            // 
            this.nudPVModule.Location = new System.Drawing.Point(615, 228);
            this.nudPVModule.Maximum = new decimal(new int[] {
            500000,
            0,
            0,
            0});
            this.nudPVModule.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPVModule.Name = "nudPVModule";
            this.nudPVModule.Size = new System.Drawing.Size(70, 20);
            this.nudPVModule.TabIndex = 14;
            this.nudPVModule.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPVModule.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPVModule.ValueChanged += new System.EventHandler(this.nudPVAnlagenauslegung_ValueChanged);
            // 
            // nudPVLaenge
            // 
            this.nudPVLaenge.DecimalPlaces = 2;
            this.nudPVLaenge.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPVLaenge.Location = new System.Drawing.Point(472, 560);
            this.nudPVLaenge.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPVLaenge.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPVLaenge.Name = "nudPVLaenge";
            this.nudPVLaenge.Size = new System.Drawing.Size(70, 20);
            this.nudPVLaenge.TabIndex = 17;
            this.nudPVLaenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPVLaenge.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPVLaenge.Visible = false;
            // 
            // nudPVBreite
            // 
            this.nudPVBreite.DecimalPlaces = 2;
            this.nudPVBreite.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPVBreite.Location = new System.Drawing.Point(664, 560);
            this.nudPVBreite.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPVBreite.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPVBreite.Name = "nudPVBreite";
            this.nudPVBreite.Size = new System.Drawing.Size(70, 20);
            this.nudPVBreite.TabIndex = 19;
            this.nudPVBreite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPVBreite.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPVBreite.Visible = false;
            // 
            // btnModNeu
            // 
            this.btnModNeu.Location = new System.Drawing.Point(570, 160);
            this.btnModNeu.Name = "btnModNeu";
            this.btnModNeu.Size = new System.Drawing.Size(100, 21);
            this.btnModNeu.TabIndex = 130;
            this.btnModNeu.Text = "Neues Modul";
            this.btnModNeu.Click += new System.EventHandler(this.btnModNeu_Click);
            // 
            // btnModBearb
            // 
            this.btnModBearb.Location = new System.Drawing.Point(420, 160);
            this.btnModBearb.Name = "btnModBearb";
            this.btnModBearb.Size = new System.Drawing.Size(100, 21);
            this.btnModBearb.TabIndex = 131;
            this.btnModBearb.Text = "Modul bearbeiten";
            this.btnModBearb.Click += new System.EventHandler(this.btnModBearb_Click);
            // 
            // cbModArchiv
            // 
            this.cbModArchiv.BackColor = System.Drawing.Color.Transparent;
            this.cbModArchiv.ForeColor = System.Drawing.Color.Black;
            this.cbModArchiv.Location = new System.Drawing.Point(400, 72);
            this.cbModArchiv.Name = "cbModArchiv";
            this.cbModArchiv.Size = new System.Drawing.Size(280, 24);
            this.cbModArchiv.TabIndex = 132;
            this.cbModArchiv.Text = "keine Archiv Module";
            this.cbModArchiv.UseVisualStyleBackColor = false;
            this.cbModArchiv.CheckedChanged += new System.EventHandler(this.cbModArchiv_CheckedChanged);
            // 
            // cmbPVLeistung
            // 
            this.cmbPVLeistung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPVLeistung.Items.AddRange(new object[] {
            "kWp",
            "MWp"});
            this.cmbPVLeistung.Location = new System.Drawing.Point(635, 259);
            this.cmbPVLeistung.MaxDropDownItems = 2;
            this.cmbPVLeistung.Name = "cmbPVLeistung";
            this.cmbPVLeistung.Size = new System.Drawing.Size(50, 21);
            this.cmbPVLeistung.TabIndex = 133;
            this.cmbPVLeistung.SelectedIndexChanged += new System.EventHandler(this.nudPVAnlagenauslegung_ValueChanged);
            // 
            // lblPVRegion
            // 
            this.lblPVRegion.BackColor = System.Drawing.Color.Transparent;
            this.lblPVRegion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPVRegion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPVRegion.Location = new System.Drawing.Point(62, 70);
            this.lblPVRegion.Name = "lblPVRegion";
            this.lblPVRegion.Size = new System.Drawing.Size(80, 21);
            this.lblPVRegion.TabIndex = 1;
            this.lblPVRegion.Text = "Region";
            this.lblPVRegion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbPVRegion
            // 
            this.cmbPVRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPVRegion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbPVRegion.ItemHeight = 13;
            this.cmbPVRegion.Location = new System.Drawing.Point(148, 70);
            this.cmbPVRegion.MaxDropDownItems = 25;
            this.cmbPVRegion.Name = "cmbPVRegion";
            this.cmbPVRegion.Size = new System.Drawing.Size(200, 21);
            this.cmbPVRegion.TabIndex = 2;
            this.cmbPVRegion.SelectedIndexChanged += new System.EventHandler(this.cmbPVRegion_SelectedIndexChanged);
            // 
            // Panel_PV
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.cmbPVLeistung);
            this.Controls.Add(this.cbModArchiv);
            this.Controls.Add(this.btnModBearb);
            this.Controls.Add(this.btnModNeu);
            this.Controls.Add(this.nudPVTempMin);
            this.Controls.Add(this.lblPVNeigung);
            this.Controls.Add(this.pcbPVNeigung);
            this.Controls.Add(this.btnPVDetails);
            this.Controls.Add(this.lblPVOrt);
            this.Controls.Add(this.lblPVLand);
            this.Controls.Add(this.nudPVAzimut);
            this.Controls.Add(this.nudPVNeigung);
            this.Controls.Add(this.chbPVNeigung);
            this.Controls.Add(this.chbPVAzimut);
            this.Controls.Add(this.lblPVModultyp);
            this.Controls.Add(this.lblPVHersteller);
            this.Controls.Add(this.cmbPVModulTyp);
            this.Controls.Add(this.cmbPVHersteller);
            this.Controls.Add(this.lblPVTempArbeit);
            this.Controls.Add(this.nudPVTempArbeit);
            this.Controls.Add(this.lblPVTempMax);
            this.Controls.Add(this.lblPVTempMin);
            this.Controls.Add(this.nudPVTempMax);
            this.Controls.Add(this.cmbPVStadt);
            this.Controls.Add(this.cmbPVLand);
            this.Controls.Add(this.rdbPVLeistung);
            this.Controls.Add(this.rdbPVFlaeche);
            this.Controls.Add(this.rdbPVModule);
            this.Controls.Add(this.lblPVFlaecheLaenge);
            this.Controls.Add(this.lblPVFlaecheBreite);
            this.Controls.Add(this.pcbPVAzimut);
            this.Controls.Add(this.lblPVModule);
            this.Controls.Add(this.lblPVStandort);
            this.Controls.Add(this.lblPVNeigungswinkel);
            this.Controls.Add(this.lblPVAzimut);
            this.Controls.Add(this.lblPVTemperatur);
            this.Controls.Add(this.lblPVAzimutwinkel);
            this.Controls.Add(this.lblPVAnlage);
            this.Controls.Add(this.nudPVLeistung);
            this.Controls.Add(this.nudPVModule);
            this.Controls.Add(this.nudPVLaenge);
            this.Controls.Add(this.nudPVBreite);
            this.Controls.Add(this.lblPVRegion);
            this.Controls.Add(this.cmbPVRegion);
            this.Name = "Panel_PV";
            this.Size = new System.Drawing.Size(748, 590);
            ((System.ComponentModel.ISupportInitialize)(this.nudPVTempMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbPVNeigung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVAzimut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVNeigung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVTempArbeit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVTempMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbPVAzimut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVLeistung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVLaenge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPVBreite)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Hilfsfunktionen

        private void CheckPVPflichtfelder()
        {
            // All four boxes must have an index above 0, so a start or no-entry item in any of
            // them fails the check; the region is not part of it. For example, country index 3
            // with city index 0 gives false.
            bPflichtfelderOK = ((this.cmbPVLand.SelectedIndex > 0) & (this.cmbPVStadt.SelectedIndex > 0) & 
                                (this.cmbPVHersteller.SelectedIndex > 0) & (this.cmbPVModulTyp.SelectedIndex > 0));

            // The event is raised on every check, whether or not the result changed.
            if (this.PV_PlichtfelderOK != null)
            {
                this.PV_PlichtfelderOK(this.bPflichtfelderOK, new EventArgs());
            }

        }

        /// <summary>
        /// An empty source leaves only GenauGlobal.KeinOrt at index 0; otherwise the start text is
        /// put in front. Selecting index 0 then runs the region handler.
        /// </summary>
        private void CmbPVRegion_Fill(object[] regionWerte)
        {
            cmbPVRegion.Items.Clear();
            cmbPVRegion.Items.AddRange(regionWerte);

            if (cmbPVRegion.Items.Count == 0)
            {
                cmbPVRegion.Items.Add(GenauGlobal.KeinOrt);
            }
            else
            {
                cmbPVRegion.Items.Insert(0, GenauGlobal.StartRegion);
            }
            cmbPVRegion.SelectedIndex = 0;
        }

        private void CmbPVLand_Fill(object[] landWerte)
        {
            cmbPVLand.Items.Clear();
            cmbPVLand.Items.AddRange(landWerte);

            if (cmbPVLand.Items.Count == 0)
            {
                cmbPVLand.Items.Add(GenauGlobal.KeinOrt);
            }
            else
            {
                cmbPVLand.Items.Insert(0, GenauGlobal.StartLand);
            }
            cmbPVLand.SelectedIndex = 0;
        }

        #endregion

        #region Ereignishandler
        /// <summary>
        /// The callback part runs regardless of bEingabe, so programmatic selections also rebuild
        /// the country list, while the event and the required-field check run only for user input.
        /// </summary>
        private void cmbPVRegion_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.CallBackCmbRegion != null)
            {
                // Cursor ändern
                this.Cursor = Cursors.WaitCursor;

                // When the start entry is selected, its text is what gets passed to the callback.
                object[] strLand = this.CallBackCmbRegion(this.cmbPVRegion.Text);

                this.cmbPVLand.Items.Clear();
                // The city list is cleared in every case. When no countries are returned, both
                // lists stay completely empty, without even a no-entry item.
                this.cmbPVStadt.Items.Clear();

                if (strLand != null && strLand.Length > 0)
                {
                    // Selecting index 0 below makes the country handler rebuild the city list for
                    // the start entry.
                    this.cmbPVLand.Items.Insert(0, GenauGlobal.StartLand);


                    // in Länderliste eintragen
                    this.cmbPVLand.Items.AddRange(strLand);


                    // erstes Land gewählt
                    this.cmbPVLand.SelectedIndex = 0;
                }
                // Cursor rücksetzen
                this.Cursor = Cursors.Default;
            }

            // PVNeuLand is raised with the region text even when the selection is the start entry
            // at index 0.
            if (!bEingabe)
            {
                if ((this.cmbPVRegion.SelectedIndex >= 0) && (this.PVNeuLand != null))
                {
                    this.PVNeuLand(this.cmbPVRegion.Text, new EventArgs());
                }


                // Pflichfeld Land setzen
                CheckPVPflichtfelder();

                // Cursor rücksetzen
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Like the region handler, this rebuilds the city list even while bEingabe is set.
        /// </summary>
        private void cmbPVLand_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.CallBackCmbLand != null)
            {
                // Cursor ändern
                this.Cursor = Cursors.WaitCursor;

                object[] strOrt = this.CallBackCmbLand(this.cmbPVLand.Text);

                this.cmbPVStadt.Items.Clear();

                if (strOrt != null && strOrt.Length > 0)
                {
                    this.cmbPVStadt.Items.Insert(0, GenauGlobal.StartOrt);


                    // in Städteliste eintragen
                    this.cmbPVStadt.Items.AddRange(strOrt);


                    // erste Stadt gewählt
                    this.cmbPVStadt.SelectedIndex = 0;
                }
                else
                {
                    // A no-entry city item is added only when a real country is selected; with the
                    // start entry selected, an empty result leaves the city list empty.
                    if (cmbPVLand.SelectedIndex > 0)
                    {
                        this.cmbPVStadt.Items.Add(GenauGlobal.KeinOrt);
                        this.cmbPVStadt.SelectedIndex = 0;
                    }
                }

                // Cursor rücksetzen
                this.Cursor = Cursors.Default;
            }

            // Only user changes report the country and refresh the required fields; programmatic
            // loads rely on the later check in PVWerte.
            if (!bEingabe)
            {
                if ((this.cmbPVLand.SelectedIndex >= 0) && (this.PVNeuLand != null))
                {
                    // This runs after the city list has been rebuilt.
                    this.PVNeuLand(this.cmbPVLand.Text, new EventArgs());
                }


                // Pflichfeld Stadt setzen
                CheckPVPflichtfelder();

                // Cursor rücksetzen
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Everything here, including the angle lookups, is skipped while bEingabe is set.
        /// </summary>
        private void cmbPVStadt_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Eingabesperre existiert
            if (bEingabe)
                return;

            // Cursor ändern
            this.Cursor = Cursors.WaitCursor;

            // Ereignis nur absetzen wenn im gültigen Indexbereich befindlich
            if ((this.cmbPVStadt.SelectedIndex >= 0) && (this.PVNeuOrt != null))
            {
                // Event absetztn und weitergeben
                this.PVNeuOrt(this.cmbPVStadt.Text, new EventArgs());
            }
            


            // Tilt is queried before azimuth, and both are skipped while bWinkel is set.
            // SetzeNeigungswinkel can change chbPVNeigung and nudPVNeigung, which raises
            // PVNeuNeigungOptimiert and PVNeuNeigung in turn.
            SetzeNeigungswinkel();
            SetzeAzimutwinkel();

            // The check runs after the angle updates, so the required-field event reflects the
            // final state.
            CheckPVPflichtfelder();

            // Cursor rücksetzen
            this.Cursor = Cursors.Default;
        }

        private void btnModNeu_Click(object sender, EventArgs e)
        {
            PVModulEing.Invoke(sender, new EventArgs());
        }

        private void btnModBearb_Click(object sender, EventArgs e)
        {
            PVModulBearb.Invoke(sender, new EventArgs());
            
        }
        
        /// <summary>
        /// Wired to Click, so Checked already holds the toggled state when this runs; the three
        /// temperature labels and boxes follow it.
        /// </summary>
        private void btnPVDetails_CheckedChanged(object sender, EventArgs e)
        {
            if (btnPVDetails.Checked)
            {   
                this.BackgroundImage = imgPVTemp;
            }
            else
            {
                this.BackgroundImage = imgPV;
            }

            lblPVTempMin.Visible = btnPVDetails.Checked;
            this.nudPVTempMin.Visible = btnPVDetails.Checked;
            lblPVTempArbeit.Visible = btnPVDetails.Checked;
            this.nudPVTempArbeit.Visible = btnPVDetails.Checked;
            lblPVTempMax.Visible = btnPVDetails.Checked;
            this.nudPVTempMax.Visible = btnPVDetails.Checked;

        }

        /// <summary>
        /// The three temperature handlers each raise their event with the value as a double, but
        /// only for user input.
        /// </summary>
        private void nudPVTempMin_ValueChanged(object sender, EventArgs e)
        {
            if (!bEingabe && (this.PVNeuTempMin != null))
            {
                // Cursor ändern
                this.Cursor = Cursors.WaitCursor;

                this.PVNeuTempMin((double)nudPVTempMin.Value, new EventArgs());

                // Cursor rücksetzen
                this.Cursor = Cursors.Default;
            }
        }

        private void nudPVTempArbeit_ValueChanged(object sender, EventArgs e)
        {
            if (!bEingabe && (this.PVNeuTempArbeit != null))
            {

                // Cursor ändern
                this.Cursor = Cursors.WaitCursor;

                this.PVNeuTempArbeit((double)nudPVTempArbeit.Value, new EventArgs());

                // Cursor rücksetzen
                this.Cursor = Cursors.Default;
            }
        }

        private void nudPVTempMax_ValueChanged(object sender, EventArgs e)
        {
            if (!bEingabe && (this.PVNeuTempMax != null))
            {
                // Cursor ändern
                this.Cursor = Cursors.WaitCursor;

                this.PVNeuTempMax((double)nudPVTempMax.Value, new EventArgs());

                // Cursor rücksetzen
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// An empty source leaves only GenauGlobal.KeinHersteller at index 0; otherwise the start
        /// text is inserted before the names.
        /// </summary>
        private void CmbPVHersteller_Fill(object[] herstellerWerte)
        {
            this.cmbPVHersteller.Items.Clear();
            this.cmbPVHersteller.Items.AddRange(herstellerWerte);

            if (cmbPVHersteller.Items.Count == 0)
            {
                cmbPVHersteller.Items.Add(GenauGlobal.KeinHersteller);
            }
            else
            {
                this.cmbPVHersteller.Items.Insert(0, GenauGlobal.StartHersteller);
            }
            this.cmbPVHersteller.SelectedIndex = 0;
        }

        /// <summary>
        /// The callback part runs even while bEingabe is set, so PVWerte and the category checkbox
        /// can rebuild the module list through it.
        /// </summary>
        private void cmbPVHersteller_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.CallBackCmbHersteller != null)
            {
                // Cursor ändern
                this.Cursor = Cursors.WaitCursor;

                // prüfen ob ein User_Modul ist oder nicht
                int iUserMod = 0;
                String teststring = this.cmbPVHersteller.Text;
                String comptxt = "";

                int teststringlength = teststring.Length;
                int comptextlength = GenauGlobal.strUser.Length;

                // The suffix test needs the text to be strictly longer than GenauGlobal.strUser.
                // For example, with a 20-character name and a 7-character suffix, characters 13 to
                // 19 are compared; on a match, the first 13 characters are passed on as the name
                // with iUserMod set to 1.
                if (teststringlength > comptextlength)
                {
                    comptxt = teststring.Substring(teststringlength - comptextlength, comptextlength);
                }

                if (comptxt == GenauGlobal.strUser)
                {
                    teststring = teststring.Substring(0, teststringlength - comptextlength);
                    iUserMod = 1;
                }

                Object[] strModul = this.CallBackCmbHersteller(teststring, iUserMod, uiKategorie);

                // The module list is cleared first. A null result leaves it empty, while an empty
                // array leaves only the no-entry text.
                this.cmbPVModulTyp.Items.Clear();

                if (strModul != null)
                {
                    // in Modultypenliste eintragen
                    this.cmbPVModulTyp.Items.AddRange(strModul);
                    if (this.cmbPVModulTyp.Items.Count == 0)
                    {
                        cmbPVModulTyp.Items.Add(GenauGlobal.KeinHersteller);
                    }
                    else
                    {
                        this.cmbPVModulTyp.Items.Insert(0, GenauGlobal.StartModul);
                    }
                    // Selecting index 0 runs the module handler, which returns early while
                    // bEingabe is set.
                    this.cmbPVModulTyp.SelectedIndex = 0;
                }
                // Cursor rücksetzen
                this.Cursor = Cursors.Default;
            }

            // Only user changes raise PVNeuHersteller, which carries the full text including any
            // user suffix.
            if (!bEingabe) {
                // Cursor ändern
                this.Cursor = Cursors.WaitCursor;

                if ((this.cmbPVHersteller.SelectedIndex >= 0) && (this.PVNeuHersteller != null))
                {
                    this.PVNeuHersteller(this.cmbPVHersteller.Text, new EventArgs());
                }


                // Pflichfeld Hersteller setzen
                CheckPVPflichtfelder();

                // Cursor rücksetzen
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The same suffix test as in the manufacturer handler decides whether the edit button
        /// appears. It is shown only for a user manufacturer combined with a real module at an
        /// index above 0.
        /// </summary>
        private void cmbPVModulTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bEingabe)
                return;

            // Cursor ändern
            this.Cursor = Cursors.WaitCursor;

            String teststring = this.cmbPVHersteller.Text;
            String comptxt = "";

            int teststringlength = teststring.Length;

            int comptextlength = GenauGlobal.strUser.Length;

            if (teststringlength > comptextlength)
            {
                comptxt = teststring.Substring(teststringlength - comptextlength, comptextlength);
            }

            if ( comptxt == GenauGlobal.strUser && cmbPVModulTyp.SelectedIndex > 0)
            {
                this.btnModBearb.Visible = true;
            }
            else
            { 
                this.btnModBearb.Visible = false; 
            }

            if( (this.cmbPVModulTyp.SelectedIndex>=0) && ( this.PVNeuModul != null) )
            {
                this.PVNeuModul(this.cmbPVModulTyp.Text, new EventArgs());
            }

            // The returned array is indexed at 0 and 1 without a length check; a non-decimal entry
            // falls back to 0.
            if (CallBackCmbModul != null)
            {
                Object[] breitelaenge = CallBackCmbModul(this.cmbPVModulTyp.Text);

               decimal minbreite = 0.0m;
               decimal minlaenge = 0.0m;

               if (breitelaenge[0] is decimal)
               {
                   minbreite = (decimal)breitelaenge[0];
               }

               if (breitelaenge[1] is decimal)
               {
                   minlaenge = (decimal)breitelaenge[1];
               }
                // The minimums are set before the values, so each value is assigned within the new
                // range; both fields are reset to their minimum on every module change.
                this.nudPVBreite.Minimum = minbreite;
                this.nudPVLaenge.Minimum = minlaenge;

                this.nudPVBreite.Value = minbreite;
                this.nudPVLaenge.Value = minlaenge;
            }
             

            // Pflichfeld Modultyp setzen
            CheckPVPflichtfelder();

            // Cursor rücksetzen
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Anlagenauslegung
        /// <summary>
        /// Both the unchecked and the newly checked radio button raise CheckedChanged. Visibility
        /// is recomputed each time, but only the now-checked sender forwards the new choice, so one
        /// switch reports once.
        /// </summary>
        private void rdbAnlagenauslegung_CheckedChanged(object sender, EventArgs e)
        {
            this.nudPVModule.Enabled = this.rdbPVModule.Checked;
            this.nudPVModule.Visible = this.rdbPVModule.Checked;


            this.nudPVLeistung.Enabled = this.rdbPVLeistung.Checked;
            this.nudPVLeistung.Visible = this.rdbPVLeistung.Checked;
            this.cmbPVLeistung.Enabled = this.rdbPVLeistung.Checked;
            this.cmbPVLeistung.Visible = this.rdbPVLeistung.Checked;
            
            this.nudPVLaenge.Enabled = this.rdbPVFlaeche.Checked;
            this.nudPVBreite.Enabled = this.rdbPVFlaeche.Checked;
            this.nudPVLaenge.Visible = this.rdbPVFlaeche.Checked;
            this.nudPVBreite.Visible = this.rdbPVFlaeche.Checked;

            if (((RadioButton)sender).Checked)
            {
                UebernehmeAnlagenauslegung();
            }
        }


        /// <summary>
        /// Shared by the power box, the module count box and the unit list, so a unit change
        /// reports the power again.
        /// </summary>
        private void nudPVAnlagenauslegung_ValueChanged(object sender, EventArgs e)
        {
            UebernehmeAnlagenauslegung();
        }


        /// <summary>
        /// Only the value of the checked mode is reported. For example, Leistung 2.5 with MWp
        /// selected sends {2.5, 1}. A mode whose event has no subscriber reports nothing.
        /// </summary>
        private void UebernehmeAnlagenauslegung()
        {
            if (bEingabe)
                return;

            // Cursor ändern
            this.Cursor = Cursors.WaitCursor;

            if (this.rdbPVLeistung.Checked && this.PVNeuLeistung != null)
            {
                double[] arrLeistung = new double[2];
                arrLeistung[0] = (double)nudPVLeistung.Value;
                arrLeistung[1] = cmbPVLeistung.SelectedIndex;
                this.PVNeuLeistung(arrLeistung, new EventArgs());
            }
            else if (this.rdbPVFlaeche.Checked)
            {
                if (this.PVNeuFlaeche != null)
                {
                    double[] arrLaengeBreite = new double[2];
                    arrLaengeBreite[0] = (double)nudPVLaenge.Value;
                    arrLaengeBreite[1] = (double)nudPVBreite.Value;
                    this.PVNeuFlaeche(arrLaengeBreite, new EventArgs());
                }
            }
            else if (this.rdbPVModule.Checked)
            {
                if (this.PVNeuModulAnz!=null)
                    this.PVNeuModulAnz((double)nudPVModule.Value, new EventArgs());
            }


            // Cursor rücksetzen
            this.Cursor = Cursors.Default;
        }

        private void nudPVAnlagenauslegung_EnabledChanged(object sender, EventArgs e)
        {
            if (this.nudPVModule.Enabled)
            {
                this.nudPVLeistung.Visible = false;
                this.cmbPVLeistung.Visible = false;

                this.nudPVModule.Visible = true;
            }
            else
            {
                this.nudPVModule.Visible = false;
                
                this.nudPVModule.Visible = true;
                this.cmbPVLeistung.Visible = true;
            }
        }
        #endregion

        #region Neigung
        /// <summary>
        /// The enable state is updated before the bEingabe check, so programmatic changes also lock
        /// or unlock manual tilt entry.
        /// </summary>
        private void chbPVNeigung_CheckedChanged(object sender, EventArgs e)
        {
            // Neigung manuell oder automatisch?
            this.nudPVNeigung.Enabled = !this.chbPVNeigung.Checked;
            
            if (bEingabe)
                return;


            if (this.PVNeuNeigungOptimiert != null)
            {
                this.PVNeuNeigungOptimiert(this.chbPVNeigung.Checked, new EventArgs());
            }

            // Checking the box fetches the tilt from the callback. An out-of-range result unchecks
            // the box again, which re-enters this handler and raises PVNeuNeigungOptimiert with
            // false.
            if (this.chbPVNeigung.Checked)
            {
                this.SetzeNeigungswinkel();
            }
        }

        private void nudPVNeigung_ValueChanged(object sender, EventArgs e)
        {
            if (this.strImgagePV_Neigung != null)
            {
                // The picture index is the integer part of value − 1, divided by 2 with
                // truncation. For example, 30 gives 29 / 2 = 14, 90 gives 44, and 0 gives −1 / 2 =
                // 0.
                this.pcbPVNeigung.Image = GenauGlobal.SetPicture((int)(nudPVNeigung.Value - 1) / 2, this.strImgagePV_Neigung);
            }

            // Eingabesperre existiert
            if (bEingabe)
                return;

            // bei Event absetzen und weiterleiten
            if (this.PVNeuNeigung != null)
            {
                this.PVNeuNeigung((double)nudPVNeigung.Value , new EventArgs());
            }
        }

        /// <summary>
        /// For a decimal element 0 inside the box range, the value is taken and the optimized box
        /// is checked. For example, 35 gives 35 and checked, while a value above Maximum resets to
        /// Minimum and unchecks.
        /// </summary>
        private void SetzeNeigungswinkel()
        {
            if (!bWinkel && CallBackCmbNeigung != null)
            {
                Object[] strWert = this.CallBackCmbNeigung();
                if (strWert[0] is decimal)
                {
                    decimal setNeigung = (decimal)strWert[0];

                    if (setNeigung >= this.nudPVNeigung.Minimum
                       && setNeigung <= this.nudPVNeigung.Maximum)
                    {
                        this.nudPVNeigung.Value = setNeigung;
                        this.chbPVNeigung.Checked = true;
                    }
                    else
                    {
                        this.nudPVNeigung.Value = nudPVNeigung.Minimum;
                        this.chbPVNeigung.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Drag state shared by the four tilt mouse handlers; it is reset on mouse up or leave.
        /// </summary>
        private bool bMouseDownNeigung;
        private int iStartNeigungX;
        private void pcbPVNeigung_MouseDown(object sender, MouseEventArgs e)
        {
            iStartNeigungX = e.X;
            bMouseDownNeigung = true;
        }

        /// <summary>
        /// Each MouseMove changes the tilt by at most one degree, whatever the pixel distance.
        /// Moving left decreases it and moving right increases it, within the range and only while
        /// tilt is not optimized.
        /// </summary>
        private void pcbPVNeigung_MouseMove(object sender, MouseEventArgs e)
        {
            if (bMouseDownNeigung && !this.chbPVNeigung.Checked)
            {
                if (e.X < iStartNeigungX
                    && nudPVNeigung.Value > nudPVNeigung.Minimum)
                {
                    nudPVNeigung.Value--;
                }
                if (e.X > iStartNeigungX
                    && nudPVNeigung.Value < nudPVNeigung.Maximum)
                {
                    nudPVNeigung.Value++;
                }
                // The reference point follows the pointer, so the next step depends only on the
                // direction of the next movement.
                iStartNeigungX = e.X;
            }
        }

        private void pcbPVNeigung_MouseLeave(object sender, EventArgs e)
        {
            bMouseDownNeigung = false;
        }
        private void pcbPVNeigung_MouseUp(object sender, MouseEventArgs e)
        {
            bMouseDownNeigung = false;
        }
        #endregion

        #region Azimut
        private void chbPVAzimut_CheckedChanged(object sender, EventArgs e)
        {
            this.nudPVAzimut.Enabled = !this.chbPVAzimut.Checked;
            // Turning tracking on also ends any drag in progress, so the azimuth cannot be dragged
            // while it is locked.
            if (this.chbPVAzimut.Checked)
                bMouseDownAzimut = false;
            
            if (bEingabe)
                return;

            if (this.PVNeuNachfuehrg != null)
            {
                this.PVNeuNachfuehrg( this.chbPVAzimut.Checked, new EventArgs());
            }
        }
        
        private void nudPVAzimut_ValueChanged(object sender, EventArgs e)
        {
            if (this.strImgagePV_Azimut != null)
            {
                // The index is (value − 1) / 2 in decimal plus 90, truncated to an integer. For
                // example, 30 gives 14.5 + 90 = 104, 0 gives 89, 180 gives 179, and −180 gives
                // −0.5, which becomes 0.
                this.pcbPVAzimut.Image = GenauGlobal.SetPicture((int)((nudPVAzimut.Value - 1) / 2 + 90), this.strImgagePV_Azimut);
            }
            if (bEingabe)
                return;

            if (this.PVNeuAzimut != null)
            {
                this.PVNeuAzimut((double)nudPVAzimut.Value, new EventArgs());
            }
        }

        /// <summary>
        /// Both branches leave tracking unchecked. A decimal inside −180 to 180 is taken as it is;
        /// any other decimal resets the box to its minimum.
        /// </summary>
        private void SetzeAzimutwinkel()
        {
            if (!bWinkel && CallBackCmbAzimut != null)
            {
                Object[] strWert = this.CallBackCmbAzimut(cmbPVStadt.Text);
                if (strWert[0] is decimal)
                {
                    decimal setAzimut = (decimal)strWert[0];

                    if (setAzimut >= this.nudPVAzimut.Minimum
                       && setAzimut <= this.nudPVAzimut.Maximum)
                    {
                        this.nudPVAzimut.Value = setAzimut;
                        this.chbPVAzimut.Checked = false;
                    }
                    else
                    {
                        this.nudPVAzimut.Value = nudPVAzimut.Minimum;
                        this.chbPVAzimut.Checked = false;
                    }
                }
            }
        }
        #endregion

        #region Nachführung

        private bool bMouseDownAzimut;
        private int iStartAzimutX;

        private void pcbPVAzimut_MouseDown(object sender, MouseEventArgs e)
        {
            iStartAzimutX = e.X;
            bMouseDownAzimut = true;
        }

        /// <summary>
        /// The direction is the reverse of tilt dragging: moving left raises the azimuth and moving
        /// right lowers it, one degree per move event within −180 to 180.
        /// </summary>
        private void pcbPVAzimut_MouseMove(object sender, MouseEventArgs e)
        {
            if (bMouseDownAzimut && !this.chbPVAzimut.Checked)
            {
                if (e.X < iStartAzimutX
                    && nudPVAzimut.Value < nudPVAzimut.Maximum)
                {
                    nudPVAzimut.Value++;
                }
                if (e.X > iStartAzimutX
                    && nudPVAzimut.Value > nudPVAzimut.Minimum)
                {
                    nudPVAzimut.Value--;
                }
                iStartAzimutX = e.X;
            }
        }
        private void pcbPVAzimut_MouseLeave(object sender, EventArgs e)
        {
            bMouseDownAzimut = false;
        }
        private void pcbPVAzimut_MouseUp(object sender, MouseEventArgs e)
        {
            bMouseDownAzimut = false;
        }
        #endregion


        #endregion


        #region Kategorie Auswahl
        /// <summary>
        /// The category becomes 1 when the archive box is checked and 0 otherwise. The event is
        /// invoked without checking for subscribers.
        /// </summary>
        private void cbModArchiv_CheckedChanged(object sender, EventArgs e)
        {
            uiKategorie = 0;

            if (cbModArchiv.Checked)
                uiKategorie += 1;

            
            // Ereginis zur Modulauswahl und Update auslösen
            PVNeuKategorieAuswahl(uiKategorie, new EventArgs());

            // ComboModulTyp aktualisieren
            cmbPVHersteller_SelectedIndexChanged(sender, e);

        }

        /// <summary>
        /// Starts at 0 and is changed only by cbModArchiv_CheckedChanged; it is passed to
        /// CallBackCmbHersteller on every manufacturer change.
        /// </summary>
        uint uiKategorie;
        #endregion

       
    }
}
