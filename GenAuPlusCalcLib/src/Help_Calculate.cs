/*
 * Computes one pass of a photovoltaic module and system calculation over arrays of time steps.
 * Irradiance flows from help_cospsi, which gives per step the cosine between sun direction and
 * module normal, into help_RadPvSurface, which reads those cosines from MultiRadCalc.cospsi and
 * returns irradiance on the module plane; help_Function_12 then reads that plane irradiance from
 * MultiRadCalc.Rad_PV_surface and turns it into module temperature, MPP current, MPP voltage and
 * efficiency per step. Voltage checks run separately: help_Function_1 gives module voltages at the
 * temperature limits, help_Function_6 reads them back from MultiRadCalc to grade string voltages
 * against StructWR limits, and GetPictureNumber derives the same kind of picture code from stored
 * results. help_Function_10 picks AC and DC cable cross-sections from the StructKabel table. Most
 * steps throw CalcException with a code as soon as a result is NaN or infinite.
 */
using System;
using System.Linq;

namespace GenAuPlusCalcLib
{
    /// <summary>
    /// Holds only static members and no fields besides the constant pi, so each method depends
    /// solely on its parameters; the order between calls follows from which MultiRadCalc arrays
    /// each method reads.
    /// </summary>
    internal class Help_Calculate
    {
        /// <summary>
        /// Degree-to-radian factor for Neigung and Azimut; the sun angles h and a must already be
        /// in radians, since they go straight into Math.Sin and Math.Cos.
        /// </summary>
        public const double pi = 3.1415926535897931;

        /// <summary>
        /// Returns cospsi with omega's length while the loop runs over h, so a, omega and t_au need
        /// at least h.Length entries, and any extra output entries stay 0. Only RESULT_OK is ever
        /// returned; a failure arrives as CalcException.
        /// </summary>
        public static Result help_cospsi(StructModule s_Mod, StructRadCalc s_Angles, double alpha_optimum, double[] t_au, int info, out double[] cospsi)
        {
            double alfa;
            double gamma;
            int i;

            cospsi = new double[s_Angles.omega.Length];

            // Tilt goes from degrees to radians; when Optimiert is set, alpha_optimum replaces it
            // unchanged, so alpha_optimum must already be in radians.
            alfa = s_Mod.Neigung * pi / 180;

            gamma = s_Mod.Azimut * (pi / 180);
            if (s_Mod.Optimiert) alfa = alpha_optimum;
            for (i = 0; i < s_Angles.h.Length; i++)
            {
                // With Nachfuehrung, gamma equals the sun azimuth of each step, so cos a·cos gamma
                // + sin a·sin gamma becomes 1 and the formula reduces to sin(h + alfa); for h =
                // 30° and alfa = 30° that is sin 60° ≈ 0.866.
                if (s_Mod.Nachfuehrung) gamma = s_Angles.a[i];
                cospsi[i] = 0;
                // t_au[i] must be positive and at least |omega|. A step with t_au of 0 or less
                // always gives 0, even if the sun height is positive.
                if ((Math.Abs(s_Angles.omega[i]) <= t_au[i]) && (t_au[i] > 0))
                {
                    // Dot product of the unit vector to the sun (height h, azimuth a) with the
                    // module normal (tilt alfa, azimuth gamma). Negative values, where the sun is
                    // behind the plane, are clamped to 0. A flat module with alfa = 0 leaves only
                    // sin h[i].
                    cospsi[i] = Math.Max(0, Math.Cos(s_Angles.h[i]) * Math.Cos(s_Angles.a[i]) * Math.Sin(alfa) * Math.Cos(gamma) + Math.Cos(s_Angles.h[i]) * Math.Sin(s_Angles.a[i]) * Math.Sin(alfa) * Math.Sin(gamma) + Math.Sin(s_Angles.h[i]) * Math.Cos(alfa));
                }
                else
                    cospsi[i] = 0.0;


                // A NaN or infinite cosine stops the whole calculation with CalcException instead
                // of passing into help_RadPvSurface; code prefix 1 marks NaN and prefix 2 marks
                // infinity, a pattern every later check in this class follows.
                if (Double.IsNaN(cospsi[i]))
                {
                    throw new CalcException("Fehler: 1.19.1");
                }
                if (Double.IsInfinity(cospsi[i]))
                {
                    throw new CalcException("Fehler: 2.19.1");
                }
            }
            return Result.RESULT_OK;
        }

        /// <summary>
        /// For each step, splits the normalized global value into diffuse and beam parts by a
        /// piecewise function of Delta. It tilts the beam part by cospsi / sin h and the diffuse
        /// part by a sky factor that depends on tilt and sun position. It then scales the sum by
        /// Rad_Factor and caps it at 1368. s_MultiAngles.cospsi must already hold help_cospsi's
        /// result, and Global needs at least h.Length entries.
        /// </summary>
        internal static Result help_RadPvSurface(StructWetter s_Wetter, StructRadCalc s_Angles, StructModule s_Mod,
            MultiRadCalc s_MultiAngles, out double[] rad_PV_surface)
        {
            double alfa;
            int i;
            double Delta;

            alfa = s_Mod.Neigung * pi / 180;
            rad_PV_surface = new double[s_Angles.h.Length];

            double GlobalRadNormalize;
            double DiffusRad;
            double BeamRad;

            for (i = 0; i < s_Angles.h.Length; i++)
            {
                // Scaled by 1/1000 before any use; a step with 0 or less skips all work, so its
                // output keeps the 0 the new array starts with.
                GlobalRadNormalize = s_Wetter.Global[i] / 1000;
                if (GlobalRadNormalize > 0)
                {
                    if (s_Angles.h[i] > 0)
                    {
                        // Delta is the normalized global value divided by 1368·sin h, and it
                        // chooses the diffuse share: a line up to 0.22, a quartic up to 0.8, then
                        // a constant 0.165. The pieces meet: at 0.22 both give about 0.980·G, and
                        // at 0.8 the quartic gives about 0.165·G. In between, Delta = 0.5 yields
                        // about 0.659·G.
                        Delta = GlobalRadNormalize / (1368 * Math.Sin(s_Angles.h[i]));
                        if (Delta <= 0.22)
                            DiffusRad = GlobalRadNormalize * (1 - 0.09 * Delta);
                        else if ((Delta > 0.22) & (Delta <= 0.8))
                            DiffusRad = GlobalRadNormalize * (0.9511 - 0.1604 * Delta + 4.388 * Math.Pow(Delta, 2) - 16.638 * Math.Pow(Delta, 3) + 12.336 * Math.Pow(Delta, 4));
                        else
                            DiffusRad = GlobalRadNormalize * 0.165;

                        // The beam part is the remainder, so BeamRad + DiffusRad equals
                        // GlobalRadNormalize in this branch.
                        BeamRad = GlobalRadNormalize - DiffusRad;
                    }
                    else
                    {
                        // Sun at or below the horizon: no beam and no diffuse part enter the plane
                        // sum.
                        DiffusRad = 0;
                        BeamRad = 0;
                    }

                    double ratio;
                    // ratio turns beam irradiance on the horizontal into beam irradiance on the
                    // module plane, as cospsi over sin h. The cap of 13 bounds it when sin h is
                    // small. Example: cospsi 0.866 at h = 30° gives 1.732.
                    ratio = s_MultiAngles.cospsi[i] / Math.Sin(s_Angles.h[i]);
                    if (ratio > 13)
                        ratio = 13;

                    double Def;
                    // The BeamRad part is scaled by the geometric ratio, and DiffusRad goes into
                    // the sky model below.
                    Def = BeamRad * ratio;
                    //1ST IMPROVEMENT
                    double Df_v4;
                    double ratio_k;
                    if (GlobalRadNormalize > 0)
                    {
                        // ratio_k is 1 − (DiffusRad/Global)². For example, DiffusRad = 0.165 × G gives
                        // 1 − 0.027 = 0.973.
                        ratio_k = 1 - Math.Pow((DiffusRad / GlobalRadNormalize), 2);
                        // Diffuse part on the plane: the view factor 0.5·(1 + cos alfa), which is
                        // 1 for a flat module and 0.5 for a vertical one, times two brightening
                        // terms weighted by ratio_k. One term rises with tilt through
                        // sin³(alfa/2), the other with cospsi²·cos³h. When ratio_k is near 0,
                        // meaning a mostly diffuse sky, only the view factor remains.
                        Df_v4 = DiffusRad * (0.5 * (1 + Math.Cos(alfa)) * (1 + ratio_k * Math.Pow(Math.Sin(alfa / 2), 3)) * (1 + ratio_k * Math.Pow(s_MultiAngles.cospsi[i], 2) * Math.Pow(Math.Cos(s_Angles.h[i]), 3)));
                        rad_PV_surface[i] = (Def + Df_v4) * s_Angles.Rad_Factor;
                    }
                    else
                        rad_PV_surface[i] = 0;

                    // The cap acts after Rad_Factor, so the stored value never exceeds 1368,
                    // whatever the factor.
                    if (rad_PV_surface[i] > 1368) rad_PV_surface[i] = 1368;

                    if ((Double.IsNaN(rad_PV_surface[i])))
                    {
                        throw new CalcException("Fehler: 1.20.1");
                    }
                    if (Double.IsInfinity(rad_PV_surface[i]))
                    {
                        throw new CalcException("Fehler: 2.20.1");
                    }

                }
                else
                {
                    DiffusRad = 0;
                    BeamRad = 0;
                }
            }
            return Result.RESULT_OK;

        }

        /// <summary>
        /// Derives module voltages at the temperature limits using linear coefficients in percent
        /// per degree around 25. The open-circuit voltage at ModuleMinTemp comes from the
        /// tolerance-raised Leerlaufspannung. The MPP voltage is computed at ModuleMaxTemp,
        /// ModuleMinTempKorrigiert and Temp_PV_Design. Example: 40 with 2 % tolerance gives vocWert
        /// 40.8; at −0.3 and −10 degrees this becomes 40.8·(1 + 0.105) ≈ 45.08.
        /// </summary>
        internal static Result help_Function_1(StructModule s_Mod, StructRadCalc s_Angles, StructErgebnis s_Ergebnis,
            out double moduleLeerlaufSpannung, out double moduleMPPSpannung_min, out double moduleMPPSpannung_max,
            out double moduleMPPSpannung_Design, out double tempkoeffMPPSpannung)
        {
            double vocWert;

            vocWert = s_Mod.Leerlaufspannung * ((s_Mod.Toleranz_Leerlaufspg / 100) + 1);

            // A coefficient of −998 or lower switches to the open-circuit coefficient. For modules
            // not marked Duennschichtmodul, that coefficient is rescaled by vocWert / MppSpannung;
            // for example, −0.3 with 40.8 and 34 gives −0.36.
            if (s_Mod.TemperaturkoeffizientMppSpannung <= -998)
            {
                tempkoeffMPPSpannung = s_Mod.TemperaturkoeffizientLeerlaufspannung;
                if (s_Mod.Duennschichtmodul == false)
                    tempkoeffMPPSpannung = tempkoeffMPPSpannung * vocWert / s_Mod.MppSpannung;
            }
            else
            {
                tempkoeffMPPSpannung = s_Mod.TemperaturkoeffizientMppSpannung;
            }
            moduleLeerlaufSpannung = vocWert * (1 + (s_Mod.TemperaturkoeffizientLeerlaufspannung / 100) * (s_Ergebnis.ModuleMinTemp - 25));
            // With a negative coefficient, the hottest temperature gives the lowest voltage, which
            // is why _min uses ModuleMaxTemp and _max uses ModuleMinTempKorrigiert.
            moduleMPPSpannung_min = s_Mod.MppSpannung * (1 + (tempkoeffMPPSpannung / 100) * (s_Ergebnis.ModuleMaxTemp - 25));
            moduleMPPSpannung_max = s_Mod.MppSpannung * (1 + (tempkoeffMPPSpannung / 100) * (s_Ergebnis.ModuleMinTempKorrigiert - 25));
            moduleMPPSpannung_Design = s_Mod.MppSpannung * (1 + (tempkoeffMPPSpannung / 100) * (s_Angles.Temp_PV_Design - 25));

            if (Double.IsNaN(moduleLeerlaufSpannung))
            {
                throw new CalcException("Fehler: 1.21.1");
            }
            if (Double.IsInfinity(moduleLeerlaufSpannung))
            {
                throw new CalcException("Fehler: 2.21.1");
            }
            if (Double.IsNaN(moduleMPPSpannung_min))
            {
                throw new CalcException("Fehler: 1.21.2");
            }
            if (Double.IsInfinity(moduleMPPSpannung_min))
            {
                throw new CalcException("Fehler: 2.21.2");
            }
            if (Double.IsNaN(moduleMPPSpannung_max))
            {
                throw new CalcException("Fehler: 1.21.3");
            }
            if (Double.IsInfinity(moduleMPPSpannung_max))
            {
                throw new CalcException("Fehler: 2.21.3");
            }
            if (Double.IsNaN(moduleMPPSpannung_Design))
            {
                throw new CalcException("Fehler: 1.21.3");
            }
            if (Double.IsInfinity(moduleMPPSpannung_Design))
            {
                throw new CalcException("Fehler: 2.21.3");
            }
            return Result.RESULT_OK;
        }
        /// <summary>
        /// Scales the module voltages from help_Function_1, read from s_MultiAngles, to a string of
        /// AnzahlModuleproString_berechnet modules and grades them. The open-circuit voltage is
        /// tested against the lower of MaxDcSpannung and ZulaessigeSystemspannungModul. The MPP
        /// voltages are tested against V_Inv_MPP_min and, with bit 4 of KategorieCode, against
        /// EmpfohleneMinSpannung. figure_output ends as 1 for no finding, 5 for an open-circuit
        /// voltage that is too high, 2 for a low minimum or design MPP voltage, or 9 when only the
        /// bit-4 test found something. It also returns the current, power and area of all strings.
        /// </summary>
        internal static Result help_Function_6(StructModule s_Mod, StructMultiErg s_MultiErg, StructErgebnis s_Ergebnis,
                      MultiRadCalc s_MultiAngles, StructRadCalc s_Angles, StructWR s_WR,
                      out Check stringLeerlaufSpannungMax_Check, out double stringLeerlaufSpannungMax,
                      out int figure_output, out double stringMPPSpannungMin, out Check stringMPPSpannungMin_Check, out double stringMPPSpannungMax, out Check stringMPPSpannungMax_Check,
                      out double stringMPPSpannungDesign, out Check stringMPPSpannungDesign_Check, out double maxMoeglGeneratorstrom, out double powerPerInputkW,
                      out double pVGenArea, out int maxDCVoltageWR_Text, out double max_system_Spannung, out int max_system_Spannung_Text)
        {
            double anzahlmodule;
            double anzahlgruppen;
            double vmppmin_inv;

            double pnennsumme;
            double voclimit;
            double vmppmin_string;
            double vmppmax_string;
            double vmppdesign_string;

            //hilfsvariablen
            Check checkLeerlauf;
            Check checkMppMin;
            Check checkMppMax;
            Check checkMppDesign;



            anzahlmodule = s_MultiErg.AnzahlModuleproString_berechnet;
            anzahlgruppen = s_MultiErg.AnzahlStrings_berechnet;

            // The inverter minimum and the string MPP voltages are rounded to whole numbers and
            // the open-circuit voltage is floored, so all comparisons run on integers. Example: 16
            // modules at 45.08 give 721.3, floored to 721.
            vmppmin_inv = Math.Round(s_Ergebnis.V_Inv_MPP_min, 0);

            // Total rated power of all strings: Nennleistung × modules per string × strings, e.g.
            // 300 × 16 × 2 = 9600, reported below divided by 1000 as 9.6.
            pnennsumme = (s_Mod.Nennleistung * anzahlmodule) * anzahlgruppen;

            voclimit = Math.Floor(s_MultiAngles.ModuleLeerlaufSpannung * anzahlmodule);
            vmppmin_string = Math.Round(s_MultiAngles.ModuleMPPSpannung_min * anzahlmodule, 0);
            vmppmax_string = Math.Round(s_MultiAngles.ModuleMPPSpannung_max * anzahlmodule, 0);

            vmppdesign_string = Math.Round(s_MultiAngles.ModuleMPPSpannung_Design * anzahlmodule, 0);

            checkLeerlauf = Check.CHECK_NONE;
            // max_system_Spannung Ergaenzung um die maximale Systemspannung des Moduls
            max_system_Spannung = s_WR.MaxDcSpannung;
            maxDCVoltageWR_Text = 0;
            max_system_Spannung_Text = 0;
            if (s_Mod.ZulaessigeSystemspannungModul < s_WR.MaxDcSpannung)
            {
                max_system_Spannung = s_Mod.ZulaessigeSystemspannungModul;
                maxDCVoltageWR_Text = 1;  // 1 WR_DC Spannung wurde durch den Modulwert ersetzt
                max_system_Spannung_Text = 1;   // 1 es wird Modulgrenzwert in der LB und im Pruefergebnis verwendet (checkLeerlauf)
            }
            //Check Leerlaufspannung
            if (voclimit <= max_system_Spannung)
            {
                checkLeerlauf = Check.CHECK_OK;
                figure_output = 1;
            }
            else
            {
                checkLeerlauf = Check.CHECK_NOK;
                figure_output = 5;
            }



            stringLeerlaufSpannungMax = Math.Round(voclimit, 0);
            stringLeerlaufSpannungMax_Check = checkLeerlauf;

            //Check MinMppSpannung
            checkMppMin = Check.CHECK_NONE;
            if (vmppmin_string < vmppmin_inv)
            {
                checkMppMin = Check.CHECK_HINT;

                if (figure_output != 5) figure_output = 2;
            }
            else
            {
                checkMppMin = Check.CHECK_OK;
            }
            stringMPPSpannungMin = Math.Round(vmppmin_string, 0);

            //Check MaxMppSpannung
            checkMppMax = Check.CHECK_NONE;
            // A low maximum MPP voltage only gives a hint; unlike the minimum and design checks,
            // it leaves figure_output unchanged.
            if (vmppmax_string < vmppmin_inv)
            {
                checkMppMax = Check.CHECK_HINT;       // 1.20    NOK fuer Erzeugung des Warnhinweises jetzt  HINT da MPP-Leistung nach Inbetriebnahme der Anlage sich ueber Temperatur aendern wird.
            }
            else
            {
                checkMppMax = Check.CHECK_OK;
            }
            stringMPPSpannungMax = Math.Round(vmppmax_string, 0);
            stringMPPSpannungMax_Check = checkMppMax;

            //Check Design Spannung

            checkMppDesign = Check.CHECK_NONE;
            if (vmppdesign_string < vmppmin_inv)
            {
                checkMppDesign = Check.CHECK_HINT;
                if (figure_output != 5) figure_output = 2;
            }
            else
            {
                checkMppDesign = Check.CHECK_OK;
            }
            stringMPPSpannungDesign = Math.Round(vmppdesign_string, 0);
            stringMPPSpannungDesign_Check = checkMppDesign;

            int catWRGr;

            // Bit value 4 of KategorieCode adds a second lower bound, EmpfohleneMinSpannung, for
            // all three MPP string voltages. A hit raises the check to HINT and turns
            // figure_output 1 into 9, but leaves 2 and 5 as they are.
            catWRGr = s_WR.KategorieCode & 4;

            if (catWRGr == 4)
            {
                if (vmppmin_string < s_WR.EmpfohleneMinSpannung)
                {
                    checkMppMin = Check.CHECK_HINT;
                    if (figure_output == 1) figure_output = 9; // 13.03.   WR GR hat keine Mpp Angabe und ueberschreitet MPPmin
                }
                if (vmppmax_string < s_WR.EmpfohleneMinSpannung)
                {
                    checkMppMax = Check.CHECK_HINT;                // 1.20    NOK fuer Erzeugung des Warnhinweises jetzt  HINT da sich MPP in Inbetrieb ueber Temp aendern wird.
                    if (figure_output == 1) figure_output = 9; // 13.03.   WR GR hat keine Mpp Angabe und ueberschreitet MPPmax
                }
                if (vmppdesign_string < s_WR.EmpfohleneMinSpannung)
                {
                    checkMppDesign = Check.CHECK_HINT;
                    if (figure_output == 1) figure_output = 9; // 13.03.   WR GR hat keine Mpp Angabe und ueberschreitet MPPmax Design
                }

            }

            // Assigned last because the bit-4 block may have changed the checks after the first
            // assignments of Max and Design above.
            stringMPPSpannungMin_Check = checkMppMin;
            stringMPPSpannungDesign_Check = checkMppDesign;
            stringMPPSpannungMax_Check = checkMppMax;


            // The generator current is the number of strings times MppStrom, e.g. 2 × 9 = 18; the
            // module count per string does not enter.
            maxMoeglGeneratorstrom = anzahlgruppen * s_Mod.MppStrom;
            powerPerInputkW = pnennsumme / 1000;


            // modifiziert 18.09.2017
            pVGenArea = Math.Round((((s_Mod.ModulLaenge + 10) / 1000) * ((s_Mod.ModulBreite + 10) / 1000)) * anzahlmodule * anzahlgruppen, 1);

            // With neither modules nor strings calculated, all four checks fall back to NONE and
            // figure_output to 1, so an empty layout shows no finding.
            if ((s_MultiErg.AnzahlModuleproString_berechnet == 0) && (s_MultiErg.AnzahlStrings_berechnet == 0))
            {
                figure_output = 1;
                stringMPPSpannungDesign_Check = Check.CHECK_NONE;
                stringMPPSpannungMax_Check = Check.CHECK_NONE;
                stringMPPSpannungMin_Check = Check.CHECK_NONE;
                stringLeerlaufSpannungMax_Check = Check.CHECK_NONE;
            }
            return Result.RESULT_OK;
        }

        /// <summary>
        /// Rebuilds the picture code from stored StructMultiErg and StructErgebnis values instead
        /// of module data. The base code is 1, or 5 for an open-circuit voltage above
        /// Max_system_Spannung, or 2 for a positive minimum or design MPP voltage below
        /// V_Inv_MPP_min. A generator current above MaxDcStromWR maps 5 to 6, 2 to 4 and anything
        /// else to 3. Codes 5 and 6 become 7 and 8 when Max_system_Spannung is below MaxDcSpannung,
        /// and a clean 1 can become 9 through the bit-4 test.
        /// </summary>
        public static int GetPictureNumber(StructModule s_Mod, StructMultiErg s_MultiErg,
                                    StructErgebnis s_Ergebnis,
                                    StructWR s_WR, double maxDcStrom)
        {
            int picFunction6;


            picFunction6 = 1;
            // Check Leerlaufspannung
            if (s_MultiErg.StringLeerlaufSpannungMax <= s_MultiErg.Max_system_Spannung)
            {
                picFunction6 = 1;
            }
            else
            {
                picFunction6 = 5;
            }
            // Check MinMppSpannung
            if ((s_MultiErg.StringMPPSpannungMin > 0)
                      && (s_MultiErg.StringMPPSpannungMin < s_Ergebnis.V_Inv_MPP_min)
                      && (picFunction6 != 5))
            {
                picFunction6 = 2;
            }

            // Check Design Spannung
            if ((s_MultiErg.StringMPPSpannungDesign > 0)
                      && (s_MultiErg.StringMPPSpannungDesign < s_Ergebnis.V_Inv_MPP_min)
                      && (picFunction6 != 5))
            {
                picFunction6 = 2;
            }

            // Check Generatorstrom
            if (s_MultiErg.MaxMoeglGeneratorstrom > s_MultiErg.MaxDcStromWR)
            {
                if (picFunction6 == 5)
                {
                    picFunction6 = 6;
                }
                else if (picFunction6 == 2)
                {
                    picFunction6 = 4;
                }
                else
                {
                    picFunction6 = 3;
                }
            }
            // Check ohne Aenderung der Max.-Pruefung
            if ((s_MultiErg.Max_system_Spannung < s_WR.MaxDcSpannung) & (picFunction6 == 5))
            {
                picFunction6 = 7;
            }
            // Check ohne Aenderung der Max.-Pruefung
            if ((s_MultiErg.Max_system_Spannung < s_WR.MaxDcSpannung) & (picFunction6 == 6))
            {
                picFunction6 = 8;
            }
            int catWRGr;

            catWRGr = s_WR.KategorieCode & 4;
            // The bit-4 rule applies only to an otherwise clean code 1, and only when
            // EmpfohleneMinSpannung is above 0; any one of the three string MPP voltages below it
            // is enough.
            if ((catWRGr == 4) && (picFunction6 == 1) &&
                (s_WR.EmpfohleneMinSpannung > 0) && ((s_MultiErg.StringMPPSpannungMin < s_WR.EmpfohleneMinSpannung)
                                                   | (s_MultiErg.StringMPPSpannungMax < s_WR.EmpfohleneMinSpannung)
                                                   | (s_MultiErg.StringMPPSpannungDesign < s_WR.EmpfohleneMinSpannung))
              )
            {
                picFunction6 = 9; // 13.03.   WR GR hat keine Mpp Angabe und ueberschreitet MPPmin
            }

            return picFunction6;

        }

        /// <summary>
        /// For each step with positive plane irradiance G, estimates the module temperature, then
        /// searches for the maximum power point on the curve i = Isc·G/1000 − i_0·(exp(v /
        /// (modul_coeff·tfactor)) − 1), where tfactor is the temperature-corrected open-circuit
        /// voltage. Steps with G ≤ 0 get zero current, voltage and efficiency. All outputs take the
        /// length of s_Wetter.Temp while the loop runs over Rad_PV_surface, so Temp needs at least
        /// that many entries.
        /// </summary>
        internal static Result help_Function_12(StructModule s_Mod, MultiRadCalc s_MultiAngles,
          StructWetter s_Wetter, StructModulParameter s_ModPara, bool ModParaBenoetigt, double ModuleKurzschlussstrom,
          out double modul_coeff, out double i_0, out double eta_PV_STC, out double[] i_MPP, out double[] v_MPP,
          out double[] eta_PV, out double[] temp_PV,
          out double[] i_MPP_org, out double[] v_MPP_org, out double[] eta_PV_org)
        {
            double v;
            double i;
            double power_max;
            double EB = 0.035;

            double VScorr;
            double Cr;
            double Es;
            double tfactor;
            double mpFactor;

            #region Rueckgabe der uebergebenen Calc values
            i_MPP = new double[s_Wetter.Temp.Length];
            v_MPP = new double[s_Wetter.Temp.Length];
            eta_PV = new double[s_Wetter.Temp.Length];
            i_MPP_org = new double[s_Wetter.Temp.Length];
            v_MPP_org = new double[s_Wetter.Temp.Length];
            eta_PV_org = new double[s_Wetter.Temp.Length];

            temp_PV = new double[s_Wetter.Temp.Length];
            eta_PV_STC = 0;



            #endregion

            #region vorbelegung der Variablen

            double t_PV;
            power_max = 0;

            double a = Math.Log(1 - s_Mod.MppStrom / ModuleKurzschlussstrom);
            // modul_coeff and i_0 fit the curve to the data sheet. Without module parameters, at G
            // = 1000 and tfactor = LlSpg_inclTol, and with a = ln(1 − Impp/Isc), the curve passes
            // through (0, Isc), (MppSpannung, about MppStrom) and (LlSpg_inclTol, 0). Example:
            // Impp 9, Isc 9.5, Vmpp 34 and Voc 40.8 give a ≈ −2.944, modul_coeff ≈ 0.0566 and i_0
            // ≈ 2.0e−7. MppStrom must stay below ModuleKurzschlussstrom for the log to be finite.
            modul_coeff = (((s_Mod.MppSpannung / s_Mod.LlSpg_inclTol) - 1) / a);

            Cr = 0;
            Es = 0;
            VScorr = 0;
            // Finds VScorr, Cr and Es by an exact Material match; with several matches the last
            // one wins, and with none all three stay 0.
            if (ModParaBenoetigt == true)
            {
                for (int k = 0; k < s_ModPara.Material.Length; k++)
                {
                    if (s_Mod.Material == s_ModPara.Material[k])
                    {
                        VScorr = s_ModPara.Ukorr[k];
                        Cr = s_ModPara.Cr[k];
                        Es = s_ModPara.Es[k];
                    }
                }
            }

            i_0 = (ModuleKurzschlussstrom - s_Mod.MppStrom) * Math.Exp(-s_Mod.MppSpannung / (modul_coeff *s_Mod.LlSpg_inclTol));
            #endregion
            // Schleife ueber die Pfade
            for (int l = 0; l < s_MultiAngles.Rad_PV_surface.Length; l++)
            {
                if (ModParaBenoetigt == true)
                {
                    // With module parameters, i_0 also scales with G/1000 at each step, so the i_0
                    // returned is the one from the last step.
                    i_0 = (ModuleKurzschlussstrom - s_Mod.MppStrom) * (s_MultiAngles.Rad_PV_surface[l] / 1000) * Math.Exp(-s_Mod.MppSpannung / (modul_coeff * s_Mod.LlSpg_inclTol));
                }

                if (s_MultiAngles.Rad_PV_surface[l] > 0)
                {
                    i_MPP[l] = 0;
                    v_MPP[l] = 0;

                    t_PV = 0;

                    // A marker of −99.9 is replaced by 12. s_Mod is a struct passed by value, so
                    // the replacement lasts only for this call, and eta_PV_STC returns it.
                    if ((s_Mod.StcWirkungsgrad == -99.9))                  // Berechnung STC Wirkungsgrad
                    {
                        s_Mod.StcWirkungsgrad = 12;
                    }
                    // Temp is divided by 1000. Exactly −99.9 after the division selects an
                    // estimate from irradiance only: 25 + 0.01·G + (1 − eta/100)·G·0.035.
                    // Otherwise the module temperature is the ambient value plus G·0.035; e.g. a
                    // stored 20000 (20 degrees) with G 800 gives 48.
                    if ((((s_Wetter.Temp[l]) / 1000) == -99.9))           // Umgebungstemperatur
                    {
                        t_PV = 25 + 0.01 * s_MultiAngles.Rad_PV_surface[l] + (1 - s_Mod.StcWirkungsgrad / 100) * s_MultiAngles.Rad_PV_surface[l] * EB;
                    }
                    else
                    {
                        t_PV = ((s_Wetter.Temp[l]) / 1000) + s_MultiAngles.Rad_PV_surface[l] * EB;
                    }
                    
                    eta_PV_STC = s_Mod.StcWirkungsgrad;                      // eta_PV_STC wird hier als Rueckgabewert mitgegeben

                    temp_PV[l] = t_PV;                                     // temp_PV wird als Rueckgabewert mitgegeben
                    tfactor = 0;

                    if (ModParaBenoetigt == true)
                    {
                        // tfactor is the open-circuit voltage at t_PV; with module parameters it
                        // is multiplied by ln(G/Es + 1)·VScorr − Cr·G. Example without them: 40.8
                        // at −0.3 and 48 degrees gives 40.8·(1 − 0.069) ≈ 37.98.
                        tfactor = s_Mod.LlSpg_inclTol * (1 + s_Mod.TemperaturkoeffizientLeerlaufspannung / 100 * (t_PV - 25)) * (Math.Log((s_MultiAngles.Rad_PV_surface[l] / Es) + 1) * VScorr - Cr * s_MultiAngles.Rad_PV_surface[l]);
                    }
                    else
                    {
                        tfactor = s_Mod.LlSpg_inclTol * (1 + s_Mod.TemperaturkoeffizientLeerlaufspannung / 100 * (t_PV - 25));
                    }

                    mpFactor = ModuleKurzschlussstrom * (s_MultiAngles.Rad_PV_surface[l] / 1000);
                    
                    // Scans v in steps of tfactor/50 and stops at the first step whose power does
                    // not beat the best so far, with j = 51 ending the loop. On this curve, power
                    // rises to one peak and then falls, so the last kept step is the MPP to within
                    // one step of 2 % of tfactor.
                    for (int j = 1; j <= 50; j++)
                    {
                        v = (tfactor * j / 50);
                        //Schrittweises Erhoehen von v zum Vergleich auf hoechste Peakleistung (Maximum Power Point)
                        i = mpFactor - i_0 * (Math.Exp((v) / (modul_coeff * tfactor)) - 1);
                        if ((v * i) > power_max)
                        {
                            power_max = i * v;
                            i_MPP[l] = i;
                            v_MPP[l] = v;
                        }
                        else
                            j = 51;
                    }
                    // Reset so the next step's search starts again from zero power; otherwise a
                    // brighter earlier step would keep later steps from recording any MPP.
                    power_max = 0;

                    // Wirkungsgrad im MPP
                    eta_PV[l] = (i_MPP[l] * v_MPP[l]) / (s_MultiAngles.Rad_PV_surface[l] * (s_Mod.ModulBreite / 1000) * (s_Mod.ModulLaenge / 1000));
                }
                else
                {
                    i_MPP[l] = 0;
                    v_MPP[l] = 0;
                    eta_PV[l] = 0;
                }

                // Originalwerte MPP Strom [A] / MPP Spannung [V] / Wirkungsgrad
                i_MPP_org[l] = i_MPP[l];
                v_MPP_org[l] = v_MPP[l];
                eta_PV_org[l] = eta_PV[l];

                if (Double.IsNaN(eta_PV_STC))
                {
                    throw new CalcException("Fehler: 1.24.3");
                }
                if (Double.IsInfinity(eta_PV_STC))
                {
                    throw new CalcException("Fehler: 2.24.3");
                }
                if (Double.IsNaN(i_MPP[l]))
                {
                    throw new CalcException("Fehler: 1.24.4");
                }
                if (Double.IsInfinity(i_MPP[l]))
                {
                    throw new CalcException("Fehler: 2.24.4");
                }
                if (Double.IsNaN(v_MPP[l]))
                {
                    throw new CalcException("Fehler: 1.24.5");
                }
                if (Double.IsInfinity(v_MPP[l]))
                {
                    throw new CalcException("Fehler: 2.24.5");
                }
                if (Double.IsNaN(eta_PV[l]))
                {
                    throw new CalcException("Fehler: 1.24.6");
                }
                if (Double.IsInfinity(eta_PV[l]))
                {
                    throw new CalcException("Fehler: 2.24.6");
                }
                if (Double.IsNaN(temp_PV[l]))
                {
                    throw new CalcException("Fehler: 1.24.7");
                }
                if (Double.IsInfinity(temp_PV[l]))
                {
                    throw new CalcException("Fehler: 2.24.7");
                }
            }
            if (Double.IsNaN(modul_coeff))
            {
                throw new CalcException("Fehler: 1.24.1");
            }
            if (Double.IsInfinity(modul_coeff))
            {
                throw new CalcException("Fehler: 2.24.1");
            }
            if (Double.IsNaN(i_0))
            {
                throw new CalcException("Fehler: 1.24.2");
            }
            if (Double.IsInfinity(i_0))
            {
                throw new CalcException("Fehler: 2.24.2");
            }



            return Result.RESULT_OK;
        }

        /// <summary>
        /// Sizes the AC and DC cables for a 1 % voltage drop e. A required cross-section is
        /// computed, then raised to the first kq entry at least as large whose resistance
        /// rho·length/area stays within GrenzwertOhm, capped at the largest entry. Bit 256 of
        /// KategorieCode switches to the √3 AC formula with a single length and to a DC formula
        /// split over AnzahlStrings_berechnet and doubled; otherwise both lengths are doubled. The
        /// AC length is fixed at 10.
        /// </summary>
        public static Result help_Function_10(StructErgebnis s_Ergebnis, StructKabel s_Kabel,
                      StructModule s_Mod, StructMultiErg s_MultiErg, StructWR s_WR,
                       out double lac, out double aac, out double ldc, out double adc)
        {
            double e;

            double vAC;
            double vDC;

            int q;
            int catWR;

            vAC = 1.1;
            vDC = 1.05;
            e = 0.01;
            q = 0;
            catWR = s_WR.KategorieCode & 256;
            if (catWR == 256)
            {
                lac = 10;
                aac = s_Kabel.rho * lac * s_Ergebnis.WR_ACLeistung * Math.Sqrt(3) / (e * Math.Pow(s_WR.Netzspannung, 2));
            }
            else
            {
                lac = 10;
                aac = s_Kabel.rho * (lac * 2) * s_Ergebnis.WR_ACLeistung / (e * Math.Pow(s_WR.Netzspannung, 2));
            }

            // Walks kq from the start: while the requirement is above the current entry, q
            // advances, and the first entry that is not smaller is taken. Example: rho 0.0178, lac
            // 10, WR_ACLeistung 10000 and Netzspannung 230 without bit 256 give 0.0178·20·10000 /
            // (0.01·52900) ≈ 6.73, which becomes 10.
            for (int i = 0; i < s_Kabel.kq.Length; i++)
            {
                if (aac < s_Kabel.kq[q])
                {
                    aac = s_Kabel.kq[q];
                    // Moves to larger entries while the resistance of the chosen cross-section
                    // exceeds GrenzwertOhm; with the defaults, 0.0178·10 / 1.5 ≈ 0.12 already
                    // passes.
                    while ((((s_Kabel.rho * lac) / aac) > s_Kabel.GrenzwertOhm))
                    {
                        q++;
                        aac = s_Kabel.kq[q];
                    }
                    break;
                }
                else if (aac > s_Kabel.kq[q])
                    q++;

                // A requirement above the largest entry ends at that entry, 240 with the default
                // table.
                if ((aac > s_Kabel.kq[q]) & (q == s_Kabel.kq.Length - 1))
                    aac = s_Kabel.kq[q];

            }
            // The smallest entry is never used for AC; with the default table, 1.5 becomes 2.5.
            if (aac == s_Kabel.kq[0])
            {
                aac = s_Kabel.kq[1];
            }

            q = 0;
            if (catWR == 256)
            {
                // The DC length is modules per string times module length over 1000, times 1.05
                // with bit 256 or 1.1 otherwise, rounded; 16 × 1.65 × 1.1 = 29.04 gives 29. Only
                // MaxDcStrom[0] enters as the DC current.
                ldc = Math.Round(s_MultiErg.AnzahlModuleproString_berechnet * (s_Mod.ModulLaenge / 1000) * vDC, 0);
                adc = 2 * (s_Kabel.rho * ldc * s_WR.MaxDcStrom[0] / (e * s_MultiErg.AnzahlStrings_berechnet * s_WR.DCNennbetriebsspannung));
            }
            else
            {
                ldc = Math.Round(s_MultiErg.AnzahlModuleproString_berechnet * (s_Mod.ModulLaenge / 1000) * vAC, 0);
                adc = s_Kabel.rho * (ldc * 2) * s_WR.MaxDcStrom[0] / (e * s_WR.DCNennbetriebsspannung);
            }
            for (int i = 0; i < s_Kabel.kq.Length; i++)
            {
                if (adc < s_Kabel.kq[q])
                {
                    adc = s_Kabel.kq[q];
                    while ((((s_Kabel.rho * ldc) / adc) > s_Kabel.GrenzwertOhm))
                    {
                        q++;
                        adc = s_Kabel.kq[q];
                    }
                    break;
                }
                else if (adc > s_Kabel.kq[q])
                    q++;
                if ((adc > s_Kabel.kq[q]) & (q == s_Kabel.kq.Length - 1))
                    adc = s_Kabel.kq[q];
            }
            // The DC cross-section has a floor of kq[2], which is 4 with the default table.
            if (adc < s_Kabel.kq[2])
            {
                adc = s_Kabel.kq[2];
            }

            if (Double.IsNaN(lac))
            {
                throw new CalcException("Fehler: 1.23.1");
            }
            if (Double.IsInfinity(lac))
            {
                throw new CalcException("Fehler: 2.23.1");
            }
            if (Double.IsNaN(aac))
            {
                throw new CalcException("Fehler: 1.23.2");
            }
            if (Double.IsInfinity(aac))
            {
                throw new CalcException("Fehler: 2.23.2");
            }
            if (Double.IsNaN(ldc))
            {
                throw new CalcException("Fehler: 1.23.3");
            }
            if (Double.IsInfinity(ldc))
            {
                throw new CalcException("Fehler: 2.23.3");
            }
            if (Double.IsNaN(adc))
            {
                throw new CalcException("Fehler: 1.23.4");
            }
            if (Double.IsInfinity(adc))
            {
                throw new CalcException("Fehler: 2.23.4");
            }

            return Result.RESULT_OK;
        }
    }
}
