/*
 * Module input record: data-sheet values such as dimensions, power, voltages, currents,
 * temperature coefficients and tolerances, plus site and layout settings like tilt, azimuth and
 * the sizing mode. Init_Module sets only some defaults; every other field keeps the struct default
 * of zero, false or null.
 */
namespace GenAuPlusCalcLib
{
    #region Module
    /// <summary>
    /// Struktur zur Erfassung der Modulinformationen. Diese Struktur beinhaltet die übergebenen Eingangswerte.
    /// </summary>
    public struct StructModule
    {
        public void Init_Module()
        {
            this.ModuleID = 0;
            this.Vorgabe_Auslegung = VorgabeAuslegung.V_Modulanzahl;
            minerwarteteTemp= -10;
            ArbeitsTemp = 50;
            maxerwarteteTemp = 70;
            Azimut= 0;
            Leistung=0.3;
            LeistungEinheit=0;
            // Copies Leistung as set on the line before, so it also starts at 0.3.
            MinLeistung = Leistung;
            Area_width = 1;
            Area_length = 1;
            Modulanzahl = 1;
        }

        public string Hersteller;
        public string Modulbezeichnung;
        public int ModuleID;
        public string Material;
        public string AnzahlZellenInModul;
        public double ModulLaenge;
        public double ModulBreite;
        public double Flaeche;
        public string Gewicht;
        public double Nennleistung;
        public double MppSpannung;
        public double MppStrom;
        public double Kurzschlussstrom;
        public double Leerlaufspannung;

        //Ergänzung 9-12-2004
        public double StcWirkungsgrad;
        public double ZulaessigeSystemspannungModul;
        /// <summary>
        /// Percent per degree around 25; help_Function_1 also uses it in place of the MPP
        /// coefficient when that coefficient is −998 or lower.
        /// </summary>
        public double TemperaturkoeffizientLeerlaufspannung;
        public double TemperaturkoeffizientKurzschlussstrom;

        //Ergänzung 9-12-2004
        public double TemperaturkoeffizientMppSpannung;
        public double TemperaturkoeffizientMppStrom;
        public double Toleranz_MppSpg;
        public double Toleranz_MppStrom;
        public double Toleranz_Kurzschlussstrom;
        public double Toleranz_Leerlaufspg;
        public int Kategorie;

        public uint ModKategorie_PVSeite_eingestellt;
        public bool User_Modul;
        public bool Duennschichtmodul;
        /// <summary>
        /// Not set by Init_Module; help_Function_12 divides by it to fit the current-voltage curve.
        /// </summary>
        public double LlSpg_inclTol;

        public double Modulanzahl_Import;

        public bool Modul_InDB;

        public double minerwarteteTemp;
        public double ArbeitsTemp;
        public double maxerwarteteTemp;
        /// <summary>
        /// In degrees; help_cospsi ignores it when Optimiert is set.
        /// </summary>
        public double Neigung;
        public bool Optimiert;
        /// <summary>
        /// In degrees; help_cospsi ignores it when Nachfuehrung is set and follows the sun azimuth
        /// instead.
        /// </summary>
        public double Azimut;
        public bool Nachfuehrung;
        public VorgabeAuslegung Vorgabe_Auslegung;
        public double MinLeistung;
        public double Leistung;
        public double Area_width;
        public double Area_length;
        public double Modulanzahl;
        public int LeistungEinheit;
        public double AnzahlDerStrings;
        public double AnzahlModuleproString;
    }
    #endregion
}
