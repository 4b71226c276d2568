/*
 * Shared enums: Check grades each test, its aliases Aufgerundet, Abgerundet, Original and
 * Bemerkung reusing the GROESSER, KLEINER, OK and HINT values; Result marks success or failure.
 */
namespace GenAuPlusCalcLib
{
    #region Defines



    public enum Check
    {
        CHECK_OK = 0,
        CHECK_NOK = 1,
        CHECK_HINT = 2,
        CHECK_NONE = -1,
        CHECK_GROESSER = 4,
        CHECK_KLEINER = 5,
        Aufgerundet = CHECK_GROESSER,
        Abgerundet = CHECK_KLEINER,
        Original = CHECK_OK,
        Bemerkung = CHECK_HINT
    }

    public enum Result
    {
        RESULT_FAIL = 0,
        RESULT_OK = 1
    }

    public enum VorgabeAuslegung
    {
        V_Leistung,
        V_Modulanzahl,
        V_Flaeche
    }
    #endregion
}
