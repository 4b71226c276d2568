/*
 * The program opens one main window that owns a single GenAuCalcMan and six panels. Each panel
 * event passes its value to a setter on that manager, and the affected view is then refilled from
 * the manager. ZeigeSchritt handles navigation: it keeps the step in 0..2, holds back the results
 * step until bErgOK is set, and hides every panel before showing the one for the new step. Within
 * step 1, ZeigeWR switches between the checklist, multistring and cabling views and remembers the
 * choice in wrView. Projects are read and written as binary files that start with a header string,
 * and printing builds a GenauPrintDaten from the manager, the checklist and the print assistant's
 * choices.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using GenAuPlusCalcLib;
using GenAuPlusCalcMan;
using SunnyD_GUI_Strc;

namespace GenAU_Plus
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      // The start directory is handed on so that the manager and the image folder "data" are found
      // relative to it.
      Application.Run(new FormMain(Application.StartupPath));
    }
  }

  /// <summary>
  /// The main window: creates GenAuCalcMan and every panel, joins the panels' events to it and
  /// leads through the steps PV -> inverter -> results.
  /// </summary>
  public class FormMain : Form
  {
    /// <summary>
    /// Holds the project's state; the panels show values read from it and report changes back to
    /// it.
    /// </summary>
    internal GenAuCalcMan calcMan;
    string appPath, imagePath;
    ToolTip tp = new ToolTip();
    ImageList imgLED = new ImageList();
    /// <summary>
    /// Each holds the 11 images loaded by LadeBilder; unlike the LED images, no placeholder
    /// replaces a null result.
    /// </summary>
    Image[] imgErgGrafiken, imgChkGrafiken;

    internal Panel_PV pnlPV;
    internal Panel_Modul_Eingabe pnlModEing;
    internal Panel_Checkliste pnlCheckliste;
    internal Panel_Multistring pnlMulti;
    internal Panel_Verkabelung pnlVerkabelung;
    internal Panel_Ergebnis pnlErg;

    /// <summary>
    /// ZeigeSchritt assigns it after its range checks, and the back and forward buttons step from
    /// it.
    /// </summary>
    internal int step;          // 0 PV, 1 inverter, 2 results
    /// <summary>
    /// The last view of step 1: "pnlWRChecklist", "pnlWRMulti" or "pnlWRVerkabelg"; it also serves
    /// as the help key for step 1.
    /// </summary>
    string wrView = "pnlWRChecklist";
    /// <summary>
    /// Set by the checklist's mandatory-field event and cleared by Neu and Oeffnen; it gates step
    /// 2, preview, printing and PDF output.
    /// </summary>
    bool bErgOK;
    /// <summary>
    /// The module last handed to the editor's callbacks; a null Modulbezeichnung makes the help
    /// show the new-entry text.
    /// </summary>
    StructGUI_User_Module savedModule;

    /// <summary>
    /// Null until the project is saved or opened; while null, Speichern asks for a file name.
    /// </summary>
    internal string projektDatei;
    internal StructGUI_DruckOutput userSetting;
    /// <summary>
    /// Indices of the result rows to print, in their order; null means all rows, while an empty
    /// array means none.
    /// </summary>
    internal int[] ergebnisTexte;

    MenuStrip menu = new MenuStrip();
    Label lblPVPanel, lblWRPanel, lblErgPanel, lblWRMain, lblWRChecklist, lblWRMulti, lblWRVerkablg, lblSystem, lblHelp;
    Label lblSystemBox = new Label();
    Label lblHelpText = new Label();
    Button btnPVPanel, btnWRPanel, btnErgPanel, btnZurueck, btnVorwaerts;

    /// <summary>
    /// The manager is created first because the panels are built from its lists; the texts are set
    /// after the panels because ZeigeHilfe reads pnlModEing.
    /// </summary>
    public FormMain(string appPath)
    {
      this.appPath = appPath;
      imagePath = Path.Combine(appPath, "data");
      Name = "FormMain";
      Text = GenauGlobal.m_sProgName + " " + GenauGlobal.m_sVersionString;
      MinimumSize = new Size(GenauGlobal.iMinMonitorSizeW, GenauGlobal.iMinMonitorSizeH);
      Size = MinimumSize;

      calcMan = new GenAuCalcMan(appPath);
      // The manager learns the UI language from the thread culture before it loads the weather
      // database info and the module parameters.
      calcMan.IsDeutsch = IsDeutsch;
      calcMan.GetWetterDBInfo();
      calcMan.LeseModPara(GenauGlobal.strDuennschichtmodule);
      calcMan.ModulDBAutoCheck();
      Struct_GUI_Ergebnisse.HelpTranslator = GenauGlobal.GetText;

      // Runs over every LED_Farbe value up to Stern_kleiner, loading files led0, led1 and so on; a
      // missing image becomes a blank 13x13 bitmap, so the image list's indices still match the
      // enum values.
      for (int i = 0; i <= (int)LED_Farbe.Stern_kleiner; i++)
        imgLED.Images.Add(GenauGlobal.SetzeGrafik(Path.Combine(imagePath, "led" + i)) ?? new Bitmap(13, 13));
      imgErgGrafiken = LadeBilder("e");
      imgChkGrafiken = LadeBilder("d");

      ErstelleSteuerung();
      ErstellePanels();
      SetzeTexte();
      ZeigeSchritt(0);
    }

    static bool IsDeutsch
    {
      // Compares only the two-letter name, so de-DE, de-AT and de-CH all count as German.
      get { return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de"; }
    }

    /// <summary>
    /// Loads the files prefix1..prefix11 from the data folder, so for prefix "e" index 0 holds "e1"
    /// and index 10 holds "e11".
    /// </summary>
    Image[] LadeBilder(string prefix)
    {
      Image[] img = new Image[11];
      for (int i = 0; i < img.Length; i++)
        img[i] = GenauGlobal.SetzeGrafik(Path.Combine(imagePath, prefix + (i + 1)));
      return img;
    }

    #region Aufbau
    /// <summary>
    /// With a click handler the label acts as a link with a hand cursor; with null it stays plain
    /// text.
    /// </summary>
    Label NeuesLabel(string name, int x, int y, EventHandler click)
    {
      Label l = new Label();
      l.Name = name;
      l.Location = new Point(x, y);
      l.AutoSize = true;
      if (click != null) { l.Click += click; l.Cursor = Cursors.Hand; }
      Controls.Add(l);
      return l;
    }

    Button NeuerButton(string name, string text, int x, int y, EventHandler click)
    {
      Button b = new Button();
      b.Name = name;
      b.Text = text;
      b.Location = new Point(x, y);
      b.Size = new Size(30, 26);
      b.Click += click;
      Controls.Add(b);
      return b;
    }

    /// <summary>
    /// Each step label does the same as its numbered button; back and forward pass step-1 and
    /// step+1, and ZeigeSchritt ignores values outside 0..2.
    /// </summary>
    void ErstelleSteuerung()
    {
      MainMenuStrip = menu;
      Controls.Add(menu);
      btnPVPanel = NeuerButton("btnPVPanel", "1", 22, 40, delegate { ZeigeSchritt(0); });
      lblPVPanel = NeuesLabel("lblPVPanel", 56, 46, delegate { ZeigeSchritt(0); });
      btnWRPanel = NeuerButton("btnWRPanel", "2", 200, 40, delegate { ZeigeSchritt(1); });
      lblWRPanel = NeuesLabel("lblWRPanel", 234, 46, delegate { ZeigeSchritt(1); });
      btnErgPanel = NeuerButton("btnErgPanel", "3", 380, 40, delegate { ZeigeSchritt(2); });
      lblErgPanel = NeuesLabel("lblErgPanel", 414, 46, delegate { ZeigeSchritt(2); });
      btnZurueck = NeuerButton("btnZurueck", "<", 560, 40, delegate { ZeigeSchritt(step - 1); });
      btnVorwaerts = NeuerButton("btnVorwaerts", ">", 594, 40, delegate { ZeigeSchritt(step + 1); });
      lblWRMain = NeuesLabel("lblWRMain", 22, 80, null);
      // These keys are the ones ZeigeWR and the help expect; "pnlWRVerkabelg" reaches ZeigeWR's
      // last branch.
      lblWRChecklist = NeuesLabel("lblWRChecklist", 200, 80, delegate { ZeigeWR("pnlWRChecklist"); });
      lblWRMulti = NeuesLabel("lblWRMulti", 330, 80, delegate { ZeigeWR("pnlWRMulti"); });
      lblWRVerkablg = NeuesLabel("lblWRVerkablg", 460, 80, delegate { ZeigeWR("pnlWRVerkabelg"); });
      lblSystem = NeuesLabel("lblSystem", GenauGlobal.Pos_System.X, GenauGlobal.Pos_System.Y - 20, null);
      lblSystemBox.Location = GenauGlobal.Pos_System;
      lblSystemBox.Size = new Size(220, 300);
      Controls.Add(lblSystemBox);
      lblHelp = NeuesLabel("lblHelp", 785, 440, null);
      lblHelpText.Location = new Point(785, 460);
      lblHelpText.Size = new Size(220, 240);
      Controls.Add(lblHelpText);
    }

    void ErstellePanels()
    {
      ErstellePanelPV();
      ErstellePanelMulti();

      // The save and change callbacks pass the module to the manager and keep it in savedModule so
      // NachModulSpeichern can select it afterwards; delete also resets the manager's modules and
      // replaces savedModule with a new, empty one.
      pnlModEing = new Panel_Modul_Eingabe(calcMan.GetModulHersteller(1, GenauGlobal.strUser), calcMan.GetModulMaterial(),
        delegate(object s) { calcMan.ModuleSpeichern(s); savedModule = (StructGUI_User_Module)s; },
        delegate(object s) { calcMan.ModuleAendern(s); savedModule = (StructGUI_User_Module)s; },
        delegate(object s) { calcMan.ModuleLoeschen(s); calcMan.ResetModule(); savedModule = new StructGUI_User_Module(); });
      pnlModEing.Location = GenauGlobal.Pos_Panels;
      pnlModEing.Image_Path = imagePath;
      pnlModEing.Visible = false;
      pnlModEing.ModZurueck += delegate { ZeigeSchritt(0); };
      pnlModEing.ModSpeichern += delegate { NachModulSpeichern(); };
      pnlModEing.ModDBCheck += delegate { calcMan.ModulDBAutoCheck(); };
      Controls.Add(pnlModEing);

      // The last delegate ignores its argument and returns the number of multistring inputs, or 0
      // when the design is not multistring.
      pnlCheckliste = new Panel_Checkliste(imgLED, imgErgGrafiken, imgChkGrafiken, tp, calcMan.GetWRDatenByKategorieUndLand,
        calcMan.GetWR_FillDetailsPicture, calcMan.GetWR_FillDetailsText,
        delegate(string s) { return new object[] { calcMan.IsMultiString ? calcMan.AnzMultiEingaenge : 0 }; });
      pnlCheckliste.Location = GenauGlobal.Pos_WRPanels;
      pnlCheckliste.Image_Path = imagePath;
      pnlCheckliste.WRNeuWRTyp += OnNeuerWR;
      // Each field handler reads the spinner value from the ErgTextPanel sender, hands it to the
      // manager and redraws the checklist; the grid voltage is truncated to int.
      pnlCheckliste.ChecklisteNeuAnzWR = delegate(object s, EventArgs e) { calcMan.NeueAnzahlWechselrichter(WertAus(s)); NeueCheckliste(); };
      pnlCheckliste.ChecklisteNeuNetzspannung = delegate(object s, EventArgs e) { calcMan.NeueNetzspannung((int)WertAus(s)); NeueCheckliste(); };
      pnlCheckliste.ChecklisteNeuAnzString = delegate(object s, EventArgs e) { calcMan.NeueAnzahlString(WertAus(s), ((ErgTextPanel)s).AnzahlWertIndex); NeueCheckliste(); };
      pnlCheckliste.ChecklisteNeuAnzModule = delegate(object s, EventArgs e) { calcMan.NeueAnzahlModule(WertAus(s), ((ErgTextPanel)s).AnzahlWertIndex); NeueCheckliste(); };
      pnlCheckliste.ChecklisteNeuVerschiebungsfaktor = delegate(object s, EventArgs e) { calcMan.NeuerVerschiebungsfaktor(WertAus(s)); NeueCheckliste(); };
      pnlCheckliste.ChecklisteMultiBtn += delegate { ZeigeSystem(); };
      pnlCheckliste.SystemansichtReset += delegate { ZeigeSystem(); };
      // Results become reachable only when the panel reports its mandatory fields as filled and
      // the manager's result state also allows it.
      pnlCheckliste.PV_PlichtfelderOK += delegate(object s, EventArgs e) { bErgOK = (bool)s && calcMan.GetZustandErgebnis; SetzeSchrittButtons(); };
      Controls.Add(pnlCheckliste);

      pnlVerkabelung = new Panel_Verkabelung(calcMan.GetQuerschnitt(), calcMan.GetVKWerte, imgLED, tp);
      pnlVerkabelung.Location = GenauGlobal.Pos_WRPanels;
      // Each cabling change is stored, then the cabling is recalculated.
      pnlVerkabelung.VerkabelungNeuErgRelevanzDC = delegate(object s, EventArgs e) { calcMan.NeueVKDCrelevant((bool)s); NeueKabel(); };
      pnlVerkabelung.VerkabelungNeuErgRelevanzAC = delegate(object s, EventArgs e) { calcMan.NeueVKACrelevant((bool)s); NeueKabel(); };
      pnlVerkabelung.VerkabelungNeuLaengeDC = delegate(object s, EventArgs e) { calcMan.NeueVKdLaengeDC((double)s); NeueKabel(); };
      pnlVerkabelung.VerkabelungNeuLaengeAC = delegate(object s, EventArgs e) { calcMan.NeueVKdLaengeAC((double)s); NeueKabel(); };
      pnlVerkabelung.VerkabelungNeuQuerschnDC = delegate(object s, EventArgs e) { calcMan.NeueVKdQuerschnDC((double)s); NeueKabel(); };
      pnlVerkabelung.VerkabelungNeuQuerschnAC = delegate(object s, EventArgs e) { calcMan.NeueVKdQuerschnAC((double)s); NeueKabel(); };
      pnlVerkabelung.NeuManuelleBerechnung += delegate(object s, EventArgs e) { calcMan.NeueVKAutoBer((bool)s); NeueKabel(); };
      pnlVerkabelung.Visible = false;
      Controls.Add(pnlVerkabelung);

      pnlErg = new Panel_Ergebnis(imgErgGrafiken, imgLED, tp);
      pnlErg.Location = GenauGlobal.Pos_Panels;
      pnlErg.ErgVorschau += delegate { Vorschau(); };
      pnlErg.ErgDrucken += delegate { Drucken(); };
      pnlErg.ErgLayout += delegate { Druckassistent(); };
      // Fired by the results panel; shows error text FehlerTxt22 over this window.
      pnlErg.evKeinErtrag += delegate { MessageBox.Show(this, GenauGlobal.GetText("FehlerTxt22"), Text); };
      Controls.Add(pnlErg);
    }

    /// <summary>
    /// Called again after a module save and by Neu; the old panel is removed and disposed first, so
    /// only one PV panel remains in Controls.
    /// </summary>
    void ErstellePanelPV()
    {
      if (pnlPV != null) { Controls.Remove(pnlPV); pnlPV.Dispose(); }
      // Read before the new panel is built, so the previous region and country are still available
      // to be restored below.
      StructGUI_PV pv = calcMan.PVPanelWerte;
      pnlPV = new Panel_PV(calcMan.GetRegion(), calcMan.GetModulHersteller(0, GenauGlobal.strUser),
        calcMan.GetLandByRegion, calcMan.GetStandortByLand, calcMan.GetNeigungCB, calcMan.GetAzimutByOrtAsObject,
        calcMan.GetModulTypByHersteller, calcMan.GetModulInfo);
      // GetRegion forgets the chosen region and country; the site stays chosen, as in Sprache.
      if (pv.Land != null) { calcMan.GetLandByRegion(pv.Region); calcMan.GetStandortByLand(pv.Land); }
      pnlPV.Location = GenauGlobal.Pos_Panels;
      pnlPV.PV_Neigungswinkel = imagePath + GenauGlobal.strImageNeigung;
      pnlPV.PV_Azimut = imagePath + GenauGlobal.strImageKompass;
      // The sender carries the new value; the power and area events send a double[2], and the
      // module count sends one value with 0 as the second argument.
      pnlPV.PVNeuOrt += delegate(object s, EventArgs e) { calcMan.NeuerOrt((string)s, false); };
      pnlPV.PVNeuTempMin += delegate(object s, EventArgs e) { calcMan.NeueMinTemperatur((double)s); };
      pnlPV.PVNeuTempArbeit += delegate(object s, EventArgs e) { calcMan.NeueArbTemperatur((double)s); };
      pnlPV.PVNeuTempMax += delegate(object s, EventArgs e) { calcMan.NeueMaxTemperatur((double)s); };
      pnlPV.PVNeuModul += delegate(object s, EventArgs e) { calcMan.NeuerModulTyp((string)s, pnlPV.Hersteller, GenauGlobal.strUser, GenauGlobal.strDuennschichtmodule); };
      pnlPV.PVNeuLeistung += delegate(object s, EventArgs e) { double[] v = (double[])s; calcMan.NeueAnlagenauslegung(VorgabeAuslegung.V_Leistung, v[0], v[1]); };
      pnlPV.PVNeuModulAnz += delegate(object s, EventArgs e) { calcMan.NeueAnlagenauslegung(VorgabeAuslegung.V_Modulanzahl, (double)s, 0); };
      pnlPV.PVNeuFlaeche += delegate(object s, EventArgs e) { double[] v = (double[])s; calcMan.NeueAnlagenauslegung(VorgabeAuslegung.V_Flaeche, v[0], v[1]); };
      pnlPV.PVNeuNeigung += delegate(object s, EventArgs e) { calcMan.NeuerNeigungswinkel((double)s); };
      pnlPV.PVNeuNeigungOptimiert += delegate(object s, EventArgs e) { calcMan.NeuerWinkelOpimiert((bool)s); };
      pnlPV.PVNeuAzimut += delegate(object s, EventArgs e) { calcMan.NeuerAzimut((double)s); };
      pnlPV.PVNeuNachfuehrg += delegate(object s, EventArgs e) { calcMan.NeueAzimutNachfuehrung((bool)s); };
      pnlPV.PVNeuKategorieAuswahl += delegate(object s, EventArgs e) { calcMan.NeuePVModKategorie((uint)s); };
      // False opens the editor for a new module, true opens it on the selected one.
      pnlPV.PVModulEing += delegate { ZeigeModulEditor(false); };
      pnlPV.PVModulBearb += delegate { ZeigeModulEditor(true); };
      // Unlike the checklist's event, this one only refreshes the buttons and leaves bErgOK
      // unchanged.
      pnlPV.PV_PlichtfelderOK += delegate { SetzeSchrittButtons(); };
      Controls.Add(pnlPV);
    }

    /// <summary>
    /// Rebuilt for the same reason as the PV panel; each handler passes the MultiWRPanel's Index,
    /// so the manager updates that input only.
    /// </summary>
    void ErstellePanelMulti()
    {
      if (pnlMulti != null) { Controls.Remove(pnlMulti); pnlMulti.Dispose(); }
      pnlMulti = new Panel_Multistring(calcMan.GetModulHersteller(0, GenauGlobal.strUser), calcMan.GetModulTypByHersteller_ohneKat,
        calcMan.GetNeigungCB, tp);
      pnlMulti.Location = GenauGlobal.Pos_WRPanels;
      pnlMulti.WRMultiNeuModulTyp = delegate(object s, EventArgs e)
      {
        MultiWRPanel p = (MultiWRPanel)s;
        calcMan.NeuerModulTyp(p.Module, p.Hersteller, p.Index, GenauGlobal.strUser, GenauGlobal.strDuennschichtmodule);
      };
      pnlMulti.WRMultiNeuNeigung = delegate(object s, EventArgs e) { MultiWRPanel p = (MultiWRPanel)s; calcMan.NeuerNeigungswinkel((double)p.Neigung, p.Optimierung, p.Index); };
      pnlMulti.WRMultiNeuNeigungOptimiert = delegate(object s, EventArgs e) { MultiWRPanel p = (MultiWRPanel)s; calcMan.NeueWinkelOpimiert(p.Optimierung, p.Index); };
      pnlMulti.WRMultiNeuAzimuth = delegate(object s, EventArgs e) { MultiWRPanel p = (MultiWRPanel)s; calcMan.NeuerAzimut((double)p.Azimut, p.Index); };
      pnlMulti.WRMultiNeuNachfuehrung = delegate(object s, EventArgs e) { MultiWRPanel p = (MultiWRPanel)s; calcMan.NeueAzimutNachfuehrung(p.Nachfuehrung, p.Index); };
      pnlMulti.WRMultiNeuAnzString = delegate(object s, EventArgs e) { MultiWRPanel p = (MultiWRPanel)s; calcMan.NeueAnzahlString((double)p.AnzahlString, p.Index); };
      pnlMulti.WRMultiNeuAnzModule = delegate(object s, EventArgs e) { MultiWRPanel p = (MultiWRPanel)s; calcMan.NeueAnzahlModule((double)p.AnzahlModule, p.Index); };
      Controls.Add(pnlMulti);
    }
    #endregion

    #region Menue und Texte
    /// <summary>
    /// Runs at start and after each language switch; the menu is rebuilt from scratch because its
    /// texts depend on the language.
    /// </summary>
    void SetzeTexte()
    {
      GenauGlobal.SetControlText(this);
      Text = GenauGlobal.m_sProgName + " " + GenauGlobal.m_sVersionString;
      menu.Items.Clear();
      // Row m holds the items of menu m; the null row is skipped but keeps its index, so the help
      // menu still asks GetMenuText for index 3.
      EventHandler[][] aktionen = {
        new EventHandler[] { delegate { Neu(); }, delegate { Oeffnen(); }, delegate { Speichern(false); }, delegate { Speichern(true); },
          delegate { Vorschau(); }, delegate { Drucken(); }, delegate { Druckassistent(); }, delegate { Close(); } },
        new EventHandler[] { delegate { Sprache("de-DE"); }, delegate { Sprache("en-GB"); } },
        null,
        new EventHandler[] { delegate { new dlgNutzungInfo(tp).ShowDialog(this); }, delegate { Info(); },
          delegate { Oeffne(Path.Combine(Path.Combine(appPath, GenauGlobal.strHandbuchPfad), GenauGlobal.strHandbuchFile)); },
          delegate { Oeffne(GenauGlobal.strRENMENOWebSites[0]); } } };
      for (int m = 0; m < aktionen.Length; m++)
      {
        if (aktionen[m] == null) continue;
        ToolStripMenuItem item = new ToolStripMenuItem(GenauGlobal.GetMenuText(m));
        for (int s = 0; s < aktionen[m].Length; s++)
          item.DropDownItems.Add(GenauGlobal.GetMenuText(m, s), null, aktionen[m][s]);
        menu.Items.Add(item);
      }
      ZeigeHilfe();
    }

    /// <summary>
    /// The site lists are refilled in the new language while the chosen region, country and city
    /// stay selected; then all panels and the menu are retexted and the current step is shown
    /// again.
    /// </summary>
    internal void Sprache(string kultur)
    {
      Thread.CurrentThread.CurrentUICulture = new CultureInfo(kultur);
      calcMan.IsDeutsch = IsDeutsch;
      calcMan.GetWetterDBInfo();
      StructGUI_PV pv = calcMan.PVPanelWerte;
      pnlPV.SpezielleSprachumschaltung(calcMan.GetRegion(), pv.Region, calcMan.GetLandByRegion(pv.Region), pv.Land,
        calcMan.GetStandortByLand(pv.Land), pv.Stadt);
      pnlCheckliste.SpezielleSprachumschaltung();
      foreach (Control c in new Control[] { pnlPV, pnlModEing, pnlCheckliste, pnlMulti, pnlVerkabelung, pnlErg })
        GenauGlobal.SetControlText(c);
      SetzeTexte();
      ZeigeSchritt(step);
    }

    void Info()
    {
      dlgHelpInfo dlg = new dlgHelpInfo(tp);
      dlg.Programminfo = GenauGlobal.m_sProgName + " " + GenauGlobal.m_sVersionString;
      // Each entry of the returned arrays is converted to text and given its own line.
      dlg.Datenbankinfo = string.Join("\r\n", Array.ConvertAll(calcMan.GetDatenbankInfo(), Convert.ToString));
      dlg.WetterDBinfo = string.Join("\r\n", Array.ConvertAll(calcMan.GetWetterDBInfo(), Convert.ToString));
      dlg.ShowDialog(this);
    }

    /// <summary>
    /// Starts a file or web address through the shell; any exception is swallowed, so a failure
    /// shows no message.
    /// </summary>
    static void Oeffne(string ziel)
    {
      try { Process.Start(ziel); }
      catch (Exception) { }
    }
    #endregion

    #region Schritte
    void ZeigeHilfe()
    {
      // Help key: in step 0 it is "pnlModEing" or "pnlModBearb" while the editor is open,
      // otherwise "pnlPV"; in step 1 it is wrView; in step 2 it is "pnlErg".
      string panel = step == 0 ? (pnlModEing.Visible ? (savedModule.Modulbezeichnung == null ? "pnlModEing" : "pnlModBearb") : "pnlPV")
        : step == 1 ? wrView : "pnlErg";
      lblHelpText.Text = GenauGlobal.GetHilfeTexte(panel);
    }

    /// <summary>
    /// Step 1 needs the PV mandatory fields and step 2 also needs bErgOK; forward is enabled from
    /// step 0 or 1 under those conditions, never from step 2.
    /// </summary>
    void SetzeSchrittButtons()
    {
      bool wrOK = pnlPV.PflichtfelderOK;
      btnWRPanel.Enabled = lblWRPanel.Enabled = wrOK;
      btnErgPanel.Enabled = lblErgPanel.Enabled = wrOK && bErgOK;
      btnZurueck.Enabled = step > 0;
      btnVorwaerts.Enabled = (step == 0 && wrOK) || (step == 1 && bErgOK);
    }

    internal void ZeigeSchritt(int neu)
    {
      // Going forward from step 2 asks for 3 and is ignored here.
      if (neu < 0 || neu > 2) return;
      // Results are refused without bErgOK: coming from step 1 a message is shown, and coming from
      // step 0 the window moves silently to step 1.
      if (neu == 2 && !bErgOK)
      {
        if (step == 1) MessageBox.Show(this, GenauGlobal.GetText("strFehlerErgebnis"), Text);
        neu = 1;
      }
      step = neu;
      // The module editor is hidden too, so changing step always leaves the editor.
      foreach (Control c in new Control[] { pnlPV, pnlModEing, pnlCheckliste, pnlMulti, pnlVerkabelung, pnlErg })
        c.Visible = false;
      foreach (Control c in new Control[] { lblWRMain, lblWRChecklist, lblWRMulti, lblWRVerkablg, lblSystem, lblSystemBox })
        c.Visible = step == 1;
      // The multistring tab is visible only in step 1 and only for multistring designs.
      lblWRMulti.Visible = step == 1 && calcMan.IsMultiString;

      if (step == 0)
      {
        pnlPV.PanelToolTip = tp;
        pnlPV.PVWerte = calcMan.PVPanelWerte;
      }
      else if (step == 1)
        ZeigeWR(wrView);
      else
      {
        // The status window runs from 0 to 2: it is set to 1 before the final results are computed
        // and to 2 after, then closed.
        frmErgStatus status = new frmErgStatus();
        status.StatusAnfang = 0;
        status.StatusEnde = 2;
        status.StatusStep = 1;
        status.Show(this);
        status.StatusSet = 1;
        // True requests the final results; the checklist views pass false.
        Struct_GUI_Ergebnisse erg = calcMan.GUIErgebnisse(true);
        status.StatusSet = 2;
        status.Close();
        pnlErg.PanelToolTip = tp;
        pnlErg.ErgWerte = erg;
        pnlErg.Visible = true;
      }
      SetzeSchrittButtons();
      ZeigeHilfe();
    }

    internal void ZeigeWR(string view)
    {
      // The multistring view falls back to the checklist when the design is not multistring; the
      // view actually shown is the one remembered.
      if (view == "pnlWRMulti" && !calcMan.IsMultiString) view = "pnlWRChecklist";
      wrView = view;
      pnlCheckliste.Visible = pnlMulti.Visible = pnlVerkabelung.Visible = false;
      if (view == "pnlWRChecklist")
      {
        pnlCheckliste.PanelToolTip = tp;
        // The spinner limits are opened before the values are shown and narrowed afterwards, as
        // SetzeModulGrenzen describes.
        SetzeModulGrenzen(true);
        pnlCheckliste.ChecklistenWerte = calcMan.GUIErgebnisse(false);
        SetzeModulGrenzen(false);
      }
      else if (view == "pnlWRMulti")
      {
        // The multistring data is copied in the manager before its values are read for the panel.
        calcMan.CopyMultiString();
        pnlMulti.PanelToolTip = tp;
        pnlMulti.WRMultiWerte_Par(calcMan.MultiWRPanelWerte(GenauGlobal.strUser), calcMan.AnzMultiEingaenge);
        pnlMulti.Visible = true;
      }
      else
      {
        pnlVerkabelung.PanelToolTip = tp;
        // Recalculated with the current auto or manual mode before the values are shown.
        calcMan.BerechneVerkabelung(calcMan.IsVKAuto);
        pnlVerkabelung.Kabelwerte = calcMan.VKPanelWerte;
      }
      ZeigeSystem();
      ZeigeHilfe();
    }

    /// <summary>
    /// The summary appears only in step 1, with an inverter chosen and the checklist not showing
    /// multiple sites; its lines come from the print data, so the screen and the printout use the
    /// same text.
    /// </summary>
    void ZeigeSystem()
    {
      lblSystemBox.Visible = lblSystem.Visible = step == 1 && !pnlCheckliste.MultiSiteShow && calcMan.IsWR;
      if (!lblSystemBox.Visible) return;
      calcMan.BerechneSystemuebersicht();
      lblSystemBox.Text = string.Join("\n", ErstellePrintDaten(false).strSystemUebersicht);
    }

    void ZeigeModulEditor(bool bearbeiten)
    {
      pnlPV.Visible = false;
      // For a new entry savedModule is reset, which makes the help show the new-entry text; when
      // editing it holds the edited module.
      savedModule = bearbeiten ? calcMan.ModulePanelWerteBearb : new StructGUI_User_Module();
      pnlModEing.ModEingabeWerte = bearbeiten ? calcMan.ModulePanelWerteBearb : calcMan.ModulePanelWerte;
      pnlModEing.Visible = true;
      ZeigeHilfe();
    }

    /// <summary>
    /// The manufacturer lists are filled only in the panels' constructors, so both are built anew
    /// and the saved module is selected.
    /// </summary>
    void NachModulSpeichern()
    {
      // The manufacturer gets GenauGlobal.strUser appended, so the user-defined entry is selected
      // rather than one from the database.
      if (!string.IsNullOrEmpty(savedModule.Modulbezeichnung))
        calcMan.NeuerModulTyp(savedModule.Modulbezeichnung, savedModule.Hersteller + GenauGlobal.strUser,
          GenauGlobal.strUser, GenauGlobal.strDuennschichtmodule);
      ErstellePanelPV();
      ErstellePanelMulti();
      // The rebuilt panels get their texts again before step 0 is shown.
      GenauGlobal.SetControlText(pnlPV);
      GenauGlobal.SetControlText(pnlMulti);
      ZeigeSchritt(0);
    }

    void OnNeuerWR(object sender, EventArgs e)
    {
      // The sender is the inverter's name; the inverter count is recalculated and, for multistring
      // designs, the input data is copied before the checklist is redrawn.
      calcMan.NeuerWechselrichter((string)sender);
      calcMan.BerechneWRAnzahl(true);
      if (calcMan.IsMultiString) calcMan.CopyMultiString();
      lblWRMulti.Visible = calcMan.IsMultiString;
      NeueCheckliste();
    }

    static double WertAus(object sender)
    {
      // The sender must be an ErgTextPanel; any other sender throws an InvalidCastException.
      return ((ErgTextPanel)sender).NumericActualVal;
    }

    void NeueCheckliste()
    {
      SetzeModulGrenzen(true);
      pnlCheckliste.AnzeigeChecklist(calcMan.GUIErgebnisse(false));
      SetzeModulGrenzen(false);
      ZeigeSystem();
    }

    /// <summary>
    /// The modules-per-string spinners are opened to their full range before new values are
    /// shown (the new design's counts may lie outside the old limits), then narrowed to the
    /// allowed range of the new design.
    /// </summary>
    void SetzeModulGrenzen(bool frei)
    {
      StructGUI_DruckWerte dw = calcMan.DruckWerte;
      // Example: min 8 and max 14 limit the three spinners to 8..14, while max 5 with min 8, no
      // inverter, or frei leaves them at 0..10000.
      bool grenzen = !frei && calcMan.IsWR && dw.AnzahlModuleProStringMax >= dw.AnzahlModuleProStringMin;
      for (int i = 0; i < 3; i++)
        pnlCheckliste.SetzteModuleMinMax(i, grenzen ? dw.AnzahlModuleProStringMin : 0, grenzen ? dw.AnzahlModuleProStringMax : 10000);
    }

    // The cabling panels fetch their new values through GetVKWerte after each event.
    void NeueKabel()
    {
      calcMan.BerechneVerkabelung(calcMan.IsVKAuto);
    }
    #endregion

    #region Projekte
    /// <summary>
    /// Returns whether the caller may go on: true without unsaved changes or on No, the save result
    /// on Yes (false if the file dialog is cancelled), and false on Cancel.
    /// </summary>
    bool FrageSpeichern()
    {
      if (!calcMan.NeueWerte) return true;
      DialogResult r = MessageBox.Show(this, GenauGlobal.SaveProjekt, Text, MessageBoxButtons.YesNoCancel);
      if (r == DialogResult.Yes) return Speichern(false);
      return r == DialogResult.No;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // Only a close by the user asks to save; other close reasons let the window close.
      if (e.CloseReason == CloseReason.UserClosing && !FrageSpeichern()) e.Cancel = true;
      base.OnFormClosing(e);
    }

    /// <summary>
    /// Clears the manager, the file name, the print choices and the result flag, then starts again
    /// at step 0.
    /// </summary>
    internal void Neu()
    {
      if (!FrageSpeichern()) return;
      calcMan.ResetAll();
      calcMan.LeseModPara(GenauGlobal.strDuennschichtmodule);
      // The site lists start again from the fresh manager, as after a module save.
      ErstellePanelPV();
      GenauGlobal.SetControlText(pnlPV);
      projektDatei = null;
      userSetting = new StructGUI_DruckOutput();
      ergebnisTexte = null;
      bErgOK = false;
      ZeigeSchritt(0);
    }

    void Oeffnen()
    {
      if (!FrageSpeichern()) return;
      OpenFileDialog dlg = new OpenFileDialog();
      // One filter entry that accepts both project extensions.
      dlg.Filter = "*" + GenauGlobal.strNEWExtension + ";*" + GenauGlobal.strBINExtension + "|*" + GenauGlobal.strNEWExtension + ";*" + GenauGlobal.strBINExtension;
      if (dlg.ShowDialog(this) == DialogResult.OK) Oeffnen(dlg.FileName);
    }

    internal void Oeffnen(string datei)
    {
      string[] valuesFromFile;
      using (BinaryReader reader = new BinaryReader(File.OpenRead(datei)))
      {
        string header = reader.ReadString();
        bool import = GenauGlobal.ImportFromV102(header);
        // An unknown header throws an InvalidDataException carrying the header, before the manager
        // is reset, so the current project stays; nothing here catches it.
        if (!import && !GenauGlobal.ImportFromV1x(header)) throw new InvalidDataException(header);
        calcMan.ResetAll();
        calcMan.LeseModPara(GenauGlobal.strDuennschichtmodule);
        calcMan.ProjektOeffnen(reader, GenauGlobal.strUser, GenauGlobal.strDuennschichtmodule, import,
          out userSetting, out ergebnisTexte, out valuesFromFile);
      }
      // If the country, site, any module or the inverter is not in the database, the values read
      // from the file are shown line by line.
      if (!calcMan.IsLandInDB || !calcMan.IsOrtInDB || !calcMan.IsAllModInDB || !calcMan.IsWRInDB)
        MessageBox.Show(this, string.Join("\n", valuesFromFile), Text);
      projektDatei = datei;
      bErgOK = false;
      // Showing the checklist once tells whether the opened design may show results.
      if (calcMan.IsWR) ZeigeSchritt(1);
      // The window always ends on step 0, whatever the check in step 1 found.
      ZeigeSchritt(0);
    }

    /// <summary>
    /// unter means Save As; false reports a cancelled dialog so that FrageSpeichern can stop the
    /// action.
    /// </summary>
    internal bool Speichern(bool unter)
    {
      if (unter || projektDatei == null)
      {
        SaveFileDialog dlg = new SaveFileDialog();
        dlg.Filter = "*" + GenauGlobal.strNEWExtension + "|*" + GenauGlobal.strNEWExtension;
        if (dlg.ShowDialog(this) != DialogResult.OK) return false;
        projektDatei = dlg.FileName;
      }
      Speichern(projektDatei);
      return true;
    }

    internal void Speichern(string datei)
    {
      // File.Create overwrites an existing file; the header written here is the one the Oeffnen
      // checks read back.
      using (BinaryWriter writer = new BinaryWriter(File.Create(datei)))
        calcMan.ProjektSpeichern(writer, GenauGlobal.m_sProgName + ";" + GenauGlobal.m_sVersionString, userSetting, ergebnisTexte);
      projektDatei = datei;
    }
    #endregion

    #region Drucken
    /// <summary>
    /// The print data. The result value is set last, because its setter builds the printed
    /// arrays from the others.
    /// </summary>
    internal GenauPrintDaten ErstellePrintDaten(bool endergebnis)
    {
      GenauPrintDaten pd = new GenauPrintDaten();
      pd.ChecklistPanelInfo = pnlCheckliste.ErgListPanelInfo;
      pd.SystemUebersicht = calcMan.DruckWerte;
      pd.UserSetting = userSetting;
      pd.ResultLayout = ResultLayout;
      pd.ResultValue = calcMan.GUIErgebnisse(endergebnis);
      return pd;
    }

    /// <summary>
    /// The result rows to print: those chosen in the print assistant, else all rows of the result
    /// panel.
    /// </summary>
    internal Struct_GUI_ErgebnisLayout[] ResultLayout
    {
      get
      {
        Struct_GUI_ErgebnisLayout[] alle = pnlErg.ErgListPanelInfo;
        if (ergebnisTexte == null) return alle;
        // Indices outside the panel's rows are dropped and the saved order is kept: with 10 rows,
        // {3, 0, 12} gives rows 3 and then 0.
        return Array.ConvertAll(Array.FindAll(ergebnisTexte, i => i >= 0 && i < alle.Length), i => alle[i]);
      }
    }

    internal void Vorschau()
    {
      // Preview, printing and PDF output do nothing without valid results.
      if (!bErgOK) return;
      PrintPreviewDialog dlg = new PrintPreviewDialog();
      dlg.Document = new GenauPrintDoc(imagePath, ErstellePrintDaten(true));
      dlg.ShowDialog(this);
    }

    internal void Drucken()
    {
      if (!bErgOK) return;
      PrintDialog dlg = new PrintDialog();
      dlg.Document = new GenauPrintDoc(imagePath, ErstellePrintDaten(true));
      if (dlg.ShowDialog(this) == DialogResult.OK) dlg.Document.Print();
    }

    internal void Druckassistent()
    {
      // The assistant writes its choices back into ergebnisTexte and userSetting and is disposed
      // when closed.
      using (FormPrintAssistant dlg = new FormPrintAssistant(this))
        dlg.ShowDialog(this);
    }

    /// <summary>
    /// Writes the result, or the checklist, as a PDF file.
    /// </summary>
    internal void PdfSchreiben(string datei, bool checkliste)
    {
      if (!bErgOK) return;
      // The path is split into its full directory and its file name for PrintDocPDF.
      PrintDocPDF pdf = new PrintDocPDF(imagePath, ErstellePrintDaten(true), Path.GetDirectoryName(Path.GetFullPath(datei)), Path.GetFileName(datei));
      if (checkliste) pdf.PrintChecklistePDF();
      else pdf.PrintErgebnisPDF();
    }
    #endregion
  }
}
