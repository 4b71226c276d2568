/*
 * Root object of a saved project: version, program name, print layout, user input values and the
 * result rows, each row written as a LayoutData element.
 */
using System;
using System.Xml.Serialization;

namespace SunnyD_GUI_Strc {
    [Serializable()]
    public class ProjektInfoSunnyDesign {
        public string Version;
        public string ProgramName;
        public StructGUI_DruckOutput LayoutSettings;
        public StructGUI_DruckWerte UserValues;
        [XmlArrayItem(ElementName="LayoutData")]
        public Struct_GUI_ErgebnisLayout[] LayoutInfo;
    }
}
