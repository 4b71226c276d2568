namespace GenAuPlusCalcLib
{
    #region Wechselrichter

    #endregion
}
