namespace GenAuPlusCalcLib
{
    #region Mod_Param

    #endregion
}
