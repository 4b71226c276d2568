/*
 * Builds the application's WinForms panels and dialogs with the pictures in the output folder's
 * data directory. It checks their texts, value rows, images, settings round trips and PDF output.
 * ShowAll creates every control in a chosen UI culture, hosts plain panels in a form, shows them
 * and reads named texts, so German and English results can be compared item by item. Werte
 * supplies one filled result set that both the on-screen rows and the PDF fact read, and PdfText
 * returns the raw content of a written PDF's first page. All facts sit in the WinForms collection,
 * which xUnit keeps from running in parallel, since they set thread cultures and static
 * translators and create forms.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SunnyD_GUI_Strc;
using Xunit;

namespace GenAU_Plus.Tests
{
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection { }

    // The panels and dialogs of 006 as the main form builds them, with the shipped resources and pictures.
    [Collection("WinForms")]
    public class GuiTests
    {
        /// <summary>
        /// The LED and result pictures are read from here by file name without an extension.
        /// </summary>
        static readonly string Bilder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        static ImageList Leds()
        {
            ImageList list = new ImageList();
            for (int i = 0; i < 6; i++)
                list.Images.Add(Image.FromFile(Path.Combine(Bilder, "led" + i)));
            return list;
        }

        static Image[] ErgBilder()
        {
            // Eleven result pictures e1 to e11, so array index 1 holds e2.
            return Enumerable.Range(1, 11).Select(i => Image.FromFile(Path.Combine(Bilder, "e" + i))).ToArray();
        }

        static string Text(Control c, string name)
        {
            // Dialogs carry the name themselves, so the control is checked first; otherwise the
            // whole child tree is searched, and First throws if nothing matches.
            return c.Name == name ? c.Text : c.Controls.Find(name, true).First().Text;
        }

        // Creates each panel and dialog in the given UI culture, shows it and reads a few texts.
        static string[] ShowAll(string culture)
        {
            // Set before any control is built; the calling fact restores the earlier culture
            // afterwards.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            ToolTip tp = new ToolTip();
            ImageList led = Leds();
            Image[] erg = ErgBilder();
            // Each combo-box callback returns the same two items, enough to fill the lists.
            CallBackCmbBox liste = s => new object[] { "A", "B" };
            Control[] controls =
            {
                new Panel_PV(new object[] { "Europa" }, new object[] { "H" }, liste, liste, () => new object[] { 30 }, liste, (s, i, u) => new object[] { "M" }, liste),
                new Panel_Modul_Eingabe(new object[] { "H" }, new object[] { "Si" }, null, null, null),
                new Panel_Checkliste(led, erg, erg, tp, o => new object[] { "WR" }, null, null, null),
                new Panel_Multistring(new object[] { "H" }, null, null, tp),
                new Panel_Verkabelung(new double[] { 2.5, 4 }, null, led, tp),
                new Panel_Ergebnis(erg, led, tp),
                new dlgHelpInfo(tp),
                new dlgNutzungInfo(tp),
                new frmErgStatus(),
            };
            // Row i names the controls read from controls[i]; frmErgStatus gets an empty row, so
            // only its visibility is checked.
            string[][] names =
            {
                new[] { "lblPVStandort", "btnModNeu" },
                new[] { "btnModSpeichern", "lblModHersteller" },
                new[] { "btnKat", "headerPnlChecklist0", "CheckList0" },
                new[] { "headerPnlWRMulti0", "lblWR_MultiHersteller" },
                new[] { "chbWRAutoBerechnung", "headerPnlVerkablg0" },
                new[] { "btnErgDruck", "headerPnlErgList0", "ErgList11" },
                new[] { "dlgHelpInfo", "lblProgramm" },
                new[] { "dlgNutzungInfo", "btnEnde" },
                new string[0],
            };
            var texts = new System.Collections.Generic.List<string>();
            for (int i = 0; i < controls.Length; i++)
            {
                Form form = controls[i] as Form;
                if (form == null)
                {
                    // Panels get their texts through SetControlText and a host form; dialogs are
                    // forms already.
                    GenauGlobal.SetControlText(controls[i]);
                    form = new Form { ClientSize = new Size(800, 600) };
                    form.Controls.Add(controls[i]);
                    controls[i].Visible = true;
                }
                form.Show();
                // Processes pending window messages so that showing and layout finish before the
                // visibility check and the text reads.
                Application.DoEvents();
                Assert.True(controls[i].Visible);
                texts.AddRange(names[i].Select(n => Text(controls[i], n)));
                // Disposing the host form also disposes the panel added to it.
                form.Dispose();
            }
            return texts.ToArray();
        }

        [Fact]
        public void PanelsAndDialogs_ShowTheirTextsInGermanAndEnglish()
        {
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            try
            {
                string[] de = ShowAll("de-DE");
                string[] en = ShowAll("en-US");
                // Texts pair up by position because both cultures walk the same lists; each must
                // be filled and must differ between the languages.
                for (int i = 0; i < de.Length; i++)
                {
                    Assert.False(string.IsNullOrEmpty(de[i]));
                    Assert.False(string.IsNullOrEmpty(en[i]));
                    Assert.NotEqual(de[i], en[i]);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }

        static Struct_GUI_Ergebnisse Werte()
        {
            Struct_GUI_Ergebnisse werte = new Struct_GUI_Ergebnisse();
            werte.Init();
            werte.WR_Typ = "WR";
            // ErgBildIndex 2 is expected to show erg[1], that is e2, in the result panel.
            werte.ErgBildIndex = 2;
            werte.MultiEingaenge = 1;
            werte.Netzliste = new object[] { 230 };
            // Values are rounded only on display: 5.254 prints as 5.25 kWp in the checklist, 8.26
            // as 8.3 A, and 987.4 as 987 kWh/kWp in the result list.
            werte.SetzeSingleWerte(ErgWertGUI.Nennleistung, 5.254);
            werte.SetzeSingleWerte(ErgWertGUI.AnzahlDerWechselrichter, 1);
            werte.SetzeSingleWerte(ErgWertGUI.Leistungsfaktor, 1);
            werte.SetzeMultiWerte(ErgWertGUI.Stringanzahl, 0, 2);
            werte.SetzeMultiWerte(ErgWertGUI.Modulanzahl, 0, 12);
            werte.SetzeSingleWerte(ErgWertGUI.Energieertrag, 987.4);
            werte.SetzeMultiWerte(ErgWertGUI.MaxPVGeneratorstrom, 0, 8.26);
            werte.SetzeAdditionalInfo(ErgWertGUI.MaxDCSpg, new double[] { 0, 0 });
            return werte;
        }

        [Fact]
        public void ChecklistAndResultRows_ShowValueWithUnitAndDecimals()
        {
            // Invariant culture keeps the decimal separator a dot in the expected strings.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            ToolTip tp = new ToolTip();
            Image[] erg = ErgBilder();
            Panel_Checkliste check = new Panel_Checkliste(Leds(), erg, erg, tp, o => new object[] { "WR" }, null, null, null);
            Panel_Ergebnis result = new Panel_Ergebnis(erg, Leds(), tp);
            Struct_GUI_Ergebnisse.HelpTranslator = GenauGlobal.GetText;
            check.ChecklistenWerte = Werte();
            result.ErgWerte = Werte();

            // Finds the single control with the row name anywhere below the panel and reads Wert
            // from its parent ErgTextPanel; Single throws if the name is missing or repeated.
            Func<Control, string, string> wert = (p, row) => ((ErgTextPanel)p.Controls.Find(row, true).Single().Parent).Wert;
            Assert.Equal("5.25 kWp", wert(check, "CheckList0"));
            Assert.Equal("8.3 A", wert(check, "CheckList16"));
            Assert.Equal("987 kWh/kWp", wert(result, "ErgList11"));
            Assert.Same(erg[1], ((Label)result.Controls.Find("lblErgGrafik", false).Single()).Image);
        }

        [Fact]
        public void PvPanel_ShowsTiltAndCompassFrames_FromTheImageFolder()
        {
            CallBackCmbBox liste = s => new object[] { "A" };
            Panel_PV pv = new Panel_PV(new object[] { "Europa" }, new object[] { "H" }, liste, liste, () => new object[] { 30 }, liste, (s, i, u) => new object[] { "M" }, liste);
            // Plain string concatenation, so any path separator must come from the GenauGlobal
            // constants.
            pv.PV_Neigungswinkel = Bilder + GenauGlobal.strImageNeigung;
            pv.PV_Azimut = Bilder + GenauGlobal.strImageKompass;
            pv.PVWerte = new StructGUI_PV { Neigung = 90, Azimut = 180, ArbeitsTemp = 25, maxerwarteteTemp = 70, minerwarteteTemp = -10 };

            Assert.NotNull(((PictureBox)pv.Controls.Find("pcbPVNeigung", true).Single()).Image);
            Assert.NotNull(((PictureBox)pv.Controls.Find("pcbPVAzimut", true).Single()).Image);
        }

        [Fact]
        public void RowsAndCableLength_HoldWhatTheirControlsShow()
        {
            ErgTextPanel liste = new ErgTextPanel(new object[] { "230", "400" }, "Netz");
            // A two-item list is expected to give three combo boxes that each hold both items.
            Assert.Equal(3, liste.Controls.OfType<ComboBox>().Count(c => c.Items.Count == 2));

            // a value the spinner cannot take leaves it reporting the user's later changes
            ErgTextPanel zahl = new ErgTextPanel(new decimal[,] { { 0, 10, 1, 0 } }, "Anzahl");
            int gemeldet = 0;
            zahl.NeueAnzahlWerte += delegate { gemeldet++; };
            // A non-numeric value throws FormatException, yet the spinner must still raise
            // NeueAnzahlWerte when changed afterwards.
            Assert.Throws<FormatException>(() => zahl.SetzeWert(0, "viele"));
            // Picks the spinner tagged with row index 0.
            zahl.Controls.OfType<NumericUpDown>().First(n => (int)n.Tag == 0).Value = 5;
            Assert.True(gemeldet > 0);

            Panel_Verkabelung kabel = new Panel_Verkabelung(new double[] { 2.5, 4 }, null, Leds(), new ToolTip());
            NumericUpDown laenge = (NumericUpDown)kabel.Controls.Find("nudLaengeDC", true).Single();
            laenge.Value = 25;
            // The spinner's parent VerkabelungWRPanel reports the same 25 as Kabellaenge.
            Assert.Equal(25, ((VerkabelungWRPanel)laenge.Parent).Kabellaenge);
        }

        [Fact]
        public void StoredSettings_UnknownCountryAndCountryFilter_AreTakenWithoutLoss()
        {
            CallBackCmbBox liste = s => new object[] { "A" };
            // The country callback knows city S only under A, so the stored country Atlantis
            // cannot be matched.
            Panel_PV pv = new Panel_PV(new object[] { "Europa" }, new object[] { "H" }, liste, s => s == "A" ? new object[] { "S" } : new object[0],
                () => new object[] { 30 }, liste, (s, i, u) => new object[] { "M" }, liste);
            pv.PVWerte = new StructGUI_PV { Region = "Europa", Land = "Atlantis", Stadt = "S", Neigung = 40, Azimut = 180, ArbeitsTemp = 25, maxerwarteteTemp = 70, minerwarteteTemp = -10 };
            // The tilt is still taken, though the unknown country leaves a required field unmet.
            Assert.Equal(40, ((NumericUpDown)pv.Controls.Find("nudPVNeigung", true).Single()).Value);
            Assert.False(pv.PflichtfelderOK);

            // IgnoreCountry is set in the initializer before KategorieCode, and both must survive,
            // including bit 1024.
            Panel_WR_Kategorie_Auswahl kategorie = new Panel_WR_Kategorie_Auswahl(2u) { IgnoreCountry = true };
            kategorie.KategorieCode = 2u | 1024u;
            Assert.True(kategorie.IgnoreCountry);
            Assert.Equal(2u | 1024u, kategorie.KategorieCode);
        }

        [Fact]
        public void Pdf_PrintsModulesChecklistAndResults()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Image[] erg = ErgBilder();
            Panel_Checkliste check = new Panel_Checkliste(Leds(), erg, erg, new ToolTip(), null, null, null, null);
            // InitDruck(1) sizes the per-module arrays for one module, filled at index 0 below.
            StructGUI_DruckWerte dw = new StructGUI_DruckWerte { Wechselrichter = "WR", WRBild = Path.Combine(Bilder, "e1") };
            dw.InitDruck(1);
            dw.Hersteller[0] = "H";
            // With user true, the manufacturer is expected to print followed by strUser.
            dw.user[0] = true;
            dw.Modulbezeichnung[0] = "M 250";
            Struct_GUI_Ergebnisse.HelpTranslator = GenauGlobal.GetText;
            GenauPrintDaten pd = new GenauPrintDaten
            {
                ChecklistPanelInfo = check.ErgListPanelInfo,
                SystemUebersicht = dw,
                UserSetting = new StructGUI_DruckOutput { Kommentar = "Notiz" },
                ResultLayout = new Panel_Ergebnis(erg, Leds(), new ToolTip()).ErgListPanelInfo,
                ResultValue = Werte(),
            };
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                // Each PrintDocPDF writes its named file into dir and reads pictures from Bilder.
                new PrintDocPDF(Bilder, pd, dir, "c.pdf").PrintChecklistePDF();
                new PrintDocPDF(Bilder, pd, dir, "e.pdf").PrintErgebnisPDF();
                string c = PdfText(Path.Combine(dir, "c.pdf"));
                // PDF content streams hold text as literal strings in parentheses, so the checks
                // search for them with the brackets.
                Assert.Contains("(H" + GenauGlobal.strUser + ")", c);
                Assert.Contains("(M 250)", c);
                Assert.Contains("(5.25 kWp)", c);
                Assert.Contains("(8.3 A)", c);
                Assert.Contains("(987 kWh/kWp)", PdfText(Path.Combine(dir, "e.pdf")));
            }
            finally
            {
                // Removes the folder and both PDFs even when an assertion fails.
                Directory.Delete(dir, true);
            }
        }

        internal static string PdfText(string file)
        {
            // Opens the file with the password bytes from GenauGlobal. GetPageContent(1) returns
            // page one's raw content stream, decoded as code page 1252 so its literal text can be
            // searched.
            iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(file, System.Text.Encoding.ASCII.GetBytes(GenauGlobal.strPDFpasswort));
            return System.Text.Encoding.GetEncoding(1252).GetString(reader.GetPageContent(1));
        }
    }
}
