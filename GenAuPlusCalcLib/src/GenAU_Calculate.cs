using System;
using System.Linq;

namespace GenAuPlusCalcLib
{
    /// <summary>
    /// One calculation of a PV design. The manager sets the public input fields and runs the steps
    /// calc_Function_n in the order of its flags; each step reads what the steps before it wrote.
    /// Module powers and inverter powers are in W (VA), system powers in kW, energies in kWh,
    /// ratios and efficiencies in percent. Inputs without a module (Modul_InDB false) carry none. A NaN or infinite result throws CalcException
    /// ("Fehler: 1.n.k" for NaN, "Fehler: 2.n.k" for infinity, n = step).
    /// </summary>
    public class GenAU_Calculate
    {
        public const double pi = Help_Calculate.pi;
        // Module temperature rise in K per W/m², as in help_Function_12.
        private const double EB = 0.035;

        public StructModule[] S_Mod;
        public StructWR S_WR;
        public StructErgebnis S_Ergebnis;
        public StructWetter S_Wetter;
        public StructKabel[] S_Kabel;
        public StructModulParameter S_Mod_Para;

        internal StructRadCalc S_RadCalc;
        internal MultiRadCalc[] S_MultiRadCalc = new MultiRadCalc[3];

        public GenAU_Calculate()
        {
            S_Mod = new StructModule[3];
            for (int i = 0; i < S_Mod.Length; i++) S_Mod[i].Init_Module();
            S_WR.Init_WR();
            S_Ergebnis.Init_Erg();
            S_Kabel = new StructKabel[1];
            S_Kabel[0].Init_Kabel();
        }

        /// <summary>
        /// Inputs in use: the separate inputs of a multi-string inverter (KategorieCode bit 4), else one.
        /// </summary>
        private int Eingaenge
        {
            get { return (S_WR.KategorieCode & 4) == 4 ? Math.Min(3, Math.Max(1, S_WR.GetrennteEingaenge)) : 1; }
        }

        private static void Pruefe(string code, params double[] werte)
        {
            foreach (double w in werte)
            {
                if (Double.IsNaN(w)) throw new CalcException("Fehler: 1." + code);
                if (Double.IsInfinity(w)) throw new CalcException("Fehler: 2." + code);
            }
        }

        /// <summary>
        /// Sun position per time step and the irradiance on the module plane of every input. The hour
        /// angle is taken in the middle of the step, in solar time: local time plus 4 min per degree
        /// east of the time zone's meridian (Laengengrad_Korrektur) plus the equation of time. The sun
        /// azimuth a counts from south, west positive, like the module azimuth.
        /// </summary>
        public void calc_Function_0()
        {
            int n = S_Wetter.Global.Length;
            double phi = S_Wetter.Breitengrad * pi / 180;
            S_RadCalc.n_D = new double[n];
            S_RadCalc.delta = new double[n];
            S_RadCalc.omega = new double[n];
            S_RadCalc.h = new double[n];
            S_RadCalc.a = new double[n];
            S_RadCalc.t_au = new double[n];
            S_RadCalc.Rad_Factor = S_Wetter.Faktor;
            for (int t = 0; t < n; t++)
            {
                double nD = new DateTime(2001, S_Wetter.Monat[t], S_Wetter.Tag[t]).DayOfYear;
                double B = 2 * pi * (nD - 1) / 365;
                // Declination (Cooper) and equation of time in minutes (Spencer).
                double delta = 23.45 * pi / 180 * Math.Sin(2 * pi * (284 + nD) / 365);
                double zgl = 229.18 * (0.000075 + 0.001868 * Math.Cos(B) - 0.032077 * Math.Sin(B) - 0.014615 * Math.Cos(2 * B) - 0.04089 * Math.Sin(2 * B));
                double minute = S_Wetter.Minute[t] % 1440 + S_Wetter.Delta_time / 2.0 + 4 * (S_Wetter.Laengengrad - S_Wetter.Laengengrad_Korrektur) + zgl;
                double omega = (minute / 60 - 12) * 15 * pi / 180;
                double h = Math.Asin(Math.Sin(phi) * Math.Sin(delta) + Math.Cos(phi) * Math.Cos(delta) * Math.Cos(omega));
                double cosa = (Math.Sin(h) * Math.Sin(phi) - Math.Sin(delta)) / (Math.Cos(h) * Math.Cos(phi));
                S_RadCalc.n_D[t] = nD;
                S_RadCalc.delta[t] = delta;
                S_RadCalc.omega[t] = omega;
                S_RadCalc.h[t] = h;
                S_RadCalc.a[t] = Math.Sign(omega) * Math.Acos(Math.Max(-1, Math.Min(1, cosa)));
                // Sunrise hour angle; pi when the sun does not set, 0 when it does not rise.
                S_RadCalc.t_au[t] = Math.Acos(Math.Max(-1, Math.Min(1, -Math.Tan(phi) * Math.Tan(delta))));
                Pruefe("0.1", h, S_RadCalc.a[t], S_RadCalc.t_au[t]);
            }
            for (int i = 0; i < S_MultiRadCalc.Length; i++)
            {
                Help_Calculate.help_cospsi(S_Mod[i], S_RadCalc, S_Wetter.OptimalerNeigungswinkel * pi / 180, S_RadCalc.t_au, 0, out S_MultiRadCalc[i].cospsi);
                Help_Calculate.help_RadPvSurface(S_Wetter, S_RadCalc, S_Mod[i], S_MultiRadCalc[i], out S_MultiRadCalc[i].Rad_PV_surface);
            }
            // kWh/m² per year on the plane of input 0
            S_RadCalc.Rad_PV_surface_year = S_MultiRadCalc[0].Rad_PV_surface.Sum() * S_Wetter.Delta_time / 60 / 1000;
        }

        /// <summary>
        /// Module voltages of every input at the design temperatures. The coldest module under sun is
        /// the coldest ambient plus the rise at 1000 W/m².
        /// </summary>
        public void calc_Function_1()
        {
            S_Ergebnis.ModuleMinTemp = S_Mod[0].minerwarteteTemp;
            S_Ergebnis.ModuleMaxTemp = S_Mod[0].maxerwarteteTemp;
            S_Ergebnis.ModuleDesignTemp = S_RadCalc.Temp_PV_Design = S_Mod[0].ArbeitsTemp;
            S_Ergebnis.ModuleMinTempKorrigiert = S_Mod[0].minerwarteteTemp + EB * 1000;
            for (int i = 0; i < Eingaenge; i++)
            {
                Help_Calculate.help_Function_1(S_Mod[i], S_RadCalc, S_Ergebnis, out S_MultiRadCalc[i].ModuleLeerlaufSpannung,
                    out S_MultiRadCalc[i].ModuleMPPSpannung_min, out S_MultiRadCalc[i].ModuleMPPSpannung_max,
                    out S_MultiRadCalc[i].ModuleMPPSpannung_Design, out _);
            }
        }

        /// <summary>
        /// Inverter's lowest MPP voltage at the chosen grid voltage: MinMppSpannungVon..Bis spread
        /// linearly over the grid working range, never below PVSpannungsbereichMppMin.
        /// </summary>
        public void calc_Function_3()
        {
            double v = S_WR.PVSpannungsbereichMppMin;
            if (S_WR.MinMppSpannungVon > 0 || S_WR.MinMppSpannungBis > 0)
            {
                double spanne = S_WR.ArbeitsbereichNetzspannungBis - S_WR.ArbeitsbereichNetzspannungVon;
                double anteil = spanne > 0 ? Math.Max(0, Math.Min(1, (S_WR.Netzspannung - S_WR.ArbeitsbereichNetzspannungVon) / spanne)) : 0;
                v = Math.Max(v, S_WR.MinMppSpannungVon + (S_WR.MinMppSpannungBis - S_WR.MinMppSpannungVon) * anteil);
            }
            S_Ergebnis.V_Inv_MPP_min = v;
            Pruefe("3.1", v);
        }

        /// <summary>
        /// Inverter count and string layout. One inverter carries at most its recommended PV power
        /// (else its maximum DC power), and no more than the site's lowest nominal power ratio allows.
        /// Modules per string lie between the count that keeps the hot MPP voltage above the
        /// inverter's minimum and the count that keeps the cold open-circuit voltage below the
        /// system limit; strings are bounded by the parallel string limit and the input current.
        /// Of these, the layout closest to the module count is taken, longer strings first.
        /// </summary>
        public void calc_Function_4()
        {
            int n = Eingaenge;
            double pv = S_Mod[0].Modulanzahl * S_Mod[0].Nennleistung;
            double pMax = S_WR.EmpfohleneMaxPvLeistung > 0 ? S_WR.EmpfohleneMaxPvLeistung : S_WR.MaxDcLeistung;
            if (S_Wetter.Nennleistungsverhaeltnis_von > 0) pMax = Math.Min(pMax, S_WR.AcNennLeistung * 100 / S_Wetter.Nennleistungsverhaeltnis_von);
            S_Ergebnis.AnzahlDerWechselrichter = Math.Max(1, Math.Ceiling(pv / pMax - 1e-9));
            Pruefe("4.1", S_Ergebnis.AnzahlDerWechselrichter);
            double[] maxStrings = { S_WR.MaxStringanzahlParallelA, S_WR.MaxStringanzahlParallelB, S_WR.MaxStringanzahlParallelC };
            for (int i = 0; i < n; i++)
            {
                if (i > 0 && !S_Mod[i].Modul_InDB)
                {
                    // No module on this input yet: it takes input 0's layout, as CopyMultiString does.
                    S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet = S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet;
                    S_Ergebnis.Multi[i].AnzahlStrings_berechnet = S_Ergebnis.Multi[0].AnzahlStrings_berechnet;
                    continue;
                }
                double nMax = Math.Floor(Math.Min(S_WR.MaxDcSpannung, S_Mod[i].ZulaessigeSystemspannungModul) / S_MultiRadCalc[i].ModuleLeerlaufSpannung);
                double nMin = Math.Ceiling(S_Ergebnis.V_Inv_MPP_min / S_MultiRadCalc[i].ModuleMPPSpannung_min);
                double ziel = pv / S_Ergebnis.AnzahlDerWechselrichter / n / S_Mod[i].Nennleistung;
                double sMax = maxStrings[i] > 0 ? maxStrings[i] : double.MaxValue;
                if (S_WR.MaxDcStrom[i] > 0) sMax = Math.Min(sMax, Math.Floor(S_WR.MaxDcStrom[i] / S_Mod[i].MppStrom));
                Pruefe("4.2", nMax, nMin, ziel);
                if (i == 0)
                {
                    S_Ergebnis.AnzahlModuleproString_Min = (int)nMin;
                    S_Ergebnis.AnzahlModuleproString_Max = (int)nMax;
                }
                double besteN = Math.Max(1, nMax), besteS = 1, abstand = double.MaxValue;
                for (double k = Math.Max(1, nMax); k >= Math.Max(1, Math.Min(nMin, nMax)); k--)
                {
                    double s = Math.Max(1, Math.Min(sMax, Math.Round(ziel / k)));
                    if (Math.Abs(k * s - ziel) < abstand - 1e-9)
                    {
                        abstand = Math.Abs(k * s - ziel);
                        besteN = k;
                        besteS = s;
                    }
                }
                S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet = besteN;
                S_Ergebnis.Multi[i].AnzahlStrings_berechnet = besteS;
            }
        }

        /// <summary>
        /// Single-input inverters: a module or string count of 0 becomes 1 so the checks can run.
        /// </summary>
        public void calc_Function_4b()
        {
            if (S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet == 0) S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet = 1;
            if (S_Ergebnis.Multi[0].AnzahlStrings_berechnet == 0) S_Ergebnis.Multi[0].AnzahlStrings_berechnet = 1;
        }

        /// <summary>
        /// Module count from the sizing mode: power (Leistung in kWp, or MWp with LeistungEinheit 1)
        /// over the module's rated power, or the modules that fit on the area. A given count stays.
        /// </summary>
        public void calc_Function_5()
        {
            if (S_Mod[0].Vorgabe_Auslegung == VorgabeAuslegung.V_Leistung)
            {
                S_Mod[0].Modulanzahl = Math.Round(S_Mod[0].Leistung * (S_Mod[0].LeistungEinheit == 1 ? 1e6 : 1e3) / S_Mod[0].Nennleistung);
            }
            else if (S_Mod[0].Vorgabe_Auslegung == VorgabeAuslegung.V_Flaeche)
            {
                calc_Function_5a();
                S_Mod[0].Modulanzahl = S_Mod[0].Modulanzahl_Import;
            }
            Pruefe("5.1", S_Mod[0].Modulanzahl);
        }

        /// <summary>
        /// Whole modules that fit on Area_width x Area_length (m²); module sizes are in mm.
        /// </summary>
        public void calc_Function_5a()
        {
            S_Mod[0].Modulanzahl_Import = Math.Floor(S_Mod[0].Area_width * S_Mod[0].Area_length / (S_Mod[0].ModulLaenge / 1000 * (S_Mod[0].ModulBreite / 1000)) + 1e-9);
            Pruefe("5.2", S_Mod[0].Modulanzahl_Import);
        }

        /// <summary>
        /// String checks per input (help_Function_6, picture by GetPictureNumber), then the system:
        /// generator area, module count against the requested one, nominal power, each input's share
        /// of it (%) and the nominal power ratio (inverter AC rating over PV rating, %) against the
        /// site's range. The overall picture is the first that makes the design invalid, else the
        /// first that is not 1.
        /// </summary>
        public void calc_Function_6()
        {
            double anzWR = S_Ergebnis.AnzahlDerWechselrichter;
            double pv = 0, module = 0, flaeche = 0;
            double[] pEingang = new double[Eingaenge];
            S_Ergebnis.Figure_output = 1;
            S_Ergebnis.maxDCVoltageWR_Text = 0;
            for (int i = 0; i < Eingaenge; i++)
            {
                if (!S_Mod[i].Modul_InDB) continue;
                StructMultiErg e = S_Ergebnis.Multi[i];
                int text;
                e.MaxDcStromWR = S_WR.MaxDcStrom[i];
                Help_Calculate.help_Function_6(S_Mod[i], e, S_Ergebnis, S_MultiRadCalc[i], S_RadCalc, S_WR,
                    out e.StringLeerlaufSpannungMax_Check, out e.StringLeerlaufSpannungMax, out e.Figure_output,
                    out e.StringMPPSpannungMin, out e.StringMPPSpannungMin_Check, out e.StringMPPSpannungMax, out e.StringMPPSpannungMax_Check,
                    out e.StringMPPSpannungDesign, out e.StringMPPSpannungDesign_Check, out e.MaxMoeglGeneratorstrom, out e.Stringleistung,
                    out e.PVGenArea, out text, out e.Max_system_Spannung, out e.Max_system_Spannung_Text);
                e.MaxMoeglGeneratorstrom_Check = e.MaxMoeglGeneratorstrom > e.MaxDcStromWR ? Check.CHECK_NOK : Check.CHECK_OK;
                e.Figure_output = Help_Calculate.GetPictureNumber(S_Mod[i], e, S_Ergebnis, S_WR, e.MaxDcStromWR);
                // TriPower: the strings' short-circuit current must stay within the input's limit.
                if ((S_WR.KategorieCode & 8192) == 8192 && S_Mod[i].Kurzschlussstrom * e.AnzahlStrings_berechnet > S_WR.MaxDcStromKurzschluss[i])
                {
                    e.Figure_output = 11;
                    S_Ergebnis.FigureOutput11_Eingang = i;
                }
                S_Ergebnis.Multi[i] = e;
                if (S_Ergebnis.Figure_output == 1 || (Gueltig(S_Ergebnis.Figure_output) && !Gueltig(e.Figure_output))) S_Ergebnis.Figure_output = e.Figure_output;
                S_Ergebnis.maxDCVoltageWR_Text = Math.Max(S_Ergebnis.maxDCVoltageWR_Text, text);
                module += e.AnzahlStrings_berechnet * e.AnzahlModuleproString_berechnet;
                pEingang[i] = e.AnzahlStrings_berechnet * e.AnzahlModuleproString_berechnet * S_Mod[i].Nennleistung;
                pv += pEingang[i];
                flaeche += e.PVGenArea;
            }
            for (int i = 0; i < Eingaenge; i++) S_Ergebnis.Multi[i].LoadingRatio_Input = pv > 0 ? pEingang[i] / pv * 100 : 0;
            S_Ergebnis.Figure_output_Check = !Gueltig(S_Ergebnis.Figure_output) ? Check.CHECK_NOK : S_Ergebnis.Figure_output == 1 ? Check.CHECK_OK : Check.CHECK_HINT;
            S_Ergebnis.GesamtPVGenArea = flaeche * anzWR;
            S_Ergebnis.AnzahPVModulen_berechnet = module * anzWR;
            S_Ergebnis.AnzahlPVModule_berechnet_Check = S_Ergebnis.AnzahPVModulen_berechnet > S_Mod[0].Modulanzahl ? Check.Aufgerundet
                : S_Ergebnis.AnzahPVModulen_berechnet < S_Mod[0].Modulanzahl ? Check.Abgerundet : Check.Original;
            S_Ergebnis.NennleistungPV = pv * anzWR / 1000;
            S_Ergebnis.Nennleistungsverhaeltnis = S_WR.AcNennLeistung / pv * 100;
            S_Ergebnis.Nennleistungsverhaeltnis_Check = S_Wetter.Nennleistungsverhaeltnis_bis <= 0 ? Check.CHECK_NONE
                : S_Ergebnis.Nennleistungsverhaeltnis < S_Wetter.Nennleistungsverhaeltnis_von ? Check.Abgerundet
                : S_Ergebnis.Nennleistungsverhaeltnis > S_Wetter.Nennleistungsverhaeltnis_bis ? Check.Aufgerundet : Check.CHECK_OK;
            Pruefe("6.1", S_Ergebnis.NennleistungPV, S_Ergebnis.GesamtPVGenArea);
        }

        // Same rule as GenAuCalcMan.GetZustandErgebnis.
        private static bool Gueltig(int bild)
        {
            return bild < 5 || bild == 9 || bild == 10;
        }

        /// <summary>
        /// Maximum AC and DC power of all inverters (kW).
        /// </summary>
        public void calc_Function_6b()
        {
            calc_Function_14();
            S_Ergebnis.WR_Max_ACPower_System = S_Ergebnis.WR_Max_ACPower * S_Ergebnis.AnzahlDerWechselrichter;
            S_Ergebnis.WR_Max_DCPower_System = S_Ergebnis.WR_Max_DCPower * S_Ergebnis.AnzahlDerWechselrichter;
        }

        /// <summary>
        /// Cable losses at rated power, per inverter. DC: every input has its own run carrying its
        /// strings' MPP current. AC: the rated apparent power at grid voltage, three-phase (bit 256,
        /// as in help_Function_10) with the line current in three conductors. Losses above 1 % of the
        /// rated power are a hint.
        /// </summary>
        public void calc_Function_7()
        {
            double pDC = 0, verlust = 0, strom = 0;
            for (int i = 0; i < Eingaenge; i++)
            {
                double iString = S_Ergebnis.Multi[i].AnzahlStrings_berechnet * S_Mod[i].MppStrom;
                pDC += S_Ergebnis.Multi[i].AnzahlStrings_berechnet * S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet * S_Mod[i].Nennleistung;
                verlust += iString * iString * S_Ergebnis.R_DC;
                strom = Math.Max(strom, iString);
            }
            S_Ergebnis.P_Loss_DC = verlust;
            S_Ergebnis.PP_Loss_DC = pDC > 0 ? verlust / pDC * 100 : 0;
            S_Ergebnis.V_Drop_DC = strom * S_Ergebnis.R_DC;

            bool drei = (S_WR.KategorieCode & 256) == 256;
            double iAC = S_WR.AcNennLeistung / (S_WR.Netzspannung * (drei ? Math.Sqrt(3) : 1));
            S_Ergebnis.P_Loss_AC = iAC * iAC * S_Ergebnis.R_AC * (drei ? 1.5 : 1);
            S_Ergebnis.PP_Loss_AC = S_WR.AcNennLeistung > 0 ? S_Ergebnis.P_Loss_AC / S_WR.AcNennLeistung * 100 : 0;
            S_Ergebnis.V_Drop_AC = iAC * S_Ergebnis.R_AC * (drei ? Math.Sqrt(3) / 2 : 1);

            S_Ergebnis.P_Loss_DC_Check = S_Ergebnis.PP_Loss_DC <= 1 ? Check.CHECK_OK : Check.CHECK_HINT;
            S_Ergebnis.P_Loss_AC_Check = S_Ergebnis.PP_Loss_AC <= 1 ? Check.CHECK_OK : Check.CHECK_HINT;
            S_Ergebnis.Cablelosses = (S_Kabel[0].DC_include ? S_Ergebnis.PP_Loss_DC : 0) + (S_Kabel[0].AC_include ? S_Ergebnis.PP_Loss_AC : 0);
            Pruefe("7.1", S_Ergebnis.P_Loss_DC, S_Ergebnis.V_Drop_DC, S_Ergebnis.P_Loss_AC, S_Ergebnis.PP_Loss_AC, S_Ergebnis.V_Drop_AC);
        }

        /// <summary>
        /// Yearly yield. Per time step: DC power from the inputs' MPP values and module counts, less
        /// the DC cable loss (growing with the square of the power); inverter loss
        /// k0 + k1 p + k2 p² of the rated power (p = DC power over rated power) and its own
        /// consumption, or its night consumption while it does not feed; AC capped at the maximum AC
        /// power and at the site's feed-in limit (max_Einspeiseleistung, % of the PV rating); less
        /// the AC cable loss. Cable losses count only where marked relevant.
        /// </summary>
        public void calc_Function_8()
        {
            int n = Eingaenge;
            double dt = S_Wetter.Delta_time / 60.0;
            double pNenn = S_WR.AcNennLeistung;
            double pAcMax = S_Ergebnis.WR_Max_ACPower * 1000;
            double pDCNenn = 0, eSoll = 0, eDC = 0, eWR = 0, eBegrenzt = 0, eAC = 0;
            double[] anzahl = new double[n];
            for (int i = 0; i < n; i++)
            {
                if (!S_Mod[i].Modul_InDB) continue;
                if (S_MultiRadCalc[i].I_MPP == null) MppRechnen(i);
                anzahl[i] = S_Ergebnis.Multi[i].AnzahlStrings_berechnet * S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet;
                pDCNenn += anzahl[i] * S_Mod[i].Nennleistung;
                eSoll += anzahl[i] * S_Mod[i].Nennleistung * S_MultiRadCalc[i].Rad_PV_surface.Sum() / 1000 * dt;
            }
            if (S_Wetter.max_Einspeiseleistung > 0 && S_Wetter.max_Einspeiseleistung < 100) pAcMax = Math.Min(pAcMax, pDCNenn * S_Wetter.max_Einspeiseleistung / 100);
            for (int t = 0; t < S_Wetter.Global.Length; t++)
            {
                double pdc = 0;
                for (int i = 0; i < n; i++)
                {
                    if (anzahl[i] == 0) continue;
                    pdc += S_MultiRadCalc[i].V_MPP[t] * S_MultiRadCalc[i].I_MPP[t] * anzahl[i];
                }
                if (S_Kabel[0].DC_include) pdc -= S_Ergebnis.PP_Loss_DC / 100 * pdc * pdc / pDCNenn;
                double x = pdc / pNenn;
                double pac = pdc - pNenn * (S_WR.k0 + S_WR.k1 * x + S_WR.k2 * x * x) - S_WR.EigenverbrauchBeiBetrieb;
                if (pac <= 0)
                {
                    eAC -= S_WR.EigenverbrauchImNachtbetrieb * dt;
                    continue;
                }
                eDC += pdc * dt;
                eWR += pac * dt;
                pac = Math.Min(pac, pAcMax);
                eBegrenzt += pac * dt;
                if (S_Kabel[0].AC_include) pac -= S_Ergebnis.PP_Loss_AC / 100 * pac * pac / pNenn;
                eAC += pac * dt;
            }
            Pruefe("8.1", eAC, eDC, eSoll);
            S_Ergebnis.EnergyFeedIntoGrid = eAC > 0 ? eAC * S_Ergebnis.AnzahlDerWechselrichter / 1000 : -999;
            S_Ergebnis.Energieertrag = Math.Max(0, eAC) / pDCNenn;
            S_Ergebnis.PerformanceRatio = eSoll > 0 ? Math.Max(0, eAC) / eSoll * 100 : 0;
            S_Ergebnis.WR_Nutzungsgrad = eDC > 0 ? eWR / eDC * 100 : 0;
            S_Ergebnis.Energienutzungsfaktor = eWR > 0 ? eBegrenzt / eWR * 100 : 0;
        }

        /// <summary>
        /// Cable resistances, out and back (rho x 2L / A, Ohm), checked against GrenzwertOhm.
        /// </summary>
        public void calc_Function_9()
        {
            S_Ergebnis.R_DC = Widerstand(S_Kabel[0].Ldc, S_Kabel[0].Adc);
            S_Ergebnis.R_AC = Widerstand(S_Kabel[0].Lac, S_Kabel[0].Aac);
            S_Ergebnis.R_DC_Check = S_Ergebnis.R_DC <= S_Kabel[0].GrenzwertOhm ? Check.CHECK_OK : Check.CHECK_NOK;
            S_Ergebnis.R_AC_Check = S_Ergebnis.R_AC <= S_Kabel[0].GrenzwertOhm ? Check.CHECK_OK : Check.CHECK_NOK;
            Pruefe("9.1", S_Ergebnis.R_DC, S_Ergebnis.R_AC);
        }

        private double Widerstand(double laenge, double querschnitt)
        {
            return querschnitt > 0 ? S_Kabel[0].rho * 2 * laenge / querschnitt : 0;
        }

        /// <summary>
        /// Automatic cable sizing for input 0. Without a rated DC voltage of the inverter the string's
        /// MPP voltage at design temperature stands in.
        /// </summary>
        public void calc_Function_10()
        {
            calc_Function_14();
            StructWR wr = S_WR;
            if (wr.DCNennbetriebsspannung <= 0) wr.DCNennbetriebsspannung = S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet * S_MultiRadCalc[0].ModuleMPPSpannung_Design;
            Help_Calculate.help_Function_10(S_Ergebnis, S_Kabel[0], S_Mod[0], S_Ergebnis.Multi[0], wr,
                out S_Kabel[0].Lac, out S_Kabel[0].Aac, out S_Kabel[0].Ldc, out S_Kabel[0].Adc);
        }

        /// <summary>
        /// The weather-dependent work is done by steps 0 and 12; nothing is left for this step.
        /// </summary>
        public void calc_Function_11()
        {
        }

        /// <summary>
        /// MPP current and voltage, efficiency and module temperature per time step for every input.
        /// </summary>
        public void calc_Function_12()
        {
            for (int i = 0; i < Eingaenge; i++)
                if (S_Mod[i].Modul_InDB) MppRechnen(i);
        }

        private void MppRechnen(int i)
        {
            Help_Calculate.help_Function_12(S_Mod[i], S_MultiRadCalc[i], S_Wetter, S_Mod_Para, S_Mod[i].Duennschichtmodul, S_Mod[i].Kurzschlussstrom,
                out S_MultiRadCalc[i].Modul_coeff, out S_MultiRadCalc[i].I_0, out S_MultiRadCalc[i].eta_PV_STC, out S_MultiRadCalc[i].I_MPP,
                out S_MultiRadCalc[i].V_MPP, out S_MultiRadCalc[i].eta_PV, out S_MultiRadCalc[i].Temp_PV, out _, out _, out _);
        }

        /// <summary>
        /// Open-circuit voltage including its tolerance, as help_Function_1 uses it.
        /// </summary>
        public void calc_Function_13(int id)
        {
            S_Mod[id].LlSpg_inclTol = S_Mod[id].Leerlaufspannung * (1 + S_Mod[id].Toleranz_Leerlaufspg / 100);
            Pruefe("13.1", S_Mod[id].LlSpg_inclTol);
        }

        /// <summary>
        /// Active powers at the displacement factor: rated AC power (W), maximum AC and DC power (kW).
        /// </summary>
        public void calc_Function_14()
        {
            S_Ergebnis.WR_ACLeistung = S_WR.AcNennLeistung * S_WR.VerschiebungsfaktorAktuell;
            S_Ergebnis.WR_Max_ACPower = S_WR.MaxAcLeistung * S_WR.VerschiebungsfaktorAktuell / 1000;
            S_Ergebnis.WR_Max_DCPower = S_WR.MaxDcLeistung * S_WR.VerschiebungsfaktorAktuell / 1000;
            Pruefe("14.1", S_Ergebnis.WR_ACLeistung, S_Ergebnis.WR_Max_ACPower, S_Ergebnis.WR_Max_DCPower);
        }
    }
}
