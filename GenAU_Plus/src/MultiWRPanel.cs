/*
 * Presents one multi-module inverter entry as a user control with manufacturer and module combo
 * boxes, tilt and azimuth spinners with "optimiert" and tracking check boxes, and string and
 * modules-per-string counts. Callers fill and read it through the properties or the MultiWerte
 * bulk setter, and user edits come out as the MultiNeu* events. The private bEingabe flag is
 * raised around programmatic writes so that the control handlers stay silent; only user changes
 * raise events. Module lists come from the manufacturer callback, and the optimised tilt value
 * comes from the tilt callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SunnyD_GUI_Strc;

namespace GenAU_Plus
{
    /// <summary>
    /// Public properties wrap the child controls. The callbacks must be stored before the
    /// manufacturer list is filled, because filling selects the first entry and that selection
    /// already asks the callback for modules.
    /// </summary>
    public class MultiWRPanel : System.Windows.Forms.UserControl
    {
        #region UI
        /// <summary>
        /// Called with the manufacturer name (user suffix stripped), a user flag of 0 or 1,
        /// GenauGlobal.MultiModKategorie_ohne and Kategorie_mit; the returned module list fills the
        /// module box, and a null result leaves it empty.
        /// </summary>
        public CallBackCmbI2UiBox CallBackCmbHersteller;
        /// <summary>
        /// Invoked when the optimised check box gets checked; only element 0 of its result is used,
        /// and only if it is a decimal.
        /// </summary>
        public CallBackWerte CallBackCmbNeigung;
        #endregion

        #region Event
        /// <summary>
        /// Each event is raised only while bEingabe is false, so it signals a user change and never
        /// a property write; the Validated handlers raise the matching event again, so one edit can
        /// arrive twice.
        /// </summary>
        public event EventHandler MultiNeuHersteller;
        public event EventHandler MultiNeuModul;
        public event EventHandler MultiNeuNeigung;
        public event EventHandler MultiNeuNeigungOptimiert;
        public event EventHandler MultiNeuAzimut;
        public event EventHandler MultiNeuNachfuehrg;
        public event EventHandler MultiNeuAnzString;
        public event EventHandler MultiNeuAnzModule;
        #endregion

        #region Variablen
        /// <summary>
        /// Stored in the Tag of both combo boxes; reading it before any set fails, because Tag
        /// starts out null and cannot be unboxed to int.
        /// </summary>
        public int Index
        {
            get
            {
                return (int)cmbWR_MultiHersteller.Tag;
            }
            set
            {
                bEingabe = true;
                cmbWR_MultiHersteller.Tag = value;
                cmbWR_MultiModulTyp.Tag = value;
                bEingabe = false;
            }
        }

        public ComboBox ModulComboBox
        {
            get
            {
                return cmbWR_MultiModulTyp;
            }
        }

        /// <summary>
        /// Gibt Hersteller von<br/>
        /// cmbWR_MultiHersteller<br/>
        /// zurueck
        /// </summary>
        public string Hersteller
        {
            // Reports an empty string while nothing is selected; the setter ignores names that are
            // not already in the list and writes under bEingabe, so the module list is not
            // reloaded.
            get
            {
                if (cmbWR_MultiHersteller.SelectedIndex >= 0)
                    return cmbWR_MultiHersteller.Text;
                else
                    return string.Empty;
            }
            set
            {
                if (cmbWR_MultiHersteller.Items.Contains(value) == true)
                {
                    bEingabe = true;
                    cmbWR_MultiHersteller.Text = value;
                    bEingabe = false;
                }
            }
        }

        /// <summary>
        /// Replaces the module items without selecting one; null is ignored and leaves the old list
        /// in place.
        /// </summary>
        public object[] ModulListe
        {
            set
            {
                if (value != null)
                {
                    bEingabe = true;
                    cmbWR_MultiModulTyp.Items.Clear();
                    cmbWR_MultiModulTyp.Items.AddRange(value);
                    bEingabe = false;
                }
            }
        }

        /// <summary>
        /// Also counts the placeholder entry GenauGlobal.KeinHersteller, so after a manufacturer
        /// without modules this is 1, not 0.
        /// </summary>
        public int AnzModulListe
        {
            get
            {
                return cmbWR_MultiModulTyp.Items.Count;
            }
        }

        /// <summary>
        /// Gibt Modultyp von<br/>
        /// cmbWR_MultiModulTyp<br/>
        /// zurueck
        /// </summary>
        public string Module
        {
            get
            {
                if (cmbWR_MultiModulTyp.SelectedIndex >= 0)
                    return cmbWR_MultiModulTyp.Text;
                else
                    return string.Empty;
            }
            set
            {
                if (cmbWR_MultiModulTyp.Items.Contains(value) == true)
                {
                    bEingabe = true;
                    cmbWR_MultiModulTyp.Text = value;
                    bEingabe = false;
                }
            }
        }

        /// <summary>
        /// Gibt WR_Multi_Neigung von<br/>
        /// nudWR_MultiNeigung<br/>
        /// zurueck
        /// </summary>
        public decimal Neigung
        {
            get { return nudWR_MultiNeigung.Value; }
            set
            {
                // Values outside the spinner range (0 to 90 here) are dropped without change or
                // error, since NumericUpDown would throw on them.
                if (value >= nudWR_MultiNeigung.Minimum && value <= nudWR_MultiNeigung.Maximum)
                {
                    bEingabe = true;
                    nudWR_MultiNeigung.Value = value;
                    bEingabe = false;
                }
            }
        }

        /// <summary>
        /// Gibt WR_Multi_Azimut von<br/>
        /// nudWR_MultiAzimut<br/>
        /// zurueck
        /// </summary>
        public decimal Azimut
        {
            get { return nudWR_MultiAzimut.Value; }
            set
            {
                // Range is -180 to 180; out-of-range values are ignored, as with Neigung.
                if (value >= nudWR_MultiAzimut.Minimum && value <= nudWR_MultiAzimut.Maximum)
                {
                    bEingabe = true;
                    nudWR_MultiAzimut.Value = value;
                    bEingabe = false;
                }
            }
        }

        /// <summary>
        /// Gibt WR_Multi_Optimierung von<br/>
        /// chbWR_MultiNeigung<br/>
        /// zurueck
        /// </summary>
        public bool Optimierung
        {
            get { return chbWR_MultiNeigung.Checked; }
            // CheckedChanged fires only if the value actually changes. Writing under bEingabe
            // suppresses MultiNeuNeigungOptimiert, but checking still disables the tilt spinner
            // and fetches the optimised angle through SetzeNeigungswinkel, whose result is then
            // written without an event.
            set
            {
                bEingabe = true;
                chbWR_MultiNeigung.Checked = value;
                bEingabe = false;
            }
        }

        /// <summary>
        /// Gibt WR_Multi_Nachfuehrung von<br/>
        /// chbWR_MultiAzimut<br/>
        /// zurueck
        /// </summary>
        public bool Nachfuehrung
        {
            get { return chbWR_MultiAzimut.Checked; }
            set
            {
                bEingabe = true;
                chbWR_MultiAzimut.Checked = value;
                bEingabe = false;
            }
        }

        /// <summary>
        /// Gibt WR_Multi_AnzModule von<br/>
        /// nudWR_MultiAnzModule<br/>
        /// zurueck
        /// </summary>
        public decimal AnzahlModule
        {
            get { return nudWR_MultiAnzModule.Value; }
            set
            {
                // The default range is 0 to 10000, and the lower bound can move through
                // AnzahlMinModule.
                if (value >= nudWR_MultiAnzModule.Minimum && value <= nudWR_MultiAnzModule.Maximum)
                {
                    bEingabe = true;
                    nudWR_MultiAnzModule.Value = value;
                    bEingabe = false;
                }
            }
        }

        /// <summary>
        /// Gibt WR_Multi_AnzString von<br/>
        /// nudWR_MultiAnzString<br/>
        /// zurueck
        /// </summary>
        public decimal AnzahlString
        {
            get { return nudWR_MultiAnzStrings.Value; }
            set
            {
                if (value >= nudWR_MultiAnzStrings.Minimum && value <= nudWR_MultiAnzStrings.Maximum)
                {
                    bEingabe = true;
                    nudWR_MultiAnzStrings.Value = value;
                    bEingabe = false;
                }
            }
        }

        public decimal AnzahlMinString
        {
            get { return nudWR_MultiAnzStrings.Minimum; }
            // This is not wrapped in bEingabe. If the new minimum is above the current value,
            // NumericUpDown raises Value to it, and the resulting ValueChanged counts as a user
            // change. For example, value 1 with a new minimum of 2 becomes 2 and raises
            // MultiNeuAnzString if it has a subscriber.
            set { nudWR_MultiAnzStrings.Minimum = value; }
        }
        public decimal AnzahlMinModule
        {
            get { return nudWR_MultiAnzModule.Minimum; }
            set { nudWR_MultiAnzModule.Minimum = value; }
        }
        /// <summary>
        /// Wenn Werte für Berechnung von Multi Modul WR  vorhanden sind 
        /// wird Controle aktualisiert
        /// </summary>
        public SunnyD_GUI_Strc.StructGUI_MultiWR.StructGUI_MultMod MultiWerte
        {
            set
            {

                // Layout is suspended so that the writes below cause a single layout pass at
                // ResumeLayout.
                this.SuspendLayout();

                // Must be stored first, because NeueTypListe passes it to the callback.
                Kategorie_mit = value.ModMSKategorie_mit; 
                // Runs before bEingabe is set, since NeueTypListe does nothing while the flag is
                // true. It loads the module list so that the Module setter below finds the name,
                // which it would otherwise ignore.
                NeueTypListe(value.Hersteller);

                bEingabe = true;
                // Each setter raises and clears bEingabe itself, so after this line the flag is
                // false again and every following write relies on its own setter's guard.
                Hersteller = value.Hersteller;
                Module = value.Modulbezeichnung;
                Neigung = (decimal)value.Neigung;
                Optimierung = value.Optimiert;
                Azimut = (decimal)value.Azimut;
                Nachfuehrung = value.Nachfuehrung;
                AnzahlString = (decimal)value.AnzahlStrings_berechnet;
                AnzahlModule = (decimal)value.AnzahlModuleproString_berechnet;
                bEingabe = false;

                this.ResumeLayout();
            }
        }
        #endregion
        #region Konstruktor Destruktor

        public MultiWRPanel(object[] hersteller, CallBackCmbI2UiBox callBackHersteller, CallBackWerte callBackNeigung, ToolTip tp)
        {
            InitializeComponent();

            CallBackCmbHersteller = callBackHersteller;
            CallBackCmbNeigung = callBackNeigung;

            // With the callbacks set and bEingabe false, selecting index 0 here runs
            // cmbWR_MultiHersteller_SelectedIndexChanged, which loads the first manufacturer's
            // modules while Kategorie_mit is still 0; the events have no subscribers yet at this
            // point.
            cmbWR_MultiHersteller_Fill(hersteller);
            GenauGlobal.SetControlText(this);
            GenauGlobal.SetToolTip(this, tp);

            // Setting BackColor to Transparent throws unless SupportsTransparentBackColor is
            // enabled first, so these styles must precede it.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Initializing und ComboBox-Fill
        private void InitializeComponent()
        {
            this.nudWR_MultiNeigung = new System.Windows.Forms.NumericUpDown();
            this.cmbWR_MultiHersteller = new System.Windows.Forms.ComboBox();
            this.cmbWR_MultiModulTyp = new System.Windows.Forms.ComboBox();
            this.lblWR_MultiHersteller = new System.Windows.Forms.Label();
            this.lblWR_MultiModulTyp = new System.Windows.Forms.Label();
            this.lblWR_MultiAzimut = new System.Windows.Forms.Label();
            this.lblWR_MultiNeigung = new System.Windows.Forms.Label();
            this.chbWR_MultiAzimut = new System.Windows.Forms.CheckBox();
            this.chbWR_MultiNeigung = new System.Windows.Forms.CheckBox();
            this.nudWR_MultiAzimut = new System.Windows.Forms.NumericUpDown();
            this.lblWR_MultiAnzStrings = new System.Windows.Forms.Label();
            this.nudWR_MultiAnzStrings = new System.Windows.Forms.NumericUpDown();
            this.lblWR_MultiAnzModule = new System.Windows.Forms.Label();
            this.nudWR_MultiAnzModule = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudWR_MultiNeigung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWR_MultiAzimut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWR_MultiAnzStrings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWR_MultiAnzModule)).BeginInit();
            this.SuspendLayout();
            // 
            // nudWR_MultiNeigung
            // 
            this.nudWR_MultiNeigung.Location = new System.Drawing.Point(165, 65);
            this.nudWR_MultiNeigung.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudWR_MultiNeigung.Name = "nudWR_MultiNeigung";
            this.nudWR_MultiNeigung.Size = new System.Drawing.Size(50, 20);
            this.nudWR_MultiNeigung.TabIndex = 5;
            this.nudWR_MultiNeigung.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudWR_MultiNeigung.Validated += new System.EventHandler(this.nudWR_MultiNeigung_Validated);
            this.nudWR_MultiNeigung.ValueChanged += new System.EventHandler(this.nudWR_MultiNeigung_ValueChanged);
            // 
            // cmbWR_MultiHersteller
            // 
            this.cmbWR_MultiHersteller.ItemHeight = 13;
            this.cmbWR_MultiHersteller.Location = new System.Drawing.Point(99, 4);
            this.cmbWR_MultiHersteller.Name = "cmbWR_MultiHersteller";
            this.cmbWR_MultiHersteller.Size = new System.Drawing.Size(116, 21);
            this.cmbWR_MultiHersteller.TabIndex = 1;
            this.cmbWR_MultiHersteller.SelectedIndexChanged += new System.EventHandler(this.cmbWR_MultiHersteller_SelectedIndexChanged);
            // 
            // cmbWR_MultiModulTyp
            // 
            this.cmbWR_MultiModulTyp.ItemHeight = 13;
            this.cmbWR_MultiModulTyp.Location = new System.Drawing.Point(99, 34);
            this.cmbWR_MultiModulTyp.Name = "cmbWR_MultiModulTyp";
            this.cmbWR_MultiModulTyp.Size = new System.Drawing.Size(116, 21);
            this.cmbWR_MultiModulTyp.TabIndex = 3;
            this.cmbWR_MultiModulTyp.SelectedIndexChanged += new System.EventHandler(this.cmbWR_MultiModulTyp_SelectedIndexChanged);
            // 
            // lblWR_MultiHersteller
            // 
            this.lblWR_MultiHersteller.BackColor = System.Drawing.Color.Transparent;
            this.lblWR_MultiHersteller.Location = new System.Drawing.Point(2, 0);
            this.lblWR_MultiHersteller.Name = "lblWR_MultiHersteller";
            this.lblWR_MultiHersteller.Size = new System.Drawing.Size(92, 28);
            this.lblWR_MultiHersteller.TabIndex = 0;
            this.lblWR_MultiHersteller.Text = "Hersteller";
            this.lblWR_MultiHersteller.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWR_MultiModulTyp
            // 
            this.lblWR_MultiModulTyp.BackColor = System.Drawing.Color.Transparent;
            this.lblWR_MultiModulTyp.Location = new System.Drawing.Point(2, 30);
            this.lblWR_MultiModulTyp.Name = "lblWR_MultiModulTyp";
            this.lblWR_MultiModulTyp.Size = new System.Drawing.Size(92, 28);
            this.lblWR_MultiModulTyp.TabIndex = 2;
            this.lblWR_MultiModulTyp.Text = "Modul Typ";
            this.lblWR_MultiModulTyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWR_MultiAzimut
            // 
            this.lblWR_MultiAzimut.BackColor = System.Drawing.Color.Transparent;
            this.lblWR_MultiAzimut.Location = new System.Drawing.Point(2, 120);
            this.lblWR_MultiAzimut.Name = "lblWR_MultiAzimut";
            this.lblWR_MultiAzimut.Size = new System.Drawing.Size(160, 28);
            this.lblWR_MultiAzimut.TabIndex = 7;
            this.lblWR_MultiAzimut.Text = "Azimut";
            this.lblWR_MultiAzimut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWR_MultiNeigung
            // 
            this.lblWR_MultiNeigung.BackColor = System.Drawing.Color.Transparent;
            this.lblWR_MultiNeigung.Location = new System.Drawing.Point(2, 60);
            this.lblWR_MultiNeigung.Name = "lblWR_MultiNeigung";
            this.lblWR_MultiNeigung.Size = new System.Drawing.Size(160, 28);
            this.lblWR_MultiNeigung.TabIndex = 4;
            this.lblWR_MultiNeigung.Text = "Neigung";
            this.lblWR_MultiNeigung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbWR_MultiAzimut
            // 
            this.chbWR_MultiAzimut.BackColor = System.Drawing.Color.Transparent;
            this.chbWR_MultiAzimut.Location = new System.Drawing.Point(2, 154);
            this.chbWR_MultiAzimut.Name = "chbWR_MultiAzimut";
            this.chbWR_MultiAzimut.Size = new System.Drawing.Size(190, 22);
            this.chbWR_MultiAzimut.TabIndex = 9;
            this.chbWR_MultiAzimut.Text = "Nachführung";
            this.chbWR_MultiAzimut.CheckedChanged += new System.EventHandler(this.chbWR_MultiAzimut_CheckedChanged);
            // 
            // chbWR_MultiNeigung
            // 
            this.chbWR_MultiNeigung.BackColor = System.Drawing.Color.Transparent;
            this.chbWR_MultiNeigung.Location = new System.Drawing.Point(2, 96);
            this.chbWR_MultiNeigung.Name = "chbWR_MultiNeigung";
            this.chbWR_MultiNeigung.Size = new System.Drawing.Size(190, 22);
            this.chbWR_MultiNeigung.TabIndex = 6;
            this.chbWR_MultiNeigung.Text = "optimiert";
            this.chbWR_MultiNeigung.CheckedChanged += new System.EventHandler(this.chbWR_MultiNeigung_CheckedChanged);
            // 
            // nudWR_MultiAzimut
            // 
            this.nudWR_MultiAzimut.Location = new System.Drawing.Point(165, 125);
            this.nudWR_MultiAzimut.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudWR_MultiAzimut.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nudWR_MultiAzimut.Name = "nudWR_MultiAzimut";
            this.nudWR_MultiAzimut.Size = new System.Drawing.Size(50, 20);
            this.nudWR_MultiAzimut.TabIndex = 8;
            this.nudWR_MultiAzimut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudWR_MultiAzimut.Validated += new System.EventHandler(this.nudWR_MultiAzimut_Validated);
            this.nudWR_MultiAzimut.ValueChanged += new System.EventHandler(this.nudWR_MultiAzimut_ValueChanged);
            // 
            // lblWR_MultiAnzStrings
            // 
            this.lblWR_MultiAnzStrings.BackColor = System.Drawing.Color.Transparent;
            this.lblWR_MultiAnzStrings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblWR_MultiAnzStrings.Location = new System.Drawing.Point(2, 180);
            this.lblWR_MultiAnzStrings.Name = "lblWR_MultiAnzStrings";
            this.lblWR_MultiAnzStrings.Size = new System.Drawing.Size(160, 28);
            this.lblWR_MultiAnzStrings.TabIndex = 10;
            this.lblWR_MultiAnzStrings.Text = "Anzahl Strings";
            this.lblWR_MultiAnzStrings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudWR_MultiAnzStrings
            // 
            this.nudWR_MultiAnzStrings.Location = new System.Drawing.Point(165, 185);
            this.nudWR_MultiAnzStrings.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudWR_MultiAnzStrings.Name = "nudWR_MultiAnzStrings";
            this.nudWR_MultiAnzStrings.Size = new System.Drawing.Size(50, 20);
            this.nudWR_MultiAnzStrings.TabIndex = 11;
            this.nudWR_MultiAnzStrings.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudWR_MultiAnzStrings.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudWR_MultiAnzStrings.Validated += new System.EventHandler(this.nudWR_MultiAnzStrings_Validated);
            this.nudWR_MultiAnzStrings.ValueChanged += new System.EventHandler(this.nudWR_MultiAnzStrings_ValueChanged);
            // 
            // lblWR_MultiAnzModule
            // 
            this.lblWR_MultiAnzModule.BackColor = System.Drawing.Color.Transparent;
            this.lblWR_MultiAnzModule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblWR_MultiAnzModule.Location = new System.Drawing.Point(2, 210);
            this.lblWR_MultiAnzModule.Name = "lblWR_MultiAnzModule";
            this.lblWR_MultiAnzModule.Size = new System.Drawing.Size(163, 28);
            this.lblWR_MultiAnzModule.TabIndex = 12;
            this.lblWR_MultiAnzModule.Text = "Anz Module pro String";
            this.lblWR_MultiAnzModule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudWR_MultiAnzModule
            // 
            this.nudWR_MultiAnzModule.Location = new System.Drawing.Point(165, 215);
            this.nudWR_MultiAnzModule.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudWR_MultiAnzModule.Name = "nudWR_MultiAnzModule";
            this.nudWR_MultiAnzModule.Size = new System.Drawing.Size(50, 20);
            this.nudWR_MultiAnzModule.TabIndex = 13;
            this.nudWR_MultiAnzModule.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudWR_MultiAnzModule.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudWR_MultiAnzModule.Validated += new System.EventHandler(this.nudWR_MultiAnzModule_Validated);
            this.nudWR_MultiAnzModule.ValueChanged += new System.EventHandler(this.nudWR_MultiAnzModule_ValueChanged);
            // 
            // MultiWRPanel
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblWR_MultiAnzStrings);
            this.Controls.Add(this.nudWR_MultiAnzStrings);
            this.Controls.Add(this.lblWR_MultiAnzModule);
            this.Controls.Add(this.nudWR_MultiAnzModule);
            this.Controls.Add(this.nudWR_MultiAzimut);
            this.Controls.Add(this.chbWR_MultiNeigung);
            this.Controls.Add(this.chbWR_MultiAzimut);
            this.Controls.Add(this.lblWR_MultiNeigung);
            this.Controls.Add(this.lblWR_MultiAzimut);
            this.Controls.Add(this.lblWR_MultiModulTyp);
            this.Controls.Add(this.lblWR_MultiHersteller);
            this.Controls.Add(this.cmbWR_MultiModulTyp);
            this.Controls.Add(this.cmbWR_MultiHersteller);
            this.Controls.Add(this.nudWR_MultiNeigung);
            this.Name = "MultiWRPanel";
            this.Size = new System.Drawing.Size(217, 240);
            ((System.ComponentModel.ISupportInitialize)(this.nudWR_MultiNeigung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWR_MultiAzimut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWR_MultiAnzStrings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWR_MultiAnzModule)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// AddRange throws on a null array; an empty array leaves no selection, so no module list
        /// is loaded.
        /// </summary>
        private void cmbWR_MultiHersteller_Fill(object[] herstellerWerte)
        {
            cmbWR_MultiHersteller.Items.Clear();
            cmbWR_MultiHersteller.Items.AddRange(herstellerWerte);

            if (cmbWR_MultiHersteller.Items.Count > 0)
            {
                cmbWR_MultiHersteller.SelectedIndex = 0;
            }
        }

        #endregion
        #region Events CmbBoxIndexÄnderung
        /// <summary>
        /// Listet Module beim Wechsel des Herstellers neu an
        /// </summary>
        private void cmbWR_MultiHersteller_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Skipped during programmatic writes, so the Hersteller setter and MultiWerte do not
            // reload and reset the module list.
            if (bEingabe == false && CallBackCmbHersteller != null)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Strips the user suffix GenauGlobal.strUser from the shown name and sets userbit
                // to 1. For example, with a three-character suffix "xyz", "Solarxyz" (length 8)
                // yields its last 3 characters, they match, Produzent becomes "Solar" and userbit
                // is 1; any other ending keeps the full name and userbit 0.
                int userbit = 0;
                string Produzent = cmbWR_MultiHersteller.Text;
                string strUser = "";
                int Pla = Produzent.Length;
                int UserPla = GenauGlobal.strUser.Length;
                if (Pla > UserPla) { strUser = Produzent.Substring(Pla - UserPla, UserPla); }
                if (strUser == GenauGlobal.strUser) { Produzent = Produzent.Substring(0, Pla - UserPla); userbit = 1; }

                object[] modulListe = CallBackCmbHersteller(Produzent, userbit, GenauGlobal.MultiModKategorie_ohne, Kategorie_mit);
                cmbWR_MultiModulTyp.Items.Clear();
                if (modulListe != null)
                {
                    cmbWR_MultiModulTyp.Items.AddRange(modulListe);
                    // An empty result gets the placeholder entry so that index 0 can be selected;
                    // a null result leaves the box empty and unselected.
                    if (cmbWR_MultiModulTyp.Items.Count == 0) cmbWR_MultiModulTyp.Items.Add(GenauGlobal.KeinHersteller);
                    // Selecting index 0 moves the index from -1, so the module handler raises
                    // MultiNeuModul before MultiNeuHersteller below.
                    cmbWR_MultiModulTyp.SelectedIndex = 0;
                }

                if (cmbWR_MultiHersteller.SelectedIndex >= 0)
                {
                    if (MultiNeuHersteller != null)
                        MultiNeuHersteller(this, new EventArgs());
                }

                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Listet Module des Herstellers neu an, für Projektlade Herstellername
        /// </summary>
        private void NeueTypListe(string hersteller)
        {
            // Uses the same suffix stripping and callback as the selection handler, but selects no
            // module, changes no cursor and raises no event; the placeholder is added even when
            // the callback returns null.
            if (bEingabe == false && CallBackCmbHersteller != null)
            {
                int userbit = 0;
                string Produzent = hersteller;
                string strUser = "";
                int Pla = Produzent.Length;
                int UserPla = GenauGlobal.strUser.Length;
                if (Pla > UserPla) { strUser = Produzent.Substring(Pla - UserPla, UserPla); }
                if (strUser == GenauGlobal.strUser) { Produzent = Produzent.Substring(0, Pla - UserPla); userbit = 1; }

                object[] modulListe = CallBackCmbHersteller(Produzent, userbit, GenauGlobal.MultiModKategorie_ohne, Kategorie_mit);
                cmbWR_MultiModulTyp.Items.Clear();
                if (modulListe != null) cmbWR_MultiModulTyp.Items.AddRange(modulListe);
                if (cmbWR_MultiModulTyp.Items.Count == 0) cmbWR_MultiModulTyp.Items.Add(GenauGlobal.KeinHersteller);
            }
        }

        private void cmbWR_MultiModulTyp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (bEingabe == false)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // A box emptied by Items.Clear has index -1, and no event is raised for it.
                if (cmbWR_MultiModulTyp.SelectedIndex >= 0)
                {
                    if (MultiNeuModul != null)
                        MultiNeuModul(this, new EventArgs());
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion
        #region Events Neigung
        private void nudWR_MultiNeigung_Validated(object sender, System.EventArgs e)
        {
            // Writing Text back from Value redisplays the typed entry in the spinner's own format;
            // the event below then fires even if ValueChanged already reported this edit.
            nudWR_MultiNeigung.Text = nudWR_MultiNeigung.Value.ToString();

            if (bEingabe == false && MultiNeuNeigung != null)
                MultiNeuNeigung(this, new EventArgs());
        }
        private void nudWR_MultiNeigung_ValueChanged(object sender, System.EventArgs e)
        {
            if (bEingabe == false && MultiNeuNeigung != null)
                MultiNeuNeigung(this, new EventArgs());
        }

        private void chbWR_MultiNeigung_CheckedChanged(object sender, System.EventArgs e)
        {
            // Manual tilt entry is locked while the optimised box is checked, and the spinner
            // keeps its value.
            nudWR_MultiNeigung.Enabled = !chbWR_MultiNeigung.Checked;

            // Like the other events, this is raised only for user changes, not while bEingabe is
            // set.
            if (bEingabe == false && MultiNeuNeigungOptimiert != null)
                MultiNeuNeigungOptimiert(this, new EventArgs());

            // This lies outside the bEingabe check, so programmatic checking through Optimierung
            // also fetches the angle.
            if (chbWR_MultiNeigung.Checked)
            {
                SetzeNeigungswinkel();
            }
        }

        private void SetzeNeigungswinkel()
        {
            if (CallBackCmbNeigung != null)
            {
                object[] werte = CallBackCmbNeigung.Invoke();
                // If element 0 is not a decimal, nothing changes and the box stays checked.
                if (werte[0] is decimal)
                {
                    decimal x = (decimal)werte[0];
                    if (x >= nudWR_MultiNeigung.Minimum && x <= nudWR_MultiNeigung.Maximum)
                    {
                        // When bEingabe is false, this write goes through
                        // nudWR_MultiNeigung_ValueChanged and raises MultiNeuNeigung as if the
                        // user had typed it; for example, 35 lies inside 0..90 and is written, and
                        // re-checking an already checked box causes no second CheckedChanged.
                        nudWR_MultiNeigung.Value = x;
                        chbWR_MultiNeigung.Checked = true;
                    }
                    else
                    {
                        // For example, 95 is over the maximum of 90, so the spinner falls to its
                        // minimum and the box is cleared. That re-enters
                        // chbWR_MultiNeigung_CheckedChanged, which re-enables the spinner and, if
                        // bEingabe is false, raises MultiNeuNeigungOptimiert; while unchecked it
                        // does not call back here.
                        nudWR_MultiNeigung.Value = nudWR_MultiNeigung.Minimum;
                        chbWR_MultiNeigung.Checked = false;
                    }
                }
            }
        }


        #endregion
        #region   Events Azimut
        private void nudWR_MultiAzimut_Validated(object sender, System.EventArgs e)
        {
            nudWR_MultiAzimut.Text = nudWR_MultiAzimut.Value.ToString();

            if (bEingabe == false && MultiNeuAzimut != null)
                MultiNeuAzimut(this, new EventArgs());
        }
        private void nudWR_MultiAzimut_ValueChanged(object sender, System.EventArgs e)
        {
            if (bEingabe == false && MultiNeuAzimut != null)
                MultiNeuAzimut(this, new EventArgs());
        }

        private void chbWR_MultiAzimut_CheckedChanged(object sender, System.EventArgs e)
        {
            // The azimuth spinner is disabled while tracking is checked and keeps its last value.
            nudWR_MultiAzimut.Enabled = !chbWR_MultiAzimut.Checked;

            if (bEingabe == false && MultiNeuNachfuehrg != null)
                MultiNeuNachfuehrg(this, new EventArgs());
        }
        #endregion
        #region   Events Anz String

        private void nudWR_MultiAnzStrings_Validated(object sender, System.EventArgs e)
        {
            nudWR_MultiAnzStrings.Text = nudWR_MultiAnzStrings.Value.ToString();
            if (bEingabe == false && MultiNeuAnzString != null)
                MultiNeuAnzString(this, new EventArgs());
        }

        private void nudWR_MultiAnzStrings_ValueChanged(object sender, System.EventArgs e)
        {
            if (bEingabe == false && MultiNeuAnzString != null)
            {
                // Zero strings forces zero modules per string. That write runs
                // nudWR_MultiAnzModule_ValueChanged, which raises MultiNeuAnzModule first; its own
                // write of 0 back here changes nothing, so the handlers do not loop. The coupling
                // happens only when MultiNeuAnzString has a subscriber.
                if (nudWR_MultiAnzStrings.Value == 0)
                {
                    nudWR_MultiAnzModule.Value = 0;
                }
                MultiNeuAnzString(this, new EventArgs());
            }
        }
        #endregion
        #region   Events Anz Module

        private void nudWR_MultiAnzModule_Validated(object sender, System.EventArgs e)
        {
            nudWR_MultiAnzModule.Text = nudWR_MultiAnzModule.Value.ToString();
            if (bEingabe == false && MultiNeuAnzModule != null)
                MultiNeuAnzModule(this, new EventArgs());
        }

        private void nudWR_MultiAnzModule_ValueChanged(object sender, System.EventArgs e)
        {
            if (bEingabe == false && MultiNeuAnzModule != null)
            {
                // Zero modules forces zero strings, which raises MultiNeuAnzString before
                // MultiNeuAnzModule; this too happens only when MultiNeuAnzModule has a
                // subscriber.
                if (nudWR_MultiAnzModule.Value == 0)
                {
                    nudWR_MultiAnzStrings.Value = 0;
                }
                MultiNeuAnzModule(this, new EventArgs());
            }
        }
        #endregion
        #region Variablen

        private System.Windows.Forms.NumericUpDown nudWR_MultiNeigung;
        private System.Windows.Forms.ComboBox cmbWR_MultiHersteller;
        private System.Windows.Forms.ComboBox cmbWR_MultiModulTyp;
        private System.Windows.Forms.Label lblWR_MultiHersteller;
        private System.Windows.Forms.Label lblWR_MultiModulTyp;
        private System.Windows.Forms.Label lblWR_MultiAzimut;
        private System.Windows.Forms.Label lblWR_MultiNeigung;
        private System.Windows.Forms.CheckBox chbWR_MultiAzimut;
        private System.Windows.Forms.CheckBox chbWR_MultiNeigung;
        private System.Windows.Forms.NumericUpDown nudWR_MultiAzimut;
        private System.Windows.Forms.Label lblWR_MultiAnzStrings;
        private System.Windows.Forms.NumericUpDown nudWR_MultiAnzStrings;
        private System.Windows.Forms.Label lblWR_MultiAnzModule;
        private System.Windows.Forms.NumericUpDown nudWR_MultiAnzModule;

        /// <summary>
        /// Category value passed to the manufacturer callback; it stays 0 until MultiWerte sets it
        /// from ModMSKategorie_mit.
        /// </summary>
        uint Kategorie_mit = 0;

        /// <summary>
        /// True while code writes to the child controls; handlers test it to tell user edits from
        /// programmatic ones.
        /// </summary>
        bool bEingabe = false;

        private System.ComponentModel.Container components = null;
        #endregion
    }
}
