/*
 * Drives the main form through its panels' own controls on the shipped data and checks the
 * calculation manager's results after each user step. xUnit builds a new instance for each test,
 * so each test gets a fresh form. Beforehand XDG_DATA_HOME is pointed at a per-instance temporary
 * folder and the UI culture is set to German, so combo entries and notes are matched by their
 * German texts. Helpers find controls by name under a parent, pick combo entries by their shown
 * text, and lay out a whole design in panel order: site, module, count, then the inverter on the
 * checklist. Parallel runs are disabled for the assembly because these settings are process- and
 * thread-wide.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SunnyD_GUI_Strc;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GenAU_Plus.Tests
{
    /// <summary>
    /// The jobs of the main form, driven through the panels' own controls as a user would, on the
    /// shipped data.
    /// </summary>
    [Collection("GenAU_XML_Data")]
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// A new name for each test instance keeps the tests' files apart. The folder is not
        /// created here, which is why Dispose checks that it exists.
        /// </summary>
        readonly string temp = Path.Combine(Path.GetTempPath(), "genau-main-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The caller's value, kept so Dispose can restore it; it is null when unset, and setting
        /// null removes the variable again.
        /// </summary>
        readonly string xdgDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        readonly FormMain form;

        public MainFormTests()
        {
            // Set before the form is built, so anything the form reads from this variable during
            // construction already points at the temporary folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", temp);
            // The German texts asserted below, such as "Mitteleuropa" and "zu groß", depend on
            // this culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            form = new FormMain(AppDomain.CurrentDomain.BaseDirectory);
            // Showing the form creates its window handles, so control events and Visible checks
            // behave as they do for a user.
            form.Show();
        }

        public void Dispose()
        {
            // The form is disposed first, before the variable is restored and the folder deleted.
            form.Dispose();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdgDataHome);
            if (Directory.Exists(temp)) Directory.Delete(temp, true);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested children. First throws when no control has the name, and the
            // cast throws when the control has another type.
            return (T)parent.Controls.Find(name, true).First();
        }

        static void Select(Control parent, string combo, string item)
        {
            ComboBox cmb = Find<ComboBox>(parent, combo);
            // Asserting membership first makes a missing data entry fail with the combo's item
            // list rather than with a bare exception from First.
            Assert.Contains(item, cmb.Items.Cast<object>().Select(o => o.ToString()));
            // Items may be objects rather than strings, so the matching item object itself is
            // assigned. That raises the combo's selection handlers as a user's pick does.
            cmb.SelectedItem = cmb.Items.Cast<object>().First(o => o.ToString() == item);
        }

        // A checklist row: the panel around its description label.
        Control Zeile(string name)
        {
            // Within a row the spinners are told apart only by their Tag, so a row is reached
            // through its uniquely named label's container.
            return Find<Label>(form.pnlCheckliste, name).Parent;
        }

        // Site, module, size and inverter chosen as a user does; returns the checklist.
        void Design(string region, string land, string stadt, string hersteller = "Quarzfeld Solar", string modul = "QF-250P60",
            int anzahl = 20, string wr = "Wandelwerk WW 3000")
        {
            // After Neu the country list is empty until a region is chosen, so the selections must
            // run from region down to city.
            Select(form.pnlPV, "cmbPVRegion", region);
            Select(form.pnlPV, "cmbPVLand", land);
            Select(form.pnlPV, "cmbPVStadt", stadt);
            Select(form.pnlPV, "cmbPVHersteller", hersteller);
            Select(form.pnlPV, "cmbPVModulTyp", modul);
            Find<RadioButton>(form.pnlPV, "rdbPVModule").Checked = true;
            Find<NumericUpDown>(form.pnlPV, "nudPVModule").Value = anzahl;
            // The inverter list lives on the checklist step, so the form moves there before one is
            // chosen.
            form.ZeigeSchritt(1);
            Select(form.pnlCheckliste, "cmbWRAuswahl", wr);
        }

        [Fact]
        public void Design_GivesChecklistAndYield()
        {
            Design("Mitteleuropa", "Deutschland", "Kassel");
            Assert.True(form.calcMan.IsWR);
            Struct_GUI_Ergebnisse check = form.calcMan.GUIErgebnisse(false);
            Assert.Equal(20, check.GetSingleWerte(ErgWertGUI.AnzahPVModule));
            // With the default 20 modules the nominal power must be 5, compared to three decimal
            // places.
            Assert.Equal(5, check.GetSingleWerte(ErgWertGUI.Nennleistung), 3);

            form.ZeigeSchritt(2);
            Assert.Equal(2, form.step);
            Assert.True(form.pnlErg.Visible);
            // With true the step-2 results are read; the checks above used false, the checklist
            // values.
            Struct_GUI_Ergebnisse erg = form.calcMan.GUIErgebnisse(true);
            Assert.InRange(erg.GetSingleWerte(ErgWertGUI.Energieertrag), 900, 1100);
        }

        [Fact]
        public void NewProject_ThinFilmModule_GivesResults()
        {
            Design("Mitteleuropa", "Deutschland", "Kassel");
            form.calcMan.NeueWerte = false;
            form.Neu();
            // The region falls back to its first entry and the country list is emptied, so the
            // form is at its starting state again.
            Assert.Equal(0, Find<ComboBox>(form.pnlPV, "cmbPVRegion").SelectedIndex);
            Assert.Empty(Find<ComboBox>(form.pnlPV, "cmbPVLand").Items);
            Design("Mitteleuropa", "Deutschland", "Kassel", "Lamivolt", "LV-CT85", 40, "Wandelwerk WW 10000 TL3");
            // About 294 % nominal power ratio: the note names the inverter too large.
            Assert.Contains("zu groß", form.calcMan.GUIErgebnisse(false).GetHilfeText());
            form.ZeigeSchritt(2);
            Assert.Equal(2, form.step);
            Assert.True(form.calcMan.GUIErgebnisse(true).GetSingleWerte(ErgWertGUI.Energieertrag) > 0);
        }
    
        [Fact]
        public void InverterSwitch_MultiInputAndBack_ShowsEachInvertersLayout()
        {
            Design("Mitteleuropa", "Deutschland", "Kassel");
            // The larger inverter turns the design into a multi-string layout with two inputs.
            Select(form.pnlCheckliste, "cmbWRAuswahl", "Wandelwerk WW 10000 TL3");
            Assert.True(form.calcMan.IsMultiString);
            Struct_GUI_Ergebnisse check = form.calcMan.GUIErgebnisse(false);
            // Each input must carry between 1 and 99 percent of the power, and the two shares must
            // add to 100 within six decimals.
            Assert.InRange(check.GetMultiWerte(ErgWertGUI.Leistungsanteil, 0), 1, 99);
            Assert.Equal(100, check.GetMultiWerte(ErgWertGUI.Leistungsanteil, 0) + check.GetMultiWerte(ErgWertGUI.Leistungsanteil, 1), 6);
            form.ZeigeWR("pnlWRMulti");
            Assert.True(form.pnlMulti.Visible);
            // The checklist sub-panel must be shown again before its inverter combo is used.
            form.ZeigeWR("pnlWRChecklist");
            Select(form.pnlCheckliste, "cmbWRAuswahl", "Wandelwerk WW 3000");
            Assert.False(form.calcMan.IsMultiString);
            // Back on the single-input inverter, the layout again holds the design's 20 modules.
            Assert.Equal(20, form.calcMan.GUIErgebnisse(false).GetSingleWerte(ErgWertGUI.AnzahPVModule));
            // back to the placeholder: no inverter, no results
            Assert.True(Find<Button>(form, "btnErgPanel").Enabled);
            Find<ComboBox>(form.pnlCheckliste, "cmbWRAuswahl").SelectedIndex = 0;
            Assert.False(Find<Button>(form, "btnErgPanel").Enabled);
        }

        [Fact]
        public void ChecklistSpinners_ChangeTheStringLayout()
        {
            Design("Mitteleuropa", "Deutschland", "Kassel");
            double voc = form.calcMan.GUIErgebnisse(false).GetMultiWerte(ErgWertGUI.StringLeerlaufspg, 0);
            // The spinner whose Tag is 0 belongs to the first input, the same index that
            // GetMultiWerte takes as its second argument. The cast throws if a Tag is not an int.
            NumericUpDown module = Zeile("CheckList19").Controls.OfType<NumericUpDown>().First(n => (int)n.Tag == 0);
            // Two more modules in series add their voltages, so the string's open-circuit voltage
            // must rise.
            module.Value = module.Value + 2;
            Struct_GUI_Ergebnisse check = form.calcMan.GUIErgebnisse(false);
            Assert.Equal((double)module.Value, check.GetMultiWerte(ErgWertGUI.Modulanzahl, 0));
            Assert.True(check.GetMultiWerte(ErgWertGUI.StringLeerlaufspg, 0) > voc);

            NumericUpDown strings = Zeile("CheckList18").Controls.OfType<NumericUpDown>().First(n => (int)n.Tag == 0);
            strings.Value = 1;
            Assert.Equal(1, form.calcMan.GUIErgebnisse(false).GetMultiWerte(ErgWertGUI.Stringanzahl, 0));
        }

        [Fact]
        public void CablingLoss_FollowsTheCableLength()
        {
            Design("Mitteleuropa", "Deutschland", "Kassel");
            form.ZeigeWR("pnlWRVerkabelg");
            // The DC calculation is switched on first. The loss is then read from the DC entry of
            // the cabling values after each length change.
            Find<CheckBox>(form.pnlVerkabelung, "chbBerechnungDC").Checked = true;
            NumericUpDown laenge = Find<NumericUpDown>(form.pnlVerkabelung, "nudLaengeDC");
            laenge.Value = 10;
            double kurz = form.calcMan.VKPanelWerte.VK_Werte[(int)VK_Kabel.DC].VerlustLeistungW;
            laenge.Value = 40;
            double lang = form.calcMan.VKPanelWerte.VK_Werte[(int)VK_Kabel.DC].VerlustLeistungW;
            Assert.True(kurz > 0);
            // Loss is current squared times resistance, and resistance grows with length. At the
            // same current, 40 m must therefore give four times the loss of 10 m, checked to six
            // decimals.
            Assert.Equal(4 * kurz, lang, 6);
        }

        [Fact]
        public void SavedProject_OpensToTheSameDesign()
        {
            Design("Mitteleuropa", "Deutschland", "Kassel");
            // A non-default count of 9 modules per string shows that the reload restores the saved
            // string layout.
            Zeile("CheckList19").Controls.OfType<NumericUpDown>().First(n => (int)n.Tag == 0).Value = 9;
            Directory.CreateDirectory(temp);
            string datei = Path.Combine(temp, "p" + GenauGlobal.strNEWExtension);
            form.Speichern(datei);
            // Results are read after saving, so they describe exactly what was written.
            Struct_GUI_Ergebnisse vorher = form.calcMan.GUIErgebnisse(false);

            // A second, separate form opens the file.
            FormMain neu = new FormMain(AppDomain.CurrentDomain.BaseDirectory);
            neu.Show();
            neu.Oeffnen(datei);
            Struct_GUI_Ergebnisse nachher = neu.calcMan.GUIErgebnisse(false);
            // The results were copied into locals before disposal; the asserts compare those.
            neu.Dispose();
            Assert.Equal("Kassel", neu.calcMan.PVPanelWerte.Stadt);
            Assert.Equal("Wandelwerk WW 3000", nachher.WR_Typ);
            // Module count, inverter count and nominal power must match across the save-and-open
            // round trip.
            foreach (ErgWertGUI wert in new[] { ErgWertGUI.AnzahPVModule, ErgWertGUI.AnzahlDerWechselrichter, ErgWertGUI.Nennleistung })
                Assert.Equal(vorher.GetSingleWerte(wert), nachher.GetSingleWerte(wert));
            Assert.Equal(9, nachher.GetMultiWerte(ErgWertGUI.Modulanzahl, 0));
            // the header of a V1.02 project counts among the known versions
            Assert.True(GenauGlobal.ImportFromV1x(GenauGlobal.strImportVersion));
        }

        [Fact]
        public void LanguageSwitch_ChangesTextsAndDatabaseNames()
        {
            Select(form.pnlPV, "cmbPVRegion", "Mitteleuropa");
            string deutsch = Find<Label>(form, "lblWRPanel").Text;
            // The label must change, and the region combo must be refilled with English names
            // while keeping the current selection.
            form.Sprache("en-GB");
            Assert.NotEqual(deutsch, Find<Label>(form, "lblWRPanel").Text);
            ComboBox region = Find<ComboBox>(form.pnlPV, "cmbPVRegion");
            Assert.Contains("Central Europe", region.Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("Central Europe", region.Text);
        }

        void SpeichereEigenesModul()
        {
            Design("Mitteleuropa", "Deutschland", "Kassel");
            // The module editor is opened from the PV panel, and Design left the form on the
            // checklist, so the form returns to step 0.
            form.ZeigeSchritt(0);
            Find<Button>(form.pnlPV, "btnModNeu").PerformClick();
            Assert.True(form.pnlModEing.Visible, "editor");
            Find<ComboBox>(form.pnlModEing, "cmbModHersteller").Text = "Eigenbau";
            Find<TextBox>(form.pnlModEing, "tbModTyp").Text = "EB-240";
            Find<ComboBox>(form.pnlModEing, "cmbModZellTechn").Text = "mono-Si";
            // Each pair names an editor spinner and its datasheet value. A value outside a
            // spinner's Minimum–Maximum range throws when assigned.
            var datenblatt = new[] { ("nudModPeakleistungStabil", 240m), ("nudModMPPSpg", 30m), ("nudModMPPStrom", 8m),
                ("nudModLeerlaufspg", 37m), ("nudModKurzschlussstrom", 8.5m), ("nudModZulSystemSpg", 1000m),
                ("nudModTKLeerC", -0.32m), ("nudModLaenge", 1640m), ("nudModBreite", 990m) };
            foreach (var (name, wert) in datenblatt)
                Find<NumericUpDown>(form.pnlModEing, name).Value = wert;
            // Saving returns the form to the PV panel, as the test below asserts.
            Find<Button>(form.pnlModEing, "btnModSpeichern").PerformClick();
        }

        [Fact]
        public void UserModule_SavedInTheEditor_AppearsInTheManufacturerList()
        {
            SpeichereEigenesModul();
            Assert.True(form.pnlPV.Visible, "pv");
            ComboBox hersteller = Find<ComboBox>(form.pnlPV, "cmbPVHersteller");
            // A user module's manufacturer is listed with the strUser suffix appended.
            Assert.Contains("Eigenbau" + GenauGlobal.strUser, hersteller.Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("EB-240", form.pnlPV.Modultyp);
            // The site chosen in Design must survive the trip through the editor.
            Assert.True(form.pnlPV.PflichtfelderOK, "the site stays chosen");
        }

        [Fact]
        public void Manual_LiesWhereTheHelpMenuOpensIt()
        {
            string datei = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GenauGlobal.strHandbuchPfad, GenauGlobal.strHandbuchFile);
            // A PDF file begins with the "%PDF-" header, so only the start of the file is checked.
            Assert.StartsWith("%PDF-", File.ReadAllText(datei));
        }

        [Fact]
        public void UserModule_Deleted_LeavesTheDesignWithoutIt()
        {
            SpeichereEigenesModul();
            // After saving, EB-240 is already the selected type. Moving to index 0 first makes the
            // next selection a real change that fires the combo's handlers.
            Find<ComboBox>(form.pnlPV, "cmbPVModulTyp").SelectedIndex = 0;
            Select(form.pnlPV, "cmbPVModulTyp", "EB-240");
            Find<Button>(form.pnlPV, "btnModBearb").PerformClick();
            Find<Button>(form.pnlModEing, "btnModLoeschen").PerformClick();
            Assert.True(form.pnlPV.Visible, "pv");
            Assert.DoesNotContain("Eigenbau" + GenauGlobal.strUser, Find<ComboBox>(form.pnlPV, "cmbPVHersteller").Items.Cast<object>().Select(o => o.ToString()));
            // With its module deleted, the design no longer names any module.
            Assert.Null(form.calcMan.PVPanelWerte.Modulbezeichnung);
        }
    }
}
