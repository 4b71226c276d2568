/*
 * Checks the PV calculation library end to end on a synthetic year of hourly weather. Wetter
 * builds the weather, and Anlage puts it into a GenAU_Calculate with one module type and one
 * inverter. Rechne or Auslege then run the library's calc_Function steps in a fixed order, and the
 * facts read S_Ergebnis, S_RadCalc and S_MultiRadCalc. Every fact builds its own GenAU_Calculate,
 * so the facts share no state. Inputs are edited before the steps that read them, and those steps
 * are rerun after any later edit.
 */
using System;
using System.Linq;
using GenAuPlusCalcLib;
using Xunit;

namespace GenAU_Plus.Tests
{
    public class CalculationTests
    {
        // Hourly year at 50° N, 10° E (CET): clear sky (Haurwitz) times a cloudiness factor per day,
        // scaled to `jahr` kWh/m² of global horizontal irradiation; German temperatures.
        private static StructWetter Wetter(double jahr)
        {
            // Laengengrad 10 and Laengengrad_Korrektur 15 differ by the same 5° that the hour
            // angle below subtracts as 5/15 h.
            StructWetter w = new StructWetter { Breitengrad = 50, Laengengrad = 10, Laengengrad_Korrektur = 15, Faktor = 1, Delta_time = 60,
                OptimalerNeigungswinkel = 35, Nennleistungsverhaeltnis_von = 80, Nennleistungsverhaeltnis_bis = 120 };
            // 8760 slots are 365 days times 24 hours with no leap day, and the two loops fill
            // every slot.
            w.Monat = new int[8760]; w.Tag = new int[8760]; w.Minute = new double[8760]; w.Global = new double[8760]; w.Temp = new double[8760];
            // A fixed seed makes the cloud factors, and with them every expected number in the
            // facts, the same on each run.
            Random wolken = new Random(7);
            for (int d = 0; d < 365; d++)
            {
                DateTime tag = new DateTime(2001, 1, 1).AddDays(d);
                // One factor per day, between 0.15 and 1.0, scales all of that day's hours alike.
                double bewoelkung = 0.15 + 0.85 * wolken.NextDouble();
                // Declination in radians for day number d + 1; for the June index 171 the sine
                // argument is 2π·456/365, close to its peak, so dekl is near 23.45°.
                double dekl = 23.45 * Math.PI / 180 * Math.Sin(2 * Math.PI * (284 + d + 1) / 365);
                for (int h = 0; h < 24; h++)
                {
                    int t = d * 24 + h;
                    // Hour angle at the middle of the hour, moved 1/3 h for the 5° of longitude;
                    // for h = 12 it is (12.5 − 0.333 − 12) × 15 = 2.5°, so row 12 is the hour
                    // closest to solar noon.
                    double omega = (h + 0.5 - 5.0 / 15 - 12) * 15 * Math.PI / 180;
                    // Cosine of the zenith angle at 50° N; at the June noon row it is about
                    // cos(50° − 23.45°) ≈ 0.894, about 63.4° above the horizon.
                    double cosz = Math.Sin(50 * Math.PI / 180) * Math.Sin(dekl) + Math.Cos(50 * Math.PI / 180) * Math.Cos(dekl) * Math.Cos(omega);
                    w.Monat[t] = tag.Month; w.Tag[t] = tag.Day; w.Minute[t] = h * 60;
                    // Hours with cosz at or below 0.01 get no light, which also keeps
                    // exp(−0.057/cosz) away from a near-zero divisor.
                    w.Global[t] = cosz > 0.01 ? bewoelkung * 1098 * cosz * Math.Exp(-0.057 / cosz) : 0;
                    // Stored times 1000, like the -99900 missing marker used later: a seasonal
                    // curve from 0 to 18 plus ±4 over the day, lowest (-4) at day 20, hour 3 and
                    // highest (22) near day 202, hour 15.
                    w.Temp[t] = 1000 * (9 - 9 * Math.Cos(2 * Math.PI * (d - 20) / 365) + 4 * Math.Sin(2 * Math.PI * (h - 9) / 24));
                }
            }
            // Rescales so that Global sums to jahr × 10^6, which stores each hour as 1000 × W/m².
            // For example, 1075 gives a total of 1.075e9, and a value of 200000 means 200 W/m².
            double faktor = jahr * 1e6 / w.Global.Sum();
            for (int t = 0; t < 8760; t++) w.Global[t] *= faktor;
            return w;
        }

        // 5 kWp of 250 W crystalline modules, tilt 30° south, one 4.6 kW single-input inverter.
        private static GenAU_Calculate Anlage(double jahr)
        {
            GenAU_Calculate c = new GenAU_Calculate();
            c.S_Wetter = Wetter(jahr);
            // Fields are set on the local m and reach the calculator only when it is written back
            // into S_Mod[0] below.
            StructModule m = c.S_Mod[0];
            m.Modulbezeichnung = "P250"; m.Modul_InDB = true; m.Material = "Poly"; m.Nennleistung = 250;
            m.MppSpannung = 30.5; m.MppStrom = 8.2; m.Kurzschlussstrom = 8.7; m.Leerlaufspannung = 37.6; m.StcWirkungsgrad = 15.3;
            m.TemperaturkoeffizientLeerlaufspannung = -0.33; m.TemperaturkoeffizientMppSpannung = -0.45; m.ZulaessigeSystemspannungModul = 1000;
            // V_Leistung with Leistung 5 asks for 5 kWp; at 250 W per module that is the 20
            // modules the last fact expects.
            m.ModulLaenge = 1650; m.ModulBreite = 992; m.Neigung = 30; m.Vorgabe_Auslegung = VorgabeAuslegung.V_Leistung; m.Leistung = 5;
            c.S_Mod[0] = m;
            // KategorieCode has bit 4 clear, so Auslege calls calc_Function_4b; facts that OR in 4
            // take the multi-string path instead.
            c.S_WR.Bezeichnung = "WR 4600"; c.S_WR.KategorieCode = 1 | 2 | 16; c.S_WR.GetrennteEingaenge = 1;
            c.S_WR.AcNennLeistung = 4600; c.S_WR.MaxAcLeistung = 5000; c.S_WR.MaxDcLeistung = 5300; c.S_WR.EmpfohleneMaxPvLeistung = 5800;
            c.S_WR.MaxDcSpannung = 600; c.S_WR.PVSpannungsbereichMppMin = 175; c.S_WR.PVSpannungsbereichMppMax = 500;
            c.S_WR.MaxDcStrom[0] = 26; c.S_WR.MaxStringanzahlParallelA = 3; c.S_WR.Netzspannung = 230;
            c.S_WR.ArbeitsbereichNetzspannungVon = 180; c.S_WR.ArbeitsbereichNetzspannungBis = 260;
            c.S_WR.k0 = 0.004; c.S_WR.k1 = 0.01; c.S_WR.k2 = 0.02; c.S_WR.EigenverbrauchBeiBetrieb = 5; c.S_WR.EigenverbrauchImNachtbetrieb = 0.25;
            return c;
        }

        // The steps as GenAuCalcMan runs them: module and inverter lookup, then BerechneErgebnisse.
        private static GenAU_Calculate Rechne(GenAU_Calculate c)
        {
            // calc_Function_5 and calc_Function_3 run twice in this sequence; the expected numbers
            // come from exactly this order, so dropping or moving a call changes what later steps
            // read.
            c.calc_Function_13(0); c.calc_Function_5(); c.calc_Function_3();
            c.calc_Function_0(); c.calc_Function_12(); c.calc_Function_14(); c.calc_Function_5(); c.calc_Function_1();
            c.calc_Function_4(); c.calc_Function_10(); c.calc_Function_9(); c.calc_Function_7();
            c.calc_Function_3(); c.calc_Function_11(); c.calc_Function_6(); c.calc_Function_8();
            return c;
        }

        // Module lookup, inverter lookup, then BerechneWRAnzahl: the design without weather.
        private static GenAU_Calculate Auslege(GenAU_Calculate c)
        {
            // Unlike Rechne, this leaves out calc_Function_0, 12, 14, 10, 9, 7 and 8, and it adds
            // calc_Function_4b for inverters without bit 4.
            c.calc_Function_13(0); c.calc_Function_5(); c.calc_Function_3();
            c.calc_Function_11(); c.calc_Function_5(); c.calc_Function_1(); c.calc_Function_4();
            if ((c.S_WR.KategorieCode & 4) == 0) c.calc_Function_4b();
            c.calc_Function_6();
            return c;
        }

        [Fact]
        public void Sun_HighestNearSolarNoon_NotUpAtNight_OvercastLightStaysDiffuse()
        {
            GenAU_Calculate c = Anlage(1075);
            // Set after Anlage but before calc_Function_0, the only step this fact runs.
            c.S_Mod[0].Neigung = 60;
            // Day index times 24 gives the first hour of day 171 (June) and of day 354 (December);
            // the offsets below add hours.
            int juni = 171 * 24, dezember = 354 * 24;
            c.S_Wetter.Global[juni] = 200000;       // light at midnight: no sun to carry it
            c.S_Wetter.Global[dezember + 12] = 40000; // dull winter noon, clearness index about 0.1
            c.calc_Function_0();

            double[] h = c.S_RadCalc.h.Skip(juni).Take(24).ToArray();
            // Row 12 peaks because the hour angle in Wetter makes it the hour nearest solar noon.
            Assert.Equal(12, Array.IndexOf(h, h.Max()));
            // The values are in radians; the 62–63.5° range brackets the 63.4° worked out in
            // Wetter for June noon.
            Assert.InRange(h.Max() * 180 / Math.PI, 62, 63.5);
            Assert.True(h[0] < 0);
            Assert.True(c.S_RadCalc.a[juni + 8] < 0 && c.S_RadCalc.a[juni + 16] > 0);   // east in the morning, west positive
            // The 200 W/m² placed at midnight must not reach the module surface.
            Assert.Equal(0, c.S_MultiRadCalc[0].Rad_PV_surface[juni]);
            // 40 W/m² of dull horizontal light is expected to give 20–40 W/m² on the 60° tilt set
            // above.
            Assert.InRange(c.S_MultiRadCalc[0].Rad_PV_surface[dezember + 12], 20, 40);
        }

        [Fact]
        public void ColderMinimum_RaisesStringVoc_AndLowersModulesPerString()
        {
            GenAU_Calculate mild = Auslege(Anlage(1075));
            GenAU_Calculate kalt = Anlage(1075);
            // Set before Auslege so that the design steps read it.
            kalt.S_Mod[0].minerwarteteTemp = -25;
            Auslege(kalt);

            // With the 41.9 V per module quoted below, 14 × 41.9 = 587 V stays under the 600 V
            // MaxDcSpannung, while 15 modules would give 629 V. The colder minimum must push the
            // per-module voltage above 600/14 ≈ 42.9 V to drop the count to 13.
            Assert.Equal(14, mild.S_Ergebnis.AnzahlModuleproString_Max);
            Assert.Equal(13, kalt.S_Ergebnis.AnzahlModuleproString_Max);
            Assert.True(kalt.S_Ergebnis.Multi[0].StringLeerlaufSpannungMax > mild.S_Ergebnis.Multi[0].StringLeerlaufSpannungMax);
        }

        [Fact]
        public void StringChecks_FlagVoltagesOutsideTheInverterWindow()
        {
            GenAU_Calculate c = Auslege(Anlage(1075));
            // The designed count is overwritten directly and calc_Function_6 is rerun alone, so
            // the check sees the count as set.
            c.S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet = 16;   // 16 x 41.9 V > 600 V
            c.calc_Function_6();
            Assert.Equal(Check.CHECK_NOK, c.S_Ergebnis.Multi[0].StringLeerlaufSpannungMax_Check);
            // The overall Figure_output and its check are read from S_Ergebnis, while the
            // multi-string case below reads Multi[0].Figure_output.
            Assert.Equal(5, c.S_Ergebnis.Figure_output);
            Assert.Equal(Check.CHECK_NOK, c.S_Ergebnis.Figure_output_Check);

            // Multi-string inverter: MPP voltage inside its window but under the recommended minimum.
            c.S_WR.KategorieCode |= 4;
            c.S_WR.EmpfohleneMinSpannung = 300;
            // 10 × 30.5 V = 305 V at STC, only just above the new 300 V recommendation.
            c.S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet = 10;
            c.calc_Function_6();
            Assert.Equal(9, c.S_Ergebnis.Multi[0].Figure_output);
            Assert.Equal(Check.CHECK_HINT, c.S_Ergebnis.Figure_output_Check);
        }

        [Fact]
        public void Cable_LongerOrThinner_LosesMore_AndOnlyRelevantPartsCount()
        {
            GenAU_Calculate c = Auslege(Anlage(1075));
            StructKabel k = c.S_Kabel[0];
            // With DC_include true, the assertion below expects Cablelosses to equal PP_Loss_DC
            // alone.
            k.Ldc = 20; k.Adc = 4; k.Lac = 10; k.Aac = 4; k.DC_include = true;
            c.S_Kabel[0] = k;
            // calc_Function_9 then calc_Function_7 follow Rechne's order for the cable part and
            // are rerun after every cable edit.
            c.calc_Function_9(); c.calc_Function_7();
            StructErgebnis vorher = c.S_Ergebnis;
            Assert.Equal(vorher.PP_Loss_DC, vorher.Cablelosses);

            // Doubling Ldc from 20 to 40 m is expected to double P_Loss_DC exactly, to 9 decimals,
            // and cutting Aac from 4 to 2.5 mm² must raise PP_Loss_AC.
            c.S_Kabel[0].Ldc = 40;
            c.S_Kabel[0].Aac = 2.5;
            c.calc_Function_9(); c.calc_Function_7();
            Assert.Equal(2 * vorher.P_Loss_DC, c.S_Ergebnis.P_Loss_DC, 9);
            Assert.True(c.S_Ergebnis.PP_Loss_AC > vorher.PP_Loss_AC);
        }

        [Fact]
        public void Yield_GrowsWithIrradiance_AndAcIsCappedAtInverterMaximum()
        {
            // 1075 against 1500 kWh/m² with the same seed only rescales Global, so the brighter
            // year must feed in more.
            double normal = Rechne(Anlage(1075)).S_Ergebnis.EnergyFeedIntoGrid;
            Assert.True(Rechne(Anlage(1500)).S_Ergebnis.EnergyFeedIntoGrid > normal);

            GenAU_Calculate klein = Anlage(1075);
            // A 2000 W AC cap on a 5 kWp array clips the sunny hours. Each hour can feed at most
            // 2, hence the bound of 2 times the hours with light, and Energienutzungsfaktor drops
            // under 100.
            klein.S_WR.MaxAcLeistung = 2000;
            Rechne(klein);
            Assert.True(klein.S_Ergebnis.Energienutzungsfaktor < 100);
            Assert.True(klein.S_Ergebnis.EnergyFeedIntoGrid <= 2 * klein.S_Wetter.Global.Count(g => g > 0));
            Assert.True(klein.S_Ergebnis.EnergyFeedIntoGrid < normal);
        }

        [Fact]
        public void MissingValues_UseTheirDefaults()
        {
            GenAU_Calculate c = Anlage(1075);
            // -99.9, and -99900 in the ×1000 weather form, are missing markers; the expected
            // defaults are an efficiency of 12 and a module temperature built from 25 °C.
            c.S_Mod[0].StcWirkungsgrad = -99.9;
            int mittag = 171 * 24 + 12;
            c.S_Wetter.Temp[mittag] = -99900;
            c.S_Wetter.Global[mittag + 1] = -99900;
            Rechne(c);

            double g = c.S_MultiRadCalc[0].Rad_PV_surface[mittag];
            Assert.Equal(12, c.S_MultiRadCalc[0].eta_PV_STC);
            // With g the surface irradiance at that hour, g = 800 would give 25 + 8 + 24.64 =
            // 57.64 °C.
            Assert.Equal(25 + 0.01 * g + 0.88 * g * 0.035, c.S_MultiRadCalc[0].Temp_PV[mittag], 9);
            // A missing Global value counts as no light.
            Assert.Equal(0, c.S_MultiRadCalc[0].Rad_PV_surface[mittag + 1]);
        }

        [Fact]
        public void NaNInput_EndsInCalcException()
        {
            GenAU_Calculate ort = Anlage(1075);
            // A NaN in either a site value or a module value must surface as CalcException
            // somewhere in the run.
            ort.S_Wetter.Breitengrad = double.NaN;
            Assert.Throws<CalcException>(() => Rechne(ort));

            GenAU_Calculate modul = Anlage(1075);
            modul.S_Mod[0].Nennleistung = double.NaN;
            Assert.Throws<CalcException>(() => Rechne(modul));
        }

        [Fact]
        public void MultiString_SplitsModulesOverInputs_AndSharesThePower()
        {
            GenAU_Calculate c = Anlage(1075);
            c.S_WR.KategorieCode |= 4;
            // Two separate inputs with bit 4 set; the second input gets half of the first input's
            // 26 A limit.
            c.S_WR.GetrennteEingaenge = 2;
            c.S_WR.MaxDcStrom[1] = 13;
            Auslege(c);   // input 1 has no module yet: it takes input 0's layout
            // The product of modules and strings on input 1 is expected to be 10, half of the 20
            // modules of the whole design.
            Assert.Equal(10, c.S_Ergebnis.Multi[1].AnzahlModuleproString_berechnet * c.S_Ergebnis.Multi[1].AnzahlStrings_berechnet);

            c.S_Mod[1] = c.S_Mod[0];   // as CopyMultiString does
            // Only the azimuth differs, so both inputs carry equal modules.
            c.S_Mod[1].Azimut = -90;
            Auslege(c);   // the design alone gives each input its share of the PV power
            Assert.Equal(5, c.S_Ergebnis.NennleistungPV, 9);
            // Each input is expected to carry 50 % of the 5 kWp, and the two shares must add to
            // 100.
            Assert.Equal(50, c.S_Ergebnis.Multi[1].LoadingRatio_Input, 9);
            Assert.Equal(100, c.S_Ergebnis.Multi[0].LoadingRatio_Input + c.S_Ergebnis.Multi[1].LoadingRatio_Input, 9);
        }

        [Fact]
        public void Yield_FiveKWpInCentralEurope_IsPlausible()
        {
            // A full run on the 1075 kWh/m² year: one inverter and 20 × 250 W = 5 kWp.
            StructErgebnis e = Rechne(Anlage(1075)).S_Ergebnis;
            Assert.Equal(1, e.AnzahlDerWechselrichter);
            Assert.Equal(20, e.AnzahPVModulen_berechnet);
            Assert.Equal(5, e.NennleistungPV, 9);
            Assert.InRange(e.Energieertrag, 900, 1100);
            Assert.InRange(e.PerformanceRatio, 75, 90);
            // EnergyFeedIntoGrid is the specific yield times the kWp, for example 1000 kWh/kWp × 5
            // = 5000, checked to 6 decimals.
            Assert.Equal(e.EnergyFeedIntoGrid, e.Energieertrag * e.NennleistungPV, 6);
        }
    }
}
