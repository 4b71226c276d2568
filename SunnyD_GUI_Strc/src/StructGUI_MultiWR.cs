/*
 * Holds per-entry values for a multi-entry design, one StructGUI_MultMod per entry; Multi_Werte
 * stays null until Init runs.
 */
using System;

namespace SunnyD_GUI_Strc {
    public struct StructGUI_MultiWR {
        public StructGUI_MultMod[] Multi_Werte;

        /// <summary>
        /// Allocates three default entries, the same count as the columns Struct_GUI_Ergebnisse
        /// keeps for multi values.
        /// </summary>
        public void Init() {
            Multi_Werte = new StructGUI_MultMod[3];
        }
        public struct StructGUI_MultMod {
            public String Hersteller;
            public String Modulbezeichnung;
            public double Neigung;
            public bool Optimiert;
            public double Azimut;
            public bool Nachfuehrung;
            public double AnzahlStrings_berechnet;
            public double AnzahlModuleproString_berechnet;

            public uint ModMSKategorie_mit;
            public uint ModMSKategorie_ohne;
        }
    }
}
