/*
 * Gathers system data, user print settings and calculation results for a printed report and turns
 * them into localized strings and arrays. Assigning SystemUebersicht caches the network, cable,
 * module-count and module-type texts. Assigning ResultValue builds the checklist rows and the
 * result entries from layouts stored earlier, so ChecklistPanelInfo and ResultLayout must be
 * assigned before it. Most getters combine a text fetched from GenauGlobal by number or key with
 * values from the stored system, user or result data. The static Translator callback on
 * Struct_GUI_ErgebnisLayout is switched between checklist and print-list lookups while these
 * arrays are built.
 */
using System;
using CalriNix;

using SunnyD_GUI_Strc;

namespace GenAU_Plus
{
    public partial class GenauPrintDaten
    {
        /// <summary>
        /// Panel layout for the checklist. ErstelleChecklistArray reads its Length without a null
        /// check, so it must be set through ChecklistPanelInfo before ResultValue is assigned.
        /// </summary>
        Struct_GUI_ErgebnisLayout[] checkListPanelInfo;

        /// <summary>
        /// Name/value pairs for the result list. Each ResultValue assignment replaces the whole
        /// array, built from ResultLayout, as long as ResultLayout is not null.
        /// </summary>
        public GenauPrintEntry[] ErgebnisEntries;
        /// <summary>
        /// Checklist rows built by ErstelleChecklistArray. The array has one more slot than
        /// checkListPanelInfo has entries, because position 3 is set aside.
        /// </summary>
        public ChecklistResult[] ChecklistenResults;

        public Struct_GUI_ErgebnisLayout[] ChecklistPanelInfo
        {
            set
            {
                checkListPanelInfo = value;
            }
        }

        StructGUI_DruckWerte _systemWerte;
        /// <summary>
        /// Write-only. The values are stored before the four Set methods run, because those methods
        /// read _systemWerte, and IsMulti reads its Multi flag, to rebuild the cached netz,
        /// dcKabel, acKabel, gesAnzModule and modultyp texts.
        /// </summary>
        public StructGUI_DruckWerte SystemUebersicht
        {
            set
            {
                _systemWerte = value;
                this.SetNeueNetzwerte();
                this.SetNeueKabelwerte();
                this.SetNeueModStringAnz();
                this.SetNeuerModultyp();
            }
        }

        /// <summary>
        /// Print options for location, letterhead, client address, comment, logo and project name.
        /// The properties below read them and fall back to defaults when they are unset.
        /// </summary>
        StructGUI_DruckOutput _userSetting;
        public StructGUI_DruckOutput UserSetting
        {
            get { return _userSetting; }
            set { _userSetting = value; }
        }

        Struct_GUI_ErgebnisLayout[] _resultLayout;
        public Struct_GUI_ErgebnisLayout[] ResultLayout
        {
            get { return _resultLayout; }
            set { _resultLayout = value; }
        }

        Struct_GUI_Ergebnisse _resultValue;
        /// <summary>
        /// Write-only. Assigning builds the checklist first and then the result entries. A null
        /// ResultLayout only skips the second step and leaves ErgebnisEntries as it was.
        /// </summary>
        public Struct_GUI_Ergebnisse ResultValue
        {
            set
            {
                _resultValue = value;
                this.ErstelleChecklistArray();
                this.ErstellErgebnisArray();
            }
        }

        #region Sichtbare Eigenschaften
        /// <summary>
        /// Two-letter ISO code of the current thread's UI culture, for example "de". It follows the
        /// thread and not any stored setting.
        /// </summary>
        public string Sprache
        {
            get
            {
                return System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            }
        }

        public bool IsUserStandort
        {
            get { return _userSetting.IsUserLocation; }
            set { _userSetting.IsUserLocation = value; }
        }
        /// <summary>
        /// Returns the user location whenever the flag is set, even if that text is empty.
        /// TitelSysUebStandort instead falls back to the system location in that case.
        /// </summary>
        public string Ort
        {
            get
            {
                if (!IsUserStandort)
                    return _systemWerte.Stadt;
                else
                    return _userSetting.UserLocation;
            }
        }

        /// <summary>
        /// Uses the user location only when the flag is set and the text is non-empty; otherwise it
        /// shows "Land / Stadt" from the system values. The setter changes the text but not
        /// IsUserStandort.
        /// </summary>
        public string TitelSysUebStandort
        {
            get
            {
                if (IsUserStandort && !String.IsNullOrEmpty(_userSetting.UserLocation))
                    return _userSetting.UserLocation;
                else
                    return _systemWerte.Land + " / " + _systemWerte.Stadt;
            }
            set
            {
                _userSetting.UserLocation = value;
            }
        }


        /// <summary>
        /// Eleven lines normally and thirteen in reactive-power mode, where DC and AC power get
        /// separate lines and Verschiebungsfaktor is added. DCKabel and ACKabel can be null, so
        /// entries may be null.
        /// </summary>
        public string[] strSystemUebersicht
        {
            get
            {
                if (!_resultValue.IsBlindleistung)
                {
                    return new string[] { 
									   TitelModul,                                                //Typ
									   Modultyp,
									   Winkel,                                                    //Neigungswinkel
									   GesAnzModule,                                              //Anzahl der Modulstrings
									   DCKabel,                                                   //Kabel
									   TitelWechselrichter,                                       //Typ
									   Wechselrichter,
									   MaxWirkungsgrad + "; " + EUWirkungsgrad,
									   MaxDCPower + "; " + MaxACPower,
									   Netz,
                                       ACKabel
                                    };
                }
                else
                {
                    return new string[] { 
									   TitelModul,                                                 //Typ
									   Modultyp,                                                   
									   Winkel,                                                     //Neigungswinkel
									   GesAnzModule,                                               //Anzahl der Modulstrings
									   DCKabel,                                                    //Kabel
									   TitelWechselrichter,                                        //Typ
									   Wechselrichter,
									   MaxWirkungsgrad + "; " + EUWirkungsgrad,
									   MaxDCPower,
									   MaxACPower, 
									   Verschiebungsfaktor,
									   Netz,
                                       ACKabel
                                    };
                }
            }
        }




        public string HinweisErgebnisTxt
        {
            get
            {
                return this._resultValue.GetErgebnisHinweis();

            }
        }
        #endregion

        #region  Properties, die mehrsprachig sind

        /// <summary>
        /// Takes the part before the first line break of the cached entry: the manufacturer plus
        /// any user marker, as SetNeuerModultyp builds it. The index is not range-checked.
        /// </summary>
        public string ModulHerstellerForCheckliste(int index)
        {
            if (modultyp != null && modultyp[index] != null)
            {
                return modultyp[index].Split('\n')[0];
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Returns the second line, the module designation. It relies on the line break that
        /// SetNeuerModultyp always inserts between manufacturer and designation.
        /// </summary>
        public string ModultypForCheckliste(int index)
        {
            if (modultyp != null && modultyp[index] != null)
            {
                return modultyp[index].Split('\n')[1];
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// In multi mode this prefixes a per-input label numbered 25 + index (index 1 uses text 26)
        /// and flattens the entry to "manufacturer; type". In single mode the entry keeps its line
        /// break. There is no null check, so modultyp must already be built.
        /// </summary>
        public string ModultypForResult(int index)
        {
            if (this.IsMulti)
                return GenauGlobal.GetSystemTexte(25 + index) + ": " + modultyp[index].Replace("\n", "; ");
            else
                return modultyp[index];
        }



        /// <summary>
        /// Manufacturer/designation text per input, rebuilt by SetNeuerModultyp. It is null until
        /// SystemUebersicht is first assigned.
        /// </summary>
        string[] modultyp;
        /// <summary>
        /// Joins all inputs with line breaks, so two inputs give four lines: manufacturer 1, type
        /// 1, manufacturer 2, type 2. Returns an empty string if nothing is cached or the first
        /// entry is null.
        /// </summary>
        public string Modultyp
        {
            get
            {
                if (modultyp == null || modultyp[0] == null)
                    return "";
                string mod = modultyp[0];
                for (int i = 1; i < modultyp.Length; i++)
                {
                    mod += "\n" + modultyp[i];
                }
                return mod;
            }
        }

        string gesAnzModule;
        /// <summary>
        /// Label text 13 for a single input or 14 for multi, followed by the cached suffix, which
        /// already starts with ": ".
        /// </summary>
        public string GesAnzModule
        {
            get
            {
                int strID = 13;
                if (this.IsMulti)
                    strID = 14;

                return GenauGlobal.GetSystemTexte(strID) + gesAnzModule;
            }
        }

        /// <summary>
        /// Empty in multi mode. In single mode only input 0's tilt and azimuth are shown, on two
        /// lines.
        /// </summary>
        public string Winkel
        {
            get
            {
                if (this.IsMulti)
                    return "";
                return  this.NeigungsWinkel(0) + "\n" + this.AzimuthWinkel(0);
            }
        }
        /// <summary>
        /// Label text 5 and the tilt in degrees for that input, followed by a localized note in
        /// brackets when the input's angle is flagged as optimized.
        /// </summary>
        public String NeigungsWinkel(int index)
        {
            string n = GenauGlobal.GetSystemTexte(5) + ": " + _systemWerte.Neigung[index] + "°";
            if (_systemWerte.Optimiert[index])
                n += " (" + GenauGlobal.GetText("chbPVNeigungText") + ")";
            return n;
        }
        /// <summary>
        /// When tracking is set for the input, text 24 replaces the numeric azimuth instead of
        /// being appended to it.
        /// </summary>
        public String AzimuthWinkel(int index)
        {
            string n = GenauGlobal.GetSystemTexte(6) + ": " + _systemWerte.Azimut[index] + "°";
            if (_systemWerte.Nachfuehrung[index])
                n = GenauGlobal.GetSystemTexte(6) + ": " + GenauGlobal.GetSystemTexte(24);
            return n;
        }
        /// <summary>
        /// Range form without a label, for example "-10°C ... 70°C", unlike TempMin, TempMax and
        /// TempDesign, which each carry a localized label.
        /// </summary>
        public string ModTemp
        {
            get
            {
                return _systemWerte.Temp_min + "°C ... " + _systemWerte.Temp_max + "°C";
            }
        }

        public string TempMin
        {
            get
            {
                return GenauGlobal.GetText("lblPDFTempMinText") + ":  " + _systemWerte.Temp_min + "°C";
            }
        }
        public string TempMax
        {
            get
            {
                return GenauGlobal.GetText("lblPDFTempMaxText") + ":  " + _systemWerte.Temp_max + "°C";
            }
        }
        public string TempDesign
        {
            get
            {
                return GenauGlobal.GetText("lblPDFTempArbeitText") + ":  " + _systemWerte.TempDesign + "°C";
            }
        }


        /// <summary>
        /// An inverter name equal to String.Empty falls back to GenauGlobal.StartWR. Otherwise the
        /// count and name are shown, for example "2 x" followed by the name.
        /// </summary>
        public string Wechselrichter
        {
            get
            {
                if (_systemWerte.Wechselrichter != String.Empty)
                    return  _systemWerte.AnzahlDerWechselrichter + " x " + _systemWerte.Wechselrichter;
                else
                    return GenauGlobal.StartWR;
            }
        }

        string netz;
        /// <summary>
        /// Label text 18 followed by the suffix cached by SetNeueNetzwerte. The result is empty
        /// only when that cache holds the empty string.
        /// </summary>
        public string Netz
        {
            get
            {
                if (netz == String.Empty)
                    return String.Empty;
                return GenauGlobal.GetSystemTexte(18) + netz;
            }
        }

        /// <summary>
        /// Reactive-power mode reports AC power in kVA, otherwise in kW. Label text 8 is used in
        /// both cases.
        /// </summary>
        public string MaxACPower
        {
            get
            {
                if (!_resultValue.IsBlindleistung)
                    return GenauGlobal.GetSystemTexte(8) + ": " + _systemWerte.maxACPow + " kW";
                return GenauGlobal.GetSystemTexte(8) + ": " + _systemWerte.maxACPow + " kVA";
            }
        }
        /// <summary>
        /// DC power stays in kW, but reactive-power mode switches the label from text 9 to text 33.
        /// </summary>
        public string MaxDCPower
        {
            get
            {
                if (!_resultValue.IsBlindleistung)
                    return GenauGlobal.GetSystemTexte(9) + ": " + _systemWerte.maxDCPow + " kW";
                return GenauGlobal.GetSystemTexte(33) + ": " + _systemWerte.maxDCPow + " kW";
            }
        }

        /// <summary>
        /// Only in reactive-power mode: checklist text 20 followed by the power-factor result
        /// value. Otherwise it is empty.
        /// </summary>
        public string Verschiebungsfaktor
        {
            get
            {
                if (_resultValue.IsBlindleistung)
                    return GenauGlobal.GetCheckListTexte(20) + ": " + _resultValue.GetSingleWerte(ErgWertGUI.Leistungsfaktor);
                return String.Empty;
            }
        }

        public string EUWirkungsgrad
        {
            get
            {
                return GenauGlobal.GetSystemTexte(10) + ": " + _systemWerte.EUWirkgrad + " %";
            }
        }

        public string MaxWirkungsgrad
        {
            get
            {
                return GenauGlobal.GetSystemTexte(11) + ": " + _systemWerte.maxWirkGrad + " %";
            }
        }

        public string WRBild
        {
            get { return _systemWerte.WRBild; }
        }

        string acKabel;
        /// <summary>
        /// Returns null, not an empty string, when AC cable data are not relevant. Otherwise texts
        /// 21 and 23 wrap the cached text from SetNeueKabelwerte.
        /// </summary>
        public string ACKabel
        {
            get
            {
                if (!_systemWerte.ACrelevant)
                    return null;
                else
                    return GenauGlobal.GetSystemTexte(21) + acKabel + GenauGlobal.GetSystemTexte(23);
            }
        }

        string dcKabel;
        /// <summary>
        /// Same pattern as ACKabel, using texts 20 and 22 and the DC cache.
        /// </summary>
        public string DCKabel
        {
            get
            {
                if (!_systemWerte.DCrelevant)
                    return null;
                else
                    return GenauGlobal.GetSystemTexte(20) + dcKabel + GenauGlobal.GetSystemTexte(22);
            }
        }



        /// <summary>
        /// Without a stored header, a localized default is split at line breaks into at most 10
        /// lines and returned without being stored. The setter ignores null, so null cannot reset a
        /// stored header to the default.
        /// </summary>
        public string[] UserInfo
        {
            get
            {
                if (_userSetting.UserInfo == null)
                    return GenauGlobal.GetText("BriefkopfDefText").Split(new char[] { '\n' }, 10);
                return _userSetting.UserInfo;
            }
            set
            {
                if (value != null)
                    _userSetting.UserInfo = value;
            }
        }

        /// <summary>
        /// Same default-and-ignore-null pattern as UserInfo, with its own default text.
        /// </summary>
        public string[] UserInfoExtra
        {
            get
            {
                if (_userSetting.UserInfoExtra == null)
                    return GenauGlobal.GetText("BriefkopfExtraDefText").Split(new char[] { '\n' }, 10);
                return _userSetting.UserInfoExtra;
            }
            set
            {
                if (value != null)
                    _userSetting.UserInfoExtra = value;
            }
        }

        /// <summary>
        /// Same default-and-ignore-null pattern as UserInfo, using the address default text.
        /// </summary>
        public string[] ClientInfo
        {
            get
            {
                if (_userSetting.ClientInfo == null)
                    return GenauGlobal.GetText("AdresseDefText").Split(new char[] { '\n' }, 10);
                return _userSetting.ClientInfo;
            }
            set
            {
                if (value != null)
                    _userSetting.ClientInfo = value;
            }
        }

        /// <summary>
        /// Returns a single localized default when unset. Null assignments are ignored, as for
        /// UserInfo.
        /// </summary>
        public string Kommentar
        {
            get
            {
                if (_userSetting.Kommentar == null)
                    return GenauGlobal.GetText("KommentarDefText");
                return _userSetting.Kommentar;
            }
            set
            {
                if (value != null)
                    _userSetting.Kommentar = value;
            }
        }

        public string LogoName
        {
            get { return _userSetting.Logo; }
        }

        /// <summary>
        /// Always starts with text pdfTxtProjekt1 and a space. The project name follows, or text
        /// pdfTxtProjekt2 when the name is null or empty.
        /// </summary>
        public String FileName
        {
            get
            {
                if (String.IsNullOrEmpty(_userSetting.ProjectName))
                    return GenauGlobal.GetText("pdfTxtProjekt1") + " " + GenauGlobal.GetText("pdfTxtProjekt2");
                return GenauGlobal.GetText("pdfTxtProjekt1") + " " + _userSetting.ProjectName;
            }
            set
            {
                _userSetting.ProjectName = value;
            }
        }








        /// <summary>
        /// Pass-throughs into _resultValue; they reflect the last ResultValue assigned.
        /// </summary>
        public int CheckGrafik
        {
            get { return _resultValue.ErgBildIndex; }
        }

        public string CheckHilfetxt
        {
            get { return _resultValue.GetHilfeText(); }
        }

        public string CheckHilfeTitel
        {
            get { return _resultValue.GetHilfeTitel(); }
        }

        /// <summary>
        /// Read from the system values, while IsBlindleistung and AnzMultiEingaenge come from the
        /// results, which are assigned separately.
        /// </summary>
        public bool IsMulti
        {
            get { return _systemWerte.Multi; }
        }

        public bool IsBlindleistung
        {
            get { return _resultValue.IsBlindleistung; }
        }

        public int AnzMultiEingaenge
        {
            get { return _resultValue.MultiEingaenge; }
        }

        #endregion

        /// <summary>
        /// Installs the checklist text lookup as the translator. Translator is static, so this and
        /// the later switches in ResultValue affect every instance.
        /// </summary>
        public GenauPrintDaten()
        {
            Struct_GUI_ErgebnisLayout.Translator = new CallBackUebersetzung(GenauGlobal.GetCheckListTexte);
        }
        public GenauPrintEntry this[int index]
        {
            get
            {
                // Bounds-checked read; an index outside 0 to Length-1 throws ArgumentException.
                // ErgebnisEntries exists only after ResultValue was assigned with a ResultLayout
                // present.
                if (index >= 0 && index < ErgebnisEntries.Length)
                    return ErgebnisEntries[index];
                throw new ArgumentException("GenauPrintEntry: Index ouf of range!!");
            }
            set
            {
                // Out-of-range writes are silently ignored, unlike the getter, which throws.
                if (index >= 0 && index < ErgebnisEntries.Length)
                    ErgebnisEntries[index] = value;
            }
        }

        #region Textbausteine
        public string TitelSysUeb
        {
            // Print text 01 followed by the location from TitelSysUebStandort in brackets.
            get { return GenauGlobal.GetText("DruckTxt01") + "   (" + this.TitelSysUebStandort + ")"; }
        }

        public string TitelSystem
        {
            get { return GenauGlobal.GetText("DruckTxt01"); }
        }

        public string TitelTechDat
        {
            get { return GenauGlobal.GetText("DruckTxt02"); }
        }
        public string TitelNotizen
        {
            get { return GenauGlobal.GetText("DruckTxt03") + ": "; }
        }

        public string TitelUnterschrift
        {
            get { return GenauGlobal.GetText("DruckTxt04"); }
        }

        public string TitelStandort
        {
            get { return GenauGlobal.GetText("systemTxt0") + ": "; }
        }

        public string TitelModul
        {
            get { return GenauGlobal.GetSystemTexte(1); }
        }

        public string TitelWechselrichter
        {
            get { return GenauGlobal.GetSystemTexte(7); }
        }

        public string Nutzungshinweise
        {
            get { return GenauGlobal.GetText("lblErgNutzungText"); }
        }

        #endregion

        #region private Methoden

        //Gesamtanzahl der Module + Modulstringanzahl
        public void SetNeueModStringAnz()
        {
            // Multi mode shows only the total module count. Single mode shows modules per string
            // times strings for input 0, so 12 modules and 3 strings give ": 12 x 3".
            if (this.IsMulti)
                gesAnzModule = ": " + _systemWerte.ModulanzahlGesamt;
            else
                gesAnzModule = ": " + _systemWerte.ModuleproString[0] + " x " + _systemWerte.Strings[0];
        }



        public void SetNeueNetzwerte()
        {
            // Only the upper frequency bound is used, so 230 V and 50 Hz give ": 230 V / 50 Hz".
            netz = ": " + _systemWerte.Netzspannung + " V / " + _systemWerte.NetzfrequenzBis + " Hz";
        }

        public void SetNeueKabelwerte()
        {
            // The DC text breaks the line before the length and adds "2 x"; the AC text stays on
            // one line. Both end in " / " so that the getters can append closing texts 22 and 23.
            dcKabel = ": " + GenauGlobal.strDurchmesser + " " + _systemWerte.DCQuerschnitt +
                " " + GenauGlobal.strQuadratmillimeter + ";\n2 x " + _systemWerte.DCLaenge + " m / ";

            acKabel = ": " + GenauGlobal.strDurchmesser + " " + _systemWerte.ACQuerschnitt +
                " " + GenauGlobal.strQuadratmillimeter + "; " + _systemWerte.ACLaenge + " m / ";

        }

        // One entry per input: manufacturer (marked when it is a user module), a line break, the type.
        public void SetNeuerModultyp()
        {
            // One entry per manufacturer. The user flags and designations are read with the same
            // index, so they need at least as many entries.
            modultyp = new string[_systemWerte.Hersteller.Length];
            for (int i = 0; i < modultyp.Length; i++)
                modultyp[i] = _systemWerte.Hersteller[i] + (_systemWerte.user[i] ? GenauGlobal.strUser : "") +
                    "\n" + _systemWerte.Modulbezeichnung[i];
        }

        private void ErstellErgebnisArray()
        {
            // The translator is switched to the print-list lookup before the early return, so it
            // stays switched even when ResultLayout is null.
            Struct_GUI_ErgebnisLayout.Translator = new CallBackUebersetzung(GenauGlobal.GetDruckListTexte);
            if (_resultLayout == null)
                return;

            ErgebnisEntries = new GenauPrintEntry[this._resultLayout.Length];

            for (int i = 0; i < _resultLayout.Length; i++)
            {
                // Each entry gets the formatted value and the description of the layout element at
                // the same position.
                ErgebnisEntries[i].Value = _resultValue.GetSingleWerte(this._resultLayout[i]);
                ErgebnisEntries[i].Name = _resultValue.GetErgebnisBeschreibung(_resultLayout[i]);


            }

        }
        private void ErstelleChecklistArray()
        {
            // Uses the checklist lookup while the rows are built. ErstellErgebnisArray runs next
            // and switches it to print-list texts.
            Struct_GUI_ErgebnisLayout.Translator = new CallBackUebersetzung(GenauGlobal.GetCheckListTexte);

            // With five panels the array has six slots: panels 0 to 2 go to slots 0 to 2, slot 3
            // gets an empty name, and panels 3 and 4 move to slots 4 and 5.
            ChecklistenResults = new ChecklistResult[checkListPanelInfo.Length + 1];

            int indexRess = 0;
            foreach (var ele in checkListPanelInfo)
            {

                ErgWertGUI name = ele.Name;

                ChecklistenResults[indexRess] = new ChecklistResult();

                // Runs once, when the fourth panel is reached: a blank row is created and the
                // index moves on, so that panel lands one slot later. With three panels or fewer,
                // slot 3 stays null.
                if (indexRess == 3)
                {
                    ChecklistenResults[indexRess].name = String.Empty;
                    indexRess++;
                    ChecklistenResults[indexRess] = new ChecklistResult();
                }

                // In reactive-power mode the power-factor result overwrites slot 3 instead of its
                // own slot, whose row keeps no name or values. Without reactive power, the
                // power-factor panel's row is left empty in the same way.
                if (name == ErgWertGUI.Leistungsfaktor && this.IsBlindleistung)
                {
                    ChecklistenResults[3].name = _resultValue.GetChecklistBeschreibung(ele);
                    ChecklistenResults[3].wert = new string[1] { _resultValue.GetSingleWerte(ele) };
                    ChecklistenResults[3].farbe = new int[1] { _resultValue.GetSingleWerteFarbe(name) };
                }
                else if (name != ErgWertGUI.Leistungsfaktor)
                {

                    ChecklistenResults[indexRess].name = _resultValue.GetChecklistBeschreibung(ele);

                    // Single-value panels get one value and one colour. Multi-value panels get
                    // MultiEingaenge of each, read by input index.
                    if (!ele.IsMultiValue)
                    {
                        ChecklistenResults[indexRess].wert = new string[1] { _resultValue.GetSingleWerte(ele) };
                        ChecklistenResults[indexRess].farbe = new int[1] { _resultValue.GetSingleWerteFarbe(name) };
                    }
                    else
                    {
                        ChecklistenResults[indexRess].wert = new string[this._resultValue.MultiEingaenge];
                        ChecklistenResults[indexRess].farbe = new int[this._resultValue.MultiEingaenge];
                        for (int cnt = 0; cnt < _resultValue.MultiEingaenge; cnt++)
                        {
                            ChecklistenResults[indexRess].wert[cnt] = _resultValue.GetMultiWerte(ele, cnt);
                            ChecklistenResults[indexRess].farbe[cnt] = _resultValue.GetMultiWerteFarbe(name, cnt);
                        }
                    }
                }
                // Advances for every panel, including a relocated or skipped power-factor panel,
                // so the rows stay in panel order shifted past slot 3.
                indexRess++;
            }
        }
        #endregion
    }


}
