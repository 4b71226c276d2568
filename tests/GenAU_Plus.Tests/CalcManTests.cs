/*
 * Integration tests that run the calculation manager on the shipped data and compare yearly yields
 * between sites and between fixed and tracked modules. The constructor sets XDG_DATA_HOME before
 * building the manager so user data lands in the temporary folder. It then calls the setup steps
 * in FormMain's order: weather database, site, module, design, inverter, inverter count. Dispose
 * restores the variable and deletes the folder.
 */
using System;
using System.IO;
using GenAuPlusCalcLib;
using GenAuPlusCalcMan;
using SunnyD_GUI_Strc;
using Xunit;

namespace GenAU_Plus.Tests
{
    /// <summary>
    /// GenAuCalcMan driven as FormMain drives it, on the shipped data (QF-250P60, 5 kWp, Wandelwerk
    /// WW 3000). The user folder points at a fresh temporary folder.
    /// </summary>
    [Collection("GenAU_XML_Data")]
    public class CalcManTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives each test its own user folder.
        /// </summary>
        readonly string temp = Path.Combine(Path.GetTempPath(), "genau-man-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so Dispose can put it back; a null value leaves the variable unset again.
        /// </summary>
        readonly string xdgDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        readonly GenAuCalcMan man;

        public CalcManTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", temp);
            man = new GenAuCalcMan(AppDomain.CurrentDomain.BaseDirectory);
            man.IsDeutsch = true;
            man.GetWetterDBInfo();
            man.NeuerOrt("Kassel", false);
            man.NeuerModulTyp("QF-250P60", "Quarzfeld Solar", GenauGlobal.strUser, GenauGlobal.strDuennschichtmodule);
            man.NeueAnlagenauslegung(VorgabeAuslegung.V_Leistung, 5, 0);
            man.NeuerWechselrichter("Wandelwerk WW 3000");
            man.BerechneWRAnzahl(true);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdgDataHome);
            if (Directory.Exists(temp)) Directory.Delete(temp, true);
        }

        double Ertrag()
        {
            return man.GUIErgebnisse(true).GetSingleWerte(ErgWertGUI.Energieertrag);
        }

        [Fact]
        public void NewSite_ResultsRightAway_WaitForItsWeather()
        {
            double kassel = Ertrag();
            // Results asked for straight after the change of site are those of the new site.
            man.NeuerOrt("Lissabon", false);
            double lissabon = Ertrag();
            // Lisbon's yield must be 1.4 to 2.2 times Kassel's; a ratio near 1 would mean Kassel's
            // weather was still in use.
            Assert.InRange(lissabon / kassel, 1.4, 2.2);
        }

        [Fact]
        public void Tracking_SwitchedOff_GivesTheFixedYieldAgain()
        {
            man.NeuerNeigungswinkel(30);
            double fest = Ertrag();
            man.NeueAzimutNachfuehrung(true);
            Assert.True(Ertrag() > fest * 1.05);
            man.NeueAzimutNachfuehrung(false);
            // Equality to six places shows that switching tracking off leaves no tracking state
            // behind.
            Assert.Equal(fest, Ertrag(), 6);
        }
    }
}
