/*
 * Material correction data: StructModulParameter holds parallel arrays sharing one index, searched
 * by Material in help_Function_12; StructSingleModulParameter holds one such set.
 */
namespace GenAuPlusCalcLib
{
    #region Mod_Param
    public struct StructModulParameter
    {
        public string[] Duennschicht;
        public string[] Material;
        public double[] Es;
        public double[] Ukorr;
        public double[] Cr;
    }
    public struct StructSingleModulParameter
    {
        public bool IsAvailable;
        public string Material;
        public double Es;
        public double Ukorr;
        public double Cr;
    }
    #endregion
}
