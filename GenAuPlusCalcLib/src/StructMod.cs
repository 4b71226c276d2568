namespace GenAuPlusCalcLib
{
    #region Module

    #endregion
}
