/*
 * Holds the user's design inputs for one project: location and temperatures, one slot per PV entry
 * in parallel arrays, the Wechselrichter choice, grid values and cable data. Fields marked
 * XmlIgnore are never written to or read from the project XML, so after loading they keep their
 * default zero, false or null. InitDruck sizes the per-entry arrays together, so index i in each
 * array describes the same entry.
 */
using System;
using System.Xml.Serialization;

namespace SunnyD_GUI_Strc {
    [Serializable()]
    public struct StructGUI_DruckWerte {
        [XmlElement(ElementName = "Region")]
        public string Region;

        [XmlElement(ElementName = "Country")]
        public string Land;

        [XmlElement(ElementName = "City")]
        public string Stadt;

        [XmlElement(ElementName = "LocationID")]
        public int StadtID;

        [XmlElement(ElementName = "TemperatureMinimum")]
        public int Temp_min;

        [XmlElement(ElementName = "TemperatureMaximum")]
        public int Temp_max;

        [XmlElement(ElementName = "TemperatureDesign")]
        public int TempDesign;

        /// <summary>
        /// Hersteller through Strings are parallel arrays: the same index in each refers to one PV
        /// entry, so they must keep equal lengths, as InitDruck sets them.
        /// </summary>
        [XmlArray(ElementName = "Manufacturers")]
        [XmlArrayItem(ElementName = "Manufacturer")]
        public String[] Hersteller;


        [XmlArrayItem(ElementName = "Module")]
        [XmlArray(ElementName = "Modules")]
        public String[] Modulbezeichnung;


        [XmlArrayItem(ElementName = "ModuleID")]
        [XmlArray(ElementName = "ModuleIDs")]
        public int[] ModuleID;

        [XmlArray(ElementName = "IsUserModule")]
        [XmlArrayItem(ElementName = "Value")]
        public bool[] user;

        [XmlElement(ElementName = "IsPvModuleCount")]
        public bool IsPvGenAnzModule;

        [XmlElement(ElementName = "PvModuleCount")]
        public int PvGenAnzModule;

        [XmlElement(ElementName = "PvPower")]
        public double PvGenLeistung;

        [XmlElement(ElementName = "PvPowerUnit")]
        public int PvGenLeistungEinheit;

        [XmlArray(ElementName = "InclinationAngles")]
        [XmlArrayItem(ElementName = "InclinationAngle")]
        public double[] Neigung;


        [XmlArrayItem(ElementName = "Value")]
        [XmlArray(ElementName = "Optimized")]
        public bool[] Optimiert;


        [XmlArray(ElementName = "AzimuthAngles")]
        [XmlArrayItem(ElementName = "AzimuthAngle")]
        public double[] Azimut;

        [XmlArrayItem(ElementName = "Value")]
        [XmlArray(ElementName = "Tracking")]
        public bool[] Nachfuehrung;

        /// <summary>
        /// Counts are stored as doubles; XmlSerializer writes them in its culture-invariant number
        /// format.
        /// </summary>
        [XmlArray(ElementName = "ModulesCount")]
        [XmlArrayItem(ElementName = "Value")]
        public double[] ModuleproString;

        [XmlArray(ElementName = "StringsCount")]
        [XmlArrayItem(ElementName = "Value")]
        public double[] Strings;

        /// <summary>
        /// Not persisted, so a loaded project leaves Multi false and ModulanzahlGesamt zero.
        /// </summary>
        [XmlIgnore()]
        public bool Multi;
        [XmlIgnore()]
        public double ModulanzahlGesamt;


        [XmlElement(ElementName = "Inverter")]
        public string Wechselrichter;

        [XmlElement(ElementName = "InverterID")]
        public int WechselrichterID;

        [XmlElement(ElementName = "InverterCount")]
        public double AnzahlDerWechselrichter;

        /// <summary>
        /// These figures are also skipped by XML serialization and start at zero after loading.
        /// </summary>
        [XmlIgnore()]
        public double GetrennteEingaenge;
        [XmlIgnore()]
        public double maxACPow;
        [XmlIgnore()]
        public double maxDCPow;


        [XmlIgnore()]
        public double EUWirkgrad;
        [XmlIgnore()]
        public double maxWirkGrad;


        [XmlElement(ElementName = "GridVoltage")]
        public double Netzspannung;

        [XmlIgnore()]
        public double NetzfrequenzBis;

        [XmlElement(ElementName = "PowerFaktor")]
        public double Verschiebungsfaktor;

        [XmlElement(ElementName = "ModulperStringCountMin")]
        public int AnzahlModuleProStringMin;

        [XmlElement(ElementName = "ModulperStringCountMax")]
        public int AnzahlModuleProStringMax;

        [XmlIgnore()]
        public string WRBild;

        [XmlElement(ElementName = "DC_CrossSection")]
        public double DCQuerschnitt;

        [XmlElement(ElementName = "DC_CableLength")]
        public double DCLaenge;

        [XmlElement(ElementName = "DC_relevant")]
        public bool DCrelevant;

        [XmlElement(ElementName = "AC_CrossSection")]
        public double ACQuerschnitt;

        [XmlElement(ElementName = "AC_CableLength")]
        public double ACLaenge;

        [XmlElement(ElementName = "AC_relevant")]
        public bool ACrelevant;

        /// <summary>
        /// Replaces all ten per-entry arrays with new ones of length count and discards earlier
        /// contents; elements start as null, false or zero. Because the type is a struct, calling
        /// this on a copy, such as a value read through a property, changes only that copy. A count
        /// of zero gives empty arrays, and a negative count throws OverflowException.
        /// </summary>
        public void InitDruck(int count) {
            Hersteller = new String[count];
            user = new bool[count];
            Modulbezeichnung = new String[count];
            ModuleID = new int[count];
            Neigung = new double[count];
            Nachfuehrung = new bool[count];
            Azimut = new double[count];
            Optimiert = new bool[count];
            ModuleproString = new double[count];
            Strings = new double[count];
        }
    }
}
