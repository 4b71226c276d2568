/*
 * Pairs a WR_Kategorie number with a WR_Typ string; plain data.
 */
using System;

namespace SunnyD_GUI_Strc {
    public struct StructGUI_WR {
        public uint WR_Kategorie;
        public String WR_Typ;
    }
}
