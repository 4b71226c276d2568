/*
 * Plain record in which every value, numeric ratings and ranges included, is held as a String, so
 * any conversion to or from numbers happens outside this type.
 */
using System;

namespace SunnyD_GUI_Strc {
    public struct StructGUI_WR_Info {
        public String wechselrichter;
        public String maxACPow;
        public String maxDCPow;
        public String EUWirkgrad;
        public String maxWirkGrad;
        public String spgBereichVon;
        public String spgBereichBis;
        public String freqBereichVon;
        public String freqBereichBis;
        public String schutzart;
        public String anzWechselrichter;
        public String anzGetrEing;
        public String strWRBild;
    }
}
