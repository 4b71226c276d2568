/*
 * Holds the result and cable data types for the calculation. StructErgebnis collects system-wide
 * temperatures and inverter, layout, cabling and yield figures, with one StructMultiErg per input
 * in Multi. StructKabel carries the cross-section table used by help_Function_10, and
 * CalcException carries the coded abort message. Init_Erg and Init_Kabel must run first, since
 * Multi and kq are arrays and stay null in a default struct.
 */
using System;

namespace GenAuPlusCalcLib
{
    #region Ergebnis Structs
    /// <summary>
    /// Results of one calculation pass for the whole system. Multi holds the per-input results.
    /// </summary>
    public struct StructErgebnis
    {
        /// <summary>
        /// Creates three zeroed Multi entries. AnzahlPVModule_berechnet_Check starts at Original,
        /// which has the value of CHECK_OK, while the other checks start at NONE and the picture
        /// code at 1.
        /// </summary>
        public void Init_Erg()
        {
            Multi = new StructMultiErg[3];
            Figure_output = 1;
            Figure_output_Check = Check.CHECK_NONE;
            AnzahlPVModule_berechnet_Check = Check.Original;
            Nennleistungsverhaeltnis_Check = Check.CHECK_NONE;
            R_AC_Check = R_DC_Check = P_Loss_AC_Check = P_Loss_DC_Check = Check.CHECK_NONE;
        }

        public StructMultiErg[] Multi;

        // Temperaturen
        public double ModuleMinTemp;
        public double ModuleMaxTemp;
        public double ModuleDesignTemp;
        /// <summary>
        /// Used by help_Function_1 for the highest MPP voltage, while ModuleMinTemp sets the
        /// open-circuit voltage.
        /// </summary>
        public double ModuleMinTempKorrigiert;

        // Wechselrichter
        public double V_Inv_MPP_min;
        public double AnzahlDerWechselrichter;
        public double WR_ACLeistung;
        public double WR_Max_ACPower;
        public double WR_Max_DCPower;
        public double WR_Max_ACPower_System;
        public double WR_Max_DCPower_System;

        // Auslegung
        public double AnzahPVModulen_berechnet;
        public Check AnzahlPVModule_berechnet_Check;
        public int AnzahlModuleproString_Min;
        public int AnzahlModuleproString_Max;
        public double GesamtPVGenArea;
        public double NennleistungPV;
        public double Nennleistungsverhaeltnis;
        public Check Nennleistungsverhaeltnis_Check;
        /// <summary>
        /// Picture code from 1 to 9, as produced by help_Function_6 and GetPictureNumber.
        /// </summary>
        public int Figure_output;
        public Check Figure_output_Check;
        public int FigureOutput11_Eingang;
        public int maxDCVoltageWR_Text;

        // Verkabelung
        public double R_AC;
        public double R_DC;
        public Check R_AC_Check;
        public Check R_DC_Check;
        public double P_Loss_AC;
        public double P_Loss_DC;
        public double PP_Loss_AC;
        public double PP_Loss_DC;
        public Check P_Loss_AC_Check;
        public Check P_Loss_DC_Check;
        public double V_Drop_AC;
        public double V_Drop_DC;
        public double Cablelosses;

        // Ertrag
        public double WR_Nutzungsgrad;
        public double EnergyFeedIntoGrid;
        public double Energienutzungsfaktor;
        public double PerformanceRatio;
        public double Energieertrag;
    }

    /// <summary>
    /// Results of one inverter input.
    /// </summary>
    public struct StructMultiErg
    {
        public double AnzahlStrings_berechnet;
        public double AnzahlModuleproString_berechnet;
        /// <summary>
        /// Compared with MaxMoeglGeneratorstrom in GetPictureNumber; exceeding it yields code 3, 4
        /// or 6.
        /// </summary>
        public double MaxDcStromWR;

        public double StringLeerlaufSpannungMax;
        public Check StringLeerlaufSpannungMax_Check;
        public double StringMPPSpannungMin;
        public Check StringMPPSpannungMin_Check;
        public double StringMPPSpannungMax;
        public Check StringMPPSpannungMax_Check;
        public double StringMPPSpannungDesign;
        public Check StringMPPSpannungDesign_Check;
        public double MaxMoeglGeneratorstrom;
        public Check MaxMoeglGeneratorstrom_Check;
        /// <summary>
        /// The lower of MaxDcSpannung and ZulaessigeSystemspannungModul, set by help_Function_6;
        /// Max_system_Spannung_Text is 1 when the module value won.
        /// </summary>
        public double Max_system_Spannung;
        public int Max_system_Spannung_Text;
        public int Figure_output;

        public double Stringleistung;
        public double PVGenArea;
        public double LoadingRatio_Input;
    }

    /// <summary>
    /// Cable data. kq is the ascending table of cross-sections in mm².
    /// </summary>
    public struct StructKabel
    {
        /// <summary>
        /// kq must stay ascending with at least three entries: help_Function_10 takes the first
        /// entry not below the requirement and reads kq[0], kq[1] and kq[2] directly.
        /// </summary>
        public void Init_Kabel()
        {
            kq = new double[] { 1.5, 2.5, 4, 6, 10, 16, 25, 35, 50, 70, 95, 120, 150, 185, 240 };
            rho = 0.0178;
            GrenzwertOhm = 1;
            AutoBerechn = true;
        }

        public double[] kq;
        /// <summary>Specific resistance of copper in Ohm mm²/m.</summary>
        public double rho;
        /// <summary>
        /// Upper bound for rho·length/area; help_Function_10 steps to larger cross-sections until
        /// the cable stays within it.
        /// </summary>
        public double GrenzwertOhm;
        public bool AutoBerechn;
        public bool DC_include;
        public bool AC_include;
        public double Ldc;
        public double Adc;
        public double Lac;
        public double Aac;
    }

    /// <summary>
    /// Thrown by the calculation when a result is NaN or infinite ("Fehler: x.y.z").
    /// </summary>
    public class CalcException : Exception
    {
        public CalcException(string message) : base(message)
        {
        }
    }
    #endregion
}
