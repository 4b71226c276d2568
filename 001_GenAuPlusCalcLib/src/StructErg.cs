namespace GenAuPlusCalcLib
{
    #region Ergebnis Structs

    #endregion
}
