/*
 * Checks the result-layout and result-value structures and one numeric spin box. It covers which
 * text index each layout row asks the translator for, its unit and number format, how stored
 * values print, and how often the box raises its events.
 */
using SunnyD_GUI_Strc;
using Xunit;

namespace GenAU_Plus.Tests
{
    public class GuiStructTests
    {
        [Fact]
        public void Layout_TextsUnitsAndFormats_FollowTheTables()
        {
            // A translator that returns "row" plus the index reveals which text index each lookup
            // asks for; the static is reset in finally so it does not leak into other facts.
            Struct_GUI_ErgebnisLayout.Translator = i => "row" + i;
            try
            {
                Struct_GUI_ErgebnisLayout row = new Struct_GUI_ErgebnisLayout(ErgWertGUI.AnzahPVModule, Units.none, 0);
                // The same value asks for text 6 in the checklist and text 1 in the result list.
                Assert.Equal("row6", row.GetTextForChecklist());
                Assert.Equal("row1", row.GetTextForErgebnis(false));

                Struct_GUI_ErgebnisLayout multi = new Struct_GUI_ErgebnisLayout(ErgWertGUI.MPPSpgArb, Units.v, 1);
                Assert.True(multi.IsMultiValue);
                Assert.Equal(" V", multi.UnitText);
                // Precision 1 becomes the format "0.0".
                Assert.Equal("0.0", multi.FormatText);
                // No result text for a multi value: the name stands in.
                Assert.Equal("MPPSpgArb", multi.GetTextForErgebnis(false));
                Assert.False(row.IsMultiValue);
                // The last value below MAX has no text of its own either.
                Struct_GUI_ErgebnisLayout tri = new Struct_GUI_ErgebnisLayout(ErgWertGUI.KurzschlussstromTriPower, Units.a, 1);
                Assert.Equal("KurzschlussstromTriPower", tri.GetTextForChecklist());
                Assert.Equal("KurzschlussstromTriPower", tri.GetTextForErgebnis(true));
            }
            finally
            {
                Struct_GUI_ErgebnisLayout.Translator = null;
            }
        }

        [Fact]
        public void Ergebnisse_ShowValueWithUnitAndDecimals_OrDashWithoutYield()
        {
            // Invariant culture makes the decimal separator a dot in "987.5".
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Struct_GUI_Ergebnisse erg = new Struct_GUI_Ergebnisse();
            erg.Init();
            erg.SetzeSingleWerte(ErgWertGUI.Energieertrag, 987.54);
            // Value 3 is stored for input index 2 and read back with that index.
            erg.SetzeMultiWerte(ErgWertGUI.Stringanzahl, 2, 3);
            Assert.Equal("987.5 kWh/kWp", erg.GetSingleWerte(new Struct_GUI_ErgebnisLayout(ErgWertGUI.Energieertrag, Units.kwhkwp, 1)));
            Assert.Equal("3", erg.GetMultiWerte(new Struct_GUI_ErgebnisLayout(ErgWertGUI.Stringanzahl, Units.none, 0), 2));

            // -999 on EnergyFeedIntoGrid marks a run without yield; after that, even Energieertrag
            // prints as "-".
            erg.SetzeSingleWerte(ErgWertGUI.EnergyFeedIntoGrid, -999);
            Assert.True(erg.IsNoErtrag);
            Assert.Equal("-", erg.GetSingleWerte(new Struct_GUI_ErgebnisLayout(ErgWertGUI.Energieertrag, Units.kwhkwp, 1)));
        }

        [Fact]
        public void NumericUpDownBox_RaisesValueChangedOncePerChange_AndTextChanged()
        {
            int raised = 0, textChanged = 0;
            using (CalriNix.RENMENONumericUpDownBox box = new CalriNix.RENMENONumericUpDownBox())
            {
                box.ValueChanged += (s, e) => raised++;
                box.TextChanged += (s, e) => textChanged++;
                // Two value changes, one through Value and one through Text, must raise
                // ValueChanged exactly twice.
                box.Value = 5;
                box.Text = "7";
            }
            Assert.Equal(2, raised);
            Assert.True(textChanged > 0);
        }
    }
}
