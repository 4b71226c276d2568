/*
 * Holds results for the two cable runs in an array indexed by VK_Kabel, DC at 0 and AC at 1, plus
 * a bManuell flag.
 */
namespace SunnyD_GUI_Strc {
    /// <summary>
    /// Index of a cable run in StructGUI_VK_AC_DC.VK_Werte.
    /// </summary>
    public enum VK_Kabel {
        DC = 0,
        AC = 1
    }

    public struct StructGUI_VK_AC_DC {
        public StructGUI_VK[] VK_Werte;
        public bool bManuell;

        /// <summary>
        /// Must run before VK_Werte[(int)VK_Kabel.DC] or VK_Werte[(int)VK_Kabel.AC] is used; it
        /// creates both entries with zero values.
        /// </summary>
        public void Init() {
            VK_Werte = new StructGUI_VK[2];
        }

        public struct StructGUI_VK {
            public bool ErgebnisRelevanz;
            public double Kabellaenge;
            public double Querschnitt;
            public double SpgAbfall;
            public double Widerstand;
            public int WiderstandCheck;
            public double VerlustLeistungW;
            public int VerlustLeistgWCheck;
            public double VerlustLeistungP;
            public int VerlustLeistgPCheck;
        }
    }

}
