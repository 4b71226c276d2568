/*
 * Weather and site input: location lists and names in two languages, coordinates, regional limits,
 * and per-step arrays of date, time, irradiance and temperature. Init_Wetter sets nothing, so all
 * arrays stay null until filled.
 */
namespace GenAuPlusCalcLib
{
    #region Wetter
    /// <summary>
    /// Struktur zur Erfassung der Wetterinformationen. Diese Struktur beinhaltet die übergebenen Eingangswerte.
    /// </summary>
    public struct StructWetter
    {
        public void Init_Wetter()
        {



        }

        // Regionen
        public object[] RegionList;
        public object[] StadtList;
        public object[] LandList;

        //ergänzung englischen liste
        public object[] RegionListEngl;
        public object[] StadtListEngl;
        public object[] LandListEngl;

        public int RegionIndex;
        public int StadtIndex;
        public int LandIndex;

        //ergänzung englischen liste
        public string Region;
        public string Stadt;
        public string Land;
        public string RegionEngl;
        public string StadtEngl;
        public string LandEngl;

        public double Breitengrad;
        public double Laengengrad;
        public double OptimalerNeigungswinkel;

        //Ergänzung 9-12-2004
        public double Laengengrad_Korrektur;
        public double Faktor;
        public double Azimut_Vorgabe;
        public int ID_XML;
        public int Delta_time;
        public int Nennleistungsverhaeltnis_von;
        public int Nennleistungsverhaeltnis_bis;
        public int Default_Netzspannung;
        public int max_Einspeiseleistung;
        public double Nu_ratio_min;
        public double Nu_ratio_max;

        //EG
        public int[] Monat;
        public int[] Tag;
        public double[] Minute;
        /// <summary>
        /// help_RadPvSurface divides each entry by 1000 and treats 0 or less as no irradiance.
        /// </summary>
        public double[] Global;
        /// <summary>
        /// help_Function_12 divides each entry by 1000, treats exactly −99.9 after the division as
        /// a marker for an estimate, and sizes all its outputs by this array's length.
        /// </summary>
        public double[] Temp;

        /* Ergänzung  */
        public uint LandID;
        public bool Land_InDB;
        public bool Ort_InDB;
    }
    #endregion
}
