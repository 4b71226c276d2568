/*
 * Plain data record of module values: identity, size, area and weight, electrical ratings each
 * paired with a tolerance field, efficiency, system voltage limit, Kategorie and temperature
 * coefficients.
 */
using System;

namespace SunnyD_GUI_Strc {
    public struct StructGUI_User_Module {
        public String Hersteller;
        public String Modulbezeichnung;
        public String Material;
        /// <summary>
        /// AnzahlZellenInModul and Gewicht are strings, so this type puts no numeric form or range
        /// on them.
        /// </summary>
        public String AnzahlZellenInModul;
        public double ModulLaenge;
        public double ModulBreite;
        public double Flaeche;
        public String Gewicht;
        public double Nennleistung;
        public double MppSpannung;
        public double Toleranz_MppSpg;
        public double MppStrom;
        public double Toleranz_MppStrom;
        public double Kurzschlussstrom;
        public double Toleranz_Kurzschlussstrom;
        public double Leerlaufspannung;
        public double Toleranz_Leerlaufspg;
        public double StcWirkungsgrad;
        public double ZulaessigeSystemspannungModul;
        public int Kategorie;
        public double TemperaturkoeffizientLeerlaufspannung;
        public double TemperaturkoeffizientKurzschlussstrom;
        public double TemperaturkoeffizientMppSpannung;
        public double TemperaturkoeffizientMppStrom;
    }
}
