/*
 * Inverter record with data-sheet limits, efficiencies, grid ranges, dimensions and category
 * flags. Init_WR creates both DC current arrays with three entries and sets both displacement
 * factors to 1; every other field keeps its struct default.
 */
namespace GenAuPlusCalcLib
{
    #region Wechselrichter
    /// <summary>
    /// Struktur zur Erfassung der Wechselrichterinformationen.Diese Struktur beinhaltet alle Informationen, welche weitergereicht bzw.verarbeitet werden sollen.
    /// </summary>
    public struct StructWR
    {
        public void Init_WR()
        {
            MaxDcStromKurzschluss = new double[3];

            // help_Function_10 reads only MaxDcStrom[0].
            MaxDcStrom = new double[3];
            VerschiebungsfaktorAktuell = 1;
            VerschiebungsfaktorMin = 1;
        }
    //parodz. Wechselrichter
    public string Bezeichnung;
    public double EmpfohleneMaxPvLeistung;
    public double MaxDcLeistung;
    /// <summary>
    /// help_Function_6 uses the lower of this value and the module's allowed system voltage as the
    /// open-circuit limit.
    /// </summary>
    public double MaxDcSpannung;
    public double PVSpannungsbereichMppMin;
    public double PVSpannungsbereichMppMax;

    public double[] MaxDcStrom;
    public double[] MaxDcStromKurzschluss;

    public double MaxStringanzahlParallelA;
    public double MaxStringanzahlParallelB;
    public double MaxStringanzahlParallelC;

    public double MaxAcLeistung;
    public double AcNennLeistung;

    public string KlirrfaktorDesNetzstromes;


    public double ArbeitsbereichNetzspannungVon;
    public double ArbeitsbereichNetzspannungBis;
    public double ArbeitsbereichNetzfrequenzVon;
    public double ArbeitsbereichNetzfrequenzBis;
    public double EinstellbereichNetzfrequenzVon;
    public double EinstellbereichNetzfrequenzBis;

    public double MaxWirkungsgrad;
    public double WirkungsgradEu;
    public string Schutzart;

    public string Breite;
    public string Hoehe;
    public string Tiefe;
    public string Gewicht;

    public double MinMppSpannungVon;
    public double MinMppSpannungBis;
    public double MaxMppSpannung;
    /// <summary>
    /// Lower bound for MPP string voltages, applied only when KategorieCode has bit value 4;
    /// GetPictureNumber also requires it to be above 0.
    /// </summary>
    public double EmpfohleneMinSpannung;
    public double EigenverbrauchBeiBetrieb;
    public double EigenverbrauchImNachtbetrieb;
    public double WirkungsgradNen;

    public double ZulaessigeUmgebungsTemperaturVon;
    public double ZulaessigeUmgebungsTemperaturBis;

    public double Netzimpedanz;

    public double MaxKabelQuerschnittDC;
    public double MaxKabelQuerschnittAC;

    public double k0;
    public double k1;
    public double k2;

    /// <summary>
    /// Bit flags: 4 enables the EmpfohleneMinSpannung test, and 256 selects the √3 AC and split DC
    /// cable formulas in help_Function_10.
    /// </summary>
    public int KategorieCode;

    public string Bild;

    //Ergänzung 9-12-2004
    public int GetrennteEingaenge;
    /* Ergänzung  */
    public double VerschiebungsfaktorAktuell;
    public double VerschiebungsfaktorMin;
    public object[] NetzSpannungsWerte;
    public int NetzCode;
    /// <summary>
    /// Squared in the divisor of the AC cross-section formula.
    /// </summary>
    public double Netzspannung;
    //USA
    public double DCNennbetriebsspannung;
    public int WR_ID;
    public uint CountryCode;

    public bool WR_InDB;
    public int Kategorie;
    }
    #endregion
}
