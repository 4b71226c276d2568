/*
 * Plain data record for one PV design: module identity and rating, temperatures, orientation, MPP
 * values, power and module count, and location; it holds no logic.
 */
using System;

namespace SunnyD_GUI_Strc {
    public struct StructGUI_PV {
        public String Hersteller;
        public String Modulbezeichnung;
        public double Nennleistung;
        public bool User_Modul;
        public double minerwarteteTemp;
        public double ArbeitsTemp;
        public double maxerwarteteTemp;

        public double Neigung;
        public bool Optimiert;
        public double Azimut;
        public bool Nachfuehrung;

        public double MppSpannung;
        public double MppStrom;
        public String Vorgabe_Auslegung;
        public double MinLeistung;

        public double Leistung;
        public double Modulanzahl;
        /// <summary>
        /// Enum-typed unit field; PowerUnit offers kWp and MWp.
        /// </summary>
        public PowerUnit LeistungEinheit;


        public String Region;
        public String Stadt;
        public String Land;
        public double OptimalerNeigungswinkel;
        public double Azimut_Vorgabe;
    }
}
