/*
 * Holds the printed report's header data, written to XML under the element names given in the
 * attributes rather than the field names.
 */
using System;
using System.Xml.Serialization;

namespace SunnyD_GUI_Strc {
    [Serializable()]
    public struct StructGUI_DruckOutput {
        public string ProjectName;

        /// <summary>
        /// Each address line becomes a Text child inside an Adress element; the order of the two
        /// attributes makes no difference.
        /// </summary>
        [XmlArrayItem(ElementName = "Text")]
        [XmlArray(ElementName = "Adress")]
        public string[] ClientInfo;

        [XmlArray(ElementName = "LetterHead")]
        [XmlArrayItem(ElementName = "Text")]
        public string[] UserInfo;

        [XmlArray(ElementName = "LetterHeadExtra")]
        [XmlArrayItem(ElementName = "Text")]
        public string[] UserInfoExtra;

        [XmlElement(ElementName = "Comment")]
        public string Kommentar;

        [XmlElement(ElementName = "LogoFile")]
        public string Logo;

        [XmlElement(ElementName = "IsUserLocation")]
        public bool IsUserLocation;

        [XmlElement(ElementName = "UserLocation")]
        public string UserLocation;

    }
}
