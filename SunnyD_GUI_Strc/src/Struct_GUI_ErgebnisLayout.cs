/*
 * Describes how one result row is labeled and shown: which ErgWertGUI value it is, plus its unit,
 * number format and field type. Labels come from the shared static Translator through three index
 * tables, one each for checklist, normal and Blindleistung text, and fall back to the enum name.
 * Only Name is written to XML, as element text, so a deserialized layout has default Unit, Format,
 * Typ and FeldInfo.
 */
using System;
using System.Xml.Serialization;

namespace SunnyD_GUI_Strc {
    /// <summary>
    /// The int form receives an index taken from the text tables below; the String form receives a
    /// text key.
    /// </summary>
    public delegate String CallBackUebersetzung(int index);

    public delegate String CallBackUebersetzungString(String strIndex);

    /// <summary>
    /// Values 0 to 14 are single results and 15 to 27 are multi results; the numeric value serves
    /// directly as an array index here and in Struct_GUI_Ergebnisse, so inserting or reordering
    /// members shifts every table.
    /// </summary>
    public enum ErgWertGUI {
        UNKNOWN = -1,
        Nennleistung,
        GesamtPVGenArea,
        AnzahlDerWechselrichter,
        WR_Max_DCPower,
        WR_Max_ACPower,
        Netzspannung,
        AnzahPVModule,
        Nennleistungsverhaeltnis,
        WR_Nutzungsgrad,
        EnergyFeedIntoGrid,
        Energienutzungsfaktor,
        PerformanceRatio,
        Energieertrag,
        Cablelosses,
        Leistungsfaktor,
        Stringleistung,
        Leistungsanteil,
        MPPSpgMax,
        MPPSpgArb,
        MPPSpgMin,
        MinMPPSpg,
        StringLeerlaufspg,
        MaxDCSpg,
        MaxPVGeneratorstrom,
        MaxDCStrom,
        Stringanzahl,
        Modulanzahl,
        KurzschlussstromTriPower,
        MAX
    }

    public enum PowerUnit {
        kWp,
        MWp
    }

    /// <summary>
    /// Order must match UnitTexte, which is indexed by the numeric value: kwhkwp (8) maps to "
    /// kWh/kWp".
    /// </summary>
    public enum Units {
        none,
        v,
        prozent,
        qm,
        kw,
        kwp,
        a,
        kwh,
        kwhkwp,
        hz,
        w,
        mm,
        kg,
        va
    }

    public enum FeldTyp {
        NORMAL,
        NUMERIC_UP_DOWN,
        COMBOBOX
    }

    [Serializable()]
    public struct Struct_GUI_ErgebnisLayout {
        [XmlIgnore()]
        public const ErgWertGUI SINGLE_FIRST = ErgWertGUI.Nennleistung;
        /// <summary>
        /// SINGLE_MAX is both the count of single results and the numeric value of the first multi
        /// result, Stringleistung (15); MULTI_MAX is the count of multi results.
        /// </summary>
        [XmlIgnore()]
        public const int SINGLE_MAX = 15;
        [XmlIgnore()]
        public const ErgWertGUI MULTI_FIRST = ErgWertGUI.Stringleistung;
        [XmlIgnore()]
        public const int MULTI_MAX = 13;

        /// <summary>
        /// Shared by all layouts; while it is null, GetText returns the enum name.
        /// </summary>
        [XmlIgnore()]
        public static CallBackUebersetzung Translator;
        /// <summary>
        /// Each of the three text tables has one entry per ErgWertGUI value below MAX, 28 in all.
        /// An entry of -1 means "no text", and the name is used instead.
        /// </summary>
        [XmlIgnore()]
        public static int[] ChecklistTexteIndex = { 0, 1, 2, 3, 4, 5, 6, 7, -1, -1, -1, -1, -1, -1, 20, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, -1 };
        [XmlIgnore()]
        public static int[] ErgebnisTexteIndex = { 0, 2, 3, 4, 5, -1, 1, 7, 6, 8, 9, 10, 11, 12, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        [XmlIgnore()]
        public static int[] BlindleistungTexteIndex = { 0, 2, 3, 13, 14, -1, 1, 7, 6, 8, 9, 10, 11, 12, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        [XmlIgnore()]
        public static String[] UnitTexte = { "", " V", " %", " m²", " kW", " kWp", " A", " kWh", " kWh/kWp", " Hz", " W", " mm", " kg", " VA" };

        /// <summary>
        /// Indexed by Format, which gives the number of decimals: Format 2 selects "0.00".
        /// </summary>
        [XmlIgnore()]
        public static String[] FormatTexte = { "0", "0.0", "0.00", "0.000", "0.0000" };

        [XmlText()]
        public ErgWertGUI Name;

        [XmlIgnore()]
        public Units Unit;
        [XmlIgnore()]
        public byte Format;

        [XmlIgnore()]
        public FeldTyp Typ;

        [XmlIgnore()]
        public decimal[,] FeldInfo;


        public Struct_GUI_ErgebnisLayout(ErgWertGUI name, Units einheiten, byte format) {
            Name = name;
            Unit = einheiten;
            Format = format;
            Typ = FeldTyp.NORMAL;
            FeldInfo = null;
        }

        public Struct_GUI_ErgebnisLayout(ErgWertGUI name, Units einheiten, byte format, FeldTyp type)
            : this(name, einheiten, format) {
            Typ = type;
        }

        public Struct_GUI_ErgebnisLayout(ErgWertGUI name, Units einheiten, byte format, FeldTyp type, decimal[,] info)
            : this(name, einheiten, format, type) {
            FeldInfo = info;
        }

        public bool IsMultiValue {
            // True for Stringleistung (15) through KurzschlussstromTriPower (27).
            get { return (int)Name >= SINGLE_MAX && (int)Name < (int)ErgWertGUI.MAX; }
        }

        public override string ToString() {
            return GetText(false, false);
        }

        public String UnitText {
            get { return UnitTexte[(int)Unit]; }
        }

        public String FormatText {
            // A Format above 4 falls outside FormatTexte and throws.
            get { return FormatTexte[Format]; }
        }

        public String GetTextForChecklist() {
            return GetText(true, false);
        }

        public String GetTextForErgebnis(bool isBlindleistung) {
            return GetText(false, isBlindleistung);
        }

        /// <summary>
        /// Checklist text wins when it is requested and mapped; otherwise isBlindleistung selects
        /// exactly one of the other two tables, with no fallback between them. Example:
        /// WR_Max_DCPower (3) gives index 4 normally and 13 with Blindleistung.
        /// </summary>
        internal String GetText(bool checklist, bool isBlindleistung) {
            if (Translator != null) {
                if (checklist && ChecklistTexteIndex[(int)Name] >= 0)
                    return Translator(ChecklistTexteIndex[(int)Name]);

                if (isBlindleistung && BlindleistungTexteIndex[(int)Name] >= 0)
                    return Translator(BlindleistungTexteIndex[(int)Name]);

                if (!isBlindleistung && ErgebnisTexteIndex[(int)Name] >= 0)
                    return Translator(ErgebnisTexteIndex[(int)Name]);
            }

            return Name.ToString();
        }
    }
}
