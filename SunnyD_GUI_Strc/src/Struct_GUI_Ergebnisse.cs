/*
 * Stores computed results and turns them into formatted values, labels and help text. Single
 * results sit in a 15-entry array and multi results in a 13-by-3 table, both indexed by ErgWertGUI
 * (multi rows offset by 15), each with a parallel ...Farbe array that defaults to -1.
 * AdditionalInfo holds optional extra numbers per result, which feed text parameters and the
 * choice of text keys. Init must be called first, since every storage array is null until then.
 */
using System;

namespace SunnyD_GUI_Strc {
    public class Struct_GUI_Ergebnisse {
        private double[] SingleWerte;
        private int[] SingleWerteFarbe;

        private double[,] MultiWerte;
        private int[,] MultiWerteFarbe;

        /// <summary>
        /// Jagged, with one slot per ErgWertGUI value below MAX; a slot stays null until
        /// SetzeAdditionalInfo stores an array there.
        /// </summary>
        private double[][] AdditionalInfo;

        /// <summary>
        /// Shared by all instances; several text methods call it without a null check, so it must
        /// be set before they run.
        /// </summary>
        public static CallBackUebersetzungString HelpTranslator;

        public bool IsMulti;
        public bool IsBlindleistung;
        public bool IsTriPower;
        public bool IsVerkabelungRelevant;
        public bool IsRSKundTL;
        public bool IsModAufgerundet;
        public bool IsModAbgerundet;

        public int ErgBildIndex;

        public bool IsNoErtrag {
            // The value is truncated to int before the comparison, so -999.5 also counts as -999.
            get { return (int)GetSingleWerte(ErgWertGUI.EnergyFeedIntoGrid) == -999; }
        }

        public object[] Netzliste;
        public int MultiEingaenge;
        public int Nennleistungsv_Check;

        public int NLVMin;
        public int NLVMax;

        public String WR_Typ;
        public uint WR_Kategorie;

        public bool WR_IsCertifedForActualCountry;

        /// <summary>
        /// Creates SingleWerte with 15 entries and MultiWerte with 13 rows by 3 columns, sets every
        /// ...Farbe entry to -1, and creates AdditionalInfo with 28 empty slots. Calling it again
        /// discards all stored values.
        /// </summary>
        public void Init() {
            SingleWerte = new double[15];
            SingleWerteFarbe = new int[15];
            for (int i = 0; i < SingleWerteFarbe.Length; ++i)
                SingleWerteFarbe[i] = -1;

            MultiWerte = new double[13, 3];
            MultiWerteFarbe = new int[13, 3];
            for (int i = 0; i < MultiWerteFarbe.GetLength(0); ++i)
                for (int j = 0; j < MultiWerteFarbe.GetLength(1); ++j)
                    MultiWerteFarbe[i, j] = -1;

            AdditionalInfo = new double[(int)ErgWertGUI.MAX][];
        }

        public String GetChecklistBeschreibung(Struct_GUI_ErgebnisLayout layout) {
            return GetBeschreibung(layout, true, false);
        }

        /// <summary>
        /// Passes true for blindleistung, so the instance's IsBlindleistung flag selects the text
        /// table.
        /// </summary>
        public String GetErgebnisBeschreibung(Struct_GUI_ErgebnisLayout layout) {
            return GetBeschreibung(layout, false, true);
        }

        public String GetErgebnisBeschreibung(Struct_GUI_ErgebnisLayout layout, bool blindleistung) {
            return GetBeschreibung(layout, false, blindleistung);
        }

        /// <summary>
        /// The blindleistung argument only decides whether IsBlindleistung may apply. For the nine
        /// results listed below with AdditionalInfo, each extra value becomes a parameter, with
        /// -999 shown as "-". For Stringanzahl with IsTriPower, the text is first swapped for key
        /// 1800 plus the first value; for example, 2 gives "CheckList1802Text". MaxDCSpg instead
        /// takes key 1500 plus the first value and fills no parameters.
        /// </summary>
        private String GetBeschreibung(Struct_GUI_ErgebnisLayout layout, bool checkliste, bool blindleistung) {
            ErgWertGUI ergebnis = layout.Name;
            int index = (int)ergebnis;

            String ret;
            if (blindleistung)
                ret = layout.GetText(checkliste, IsBlindleistung);
            else
                ret = layout.GetText(checkliste, false);


            String[] param = null;
            if (AdditionalInfo[index] != null && AdditionalInfo[index].Length > 0) {
                if (ergebnis == ErgWertGUI.MPPSpgMin || ergebnis == ErgWertGUI.MPPSpgArb || ergebnis == ErgWertGUI.MPPSpgMax ||
                    ergebnis == ErgWertGUI.MinMPPSpg || ergebnis == ErgWertGUI.StringLeerlaufspg ||
                    ergebnis == ErgWertGUI.Stringanzahl || ergebnis == ErgWertGUI.Modulanzahl ||
                    ergebnis == ErgWertGUI.WR_Max_ACPower || ergebnis == ErgWertGUI.WR_Max_DCPower) {
                    param = new String[AdditionalInfo[index].Length];
                    int i = 0;
                    foreach (double val in AdditionalInfo[index]) {
                        param[i] = val.ToString();
                        // Matches only a value that formats exactly as -999, so -999.0 matches but
                        // -999.5 does not.
                        if (param[i] == "-999")
                            param[i] = "-";
                        ++i;
                    }

                    if (ergebnis == ErgWertGUI.Stringanzahl && IsTriPower) {
                        int help = 1800 + (int)AdditionalInfo[index][0];
                        ret = HelpTranslator("CheckList" + help + "Text");
                    }

                    ret = ErsetzeParameter(ret, param);
                } else if (ergebnis == ErgWertGUI.MaxDCSpg) {
                    int help = 1500 + (int)AdditionalInfo[index][0];
                    ret = HelpTranslator("CheckList" + help + "Text");
                }
            }

            return ret;
        }

        /// <summary>
        /// Uses the key pnlErgGrafik(ErgBildIndex-1)Tooltip, so ErgBildIndex 3 reads
        /// pnlErgGrafik2Tooltip. When ErgBildIndex is 1 and slot 7 has at least three values, they
        /// act as case, min and max: cases 4 and 5 select fixed texts that quote max or min, and
        /// any other case appends the range, e.g. [3, 80, 120] adds " (80% ... 120%)". Notes for
        /// IsNoErtrag and IsRSKundTL come last, each after a blank line.
        /// </summary>
        public String GetHilfeText() {
            if (HelpTranslator == null)
                return "no translator for helpstrings!!";

            String ret = HelpTranslator("pnlErgGrafik" + (ErgBildIndex - 1).ToString() + "Tooltip");

            if (ErgBildIndex == 1 && AdditionalInfo[7] != null && AdditionalInfo[7].Length > 2) {
                int index = (int)AdditionalInfo[7][0];
                int minVal = (int)AdditionalInfo[7][1];
                int maxVal = (int)AdditionalInfo[7][2];
                if (index == 4)
                    ret = HelpTranslator("hilfeTxtpnlNLVg1") + " (>" + maxVal + "%)" + HelpTranslator("hilfeTxtpnlNLVg2");
                else if (index == 5)
                    ret = HelpTranslator("hilfeTxtpnlNLVk1") + " (<" + minVal + "%)" + HelpTranslator("hilfeTxtpnlNLVk2");
                else
                    ret = ret + " (" + minVal + "% ... " + maxVal + "%)";
            } else if (IsTriPower && ErgBildIndex == 11 && AdditionalInfo[27] != null && AdditionalInfo[27].Length > 2) {
                ret = HelpTranslator("MetaXXX01");
                String[] help = new String[AdditionalInfo[27].Length];
                // The first parameter is itself translated, keyed by systemTxt3 followed by the
                // first value of slot 27.
                help[0] = HelpTranslator("systemTxt3" + AdditionalInfo[27][0].ToString());
                help[1] = AdditionalInfo[27][1].ToString();
                help[2] = AdditionalInfo[27][2].ToString();
                ret = ErsetzeParameter(ret, help);
            }

            if (IsNoErtrag)
                ret += "\n\n" + HelpTranslator("FehlerTxt22");

            if (IsRSKundTL)
                ret += "\n\n" + HelpTranslator("hilfeTxtpnlWRRSK");

            return ret;
        }

        /// <summary>
        /// A positive ErgBildIndex takes precedence over the panel; otherwise the key is hilfeTxt
        /// followed by panelName.
        /// </summary>
        public String GetHilfeText(String panelName) {
            if (ErgBildIndex > 0)
                return GetHilfeText();

            if (HelpTranslator == null)
                return "no translator for helpstrings!!";

            return HelpTranslator("hilfeTxt" + panelName);
        }

        public String GetHilfeTitel() {
            if (HelpTranslator == null)
                return "no translator for helpstrings!!";

            return HelpTranslator("pnlErgGrafikErklaerung" + (ErgBildIndex - 1).ToString());
        }

        /// <summary>
        /// When ErgBildIndex is above 4 and not 9, fills MetaXXX02 with the title; for example,
        /// ErgBildIndex 5 inserts pnlErgGrafikErklaerung4. Otherwise IsRSKundTL uses title text 6,
        /// and without it the result is null, which callers have to handle.
        /// </summary>
        public String GetErgebnisHinweis() {
            if (HelpTranslator == null)
                return "no translator for helpstrings!!";

            if (ErgBildIndex > 4 && ErgBildIndex != 9) {
                String help = HelpTranslator("MetaXXX02");
                String[] param = new String[1];
                param[0] = GetHilfeTitel();
                return ErsetzeParameter(help, param);
            }

            if (IsRSKundTL) {
                String help = HelpTranslator("MetaXXX02");
                String[] param = new String[1];
                param[0] = HelpTranslator("pnlErgGrafikErklaerung6");
                return ErsetzeParameter(help, param);
            }

            return null;
        }

        /// <summary>
        /// Negative names such as UNKNOWN are ignored; names must be below 15, because higher
        /// values fall outside SingleWerte.
        /// </summary>
        public void SetzeSingleWerte(ErgWertGUI name, double val) {
            if ((int)name >= 0)
                SingleWerte[(int)name] = val;
        }

        public void SetzeSingleWerteFarbe(ErgWertGUI name, int val) {
            if ((int)name >= 0)
                SingleWerteFarbe[(int)name] = val;
        }

        public double GetSingleWerte(ErgWertGUI name) {
            if ((int)name >= 0)
                return SingleWerte[(int)name];
            return -1;
        }

        public String GetSingleWerte(Struct_GUI_ErgebnisLayout layout) {
            return GetSingleWerte(layout, layout.Unit);
        }

        /// <summary>
        /// The order of checks matters: Cablelosses without IsVerkabelungRelevant shows a
        /// translated text even under IsNoErtrag, and any other result shows "-" under IsNoErtrag.
        /// Otherwise, for example, 12.345 with Format 1 and Units.kw gives "12.3 kW", with the
        /// decimal separator taken from the current culture.
        /// </summary>
        public String GetSingleWerte(Struct_GUI_ErgebnisLayout layout, Units unit) {
            String ret;
            if (layout.Name == ErgWertGUI.Cablelosses && !IsVerkabelungRelevant) {
                ret = HelpTranslator("ErgList12Verkabelung");
            } else if (IsNoErtrag) {
                ret = "-";
            } else {
                ret = GetSingleWerte(layout.Name).ToString(layout.FormatText) + Struct_GUI_ErgebnisLayout.UnitTexte[(int)unit];
            }

            return ret;
        }

        public int GetSingleWerteFarbe(ErgWertGUI name) {
            if ((int)name >= 0)
                return SingleWerteFarbe[(int)name];
            return -1;
        }

        /// <summary>
        /// The row is name minus 15, so Stringanzahl (25) goes to row 10; index picks one of the 3
        /// columns, and names below 15 are ignored.
        /// </summary>
        public void SetzeMultiWerte(ErgWertGUI name, int index, double val) {
            if ((int)name >= 15)
                MultiWerte[(int)name - 15, index] = val;
        }

        public void SetzeMultiWerteFarbe(ErgWertGUI name, int index, int val) {
            if ((int)name >= 15)
                MultiWerteFarbe[(int)name - 15, index] = val;
        }

        public double GetMultiWerte(ErgWertGUI name, int index) {
            if ((int)name >= 15)
                return MultiWerte[(int)name - 15, index];
            return -1;
        }

        public String GetMultiWerte(Struct_GUI_ErgebnisLayout layout, int index) {
            String ret;
            String help = "";
            if (layout.Name == ErgWertGUI.MaxDCSpg) {
                // Slot 22 holds the value GetBeschreibung reads at position 0, then one value per
                // column from position 1 on, so column 0 reads position 1 and the key is 1510 plus
                // that value. The slot must be set before this runs.
                int ind = 1510 + (int)AdditionalInfo[(int)layout.Name][index + 1];
                help = HelpTranslator("CheckList" + ind + "Text");
            }

            ret = GetMultiWerte(layout.Name, index).ToString(layout.FormatText) + layout.UnitText + help;
            return ret;
        }

        /// <summary>
        /// Unlike the overload above, adds no MaxDCSpg suffix and uses the given unit instead of
        /// the layout's.
        /// </summary>
        public String GetMultiWerte(Struct_GUI_ErgebnisLayout layout, Units unit, int index) {
            return GetMultiWerte(layout.Name, index).ToString(layout.FormatText) + Struct_GUI_ErgebnisLayout.UnitTexte[(int)unit];
        }

        public int GetMultiWerteFarbe(ErgWertGUI name, int index) {
            if ((int)name >= 15)
                return MultiWerteFarbe[(int)name - 15, index];
            return -1;
        }

        /// <summary>
        /// Stores the array itself, not a copy, so later changes the caller makes show through;
        /// does nothing before Init.
        /// </summary>
        public void SetzeAdditionalInfo(ErgWertGUI name, double[] addInfo) {
            if (AdditionalInfo != null)
                AdditionalInfo[(int)name] = addInfo;
        }

        /// <summary>
        /// Writes only into an existing slot long enough for index; otherwise the call is dropped
        /// and the array never grows.
        /// </summary>
        public void SetzeAdditionalInfo(ErgWertGUI name, int index, double addInfo) {
            if (AdditionalInfo != null
                && AdditionalInfo[(int)name] != null && AdditionalInfo[(int)name].Length > index)
                AdditionalInfo[(int)name][index] = addInfo;
        }

        public bool IsAdditionalInfoAvailable(ErgWertGUI name) {
            return AdditionalInfo != null && AdditionalInfo[(int)name] != null;
        }

        public double GetAdditionalInfo(ErgWertGUI name, int index) {
            if (AdditionalInfo != null
                && AdditionalInfo[(int)name] != null && AdditionalInfo[(int)name].Length > index)
                return AdditionalInfo[(int)name][index];
            return -1;
        }

        private String ErsetzeParameter(String text, String[] param) {
            if (text != null && param != null) {
                char index = 'w';
                String help = "@www@";
                for (int i = 0; i < param.Length; ++i) {
                    text = text.Replace(help, param[i]);
                    help = help.Replace(index, (char)(index - 1));
                    index = (char)(index - 1);
                    if (index < 'a')
                        throw new ArgumentException("to much parameters for '" + text + "'!!");
                }
            }

            return text;
        }
    }
}
