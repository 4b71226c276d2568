/*
 * Sets up one design in the constructor, partly on the calculation manager directly and partly
 * through the form's steps, then checks the printed output in three ways. PDF tests write the
 * result and checklist PDFs into the temporary folder and search their text. Preview tests draw
 * the page into an A4 bitmap through a GenauPrintDoc subclass and count dark pixels in known
 * regions. The assistant test moves rows in the print dialog and checks their order and the
 * address in the result PDF.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GenAuPlusCalcLib;
using SunnyD_GUI_Strc;
using Xunit;

namespace GenAU_Plus.Tests
{
    /// <summary>
    /// Printing from the main form: a design of the shipped data (Kassel, QF-250P60, 5 kWp,
    /// Wandelwerk WW 3000) built through the form's steps, then the assistant, the preview and
    /// both PDFs. The user folder points at a fresh temporary folder.
    /// </summary>
    [Collection("GenAU_XML_Data")]
    public class PrintTests : IDisposable
    {
        readonly string temp = Path.Combine(Path.GetTempPath(), "genau-print-" + Guid.NewGuid().ToString("N"));
        readonly string xdgDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        readonly FormMain main;

        public PrintTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", temp);
            main = new FormMain(AppDomain.CurrentDomain.BaseDirectory);
            // Site, module type and a sizing by nominal power of 5 are set on the calculation
            // manager rather than through the PV panel's controls.
            main.calcMan.NeuerOrt("Kassel", false);
            main.calcMan.NeuerModulTyp("QF-250P60", "Quarzfeld Solar", GenauGlobal.strUser, GenauGlobal.strDuennschichtmodule);
            main.calcMan.NeueAnlagenauslegung(VorgabeAuslegung.V_Leistung, 5, 0);
            main.ZeigeSchritt(1);
            ((ComboBox)main.pnlCheckliste.Controls.Find("cmbWRAuswahl", true).Single()).SelectedItem = "Wandelwerk WW 3000";
            main.ZeigeSchritt(2);
            // Created here because Dispose deletes the folder without checking, and
            // Directory.Delete throws for a missing folder.
            Directory.CreateDirectory(temp);
        }

        public void Dispose()
        {
            main.Dispose();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdgDataHome);
            Directory.Delete(temp, true);
        }

        string Pdf(bool checkliste)
        {
            // The file name is fixed per kind, so writing the same kind twice in one test
            // overwrites the earlier file.
            string datei = Path.Combine(temp, checkliste ? "c.pdf" : "e.pdf");
            main.PdfSchreiben(datei, checkliste);
            // Returns the PDF's text as extracted by GuiTests.PdfText; the asserts search it for
            // parenthesised strings.
            return GuiTests.PdfText(datei);
        }

        [Fact]
        public void Pdfs_OfTheDesign_HoldSiteModuleInverterAndYield()
        {
            Assert.Equal(2, main.step);
            double ertrag = main.calcMan.GUIErgebnisse(true).GetSingleWerte(ErgWertGUI.Energieertrag);
            string ergebnis = Pdf(false), checkliste = Pdf(true);
            foreach (string text in new[] { ergebnis, checkliste })
            {
                // Both PDFs carry the country and site, the module type, and the inverter with its
                // count.
                Assert.Contains(main.calcMan.DruckWerte.Land + " / Kassel", text);
                Assert.Contains("(QF-250P60)", text);
                Assert.Contains(" x Wandelwerk WW 3000)", text);
            }
            Assert.InRange(ertrag, 500, 1500);
            // The yield is formatted with no decimals, so a yield of 987.6 must appear as "(988
            // kWh/kWp)".
            Assert.Contains("(" + ertrag.ToString("0") + " kWh/kWp)", ergebnis);
            Assert.Contains(" V / 50 Hz)", ergebnis);
            Assert.Contains("(" + GenauGlobal.GetText("PrintChecklistText") + ")", checkliste);
        }

        // Print and preview need a configured printer (PreviewPrintController checks
        // PrinterSettings.IsValid), so the page is drawn as the preview does: into a bitmap.
        class Vorschau : GenauPrintDoc
        {
            public Vorschau(GenauPrintDaten daten) : base(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), daten) { }

            public Bitmap Seite()
            {
                // 827 × 1169 pixels at 100 dpi is an A4 page of 8.27 × 11.69 inches. Print
                // coordinates are in hundredths of an inch, so one unit is one pixel.
                Bitmap bild = new Bitmap(827, 1169);
                bild.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(bild))
                {
                    g.Clear(Color.White);
                    // Begin, page and end are called in the order PrintDocument uses, so anything
                    // the document prepares before a page is in place.
                    OnBeginPrint(new PrintEventArgs());
                    // The margin bounds sit 50 units, half an inch, inside the full page on every
                    // side. No page settings are passed.
                    PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(0, 0, 827, 1169), null);
                    OnPrintPage(e);
                    OnEndPrint(new PrintEventArgs());
                    Assert.False(e.HasMorePages);
                }
                return bild;
            }
        }

        [Fact]
        public void Preview_DrawsTheResultPage()
        {
            Bitmap bild = new Vorschau(main.ErstellePrintDaten(true)).Seite();
            // the signature line, 26 mm above the page bottom: a 60 mm row of ink from x = 117 mm,
            // looked for in a band of rows from 265 mm to 276 mm
            Assert.Contains(Enumerable.Range(1043, 42), y => Enumerable.Range(470, 220).Count(x => bild.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) > 200);
            // the result rows' text, 180 mm to 230 mm down the page
            int dunkel = 0;
            // Every second pixel in each direction is sampled. More than 100 dark samples show
            // that text was drawn where the result rows go.
            for (int y = 710; y < 900; y += 2)
                for (int x = 80; x < 400; x += 2)
                    if (bild.GetPixel(x, y).GetBrightness() < 0.3) dunkel++;
            Assert.True(dunkel > 100);
        }

        [Fact]
        public void Preview_ResultWithATwoLineValue_NamesItOnce()
        {
            GenauPrintDaten daten = main.ErstellePrintDaten(true);
            // Draws a page with one result row holding the given value and returns the dark-pixel
            // count of the name column. Each call replaces the entries of the same data object.
            Func<string, int> tinte = wert =>
            {
                daten.ErgebnisEntries = new GenauPrintEntry[1];
                daten[0] = new GenauPrintEntry { Name = "Nennleistung des Generators", Value = wert };
                Bitmap bild = new Vorschau(daten).Seite();
                // the name column, 21 mm to 40 mm across, 175 mm to 230 mm down the page
                int dunkel = 0;
                for (int y = 690; y < 905; y++)
                    for (int x = 83; x < 157; x++)
                        if (bild.GetPixel(x, y).GetBrightness() < 0.5) dunkel++;
                return dunkel;
            };
            int eineZeile = tinte("5 kWp");
            Assert.True(eineZeile > 50);
            // A two-line value must leave the name column's ink within 20 percent of the one-line
            // case, so the name is drawn once, not once per line of the value.
            Assert.InRange(tinte("5 kWp\n20 Module"), eineZeile * 0.8, eineZeile * 1.2);
        }

        [Fact]
        public void Assistant_ChosenRowsAndAddress_AreWhatPrints()
        {
            using (FormPrintAssistant dlg = new FormPrintAssistant(main))
            {
                dlg.Show();
                Func<string, Control> c = name => dlg.Controls.Find(name, true).Single();
                ListBox quelle = (ListBox)c("lsbQuelle"), ziel = (ListBox)c("lsbZielDruck");
                // The target list starts with 13 rows.
                Assert.Equal(13, ziel.Items.Count);
                ((Button)c("btnAlleQuelle")).PerformClick();
                quelle.SelectedIndex = 0;     // PV nominal power
                ((Button)c("btnEinsZiel")).PerformClick();
                quelle.SelectedIndex = 10;    // specific energy yield, row 11
                ((Button)c("btnEinsZiel")).PerformClick();
                // Moving the second target row up puts row 11 ahead of row 0.
                ziel.SelectedIndex = 1;
                ((Button)c("btnEintragOben")).PerformClick();
                c("txtAdresse").Text = "Erika Muster\r\nHauptstr. 1";
                ((Button)c("btnOK")).PerformClick();
            }
            // ergebnisTexte holds the chosen rows in print order.
            Assert.Equal(new[] { 11, 0 }, main.ergebnisTexte);
            string text = Pdf(false);
            int ertrag = text.IndexOf("(" + GenauGlobal.GetDruckListTexte(11) + " :)");
            // The yield row's label must be found (index 0 or more) and must come before the
            // nominal power row's label.
            Assert.InRange(ertrag, 0, text.IndexOf("(" + GenauGlobal.GetDruckListTexte(0) + " :)"));
            // Row 2 went back to the source with all the others, so it must not print.
            Assert.DoesNotContain("(" + GenauGlobal.GetDruckListTexte(2) + " :)", text);
            Assert.Contains("(Erika Muster)", text);
            // The address is split at its line break, and each line prints as its own string.
            Assert.Contains("(Hauptstr. 1)", text);
        }
    }
}
