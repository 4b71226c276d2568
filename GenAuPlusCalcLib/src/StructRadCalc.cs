namespace GenAuPlusCalcLib
{
    #region RadCalc
    /// <summary>
    /// Struktur zur Erfassung der Einstrahlungsinformationen. Diese Struktur beinhaltet die übergebenen Eingangswerte.
    /// </summary>
    internal struct StructRadCalc
    {
        /// <summary>
        /// Does nothing, so the arrays stay null until the caller fills them.
        /// </summary>
        public void Init_RadCalc()
        {

        }

        //Ergänzung 9-12-2004
        public double[] n_D;
        public double[] delta;
        public double[] omega;
        /// <summary>
        /// Sun height in radians per step. omega, a and t_au must have the same length.
        /// </summary>
        public double[] h;
        public double[] a;
        public double Rad_PV_surface_year;
        public double Rad_Factor;                   // Umrechnung für Sonneneinstrahlung nach PVGIS *
        public int zs;
        public double[] delta_day;                  // zur Verwendung in der Diffuse Roth Berechnung; beinhaltet die Informationen auf Recherchetagebasis
        /* Ergänzung  */
        public double Temp_PV_Design;
        public int iii;
        public int jjj;
        public double N_PV_Module;

        /// <summary>
        /// Compared with |omega|. A step counts as sunlit only if t_au is positive and at least
        /// |omega|.
        /// </summary>
        public double[] t_au;     // Aufgang der Sonne
    }

    internal struct MultiRadCalc
    {
        public void Init_MultiRadCalc()
        {

        }

        public double[] cospsi;
        public double[] Rad_PV_surface;
        public double[] eta_PV;
        public double[] Temp_PV;
        public double[] I_MPP;
        public double[] V_MPP;
        public double eta_PV_STC;
        public double Modul_coeff;
        public double I_0;
        public double ModuleMPPSpannung_Design;
        public double ModuleLeerlaufSpannung;
        public double ModuleMPPSpannung_min;
        public double ModuleMPPSpannung_max;
    }
    #endregion
}
