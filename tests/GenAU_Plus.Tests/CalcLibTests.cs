/*
 * Unit tests that call the Help_Calculate helpers directly with hand-built structs, outside the
 * step order of GenAU_Calculate. Each test fills only the fields its helper reads, after
 * Init_Module or Init_Erg where defaults are needed, and checks results against values worked out
 * in the assertions.
 */
using GenAuPlusCalcLib;
using Xunit;

namespace GenAU_Plus.Tests
{
    public class CalcLibTests
    {
        /// <summary>
        /// Shared crystalline test module: open-circuit voltage 40 with 3 % tolerance, so 41.2 once
        /// the tolerance is applied; MPP voltage 33; coefficients -0.3 and -0.4 in percent per
        /// kelvin.
        /// </summary>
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

            // Each voltage shifts by its coefficient times its distance from 25 °C. Open-circuit
            // at the coldest -10 °C is 35 K away, MPP minimum at 70 °C is 45 K away, and MPP
            // maximum at the corrected 0 °C and design at 50 °C are 25 K away each.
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
            // -999 marks the MPP coefficient as missing. For crystalline modules the test expects
            // the open-circuit coefficient scaled by 41.2/33, about -0.3745; for thin-film it
            // stays unscaled.
            mod.TemperaturkoeffizientMppSpannung = -999;
            StructErgebnis erg = new StructErgebnis();
            erg.Init_Erg();

            Help_Calculate.help_Function_1(mod, new StructRadCalc(), erg, out _, out _, out _, out _, out double tk);
            Assert.Equal(-0.3 * 41.2 / 33, tk, 6);

            mod.Duennschichtmodul = true;
            Help_Calculate.help_Function_1(mod, new StructRadCalc(), erg, out _, out _, out _, out _, out tk);
            Assert.Equal(-0.3, tk, 6);
        }

        [Fact]
        public void RadPvSurface_LowClearness_TakesTheLowDeltaSplit()
        {
            // 500 W/m² at a sun height of 30° on a 30° plane with cospsi 0.9: Delta is far below
            // 0.22, so nearly all of the global goes into the sky model's first term.
            StructWetter wetter = new StructWetter();
            wetter.Global = new[] { 500.0 };
            StructRadCalc angles = new StructRadCalc();
            angles.h = new[] { System.Math.PI / 6 };
            angles.Rad_Factor = 1;
            MultiRadCalc multi = new MultiRadCalc();
            multi.cospsi = new[] { 0.9 };
            StructModule mod = new StructModule();
            mod.Neigung = 30;

            Help_Calculate.help_RadPvSurface(wetter, angles, mod, multi, out double[] rad);

            // Accepts ±1 % around 0.25 x (1 + cos 30°), about 0.466.
            Assert.InRange(rad[0], 0.5 * 0.5 * (1 + System.Math.Cos(System.Math.PI / 6)) * 0.99, 0.5 * 0.5 * (1 + System.Math.Cos(System.Math.PI / 6)) * 1.01);
        }

        [Fact]
        public void PictureNumber_Category4InverterBelowRecommendedMinimum_ShowsPicture9()
        {
            StructMultiErg multi = new StructMultiErg();
            multi.Max_system_Spannung = 1000;
            multi.StringLeerlaufSpannungMax = 500;
            multi.StringMPPSpannungMin = 300;
            multi.StringMPPSpannungMax = 400;
            multi.StringMPPSpannungDesign = 350;
            StructErgebnis erg = new StructErgebnis();
            erg.Init_Erg();
            erg.V_Inv_MPP_min = 200;
            StructWR wr = new StructWR();
            wr.KategorieCode = 4;
            wr.MaxDcSpannung = 1000;
            wr.EmpfohleneMinSpannung = 320;

            // All other voltages lie within the inverter's limits: 500 is below 1000 and 300 is
            // above the 200 minimum. Only the recommended minimum decides: a lowest string MPP
            // voltage of 300 below 320 gives picture 9, and above 250 it gives picture 1.
            Assert.Equal(9, Help_Calculate.GetPictureNumber(CrystallineModule(), multi, erg, wr, 10));
            wr.EmpfohleneMinSpannung = 250;
            Assert.Equal(1, Help_Calculate.GetPictureNumber(CrystallineModule(), multi, erg, wr, 10));
        }
    }
}
