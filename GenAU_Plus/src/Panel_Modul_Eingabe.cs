/*
 * A WinForms user control for entering, changing or deleting one PV module's electrical, thermal
 * and size data. The caller passes manufacturer and material lists and three CallBackStruct
 * delegates to the constructor, then assigns ModEingabeWerte to load a StructGUI_User_Module into
 * the fields and show the panel. The Save, Change and Delete buttons all run ModManipulation. It
 * validates with PruefeEingabe, completes the percent/absolute field pairs, builds a fresh struct,
 * hands it to the matching callback and then raises ModSpeichern. ValueChanged handlers keep each
 * percentage field in step with its absolute twin. The bEingabe flag only silences the batch
 * recalculations TKBerechnung and ToleranzBerechnung while a module is being loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalriNix;
using SunnyD_GUI_Strc;

namespace GenAU_Plus
{
    public class Panel_Modul_Eingabe : UserControl
    {
        private EventHandler modSpeichernHandler;			// Rückwärts-Event
        private EventHandler modZurueckHandler;				// Rückwärts-Event
        /// <summary>
        /// Handler list for ModDBCheck, invoked from btnModDBCheck_Click with the clicked button as
        /// sender.
        /// </summary>
        private EventHandler modDBCheckHandler;

        /// <summary>
        /// The three callbacks are stored by the constructor and called by ModManipulation with the
        /// struct built from the fields; which one runs depends on the button pressed.
        /// </summary>
        public CallBackStruct CallBackModulSpeichern;
        public CallBackStruct CallBackModulAendern;
        public CallBackStruct CallBackModulLoeschen;

        /// <summary>
        /// True only inside the ModEingabeWerte setter; while set, TKBerechnung and
        /// ToleranzBerechnung return without touching any field.
        /// </summary>
        private bool bEingabe;


        #region ModulKategorie

        /// <summary>
        /// Typ, in welcher Form aus dem modul auf dem hintergrund die generatoren gespeißt werden dürfen.
        /// </summary>
        private enum ModulKategorie
        {
            /// <summary>
            /// Keine Erdung
            /// </summary>
            Akutuell = 1,
            /// <summary>
            /// RSK bit; ModManipulation adds it to Akutuell when cbRsk is checked, so every RSK
            /// module is stored with at least 3.
            /// </summary>
            GeneratorErdung = 2,
            /// <summary>
            /// Negative Erdung
            /// </summary>
            GeneratorErdungNeg = 4,
            /// <summary>
            /// Positive Erdung
            /// </summary>
            GeneratorErdungPos = 8,
        }
        #endregion

        #region Event + Properties

        /// <summary>
        /// The three events store their handlers in private delegate fields so the button handlers
        /// and ModManipulation can invoke them directly.
        /// </summary>
        public event System.EventHandler ModSpeichern
        {
            add
            {
                modSpeichernHandler = (System.EventHandler)System.Delegate.Combine(this.modSpeichernHandler, value);
            }
            remove
            {
                modSpeichernHandler = (System.EventHandler)System.Delegate.Remove(this.modSpeichernHandler, value);
            }
        }

        public event System.EventHandler ModZurueck
        {
            add
            {
                modZurueckHandler = (System.EventHandler)System.Delegate.Combine(this.modZurueckHandler, value);
            }
            remove
            {
                modZurueckHandler = (System.EventHandler)System.Delegate.Remove(this.modZurueckHandler, value);
            }
        }

        public event System.EventHandler ModDBCheck
        {
            add
            {
                modDBCheckHandler = (System.EventHandler)System.Delegate.Combine(this.modDBCheckHandler, value);
            }
            remove
            {
                modDBCheckHandler = (System.EventHandler)System.Delegate.Remove(this.modDBCheckHandler, value);
            }
        }

        /// <summary>
        /// Set Modul - Das Ausgewählte Modul an das Eingabefeld übergeben
        /// </summary>
        public StructGUI_User_Module ModEingabeWerte
        {
            // Loading runs in a fixed order: ResetWerte first, then the reference values (MPP
            // voltage, MPP current, open-circuit voltage, short-circuit current), then the
            // percentages. The percentage ValueChanged handlers derive the absolute twins from the
            // new reference values, not from the previous module's.
            set
            {
                this.SuspendLayout();
                

                // Zeroing the absolute fields also makes their ValueChanged handlers set the
                // paired percentage fields to 0 whenever the reference value is non-zero, so
                // nothing from the previously shown module survives.
                ResetWerte();

                bEingabe = true;

                cmbModZellTechn.Text = value.Material;
                cmbModHersteller.Text = value.Hersteller;
                tbModTyp.Text = value.Modulbezeichnung;
                nudModPeakleistungStabil.Value = (decimal)value.Nennleistung;
                nudModMPPSpg.Value = (decimal)value.MppSpannung;
                nudModMPPStrom.Value = (decimal)value.MppStrom;
                nudModLeerlaufspg.Value = (decimal)value.Leerlaufspannung;
                nudModKurzschlussstrom.Value = (decimal)value.Kurzschlussstrom;
                nudModZulSystemSpg.Value = (decimal)value.ZulaessigeSystemspannungModul;
                nudModWirkSTC.Value = (decimal)value.StcWirkungsgrad;
                nudModTKLeerC.Value = (decimal)value.TemperaturkoeffizientLeerlaufspannung;

                nudModLaenge.Value = (decimal)value.ModulLaenge;
                nudModBreite.Value = (decimal)value.ModulBreite;

                nudModTolMppSpg_P.Value = (decimal)value.Toleranz_MppSpg;
                nudModTolMppStrom_P.Value = (decimal)value.Toleranz_MppStrom;
                nudModTolLlspg_P.Value = (decimal)value.Toleranz_Leerlaufspg;
                nudModTolKurzschl_P.Value = (decimal)value.Toleranz_Kurzschlussstrom;

                // Values at or below -998 are the "no value" marker that ModManipulation writes as
                // -999 for a zero field, so a blank coefficient round-trips as 0 in the UI.
                if (value.TemperaturkoeffizientMppSpannung <= -998 || value.TemperaturkoeffizientMppSpannung == 0)
                {
                    nudModTKMPPSpgC.Value = 0;
                }
                else
                {
                    nudModTKMPPSpgC.Value = Convert.ToDecimal(value.TemperaturkoeffizientMppSpannung);
                }
                if (value.TemperaturkoeffizientKurzschlussstrom <= -998 || value.TemperaturkoeffizientKurzschlussstrom == 0)
                {
                    nudModTKKurzschlussstromC.Value = 0;
                }
                else
                {
                    nudModTKKurzschlussstromC.Value = Convert.ToDecimal(value.TemperaturkoeffizientKurzschlussstrom);
                }
                // An empty type name means a new module, so only Save is shown; Save and Change
                // sit at the same position and are never visible together. This runs after the
                // Text assignments above, whose TextChanged handlers hide Delete.
                if (tbModTyp.Text != null && tbModTyp.Text.Length == 0)
                {
                    btnModLoeschen.Visible = false;
                    btnModSpeichern.Visible = true;
                    btnModAendern.Visible = false;
                }
                else
                {
                    btnModLoeschen.Visible = true;
                    btnModSpeichern.Visible = false;
                    btnModAendern.Visible = true;
                }

                #region 
                // Bit 1 (2) is GeneratorErdung, bit 2 (4) negative grounding and bit 3 (8)
                // positive grounding, so Kategorie 7 checks RSK and the negative button.
                cbRsk.Checked = (((int)ModulKategorie.GeneratorErdung & value.Kategorie) == (int)ModulKategorie.GeneratorErdung);
                rdbModErdungNeg.Checked = (((int)ModulKategorie.GeneratorErdungNeg & value.Kategorie) == (int)ModulKategorie.GeneratorErdungNeg);
                rdbModErdungPos.Checked = (((int)ModulKategorie.GeneratorErdungPos & value.Kategorie) == (int)ModulKategorie.GeneratorErdungPos);
                #endregion

                // The DB check button, the TEST button and the hint label are hidden on every
                // load, whatever their previous state.
                btnModDBCheck.Visible = false;
                btnTEST.Visible = false;
                lblModHinweis.Visible = false;

                // The flag is cleared before the panel is made visible, so later edits trigger the
                // batch recalculations again.
                bEingabe = false;

                this.ResumeLayout();

                this.Visible = true;
                // Runs after the material text is set, so the thin-film heading matches the loaded
                // material.
                CheckZellentyp();
            }
        }

        public string Mod_Eingabe_Hintergrund
        {
            set
            {
                // The loaded image is kept in imgModE and also used as the control's background.
                imgModE = GenauGlobal.SetzeGrafik(value);
                this.BackgroundImage = imgModE;
            }
        }
        private Image imgModE;

        public string Image_Path
        {
            set { Mod_Image_Path = value; }
        }
        private string Mod_Image_Path;

        private Label lblModMPPSpg;
        private Button btnModSpeichern;
        private Button btnModLoeschen;
        private Button btnModZurueck;
        private Label lblModZellTechn;
        private ComboBox cmbModZellTechn;
        private Label lblModHersteller;
        private Label lblModTyp;
        private Label lblModPeakleistung;
        private RENMENONumericUpDownBox nudModPeakleistungStabil;
        private Label lblModMPPStrom;
        private Label lblModLeerlaufspg;
        private Label lblModKurzschlussstrom;
        private Label lblModSystemspg;
        private Label lblModTempkoef;
        private Label lblModTKLeerlaufspg;
        private Label lblModTKMppSpg;
        private Label lblModTKKurzschlusssstrom;
        private Label lblModLaenge;
        private Label lblModBreite;
        private Label lblModZellTechUeberschrift;
        private Label lblModEinheitTK1;
        private Label lblModEinheitTK2;
        private RENMENONumericUpDownBox nudModTKLeerC;
        private RENMENONumericUpDownBox nudModTKLeermV;
        private ComboBox cmbModHersteller;
        private TextBox tbModTyp;
        private RENMENONumericUpDownBox nudModWirkSTC;

        #endregion

        #region Zu Erfassende Parameter

        private RENMENONumericUpDownBox nudModMPPSpg;
        private RENMENONumericUpDownBox nudModMPPStrom;
        private RENMENONumericUpDownBox nudModLeerlaufspg;
        private RENMENONumericUpDownBox nudModKurzschlussstrom;
        private RENMENONumericUpDownBox nudModTKMPPSpgC;
        private RENMENONumericUpDownBox nudModTKMPPSpgmV;
        private RENMENONumericUpDownBox nudModTKKurzschlussstromC;
        private RENMENONumericUpDownBox nudModTKKurzschlussstrommV;
        private RENMENONumericUpDownBox nudModLaenge;
        private RENMENONumericUpDownBox nudModBreite;
        private RENMENONumericUpDownBox nudModZulSystemSpg;

        private Button btnModAendern;
        private Button btnModDBCheck;
        private Label lblModEinheitTK3;
        private Label lblModEinheitTK4;
        private Label lblModWirkSTC;
        private Label lblModHinweis;
        private Label lblModTolEinheit2;
        private Label lblModTolEinheit1;
        private RENMENONumericUpDownBox nudModTolMppSpg_P;
        private RENMENONumericUpDownBox nudModTolMppSpg_V;
        private RENMENONumericUpDownBox nudModTolLlspg_V;
        private RENMENONumericUpDownBox nudModTolLlspg_P;
        private RENMENONumericUpDownBox nudModTolKurzschl_A;
        private RENMENONumericUpDownBox nudModTolKurzschl_P;
        private RENMENONumericUpDownBox nudModTolMppStrom_A;
        private RENMENONumericUpDownBox nudModTolMppStrom_P;
        private Label lblModTolEinheit4;
        private Label lblModTolEinheit3;
        private Label lblModTolMppSpg;
        private Label lblModTolLeerlaufspg;
        private Label lblModTolKurzschl;
        private Label lblModTolMppStrom;
        private Button btnTEST;
        private Label lblModDegrat;
        private Label lblModPflicht;
        private CheckBox cbRsk;
        private RadioButton rdbModErdungPos;
        private RadioButton rdbModErdungNeg;


        #endregion

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The panel starts hidden and only appears once ModEingabeWerte is set. The grounding
        /// radio buttons stay hidden until cbRsk is checked.
        /// </summary>
        public Panel_Modul_Eingabe(object[] cmbHerstellerElemente, object[] cmbMaterialElemente, CallBackStruct callBackModSpeichern, CallBackStruct callBackModAendern, CallBackStruct callBackModLoeschen)
        {
            // Das Componente Modul_Eingabe_Panel benötigt diesen Aufruf für den Windows Form Designer.
            InitializeComponent();

            // Panel ausblenden.
            this.Visible = false;

            rdbModErdungPos.Visible = false;
            rdbModErdungNeg.Visible = false;

            // Dropdown Listen deklarieren
            CmbModHersteller_Fill(cmbHerstellerElemente);
            // Filling the lists selects index 0 in each combo box, which raises their change
            // handlers: CheckZellentyp runs, and Delete is hidden by the manufacturer TextChanged
            // handler.
            CmbModMaterial_Fill(cmbMaterialElemente);

            CallBackModulSpeichern = callBackModSpeichern;
            CallBackModulAendern = callBackModAendern;
            CallBackModulLoeschen = callBackModLoeschen;

        }

        /// <summary>
        /// Releases the designer component container, if any, before the base control disposes its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. In the new decimal(int[]) literals the fourth element holds scale and
        /// sign: 262144 is scale 4 (increment 0.0001), 131072 is 0.01, 65536 is 0.1, and
        /// -2147483648 makes the value negative. The %/°C fields for MPP and open-circuit voltage
        /// therefore range from -1 to 0 and their mV fields from -10000 to 0. The short-circuit
        /// pair ranges from 0 to 1 and 0 to 5000.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnModSpeichern = new System.Windows.Forms.Button();
            this.btnModLoeschen = new System.Windows.Forms.Button();
            this.btnModZurueck = new System.Windows.Forms.Button();
            this.lblModZellTechn = new System.Windows.Forms.Label();
            this.cmbModZellTechn = new System.Windows.Forms.ComboBox();
            this.lblModHersteller = new System.Windows.Forms.Label();
            this.lblModTyp = new System.Windows.Forms.Label();
            this.lblModPeakleistung = new System.Windows.Forms.Label();
            this.nudModPeakleistungStabil = new CalriNix.RENMENONumericUpDownBox();
            this.lblModMPPSpg = new System.Windows.Forms.Label();
            this.lblModMPPStrom = new System.Windows.Forms.Label();
            this.lblModLeerlaufspg = new System.Windows.Forms.Label();
            this.lblModKurzschlussstrom = new System.Windows.Forms.Label();
            this.lblModSystemspg = new System.Windows.Forms.Label();
            this.lblModWirkSTC = new System.Windows.Forms.Label();
            this.nudModZulSystemSpg = new CalriNix.RENMENONumericUpDownBox();
            this.lblModTempkoef = new System.Windows.Forms.Label();
            this.lblModTKLeerlaufspg = new System.Windows.Forms.Label();
            this.lblModTKMppSpg = new System.Windows.Forms.Label();
            this.lblModTKKurzschlusssstrom = new System.Windows.Forms.Label();
            this.lblModLaenge = new System.Windows.Forms.Label();
            this.lblModBreite = new System.Windows.Forms.Label();
            this.lblModZellTechUeberschrift = new System.Windows.Forms.Label();
            this.lblModEinheitTK1 = new System.Windows.Forms.Label();
            this.lblModEinheitTK2 = new System.Windows.Forms.Label();
            this.nudModTKLeerC = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTKLeermV = new CalriNix.RENMENONumericUpDownBox();
            this.cmbModHersteller = new System.Windows.Forms.ComboBox();
            this.tbModTyp = new System.Windows.Forms.TextBox();
            this.nudModWirkSTC = new CalriNix.RENMENONumericUpDownBox();
            this.nudModMPPSpg = new CalriNix.RENMENONumericUpDownBox();
            this.nudModMPPStrom = new CalriNix.RENMENONumericUpDownBox();
            this.nudModLeerlaufspg = new CalriNix.RENMENONumericUpDownBox();
            this.nudModKurzschlussstrom = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTKMPPSpgC = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTKMPPSpgmV = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTKKurzschlussstromC = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTKKurzschlussstrommV = new CalriNix.RENMENONumericUpDownBox();
            this.nudModLaenge = new CalriNix.RENMENONumericUpDownBox();
            this.nudModBreite = new CalriNix.RENMENONumericUpDownBox();
            this.lblModEinheitTK3 = new System.Windows.Forms.Label();
            this.btnModAendern = new System.Windows.Forms.Button();
            this.btnModDBCheck = new System.Windows.Forms.Button();
            this.lblModEinheitTK4 = new System.Windows.Forms.Label();
            this.lblModHinweis = new System.Windows.Forms.Label();
            this.lblModTolMppSpg = new System.Windows.Forms.Label();
            this.lblModTolLeerlaufspg = new System.Windows.Forms.Label();
            this.lblModTolEinheit2 = new System.Windows.Forms.Label();
            this.lblModTolEinheit1 = new System.Windows.Forms.Label();
            this.nudModTolMppSpg_P = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTolMppSpg_V = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTolLlspg_V = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTolLlspg_P = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTolKurzschl_A = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTolKurzschl_P = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTolMppStrom_A = new CalriNix.RENMENONumericUpDownBox();
            this.nudModTolMppStrom_P = new CalriNix.RENMENONumericUpDownBox();
            this.lblModTolEinheit4 = new System.Windows.Forms.Label();
            this.lblModTolEinheit3 = new System.Windows.Forms.Label();
            this.lblModTolKurzschl = new System.Windows.Forms.Label();
            this.lblModTolMppStrom = new System.Windows.Forms.Label();
            this.btnTEST = new System.Windows.Forms.Button();
            this.lblModDegrat = new System.Windows.Forms.Label();
            this.lblModPflicht = new System.Windows.Forms.Label();
            this.cbRsk = new System.Windows.Forms.CheckBox();
            this.rdbModErdungPos = new System.Windows.Forms.RadioButton();
            this.rdbModErdungNeg = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudModPeakleistungStabil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModZulSystemSpg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKLeerC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKLeermV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModWirkSTC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModMPPSpg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModMPPStrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModLeerlaufspg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModKurzschlussstrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKMPPSpgC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKMPPSpgmV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKKurzschlussstromC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKKurzschlussstrommV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModLaenge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModBreite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolMppSpg_P)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolMppSpg_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolLlspg_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolLlspg_P)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolKurzschl_A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolKurzschl_P)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolMppStrom_A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolMppStrom_P)).BeginInit();
            this.SuspendLayout();
            // 
            // btnModSpeichern
            // 
            this.btnModSpeichern.Location = new System.Drawing.Point(568, 552);
            this.btnModSpeichern.Name = "btnModSpeichern";
            this.btnModSpeichern.Size = new System.Drawing.Size(150, 20);
            this.btnModSpeichern.TabIndex = 28;
            this.btnModSpeichern.Text = "Speichern";
            this.btnModSpeichern.Click += new System.EventHandler(this.btnModSpeichern_Click);
            // 
            // btnModLoeschen
            // 
            this.btnModLoeschen.Location = new System.Drawing.Point(400, 552);
            this.btnModLoeschen.Name = "btnModLoeschen";
            this.btnModLoeschen.Size = new System.Drawing.Size(150, 20);
            this.btnModLoeschen.TabIndex = 30;
            this.btnModLoeschen.Text = "Löschen";
            this.btnModLoeschen.Click += new System.EventHandler(this.btnModLoeschen_Click);
            // 
            // btnModZurueck
            // 
            this.btnModZurueck.Location = new System.Drawing.Point(224, 552);
            this.btnModZurueck.Name = "btnModZurueck";
            this.btnModZurueck.Size = new System.Drawing.Size(150, 20);
            this.btnModZurueck.TabIndex = 29;
            this.btnModZurueck.Text = "Zurück";
            this.btnModZurueck.Click += new System.EventHandler(this.btnZurueck_Click);
            // 
            // lblModZellTechn
            // 
            this.lblModZellTechn.BackColor = System.Drawing.Color.Transparent;
            this.lblModZellTechn.Location = new System.Drawing.Point(62, 71);
            this.lblModZellTechn.Name = "lblModZellTechn";
            this.lblModZellTechn.Size = new System.Drawing.Size(110, 21);
            this.lblModZellTechn.TabIndex = 3;
            this.lblModZellTechn.Text = "Zellentechnologie";
            this.lblModZellTechn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbModZellTechn
            // 
            this.cmbModZellTechn.BackColor = System.Drawing.SystemColors.Window;
            this.cmbModZellTechn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModZellTechn.Location = new System.Drawing.Point(180, 71);
            this.cmbModZellTechn.MaxDropDownItems = 20;
            this.cmbModZellTechn.Name = "cmbModZellTechn";
            this.cmbModZellTechn.Size = new System.Drawing.Size(170, 21);
            this.cmbModZellTechn.TabIndex = 1;
            this.cmbModZellTechn.SelectedIndexChanged += new System.EventHandler(this.cmbModZellTechn_SelectedIndexChanged);
            // 
            // lblModHersteller
            // 
            this.lblModHersteller.BackColor = System.Drawing.Color.Transparent;
            this.lblModHersteller.Location = new System.Drawing.Point(62, 101);
            this.lblModHersteller.Name = "lblModHersteller";
            this.lblModHersteller.Size = new System.Drawing.Size(110, 21);
            this.lblModHersteller.TabIndex = 5;
            this.lblModHersteller.Text = "Hersteller";
            this.lblModHersteller.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModTyp
            // 
            this.lblModTyp.BackColor = System.Drawing.Color.Transparent;
            this.lblModTyp.Location = new System.Drawing.Point(62, 131);
            this.lblModTyp.Name = "lblModTyp";
            this.lblModTyp.Size = new System.Drawing.Size(110, 21);
            this.lblModTyp.TabIndex = 6;
            this.lblModTyp.Text = "Modultyp";
            this.lblModTyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModPeakleistung
            // 
            this.lblModPeakleistung.BackColor = System.Drawing.Color.Transparent;
            this.lblModPeakleistung.Location = new System.Drawing.Point(62, 221);
            this.lblModPeakleistung.Name = "lblModPeakleistung";
            this.lblModPeakleistung.Size = new System.Drawing.Size(200, 20);
            this.lblModPeakleistung.TabIndex = 7;
            this.lblModPeakleistung.Text = "Peakleistung [Wp]";
            this.lblModPeakleistung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudModPeakleistungStabil
            // 
            this.nudModPeakleistungStabil.DecimalPlaces = 2;
            this.nudModPeakleistungStabil.Location = new System.Drawing.Point(270, 221);
            this.nudModPeakleistungStabil.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudModPeakleistungStabil.Name = "nudModPeakleistungStabil";
            this.nudModPeakleistungStabil.Size = new System.Drawing.Size(80, 20);
            this.nudModPeakleistungStabil.TabIndex = 4;
            this.nudModPeakleistungStabil.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModPeakleistungStabil.ValueChanged += new System.EventHandler(this.nudModPeakleistungStabil_ValueChanged);
            // 
            // lblModMPPSpg
            // 
            this.lblModMPPSpg.BackColor = System.Drawing.Color.Transparent;
            this.lblModMPPSpg.Location = new System.Drawing.Point(62, 251);
            this.lblModMPPSpg.Name = "lblModMPPSpg";
            this.lblModMPPSpg.Size = new System.Drawing.Size(200, 20);
            this.lblModMPPSpg.TabIndex = 9;
            this.lblModMPPSpg.Text = "MPP-Spannung [V]";
            this.lblModMPPSpg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModMPPStrom
            // 
            this.lblModMPPStrom.BackColor = System.Drawing.Color.Transparent;
            this.lblModMPPStrom.Location = new System.Drawing.Point(62, 311);
            this.lblModMPPStrom.Name = "lblModMPPStrom";
            this.lblModMPPStrom.Size = new System.Drawing.Size(200, 20);
            this.lblModMPPStrom.TabIndex = 10;
            this.lblModMPPStrom.Text = "MPP-Strom [A]";
            this.lblModMPPStrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModLeerlaufspg
            // 
            this.lblModLeerlaufspg.BackColor = System.Drawing.Color.Transparent;
            this.lblModLeerlaufspg.Location = new System.Drawing.Point(62, 281);
            this.lblModLeerlaufspg.Name = "lblModLeerlaufspg";
            this.lblModLeerlaufspg.Size = new System.Drawing.Size(200, 20);
            this.lblModLeerlaufspg.TabIndex = 11;
            this.lblModLeerlaufspg.Text = "Leerlaufspannung [V]";
            this.lblModLeerlaufspg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModKurzschlussstrom
            // 
            this.lblModKurzschlussstrom.BackColor = System.Drawing.Color.Transparent;
            this.lblModKurzschlussstrom.Location = new System.Drawing.Point(62, 341);
            this.lblModKurzschlussstrom.Name = "lblModKurzschlussstrom";
            this.lblModKurzschlussstrom.Size = new System.Drawing.Size(200, 20);
            this.lblModKurzschlussstrom.TabIndex = 12;
            this.lblModKurzschlussstrom.Text = "Kurzschlußstrom [A]";
            this.lblModKurzschlussstrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModSystemspg
            // 
            this.lblModSystemspg.BackColor = System.Drawing.Color.Transparent;
            this.lblModSystemspg.Location = new System.Drawing.Point(64, 371);
            this.lblModSystemspg.Name = "lblModSystemspg";
            this.lblModSystemspg.Size = new System.Drawing.Size(200, 20);
            this.lblModSystemspg.TabIndex = 13;
            this.lblModSystemspg.Text = "Zulässige Systemspannung [V]";
            this.lblModSystemspg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModWirkSTC
            // 
            this.lblModWirkSTC.BackColor = System.Drawing.Color.Transparent;
            this.lblModWirkSTC.Location = new System.Drawing.Point(64, 461);
            this.lblModWirkSTC.Name = "lblModWirkSTC";
            this.lblModWirkSTC.Size = new System.Drawing.Size(200, 20);
            this.lblModWirkSTC.TabIndex = 14;
            this.lblModWirkSTC.Text = "Wirgungsgrad (STC) [%]";
            this.lblModWirkSTC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudModZulSystemSpg
            // 
            this.nudModZulSystemSpg.Location = new System.Drawing.Point(270, 371);
            this.nudModZulSystemSpg.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nudModZulSystemSpg.Name = "nudModZulSystemSpg";
            this.nudModZulSystemSpg.Size = new System.Drawing.Size(80, 20);
            this.nudModZulSystemSpg.TabIndex = 9;
            this.nudModZulSystemSpg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblModTempkoef
            // 
            this.lblModTempkoef.BackColor = System.Drawing.Color.Transparent;
            this.lblModTempkoef.Location = new System.Drawing.Point(397, 71);
            this.lblModTempkoef.Name = "lblModTempkoef";
            this.lblModTempkoef.Size = new System.Drawing.Size(288, 21);
            this.lblModTempkoef.TabIndex = 16;
            this.lblModTempkoef.Text = "Temperaturkoeffizienten:";
            this.lblModTempkoef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModTKLeerlaufspg
            // 
            this.lblModTKLeerlaufspg.BackColor = System.Drawing.Color.Transparent;
            this.lblModTKLeerlaufspg.Location = new System.Drawing.Point(397, 161);
            this.lblModTKLeerlaufspg.Name = "lblModTKLeerlaufspg";
            this.lblModTKLeerlaufspg.Size = new System.Drawing.Size(120, 20);
            this.lblModTKLeerlaufspg.TabIndex = 17;
            this.lblModTKLeerlaufspg.Text = "Leerlaufspannung";
            this.lblModTKLeerlaufspg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModTKMppSpg
            // 
            this.lblModTKMppSpg.BackColor = System.Drawing.Color.Transparent;
            this.lblModTKMppSpg.Location = new System.Drawing.Point(397, 131);
            this.lblModTKMppSpg.Name = "lblModTKMppSpg";
            this.lblModTKMppSpg.Size = new System.Drawing.Size(120, 20);
            this.lblModTKMppSpg.TabIndex = 18;
            this.lblModTKMppSpg.Text = "MPP-Spannung";
            this.lblModTKMppSpg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModTKKurzschlusssstrom
            // 
            this.lblModTKKurzschlusssstrom.BackColor = System.Drawing.Color.Transparent;
            this.lblModTKKurzschlusssstrom.Location = new System.Drawing.Point(397, 220);
            this.lblModTKKurzschlusssstrom.Name = "lblModTKKurzschlusssstrom";
            this.lblModTKKurzschlusssstrom.Size = new System.Drawing.Size(120, 22);
            this.lblModTKKurzschlusssstrom.TabIndex = 19;
            this.lblModTKKurzschlusssstrom.Text = "Kurzschlussstrom";
            this.lblModTKKurzschlusssstrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModLaenge
            // 
            this.lblModLaenge.BackColor = System.Drawing.Color.Transparent;
            this.lblModLaenge.Location = new System.Drawing.Point(64, 401);
            this.lblModLaenge.Name = "lblModLaenge";
            this.lblModLaenge.Size = new System.Drawing.Size(200, 20);
            this.lblModLaenge.TabIndex = 20;
            this.lblModLaenge.Text = "Länge [mm]";
            this.lblModLaenge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModBreite
            // 
            this.lblModBreite.BackColor = System.Drawing.Color.Transparent;
            this.lblModBreite.Location = new System.Drawing.Point(64, 431);
            this.lblModBreite.Name = "lblModBreite";
            this.lblModBreite.Size = new System.Drawing.Size(200, 20);
            this.lblModBreite.TabIndex = 21;
            this.lblModBreite.Text = "Breite [mm]";
            this.lblModBreite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModZellTechUeberschrift
            // 
            this.lblModZellTechUeberschrift.BackColor = System.Drawing.Color.Transparent;
            this.lblModZellTechUeberschrift.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModZellTechUeberschrift.ForeColor = System.Drawing.Color.White;
            this.lblModZellTechUeberschrift.Location = new System.Drawing.Point(62, 44);
            this.lblModZellTechUeberschrift.Name = "lblModZellTechUeberschrift";
            this.lblModZellTechUeberschrift.Size = new System.Drawing.Size(288, 22);
            this.lblModZellTechUeberschrift.TabIndex = 22;
            this.lblModZellTechUeberschrift.Text = "Dünnschichtmodul";
            this.lblModZellTechUeberschrift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModEinheitTK1
            // 
            this.lblModEinheitTK1.BackColor = System.Drawing.Color.Transparent;
            this.lblModEinheitTK1.Location = new System.Drawing.Point(515, 101);
            this.lblModEinheitTK1.Name = "lblModEinheitTK1";
            this.lblModEinheitTK1.Size = new System.Drawing.Size(84, 21);
            this.lblModEinheitTK1.TabIndex = 23;
            this.lblModEinheitTK1.Text = "[%/°C]";
            this.lblModEinheitTK1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModEinheitTK2
            // 
            this.lblModEinheitTK2.BackColor = System.Drawing.Color.Transparent;
            this.lblModEinheitTK2.Location = new System.Drawing.Point(595, 101);
            this.lblModEinheitTK2.Name = "lblModEinheitTK2";
            this.lblModEinheitTK2.Size = new System.Drawing.Size(84, 21);
            this.lblModEinheitTK2.TabIndex = 24;
            this.lblModEinheitTK2.Text = "[mV/°C]";
            this.lblModEinheitTK2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudModTKLeerC
            // 
            this.nudModTKLeerC.DecimalPlaces = 4;
            this.nudModTKLeerC.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudModTKLeerC.Location = new System.Drawing.Point(519, 161);
            this.nudModTKLeerC.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudModTKLeerC.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudModTKLeerC.Name = "nudModTKLeerC";
            this.nudModTKLeerC.Size = new System.Drawing.Size(80, 20);
            this.nudModTKLeerC.TabIndex = 15;
            this.nudModTKLeerC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTKLeerC.ValueChanged += new System.EventHandler(this.nudModTKLeerC_ValueChanged);
            // 
            // nudModTKLeermV
            // 
            this.nudModTKLeermV.DecimalPlaces = 1;
            this.nudModTKLeermV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudModTKLeermV.Location = new System.Drawing.Point(605, 161);
            this.nudModTKLeermV.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudModTKLeermV.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.nudModTKLeermV.Name = "nudModTKLeermV";
            this.nudModTKLeermV.Size = new System.Drawing.Size(80, 20);
            this.nudModTKLeermV.TabIndex = 16;
            this.nudModTKLeermV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTKLeermV.ValueChanged += new System.EventHandler(this.nudModTKLeermV_ValueChanged);
            // 
            // cmbModHersteller
            // 
            this.cmbModHersteller.Location = new System.Drawing.Point(180, 101);
            this.cmbModHersteller.Name = "cmbModHersteller";
            this.cmbModHersteller.Size = new System.Drawing.Size(170, 21);
            this.cmbModHersteller.TabIndex = 2;
            this.cmbModHersteller.TextChanged += new System.EventHandler(this.cmbModHersteller_TextChanged);
            // 
            // tbModTyp
            // 
            this.tbModTyp.Location = new System.Drawing.Point(180, 131);
            this.tbModTyp.Name = "tbModTyp";
            this.tbModTyp.Size = new System.Drawing.Size(170, 20);
            this.tbModTyp.TabIndex = 3;
            this.tbModTyp.TextChanged += new System.EventHandler(this.tbModTyp_TextChanged);
            // 
            // nudModWirkSTC
            // 
            this.nudModWirkSTC.DecimalPlaces = 2;
            this.nudModWirkSTC.Enabled = false;
            this.nudModWirkSTC.Location = new System.Drawing.Point(270, 461);
            this.nudModWirkSTC.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudModWirkSTC.Name = "nudModWirkSTC";
            this.nudModWirkSTC.Size = new System.Drawing.Size(80, 20);
            this.nudModWirkSTC.TabIndex = 10;
            this.nudModWirkSTC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudModMPPSpg
            // 
            this.nudModMPPSpg.DecimalPlaces = 2;
            this.nudModMPPSpg.Location = new System.Drawing.Point(270, 251);
            this.nudModMPPSpg.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudModMPPSpg.Name = "nudModMPPSpg";
            this.nudModMPPSpg.Size = new System.Drawing.Size(80, 20);
            this.nudModMPPSpg.TabIndex = 5;
            this.nudModMPPSpg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudModMPPStrom
            // 
            this.nudModMPPStrom.DecimalPlaces = 2;
            this.nudModMPPStrom.Location = new System.Drawing.Point(270, 311);
            this.nudModMPPStrom.Name = "nudModMPPStrom";
            this.nudModMPPStrom.Size = new System.Drawing.Size(80, 20);
            this.nudModMPPStrom.TabIndex = 7;
            this.nudModMPPStrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudModLeerlaufspg
            // 
            this.nudModLeerlaufspg.DecimalPlaces = 2;
            this.nudModLeerlaufspg.Location = new System.Drawing.Point(270, 281);
            this.nudModLeerlaufspg.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudModLeerlaufspg.Name = "nudModLeerlaufspg";
            this.nudModLeerlaufspg.Size = new System.Drawing.Size(80, 20);
            this.nudModLeerlaufspg.TabIndex = 6;
            this.nudModLeerlaufspg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudModKurzschlussstrom
            // 
            this.nudModKurzschlussstrom.DecimalPlaces = 2;
            this.nudModKurzschlussstrom.Location = new System.Drawing.Point(270, 341);
            this.nudModKurzschlussstrom.Name = "nudModKurzschlussstrom";
            this.nudModKurzschlussstrom.Size = new System.Drawing.Size(80, 20);
            this.nudModKurzschlussstrom.TabIndex = 8;
            this.nudModKurzschlussstrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudModTKMPPSpgC
            // 
            this.nudModTKMPPSpgC.DecimalPlaces = 4;
            this.nudModTKMPPSpgC.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudModTKMPPSpgC.Location = new System.Drawing.Point(519, 131);
            this.nudModTKMPPSpgC.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudModTKMPPSpgC.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudModTKMPPSpgC.Name = "nudModTKMPPSpgC";
            this.nudModTKMPPSpgC.Size = new System.Drawing.Size(80, 20);
            this.nudModTKMPPSpgC.TabIndex = 13;
            this.nudModTKMPPSpgC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTKMPPSpgC.ValueChanged += new System.EventHandler(this.nudModTKMPPSpgC_ValueChanged);
            // 
            // nudModTKMPPSpgmV
            // 
            this.nudModTKMPPSpgmV.DecimalPlaces = 1;
            this.nudModTKMPPSpgmV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudModTKMPPSpgmV.Location = new System.Drawing.Point(605, 131);
            this.nudModTKMPPSpgmV.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudModTKMPPSpgmV.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.nudModTKMPPSpgmV.Name = "nudModTKMPPSpgmV";
            this.nudModTKMPPSpgmV.Size = new System.Drawing.Size(80, 20);
            this.nudModTKMPPSpgmV.TabIndex = 14;
            this.nudModTKMPPSpgmV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTKMPPSpgmV.ValueChanged += new System.EventHandler(this.nudModTKMPPSpgmV_ValueChanged);
            // 
            // nudModTKKurzschlussstromC
            // 
            this.nudModTKKurzschlussstromC.DecimalPlaces = 4;
            this.nudModTKKurzschlussstromC.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudModTKKurzschlussstromC.Location = new System.Drawing.Point(519, 221);
            this.nudModTKKurzschlussstromC.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModTKKurzschlussstromC.Name = "nudModTKKurzschlussstromC";
            this.nudModTKKurzschlussstromC.Size = new System.Drawing.Size(80, 20);
            this.nudModTKKurzschlussstromC.TabIndex = 17;
            this.nudModTKKurzschlussstromC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTKKurzschlussstromC.ValueChanged += new System.EventHandler(this.nudModTKKurzschlussstromC_ValueChanged);
            // 
            // nudModTKKurzschlussstrommV
            // 
            this.nudModTKKurzschlussstrommV.DecimalPlaces = 2;
            this.nudModTKKurzschlussstrommV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudModTKKurzschlussstrommV.Location = new System.Drawing.Point(605, 221);
            this.nudModTKKurzschlussstrommV.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nudModTKKurzschlussstrommV.Name = "nudModTKKurzschlussstrommV";
            this.nudModTKKurzschlussstrommV.Size = new System.Drawing.Size(80, 20);
            this.nudModTKKurzschlussstrommV.TabIndex = 18;
            this.nudModTKKurzschlussstrommV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTKKurzschlussstrommV.ValueChanged += new System.EventHandler(this.nudModTKKurzschlussstrommV_ValueChanged);
            // 
            // nudModLaenge
            // 
            this.nudModLaenge.Location = new System.Drawing.Point(270, 401);
            this.nudModLaenge.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.nudModLaenge.Name = "nudModLaenge";
            this.nudModLaenge.Size = new System.Drawing.Size(80, 20);
            this.nudModLaenge.TabIndex = 11;
            this.nudModLaenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModLaenge.ValueChanged += new System.EventHandler(this.nudModLaenge_ValueChanged);
            // 
            // nudModBreite
            // 
            this.nudModBreite.Location = new System.Drawing.Point(270, 431);
            this.nudModBreite.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.nudModBreite.Name = "nudModBreite";
            this.nudModBreite.Size = new System.Drawing.Size(80, 20);
            this.nudModBreite.TabIndex = 12;
            this.nudModBreite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModBreite.ValueChanged += new System.EventHandler(this.nudModBreite_ValueChanged);
            // 
            // lblModEinheitTK3
            // 
            this.lblModEinheitTK3.BackColor = System.Drawing.Color.Transparent;
            this.lblModEinheitTK3.Location = new System.Drawing.Point(595, 191);
            this.lblModEinheitTK3.Name = "lblModEinheitTK3";
            this.lblModEinheitTK3.Size = new System.Drawing.Size(84, 21);
            this.lblModEinheitTK3.TabIndex = 45;
            this.lblModEinheitTK3.Text = "[mA/°C]";
            this.lblModEinheitTK3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnModAendern
            // 
            this.btnModAendern.Location = new System.Drawing.Point(568, 552);
            this.btnModAendern.Name = "btnModAendern";
            this.btnModAendern.Size = new System.Drawing.Size(150, 20);
            this.btnModAendern.TabIndex = 27;
            this.btnModAendern.Text = "Änderung übernehmen";
            this.btnModAendern.Click += new System.EventHandler(this.btnModAendern_Click);
            // 
            // btnModDBCheck
            // 
            this.btnModDBCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnModDBCheck.Location = new System.Drawing.Point(94, 552);
            this.btnModDBCheck.Name = "btnModDBCheck";
            this.btnModDBCheck.Size = new System.Drawing.Size(90, 20);
            this.btnModDBCheck.TabIndex = 47;
            this.btnModDBCheck.Text = "DB Check";
            this.btnModDBCheck.UseVisualStyleBackColor = false;
            this.btnModDBCheck.Click += new System.EventHandler(this.btnModDBCheck_Click);
            // 
            // lblModEinheitTK4
            // 
            this.lblModEinheitTK4.BackColor = System.Drawing.Color.Transparent;
            this.lblModEinheitTK4.Location = new System.Drawing.Point(515, 191);
            this.lblModEinheitTK4.Name = "lblModEinheitTK4";
            this.lblModEinheitTK4.Size = new System.Drawing.Size(84, 21);
            this.lblModEinheitTK4.TabIndex = 48;
            this.lblModEinheitTK4.Text = "[%/°C]";
            this.lblModEinheitTK4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModHinweis
            // 
            this.lblModHinweis.BackColor = System.Drawing.Color.Transparent;
            this.lblModHinweis.Location = new System.Drawing.Point(239, 515);
            this.lblModHinweis.Name = "lblModHinweis";
            this.lblModHinweis.Size = new System.Drawing.Size(270, 21);
            this.lblModHinweis.TabIndex = 50;
            this.lblModHinweis.Text = "Bitte füllen Sie alle markierten Felder aus.";
            this.lblModHinweis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModTolMppSpg
            // 
            this.lblModTolMppSpg.BackColor = System.Drawing.Color.Transparent;
            this.lblModTolMppSpg.Location = new System.Drawing.Point(397, 310);
            this.lblModTolMppSpg.Name = "lblModTolMppSpg";
            this.lblModTolMppSpg.Size = new System.Drawing.Size(150, 22);
            this.lblModTolMppSpg.TabIndex = 51;
            this.lblModTolMppSpg.Text = "MPP-Spannung";
            this.lblModTolMppSpg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModTolLeerlaufspg
            // 
            this.lblModTolLeerlaufspg.BackColor = System.Drawing.Color.Transparent;
            this.lblModTolLeerlaufspg.Location = new System.Drawing.Point(397, 340);
            this.lblModTolLeerlaufspg.Name = "lblModTolLeerlaufspg";
            this.lblModTolLeerlaufspg.Size = new System.Drawing.Size(152, 22);
            this.lblModTolLeerlaufspg.TabIndex = 52;
            this.lblModTolLeerlaufspg.Text = "Leerlaufspannung";
            this.lblModTolLeerlaufspg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModTolEinheit2
            // 
            this.lblModTolEinheit2.BackColor = System.Drawing.Color.Transparent;
            this.lblModTolEinheit2.Location = new System.Drawing.Point(616, 281);
            this.lblModTolEinheit2.Name = "lblModTolEinheit2";
            this.lblModTolEinheit2.Size = new System.Drawing.Size(69, 21);
            this.lblModTolEinheit2.TabIndex = 54;
            this.lblModTolEinheit2.Text = "[V]";
            this.lblModTolEinheit2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModTolEinheit1
            // 
            this.lblModTolEinheit1.BackColor = System.Drawing.Color.Transparent;
            this.lblModTolEinheit1.Location = new System.Drawing.Point(544, 281);
            this.lblModTolEinheit1.Name = "lblModTolEinheit1";
            this.lblModTolEinheit1.Size = new System.Drawing.Size(69, 21);
            this.lblModTolEinheit1.TabIndex = 53;
            this.lblModTolEinheit1.Text = "[%]";
            this.lblModTolEinheit1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudModTolMppSpg_P
            // 
            this.nudModTolMppSpg_P.DecimalPlaces = 2;
            this.nudModTolMppSpg_P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudModTolMppSpg_P.Location = new System.Drawing.Point(550, 311);
            this.nudModTolMppSpg_P.Name = "nudModTolMppSpg_P";
            this.nudModTolMppSpg_P.Size = new System.Drawing.Size(65, 20);
            this.nudModTolMppSpg_P.TabIndex = 19;
            this.nudModTolMppSpg_P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTolMppSpg_P.ValueChanged += new System.EventHandler(this.nudModTolMppSpg_P_ValueChanged);
            // 
            // nudModTolMppSpg_V
            // 
            this.nudModTolMppSpg_V.DecimalPlaces = 1;
            this.nudModTolMppSpg_V.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudModTolMppSpg_V.Location = new System.Drawing.Point(620, 311);
            this.nudModTolMppSpg_V.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudModTolMppSpg_V.Name = "nudModTolMppSpg_V";
            this.nudModTolMppSpg_V.Size = new System.Drawing.Size(65, 20);
            this.nudModTolMppSpg_V.TabIndex = 20;
            this.nudModTolMppSpg_V.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTolMppSpg_V.ValueChanged += new System.EventHandler(this.nudModTolMppSpg_V_ValueChanged);
            // 
            // nudModTolLlspg_V
            // 
            this.nudModTolLlspg_V.DecimalPlaces = 1;
            this.nudModTolLlspg_V.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudModTolLlspg_V.Location = new System.Drawing.Point(620, 341);
            this.nudModTolLlspg_V.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudModTolLlspg_V.Name = "nudModTolLlspg_V";
            this.nudModTolLlspg_V.Size = new System.Drawing.Size(65, 20);
            this.nudModTolLlspg_V.TabIndex = 22;
            this.nudModTolLlspg_V.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTolLlspg_V.ValueChanged += new System.EventHandler(this.nudModTolLlspg_V_ValueChanged);
            // 
            // nudModTolLlspg_P
            // 
            this.nudModTolLlspg_P.DecimalPlaces = 2;
            this.nudModTolLlspg_P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudModTolLlspg_P.Location = new System.Drawing.Point(550, 341);
            this.nudModTolLlspg_P.Name = "nudModTolLlspg_P";
            this.nudModTolLlspg_P.Size = new System.Drawing.Size(65, 20);
            this.nudModTolLlspg_P.TabIndex = 21;
            this.nudModTolLlspg_P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTolLlspg_P.ValueChanged += new System.EventHandler(this.nudModTolLlspg_P_ValueChanged);
            // 
            // nudModTolKurzschl_A
            // 
            this.nudModTolKurzschl_A.DecimalPlaces = 2;
            this.nudModTolKurzschl_A.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudModTolKurzschl_A.Location = new System.Drawing.Point(620, 431);
            this.nudModTolKurzschl_A.Name = "nudModTolKurzschl_A";
            this.nudModTolKurzschl_A.Size = new System.Drawing.Size(65, 20);
            this.nudModTolKurzschl_A.TabIndex = 26;
            this.nudModTolKurzschl_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTolKurzschl_A.ValueChanged += new System.EventHandler(this.nudModTolKurzschl_A_ValueChanged);
            // 
            // nudModTolKurzschl_P
            // 
            this.nudModTolKurzschl_P.DecimalPlaces = 2;
            this.nudModTolKurzschl_P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudModTolKurzschl_P.Location = new System.Drawing.Point(550, 431);
            this.nudModTolKurzschl_P.Name = "nudModTolKurzschl_P";
            this.nudModTolKurzschl_P.Size = new System.Drawing.Size(65, 20);
            this.nudModTolKurzschl_P.TabIndex = 25;
            this.nudModTolKurzschl_P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTolKurzschl_P.ValueChanged += new System.EventHandler(this.nudModTolKurzschl_P_ValueChanged);
            // 
            // nudModTolMppStrom_A
            // 
            this.nudModTolMppStrom_A.DecimalPlaces = 2;
            this.nudModTolMppStrom_A.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudModTolMppStrom_A.Location = new System.Drawing.Point(620, 401);
            this.nudModTolMppStrom_A.Name = "nudModTolMppStrom_A";
            this.nudModTolMppStrom_A.Size = new System.Drawing.Size(65, 20);
            this.nudModTolMppStrom_A.TabIndex = 24;
            this.nudModTolMppStrom_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTolMppStrom_A.ValueChanged += new System.EventHandler(this.nudModTolMppStrom_A_ValueChanged);
            // 
            // nudModTolMppStrom_P
            // 
            this.nudModTolMppStrom_P.DecimalPlaces = 2;
            this.nudModTolMppStrom_P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudModTolMppStrom_P.Location = new System.Drawing.Point(550, 401);
            this.nudModTolMppStrom_P.Name = "nudModTolMppStrom_P";
            this.nudModTolMppStrom_P.Size = new System.Drawing.Size(65, 20);
            this.nudModTolMppStrom_P.TabIndex = 23;
            this.nudModTolMppStrom_P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudModTolMppStrom_P.ValueChanged += new System.EventHandler(this.nudModTolMppStrom_P_ValueChanged);
            // 
            // lblModTolEinheit4
            // 
            this.lblModTolEinheit4.BackColor = System.Drawing.Color.Transparent;
            this.lblModTolEinheit4.Location = new System.Drawing.Point(616, 371);
            this.lblModTolEinheit4.Name = "lblModTolEinheit4";
            this.lblModTolEinheit4.Size = new System.Drawing.Size(69, 21);
            this.lblModTolEinheit4.TabIndex = 63;
            this.lblModTolEinheit4.Text = "[A]";
            this.lblModTolEinheit4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModTolEinheit3
            // 
            this.lblModTolEinheit3.BackColor = System.Drawing.Color.Transparent;
            this.lblModTolEinheit3.Location = new System.Drawing.Point(547, 371);
            this.lblModTolEinheit3.Name = "lblModTolEinheit3";
            this.lblModTolEinheit3.Size = new System.Drawing.Size(69, 21);
            this.lblModTolEinheit3.TabIndex = 62;
            this.lblModTolEinheit3.Text = "[%]";
            this.lblModTolEinheit3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModTolKurzschl
            // 
            this.lblModTolKurzschl.BackColor = System.Drawing.Color.Transparent;
            this.lblModTolKurzschl.Location = new System.Drawing.Point(397, 430);
            this.lblModTolKurzschl.Name = "lblModTolKurzschl";
            this.lblModTolKurzschl.Size = new System.Drawing.Size(152, 22);
            this.lblModTolKurzschl.TabIndex = 61;
            this.lblModTolKurzschl.Text = "Kurzschlussstrom";
            this.lblModTolKurzschl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModTolMppStrom
            // 
            this.lblModTolMppStrom.BackColor = System.Drawing.Color.Transparent;
            this.lblModTolMppStrom.Location = new System.Drawing.Point(397, 400);
            this.lblModTolMppStrom.Name = "lblModTolMppStrom";
            this.lblModTolMppStrom.Size = new System.Drawing.Size(150, 22);
            this.lblModTolMppStrom.TabIndex = 60;
            this.lblModTolMppStrom.Text = "MPP-Strom";
            this.lblModTolMppStrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnTEST
            // 
            this.btnTEST.Location = new System.Drawing.Point(2, 552);
            this.btnTEST.Name = "btnTEST";
            this.btnTEST.Size = new System.Drawing.Size(90, 20);
            this.btnTEST.TabIndex = 68;
            this.btnTEST.Text = "TEST";
            this.btnTEST.Click += new System.EventHandler(this.btnTEST_Click);
            // 
            // lblModDegrat
            // 
            this.lblModDegrat.BackColor = System.Drawing.Color.Transparent;
            this.lblModDegrat.Location = new System.Drawing.Point(397, 247);
            this.lblModDegrat.Name = "lblModDegrat";
            this.lblModDegrat.Size = new System.Drawing.Size(288, 28);
            this.lblModDegrat.TabIndex = 69;
            this.lblModDegrat.Text = "Degradationsalterung:";
            this.lblModDegrat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModPflicht
            // 
            this.lblModPflicht.BackColor = System.Drawing.Color.Transparent;
            this.lblModPflicht.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModPflicht.Location = new System.Drawing.Point(520, 461);
            this.lblModPflicht.Name = "lblModPflicht";
            this.lblModPflicht.Size = new System.Drawing.Size(160, 20);
            this.lblModPflicht.TabIndex = 70;
            this.lblModPflicht.Text = "* Pflicht";
            this.lblModPflicht.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbRsk
            // 
            this.cbRsk.BackColor = System.Drawing.Color.Transparent;
            this.cbRsk.Location = new System.Drawing.Point(64, 161);
            this.cbRsk.Name = "cbRsk";
            this.cbRsk.Size = new System.Drawing.Size(288, 24);
            this.cbRsk.TabIndex = 71;
            this.cbRsk.Text = "RSK";
            this.cbRsk.UseVisualStyleBackColor = false;
            this.cbRsk.CheckedChanged += new System.EventHandler(this.cbRsk_CheckedChanged);
            // 
            // rdbModErdungPos
            // 
            this.rdbModErdungPos.BackColor = System.Drawing.Color.Transparent;
            this.rdbModErdungPos.Location = new System.Drawing.Point(64, 187);
            this.rdbModErdungPos.Name = "rdbModErdungPos";
            this.rdbModErdungPos.Size = new System.Drawing.Size(128, 28);
            this.rdbModErdungPos.TabIndex = 72;
            this.rdbModErdungPos.Text = "positiv";
            this.rdbModErdungPos.UseVisualStyleBackColor = false;
            // 
            // rdbModErdungNeg
            // 
            this.rdbModErdungNeg.BackColor = System.Drawing.Color.Transparent;
            this.rdbModErdungNeg.Location = new System.Drawing.Point(208, 187);
            this.rdbModErdungNeg.Name = "rdbModErdungNeg";
            this.rdbModErdungNeg.Size = new System.Drawing.Size(128, 28);
            this.rdbModErdungNeg.TabIndex = 72;
            this.rdbModErdungNeg.Text = "negativ";
            this.rdbModErdungNeg.UseVisualStyleBackColor = false;
            // 
            // Panel_Modul_Eingabe
            // 
            this.Controls.Add(this.rdbModErdungPos);
            this.Controls.Add(this.cbRsk);
            this.Controls.Add(this.lblModPflicht);
            this.Controls.Add(this.lblModDegrat);
            this.Controls.Add(this.btnTEST);
            this.Controls.Add(this.nudModTolKurzschl_A);
            this.Controls.Add(this.nudModTolKurzschl_P);
            this.Controls.Add(this.nudModTolMppStrom_A);
            this.Controls.Add(this.nudModTolMppStrom_P);
            this.Controls.Add(this.lblModTolEinheit4);
            this.Controls.Add(this.lblModTolEinheit3);
            this.Controls.Add(this.lblModTolKurzschl);
            this.Controls.Add(this.lblModTolMppStrom);
            this.Controls.Add(this.nudModTolLlspg_V);
            this.Controls.Add(this.nudModTolLlspg_P);
            this.Controls.Add(this.nudModTolMppSpg_V);
            this.Controls.Add(this.nudModTolMppSpg_P);
            this.Controls.Add(this.lblModTolEinheit2);
            this.Controls.Add(this.lblModTolEinheit1);
            this.Controls.Add(this.lblModTolLeerlaufspg);
            this.Controls.Add(this.lblModTolMppSpg);
            this.Controls.Add(this.lblModHinweis);
            this.Controls.Add(this.lblModEinheitTK4);
            this.Controls.Add(this.btnModDBCheck);
            this.Controls.Add(this.btnModAendern);
            this.Controls.Add(this.lblModEinheitTK3);
            this.Controls.Add(this.nudModBreite);
            this.Controls.Add(this.nudModLaenge);
            this.Controls.Add(this.nudModTKKurzschlussstrommV);
            this.Controls.Add(this.nudModTKKurzschlussstromC);
            this.Controls.Add(this.nudModTKMPPSpgmV);
            this.Controls.Add(this.nudModTKMPPSpgC);
            this.Controls.Add(this.nudModKurzschlussstrom);
            this.Controls.Add(this.nudModLeerlaufspg);
            this.Controls.Add(this.nudModMPPStrom);
            this.Controls.Add(this.nudModMPPSpg);
            this.Controls.Add(this.nudModWirkSTC);
            this.Controls.Add(this.tbModTyp);
            this.Controls.Add(this.cmbModHersteller);
            this.Controls.Add(this.nudModTKLeermV);
            this.Controls.Add(this.nudModTKLeerC);
            this.Controls.Add(this.lblModEinheitTK2);
            this.Controls.Add(this.lblModEinheitTK1);
            this.Controls.Add(this.lblModZellTechUeberschrift);
            this.Controls.Add(this.lblModBreite);
            this.Controls.Add(this.lblModLaenge);
            this.Controls.Add(this.lblModTKKurzschlusssstrom);
            this.Controls.Add(this.lblModTKMppSpg);
            this.Controls.Add(this.lblModTKLeerlaufspg);
            this.Controls.Add(this.lblModTempkoef);
            this.Controls.Add(this.nudModZulSystemSpg);
            this.Controls.Add(this.lblModWirkSTC);
            this.Controls.Add(this.lblModSystemspg);
            this.Controls.Add(this.lblModKurzschlussstrom);
            this.Controls.Add(this.lblModLeerlaufspg);
            this.Controls.Add(this.lblModMPPStrom);
            this.Controls.Add(this.lblModMPPSpg);
            this.Controls.Add(this.nudModPeakleistungStabil);
            this.Controls.Add(this.lblModPeakleistung);
            this.Controls.Add(this.lblModTyp);
            this.Controls.Add(this.lblModHersteller);
            this.Controls.Add(this.cmbModZellTechn);
            this.Controls.Add(this.lblModZellTechn);
            this.Controls.Add(this.btnModZurueck);
            this.Controls.Add(this.btnModLoeschen);
            this.Controls.Add(this.btnModSpeichern);
            this.Controls.Add(this.rdbModErdungNeg);
            this.Name = "Panel_Modul_Eingabe";
            this.Size = new System.Drawing.Size(748, 590);
            ((System.ComponentModel.ISupportInitialize)(this.nudModPeakleistungStabil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModZulSystemSpg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKLeerC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKLeermV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModWirkSTC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModMPPSpg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModMPPStrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModLeerlaufspg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModKurzschlussstrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKMPPSpgC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKMPPSpgmV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKKurzschlussstromC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTKKurzschlussstrommV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModLaenge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModBreite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolMppSpg_P)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolMppSpg_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolLlspg_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolLlspg_P)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolKurzschl_A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolKurzschl_P)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolMppStrom_A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModTolMppStrom_P)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Shows the thin-film heading when the selected material equals any entry of
        /// GenauGlobal.strDuennschichtmodule and hides it otherwise. If that array is empty, the
        /// loop never runs and the heading keeps its current visibility.
        /// </summary>
        private void CheckZellentyp()
        {
            for (int i = 0; i < GenauGlobal.strDuennschichtmodule.Length; i++)
            {
                if (cmbModZellTechn.Text == GenauGlobal.strDuennschichtmodule[i])
                {
                    lblModZellTechUeberschrift.Visible = true;
                    break;
                }
                else
                {
                    lblModZellTechUeberschrift.Visible = false;
                }
            }
        }

        #region cmbBox_Hersteller/ZellTechnologie

        /// <summary>
        /// With no manufacturers the list holds only GenauGlobal.KeinHersteller; otherwise
        /// GenauGlobal.StartHersteller is put in front. Either way index 0 selects that
        /// placeholder. This combo box is not a DropDownList, so any typed name can still be
        /// entered.
        /// </summary>
        private void CmbModHersteller_Fill(object[] herstellerWerte)
        {

            cmbModHersteller.Items.Clear();
            cmbModHersteller.Items.AddRange(herstellerWerte);
            if (cmbModHersteller.Items.Count == 0)
            {
                cmbModHersteller.Items.Add(GenauGlobal.KeinHersteller);
            }
            else
            {
                cmbModHersteller.Items.Insert(0, GenauGlobal.StartHersteller);
            }

            cmbModHersteller.SelectedIndex = 0;

        }


        /// <summary>
        /// Unlike the manufacturer list, a non-empty material list gets no placeholder, so the
        /// first real material is preselected.
        /// </summary>
        private void CmbModMaterial_Fill(object[] materialWerte)
        {
            cmbModZellTechn.Items.Clear();
            cmbModZellTechn.Items.AddRange(materialWerte);
            if (cmbModZellTechn.Items.Count == 0)
            {
                cmbModZellTechn.Items.Add(GenauGlobal.KeinHersteller);
            }
            cmbModZellTechn.SelectedIndex = 0;
        }

        private void cmbModZellTechn_SelectedIndexChanged(object sender, EventArgs e) {
            CheckZellentyp();
        }

        #endregion

        /// <summary>
        /// Raises ModZurueck with the Back button as sender; nothing is saved.
        /// </summary>
        private void btnZurueck_Click(object sender, EventArgs e)
        {
            modZurueckHandler(sender, new EventArgs());
        }

        private void btnModDBCheck_Click(object sender, EventArgs e)
        {
            modDBCheckHandler(sender, new EventArgs());

        }

        private void btnModSpeichern_Click(object sender, EventArgs e)
        {
            ModManipulation((int)Manipulation.Speichern);
        }

        private void btnModAendern_Click(object sender, EventArgs e)
        {
            ModManipulation((int)Manipulation.Aendern);
        }

        private void btnModLoeschen_Click(object sender, EventArgs e)
        {
            ModManipulation((int)Manipulation.Loeschen);
        }

        /// <summary>
        /// Shared path for Save, Change and Delete; id is a Manipulation value. The struct is built
        /// from scratch, so members not assigned here keep their default values. Text fields not
        /// used by this form are filled with "-".
        /// </summary>
        private void ModManipulation(int id)
        {
            // Both failure codes stop here: 1 for missing mandatory fields and 100 for failed
            // plausibility.
            if (PruefeEingabe() >= 1)
            {
                return;
            }
            // Only the percentage fields are copied into the struct, so these calls first turn any
            // value entered only as V, A or mV into its percentage.
            ToleranzBerechnung();
            TKBerechnung();

            StructGUI_User_Module Modulstruct           = new StructGUI_User_Module();
            Modulstruct.Hersteller                      = cmbModHersteller.Text;
            Modulstruct.Modulbezeichnung                = tbModTyp.Text;
            Modulstruct.Material                        = cmbModZellTechn.Text;
            Modulstruct.AnzahlZellenInModul             = "-";
            Modulstruct.ModulLaenge                     = (double)nudModLaenge.Value;
            Modulstruct.ModulBreite                     = (double)nudModBreite.Value;
            // The sizes are in mm, so dividing by 1,000,000 gives m²; for example 1650 × 992 mm
            // gives 1.6368.
            Modulstruct.Flaeche                         = ((Modulstruct.ModulLaenge * Modulstruct.ModulBreite) / 1000000);
            Modulstruct.Gewicht                         = "-";
            Modulstruct.Nennleistung                    = (double)nudModPeakleistungStabil.Value;
            Modulstruct.MppSpannung                     = (double)nudModMPPSpg.Value;
            Modulstruct.Toleranz_MppSpg                 = (double)nudModTolMppSpg_P.Value;
            Modulstruct.MppStrom                        = (double)nudModMPPStrom.Value;
            Modulstruct.Toleranz_MppStrom               = (double)nudModTolMppStrom_P.Value;
            Modulstruct.Kurzschlussstrom                = (double)nudModKurzschlussstrom.Value;
            Modulstruct.Toleranz_Kurzschlussstrom       = (double)nudModTolKurzschl_P.Value;
            Modulstruct.Leerlaufspannung                = (double)nudModLeerlaufspg.Value;
            Modulstruct.Toleranz_Leerlaufspg            = (double)nudModTolLlspg_P.Value;
            Modulstruct.StcWirkungsgrad                 = (double)nudModWirkSTC.Value;
            Modulstruct.ZulaessigeSystemspannungModul   = (double)nudModZulSystemSpg.Value;
            Modulstruct.TemperaturkoeffizientLeerlaufspannung = Math.Round((double)nudModTKLeerC.Value, 4);
            Modulstruct.TemperaturkoeffizientMppStrom   = -999;     // nicht mehr angebotene Datenbankwerte
            #region 
            // Kategorie is 1 without RSK and 3 with it. Adding the grounding bit gives 7 for
            // negative and 11 for positive, and it stays 3 if neither radio button is checked.
            if (this.cbRsk.Checked)
            {
                Modulstruct.Kategorie = (int)ModulKategorie.Akutuell + (int)ModulKategorie.GeneratorErdung;

                if (this.rdbModErdungNeg.Checked)
                {
                    Modulstruct.Kategorie += (int)ModulKategorie.GeneratorErdungNeg;
                }
                else if (this.rdbModErdungPos.Checked)
                {
                    Modulstruct.Kategorie += (int)ModulKategorie.GeneratorErdungPos;
                }
            }
            else
            {
                Modulstruct.Kategorie = (int)ModulKategorie.Akutuell;
            }
            #endregion
            // A zero coefficient is stored as -999, which the ModEingabeWerte setter turns back
            // into 0.
            if(nudModTKKurzschlussstromC.Value == 0)
            {
                Modulstruct.TemperaturkoeffizientKurzschlussstrom = -999;
            }
            else
            {
                Modulstruct.TemperaturkoeffizientKurzschlussstrom = Math.Round((double)nudModTKKurzschlussstromC.Value, 4);
            }
            if(nudModTKMPPSpgC.Value == 0)
            {
                Modulstruct.TemperaturkoeffizientMppSpannung = -999;
            }
            else
            { 
                Modulstruct.TemperaturkoeffizientMppSpannung = Math.Round((double)nudModTKMPPSpgC.Value, 4);
            }


            // Every branch calls its callback first and then raises ModSpeichern with a new object
            // as sender, including Delete. An unknown id does nothing.
            switch (id)
            {
                case (int)Manipulation.Speichern:
                    CallBackModulSpeichern(Modulstruct);
                    modSpeichernHandler(new object(), new EventArgs());
                    break;
                case (int)Manipulation.Aendern:
                    CallBackModulAendern(Modulstruct);
                    modSpeichernHandler(new object(), new EventArgs());
                    break;
                case (int)Manipulation.Loeschen:
                    CallBackModulLoeschen(Modulstruct);
                    modSpeichernHandler(new object(), new EventArgs());
                    break;
                default:
                    break;
            }
        }

        #region Prüfung Eingabe
        /// <summary>
        /// Returns 0 when the input is complete and plausible. Returns 1 and marks the fields red
        /// when any mandatory text is empty or a mandatory number is zero. Returns 100 and marks
        /// the fields yellow when a plausibility rule fails. Colours are reset first, so marks from
        /// an earlier check disappear.
        /// </summary>
        private int PruefeEingabe()
        {
            int retVal = 0;

            System.Drawing.Color farbeRed = System.Drawing.Color.FromArgb(255, 100, 100);
            System.Drawing.Color farbeYellow = System.Drawing.Color.FromArgb(255, 255, 100);

            FarbeRuecksetzen();

            if (cmbModZellTechn.Text != null && cmbModZellTechn.Text.Length == 0)
            {
                cmbModZellTechn.BackColor = farbeRed;
                retVal = 1;
            }
            if (cmbModHersteller.Text != null && cmbModHersteller.Text.Length == 0)
            {
                cmbModHersteller.BackColor = farbeRed;
                retVal = 1;
            }
            if (tbModTyp.Text != null && tbModTyp.Text.Length == 0)
            {
                tbModTyp.BackColor = farbeRed;
                retVal = 1;
            }
            if (nudModPeakleistungStabil.Value == 0)
            {
                nudModPeakleistungStabil.BackColor = farbeRed;
                retVal = 1;
            }
            if (nudModMPPSpg.Value == 0)
            {
                nudModMPPSpg.BackColor = farbeRed;
                retVal = 1;
            }
            if (nudModMPPStrom.Value == 0)
            {
                nudModMPPStrom.BackColor = farbeRed;
                retVal = 1;
            }
            if (nudModMPPStrom.Value == 0)
            {
                nudModMPPStrom.BackColor = farbeRed;
                retVal = 1;
            }
            if (nudModLeerlaufspg.Value == 0)
            {
                nudModLeerlaufspg.BackColor = farbeRed;
                retVal = 1;
            }
            if (nudModKurzschlussstrom.Value == 0)
            {
                nudModKurzschlussstrom.BackColor = farbeRed;
                retVal = 1;
            }
            if (nudModZulSystemSpg.Value == 0)
            {
                nudModZulSystemSpg.BackColor = farbeRed;
                retVal = 1;
            }
            // The open-circuit temperature coefficient counts as given when either its %/°C or its
            // mV/°C field is non-zero, because TKBerechnung can derive the other.
            if ((nudModTKLeerC.Value == 0) && (nudModTKLeermV.Value == 0))
            {
                nudModTKLeerC.BackColor = farbeRed;
                nudModTKLeermV.BackColor = farbeRed;
                retVal = 1;
            }
            if (nudModLaenge.Value == 0)
            {
                nudModLaenge.BackColor = farbeRed;
                retVal = 1;
            }
            if (nudModBreite.Value == 0)
            {
                nudModBreite.BackColor = farbeRed;
                retVal = 1;
            }
            // The plausibility checks only run once every mandatory field is filled.
            if (retVal > 0)
            {
                lblModHinweis.BackColor = farbeRed;
                lblModHinweis.Text = GenauGlobal.GetText("FehlerTxt10") + "\n";
                lblModHinweis.Visible = true;
            }
            else
            {
                // MPP voltage must stay below open-circuit voltage; equal values also fail, for
                // example 30 V and 30 V give 100. The current check below applies the same rule to
                // MPP and short-circuit current.
                if (nudModMPPSpg.Value >= nudModLeerlaufspg.Value)
                {
                    nudModMPPSpg.BackColor = farbeYellow;
                    nudModLeerlaufspg.BackColor = farbeYellow;
                    lblModHinweis.BackColor = farbeYellow;
                    lblModHinweis.Text = GenauGlobal.GetText("FehlerTxt17") + "\n";
                    lblModHinweis.Visible = true;
                    retVal = 100;
                }
                if (nudModMPPStrom.Value >= nudModKurzschlussstrom.Value)
                {
                    nudModMPPStrom.BackColor = farbeYellow;
                    nudModKurzschlussstrom.BackColor = farbeYellow;
                    lblModHinweis.BackColor = farbeYellow;
                    lblModHinweis.Text = GenauGlobal.GetText("FehlerTxt17") + "\n";
                    lblModHinweis.Visible = true;
                    retVal = 100;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Restores the window colour on every field PruefeEingabe may colour and hides the hint
        /// label.
        /// </summary>
        private void FarbeRuecksetzen()
        {
            lblModHinweis.Visible = false;
            cmbModHersteller.BackColor = System.Drawing.SystemColors.Window;
            cmbModZellTechn.BackColor = System.Drawing.SystemColors.Window;
            tbModTyp.BackColor = System.Drawing.SystemColors.Window;
            nudModPeakleistungStabil.BackColor = System.Drawing.SystemColors.Window;
            nudModMPPSpg.BackColor = System.Drawing.SystemColors.Window;
            nudModMPPStrom.BackColor = System.Drawing.SystemColors.Window;
            nudModLeerlaufspg.BackColor = System.Drawing.SystemColors.Window;
            nudModKurzschlussstrom.BackColor = System.Drawing.SystemColors.Window;
            nudModZulSystemSpg.BackColor = System.Drawing.SystemColors.Window;
            nudModWirkSTC.BackColor = System.Drawing.SystemColors.Window;
            nudModTKKurzschlussstromC.BackColor = System.Drawing.SystemColors.Window;
            nudModTKKurzschlussstrommV.BackColor = System.Drawing.SystemColors.Window;
            nudModTKLeerC.BackColor = System.Drawing.SystemColors.Window;
            nudModTKLeermV.BackColor = System.Drawing.SystemColors.Window;
            nudModLaenge.BackColor = System.Drawing.SystemColors.Window;
            nudModBreite.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Editing the manufacturer or the type name hides Delete, because the fields no longer
        /// describe the loaded module.
        /// </summary>
        private void cmbModHersteller_TextChanged(object sender, EventArgs e)
        {
            btnModLoeschen.Visible = false;
        }

        private void tbModTyp_TextChanged(object sender, EventArgs e)
        {
            btnModLoeschen.Visible = false;
        }

        /// <summary>
        /// Runs the same pair completion as saving, without validation or saving.
        /// </summary>
        private void btnTEST_Click(object sender, EventArgs e)
        {
            ToleranzBerechnung();
            TKBerechnung();
        }

        /// <summary>
        /// For each coefficient pair, a zero %/°C field with a non-zero mV/°C field is filled from
        /// the mV value; otherwise a non-zero percentage recomputes the mV value. Example: -120
        /// mV/°C at 30 V gives -120 / 1000 × 100 / 30 = -0.4 %/°C, and back -0.4 × 30000 / 100 =
        /// -120. ModManipulation calls this only after PruefeEingabe has found every reference
        /// value non-zero.
        /// </summary>
        private void TKBerechnung()
        {
            if (!bEingabe)
            {
                if (nudModTKMPPSpgC.Value == 0 && nudModTKMPPSpgmV.Value != 0)
                {
                    nudModTKMPPSpgC.Value = nudModTKMPPSpgmV.Value / 1000 * 100 / nudModMPPSpg.Value;
                }
                else if (nudModTKMPPSpgC.Value != 0)
                {
                    nudModTKMPPSpgmV.Value = nudModTKMPPSpgC.Value * (nudModMPPSpg.Value * 1000) / 100;
                }

                if (nudModTKLeerC.Value == 0 && nudModTKLeermV.Value != 0)
                {
                    nudModTKLeerC.Value = nudModTKLeermV.Value / 1000 * 100 / nudModLeerlaufspg.Value;
                }
                else if (nudModTKLeerC.Value != 0)
                {
                    nudModTKLeermV.Value = nudModTKLeerC.Value * (nudModLeerlaufspg.Value * 1000) / 100;
                }

                if (nudModTKKurzschlussstromC.Value == 0 && nudModTKKurzschlussstrommV.Value != 0)
                {
                    nudModTKKurzschlussstromC.Value = nudModTKKurzschlussstrommV.Value / 1000 * 100 / nudModKurzschlussstrom.Value;
                }
                else if (nudModTKKurzschlussstromC.Value != 0)
                {
                    nudModTKKurzschlussstrommV.Value = nudModTKKurzschlussstromC.Value * (nudModKurzschlussstrom.Value * 1000) / 100;
                }
            }
        }

        /// <summary>
        /// Converts %/°C to mV/°C against the MPP voltage, skipped while that voltage is 0 to avoid
        /// dividing by it in the reverse handler.
        /// </summary>
        private void nudModTKMPPSpgC_ValueChanged(object sender, EventArgs e)
        {
            if (nudModMPPSpg.Value != 0)
            {
                nudModTKMPPSpgmV.Value = nudModTKMPPSpgC.Value * (nudModMPPSpg.Value * 1000) / 100;
            }
        }

        /// <summary>
        /// Clamps the mV value to -10 × MPP voltage, which maps to -1 %/°C, the minimum of the
        /// percentage field. At 30 V, -400 becomes -300 mV/°C, and -300 × 100 / 30000 = -1. It then
        /// derives the percentage.
        /// </summary>
        private void nudModTKMPPSpgmV_ValueChanged(object sender, EventArgs e)
        {
            if (nudModMPPSpg.Value * (-10) >= nudModTKMPPSpgmV.Value)
            {
                nudModTKMPPSpgmV.Value = nudModMPPSpg.Value * (-10);
            }
            if (nudModMPPSpg.Value != 0)
            {
                nudModTKMPPSpgC.Value = nudModTKMPPSpgmV.Value * 100 / (nudModMPPSpg.Value * 1000);
            }
        }

        /// <summary>
        /// Same conversion as the MPP pair, against the open-circuit voltage.
        /// </summary>
        private void nudModTKLeerC_ValueChanged(object sender, EventArgs e)
        {
            if (nudModLeerlaufspg.Value != 0)
            {
                nudModTKLeermV.Value = nudModTKLeerC.Value * (nudModLeerlaufspg.Value * 1000) / 100;
            }
        }

        /// <summary>
        /// Same -1 %/°C clamp as the MPP pair, using -10 × open-circuit voltage.
        /// </summary>
        private void nudModTKLeermV_ValueChanged(object sender, EventArgs e)
        {
            if (nudModLeerlaufspg.Value * (-10) >= nudModTKLeermV.Value)
            {
                nudModTKLeermV.Value = nudModLeerlaufspg.Value * (-10);
            }
            if (nudModLeerlaufspg.Value != 0)
            {
                nudModTKLeerC.Value = nudModTKLeermV.Value * 100 / (nudModLeerlaufspg.Value * 1000);
            }
        }

        /// <summary>
        /// Converts %/°C to mA/°C against the short-circuit current.
        /// </summary>
        private void nudModTKKurzschlussstromC_ValueChanged(object sender, EventArgs e)
        {
            if (nudModKurzschlussstrom.Value != 0)
            {
                nudModTKKurzschlussstrommV.Value = nudModTKKurzschlussstromC.Value * (nudModKurzschlussstrom.Value * 1000) / 100;
            }
        }

        /// <summary>
        /// This coefficient is positive, so the clamp is an upper bound: 10 × short-circuit current
        /// equals +1 %/°C, the maximum of the percentage field. At 8 A, 80 mA/°C gives 80 × 100 /
        /// 8000 = 1.
        /// </summary>
        private void nudModTKKurzschlussstrommV_ValueChanged(object sender, EventArgs e)
        {
            if (nudModKurzschlussstrom.Value * 10 <= nudModTKKurzschlussstrommV.Value)
            {
                nudModTKKurzschlussstrommV.Value = nudModKurzschlussstrom.Value * 10;
            }
            if (nudModKurzschlussstrom.Value != 0)
            {
                nudModTKKurzschlussstromC.Value = nudModTKKurzschlussstrommV.Value * 100 / (nudModKurzschlussstrom.Value * 1000);
            }
        }

        /// <summary>
        /// Same pair rule as TKBerechnung for the four tolerances, with absolute = percent ×
        /// reference / 100; for example 3 % of 30 V is 0.9 V. A zero percentage with a non-zero
        /// absolute value is filled from the absolute value.
        /// </summary>
        private void ToleranzBerechnung()
        {
            if (!bEingabe)
            {
                if (nudModTolMppSpg_P.Value == 0 && nudModTolMppSpg_V.Value != 0)
                {
                    nudModTolMppSpg_P.Value = nudModTolMppSpg_V.Value * 100 / nudModMPPSpg.Value;
                }
                else if (nudModTolMppSpg_P.Value != 0)
                {
                    nudModTolMppSpg_V.Value = nudModTolMppSpg_P.Value * nudModMPPSpg.Value / 100;
                }

                if (nudModTolLlspg_P.Value == 0 && nudModTolLlspg_V.Value != 0)
                {
                    nudModTolLlspg_P.Value = nudModTolLlspg_V.Value * 100 / nudModLeerlaufspg.Value;
                }
                else if (nudModTolLlspg_P.Value != 0)
                {
                    nudModTolLlspg_V.Value = nudModTolLlspg_P.Value * nudModLeerlaufspg.Value / 100;
                }

                if (nudModTolMppStrom_P.Value == 0 && nudModTolMppStrom_A.Value != 0)
                {
                    nudModTolMppStrom_P.Value = nudModTolMppStrom_A.Value * 100 / nudModMPPStrom.Value;
                }
                else if (nudModTolMppStrom_P.Value != 0)
                {
                    nudModTolMppStrom_A.Value = nudModTolMppStrom_P.Value * nudModMPPStrom.Value / 100;
                }

                if (nudModTolKurzschl_P.Value == 0 && nudModTolKurzschl_A.Value != 0)
                {
                    nudModTolKurzschl_P.Value = nudModTolKurzschl_A.Value * 100 / nudModKurzschlussstrom.Value;
                }
                else if (nudModTolKurzschl_P.Value != 0)
                {
                    nudModTolKurzschl_A.Value = nudModTolKurzschl_P.Value * nudModKurzschlussstrom.Value / 100;
                }
            }
        }

        /// <summary>
        /// Keeps the absolute MPP voltage tolerance in step with the percentage while the MPP
        /// voltage is non-zero.
        /// </summary>
        private void nudModTolMppSpg_P_ValueChanged(object sender, EventArgs e)
        {
            if (nudModMPPSpg.Value != 0)
            {
                nudModTolMppSpg_V.Value = nudModTolMppSpg_P.Value * nudModMPPSpg.Value / 100;
            }
        }

        /// <summary>
        /// The absolute tolerance is capped at the reference value, that is 100 %. With 30 V, an
        /// entry of 31 becomes 30 and the percentage becomes 100.
        /// </summary>
        private void nudModTolMppSpg_V_ValueChanged(object sender, EventArgs e)
        {
            if (nudModMPPSpg.Value <= nudModTolMppSpg_V.Value)
            {
                nudModTolMppSpg_V.Value = nudModMPPSpg.Value;
            }
            if (nudModMPPSpg.Value != 0)
            {
                nudModTolMppSpg_P.Value = nudModTolMppSpg_V.Value * 100 / nudModMPPSpg.Value;
            }
        }

        /// <summary>
        /// Percent-to-volt update for the open-circuit voltage tolerance.
        /// </summary>
        private void nudModTolLlspg_P_ValueChanged(object sender, EventArgs e)
        {
            if (nudModLeerlaufspg.Value != 0)
            {
                nudModTolLlspg_V.Value = nudModTolLlspg_P.Value * nudModLeerlaufspg.Value / 100;
            }
        }

        /// <summary>
        /// Caps the volt tolerance at the open-circuit voltage, then derives the percentage.
        /// </summary>
        private void nudModTolLlspg_V_ValueChanged(object sender, EventArgs e)
        {
            if (nudModLeerlaufspg.Value <= nudModTolLlspg_V.Value)
            {
                nudModTolLlspg_V.Value = nudModLeerlaufspg.Value;
            }
            if (nudModLeerlaufspg.Value != 0)
            {
                nudModTolLlspg_P.Value = nudModTolLlspg_V.Value * 100 / nudModLeerlaufspg.Value;
            }
        }

        /// <summary>
        /// Percent-to-ampere update for the MPP current tolerance.
        /// </summary>
        private void nudModTolMppStrom_P_ValueChanged(object sender, EventArgs e)
        {
            if (nudModMPPStrom.Value != 0)
            {
                nudModTolMppStrom_A.Value = nudModTolMppStrom_P.Value * nudModMPPStrom.Value / 100;
            }
        }

        /// <summary>
        /// Caps the ampere tolerance at the MPP current, then derives the percentage.
        /// </summary>
        private void nudModTolMppStrom_A_ValueChanged(object sender, EventArgs e)
        {
            if (nudModMPPStrom.Value <= nudModTolMppStrom_A.Value)
            {
                nudModTolMppStrom_A.Value = nudModMPPStrom.Value;
            }
            if (nudModMPPStrom.Value != 0)
            {
                nudModTolMppStrom_P.Value = nudModTolMppStrom_A.Value * 100 / nudModMPPStrom.Value;
            }
        }

        /// <summary>
        /// Percent-to-ampere update for the short-circuit current tolerance.
        /// </summary>
        private void nudModTolKurzschl_P_ValueChanged(object sender, EventArgs e)
        {
            if (nudModKurzschlussstrom.Value != 0)
            {
                nudModTolKurzschl_A.Value = nudModTolKurzschl_P.Value * nudModKurzschlussstrom.Value / 100;
            }
        }

        /// <summary>
        /// Caps the ampere tolerance at the short-circuit current, then derives the percentage.
        /// </summary>
        private void nudModTolKurzschl_A_ValueChanged(object sender, EventArgs e)
        {
            if (nudModKurzschlussstrom.Value <= nudModTolKurzschl_A.Value)
            {
                nudModTolKurzschl_A.Value = nudModKurzschlussstrom.Value;
            }
            if (nudModKurzschlussstrom.Value != 0)
            {
                nudModTolKurzschl_P.Value = nudModTolKurzschl_A.Value * 100 / nudModKurzschlussstrom.Value;
            }
        }
        #endregion

        #region 

        /// <summary>
        /// Divides peak power by the area in m² to get W/m², then divides by 10 to express it as a
        /// percentage of the 1000 W/m² STC irradiance. Example: 300 Wp on 1650 × 992 mm gives 300 /
        /// 1.6368 ≈ 183.28 W/m², so 18.33 %. Results above the field's maximum are capped there. If
        /// any input is zero, the old value stays.
        /// </summary>
        public void WirkungsgradSTCBerechnen()
        {
            decimal berechnterWirkungsgrad = 0;

            if (nudModPeakleistungStabil.Value > 0 && nudModLaenge.Value > 0 && nudModBreite.Value > 0)
            {
                berechnterWirkungsgrad = (nudModPeakleistungStabil.Value / ((nudModLaenge.Value * nudModBreite.Value) / 1000000)) / 10;

                if (berechnterWirkungsgrad > nudModWirkSTC.Maximum)
                {
                    nudModWirkSTC.Value = nudModWirkSTC.Maximum;
                }
                else
                {
                    nudModWirkSTC.Value = Math.Round(berechnterWirkungsgrad, 2);
                }

                nudModWirkSTC.Enabled = false;
            }
        }

        /// <summary>
        /// Zeroes only the absolute and mV fields; the percentage fields are zeroed through their
        /// paired handlers or overwritten by the loader.
        /// </summary>
        private void ResetWerte()
        {
            nudModTKKurzschlussstrommV.Value = 0;
            nudModTKLeermV.Value = 0;
            nudModTKMPPSpgmV.Value = 0;
            nudModTolKurzschl_A.Value = 0;
            nudModTolLlspg_V.Value = 0;
            nudModTolMppSpg_V.Value = 0;
            nudModTolMppStrom_A.Value = 0;
        }

        /// <summary>
        /// Width, length and peak power each recompute the efficiency, including while a module is
        /// being loaded.
        /// </summary>
        private void nudModBreite_ValueChanged(object sender, EventArgs e)
        {
            // STC Wirkungsgrad berechnen
            WirkungsgradSTCBerechnen();
        }

        private void nudModLaenge_ValueChanged(object sender, EventArgs e)
        {
            // STC Wirkungsgrad berechnen
            WirkungsgradSTCBerechnen();
        }

        private void nudModPeakleistungStabil_ValueChanged(object sender, EventArgs e)
        {
            // STC Wirkungsgrad berechnen
            WirkungsgradSTCBerechnen();
        }

        /// <summary>
        /// The radio buttons only show when RSK is checked. Hiding them leaves their Checked state
        /// unchanged, but ModManipulation reads them only when cbRsk is checked.
        /// </summary>
        private void cbRsk_CheckedChanged(object sender, EventArgs e)
        {
            this.rdbModErdungPos.Visible = this.cbRsk.Checked;
            this.rdbModErdungNeg.Visible = this.cbRsk.Checked;
        }


        #endregion
    }
}
