using GenAuPlusCalcLib;
using Xunit;

namespace GenAU_Plus.Tests
{
    public class CalcLibTests
    {
        private static StructModule CrystallineModule()
        {
            StructModule mod = new StructModule();
            mod.Init_Module();
            mod.Leerlaufspannung = 40;
            mod.Toleranz_Leerlaufspg = 3;
            mod.MppSpannung = 33;
            mod.TemperaturkoeffizientLeerlaufspannung = -0.3;
            mod.TemperaturkoeffizientMppSpannung = -0.4;
            return mod;
        }

        [Fact]
        public void Function1_VoltagesAtDesignTemperatures_IncludeTolerance()
        {
            StructErgebnis erg = new StructErgebnis();
            erg.Init_Erg();
            erg.ModuleMinTemp = -10;
            erg.ModuleMaxTemp = 70;
            erg.ModuleMinTempKorrigiert = 0;
            StructRadCalc angles = new StructRadCalc();
            angles.Temp_PV_Design = 50;

            Help_Calculate.help_Function_1(CrystallineModule(), angles, erg, out double voc, out double vMin,
                out double vMax, out double vDesign, out double tk);

            Assert.Equal(41.2 * (1 + 0.003 * 35), voc, 6);
            Assert.Equal(33 * (1 - 0.004 * 45), vMin, 6);
            Assert.Equal(33 * (1 + 0.004 * 25), vMax, 6);
            Assert.Equal(33 * (1 - 0.004 * 25), vDesign, 6);
            Assert.Equal(-0.4, tk, 6);
        }

        [Fact]
        public void Function1_MissingMppCoefficient_ScalesVocCoefficientForCrystalline()
        {
            StructModule mod = CrystallineModule();
            mod.TemperaturkoeffizientMppSpannung = -999;
            StructErgebnis erg = new StructErgebnis();
            erg.Init_Erg();

            Help_Calculate.help_Function_1(mod, new StructRadCalc(), erg, out _, out _, out _, out _, out double tk);
            Assert.Equal(-0.3 * 41.2 / 33, tk, 6);

            mod.Duennschichtmodul = true;
            Help_Calculate.help_Function_1(mod, new StructRadCalc(), erg, out _, out _, out _, out _, out tk);
            Assert.Equal(-0.3, tk, 6);
        }
    }
}
