/*
 * Connects a user interface to one GenAU_Calculate instance. Setter methods write user input into
 * its weather, module, inverter, cable and result structures. They also raise or clear entries in
 * the execCalcFunc array, which says which numbered calc_Function steps are pending.
 * BerechneErgebnisse, BerechneWRAnzahl and BerechneVerkabelung later run the steps in a fixed
 * order. Getter properties copy values back into GUI structs for panels, results and printing, and
 * lookup methods wrap GenAU_XML_Data, turning a FileLoadException into an empty or null result. A
 * change of location loads weather data on a background thread that the calculation waits for, and
 * ProjektOeffnen and ProjektSpeichern read and write a binary project stream.
 */
using System;
using System.Collections;
using GenAuPlusCalcLib;
using GenAU_DataLibXPath;
using SunnyD_GUI_Strc;
using System.Threading;
using System.Diagnostics;
using System.Resources;
using System.Reflection;

namespace GenAuPlusCalcMan
{
	/// <summary>
	/// Owns the whole calculation state through GenCalc, which ResetAll replaces. Every setter
	/// reaches into GenCalc's structures directly, so the order of setter calls decides which
	/// values a later calculation sees.
	/// </summary>
	public class GenAuCalcMan
	{
		/// <summary>
		/// True from just before the weather thread starts until DoReadWeatherReading finishes its
		/// read. BerechneErgebnisse polls it before calc_Function_0, and NeuerOrt aborts the
		/// running thread when it is set.
		/// </summary>
		private bool WaitForReadWeather = false;
		/// <summary>
		/// Holds the thread most recently created by CreateAndStartReadWeatherThread. It is only
		/// dereferenced while WaitForReadWeather is true, which means a thread has been assigned.
		/// </summary>
		private System.Threading.Thread ReadWeatherThread;

		/// <summary>
		/// Holds the weather, module, inverter, cable and result structures of one calculation. Its
		/// struct fields are passed by ref to GenAU_XML_Data loaders, so they are filled in place.
		/// </summary>
		private GenAU_Calculate GenCalc;
		/// <summary>
		/// Has 15 entries after ResetAll, and entry i gates calc_Function_i. Setters raise the
		/// entries whose steps their input affects, and the run methods clear an entry after
		/// running its step. A step that a setter runs at once has its entry cleared there, so it
		/// is not repeated.
		/// </summary>
		private bool[] execCalcFunc; //Jede Berechnungsfunktion hat eine eigene Variable um die Funktion auszuführen, oder den Inhalt nicht zu verändern. 
		//Die Funktionen sind so angeordnet das, falls die BERECH-Taste betätigt wurde,
		//alle Funktionen ausgeführt werden müssen
		private bool bNeueWerte;
		/// <summary>
		/// While true, SetNeueWerte leaves bNeueWerte unchanged, and NeuerModulTyp and
		/// NeuerWechselrichter take their load-from-file branches. ProjektOeffnen sets it before
		/// such calls and resets it afterwards.
		/// </summary>
		private bool ausDatei;
		/// <summary>
		/// Chooses whether German or English name lists, and which names, are returned and
		/// displayed. The lists of both languages are kept side by side with matching indexes.
		/// </summary>
		private bool bDeutsch; //Sprachumschaltung

		/// <summary>
		/// Write-only access to ausDatei for callers that replay saved values through the public
		/// setters.
		/// </summary>
		public bool AusDatei
		{
			set{ausDatei = value;}
		}
		//Konstruktor - hier wird Berechnungsklasse erstellt
		public GenAuCalcMan(String appPath)
		{
			// Must run before ResetAll, because ResetAll calls GetRegion, which already queries
			// GenAU_XML_Data.
			GenAU_XML_Data.Init(appPath);
			// Creates the calculation object and raises all 15 step flags, so the first
			// calculation runs every step.
			this.ResetAll();
			this.WaitForReadWeather = false;
		}

		/// <summary>
		/// Set by user changes through SetNeueWerte and cleared by ProjektOeffnen and
		/// ProjektSpeichern. A caller can therefore tell whether values changed since the last load
		/// or save.
		/// </summary>
		public bool NeueWerte
		{
			get{return bNeueWerte;}
			set{bNeueWerte = value;}
		}

		/// <summary>
		/// Every user-facing setter ends here. During a project load (ausDatei true) the flag stays
		/// as it is, so replaying file values does not count as a change.
		/// </summary>
		private void SetNeueWerte()
		{
			if(!ausDatei) bNeueWerte = true;
		}

		//prueft ob von der Datenbank Werte neu gelesen werden müssen
		private bool NeueWetterDaten()
		{
			// Returns true only when a city is set and the step flag for calc_Function_0 or
			// calc_Function_11 is still raised.
			return (this.GenCalc.S_Wetter.Stadt != null
				&& (this.execCalcFunc[0] || this.execCalcFunc[11]));
		}

		/// <summary>
		/// Selects a location by name. It stops a running weather read, loads the weather record
		/// into S_Wetter, rebuilds the land and city lists, and starts a new weather read when the
		/// record has a positive ID_XML. Steps 0, 6, 8 and 12 are then marked pending.
		/// </summary>
		public void NeuerOrt(String strStadt, bool oldDB)
		{
			// Returns before any flag is touched, so selecting the current city again causes no
			// recalculation.
			if(this.GenCalc.S_Wetter.Stadt == strStadt) return; //Es hat sich nichts geändert
			
			try
			{
				// The running thread writes into the same S_Wetter struct that the next line
				// overwrites, so it is stopped first.
				if (this.WaitForReadWeather)
				{
					ReadWeatherThread.Abort();
				}
				// The struct field is passed by ref, so the loader fills GenCalc.S_Wetter itself
				// and not a copy.
				GenAU_XML_Data.GetStructWetterByOrt(strStadt, oldDB, this.bDeutsch, ref this.GenCalc.S_Wetter);
				// Both calls are made only for their effect on the stored lists and indexes in
				// S_Wetter. The arrays they return are discarded.
				this.GetLandByRegion();
				this.GetStandortByLand();

				// Wetterdaten müssen neu gelesen werden
				if (this.GenCalc.S_Wetter.ID_XML > 0) this.CreateAndStartReadWeatherThread();
 
			}
			catch (System.IO.FileLoadException)
			{
			}
			// The flags are raised even when the loader threw a FileLoadException, so the next
			// calculation reruns the location-dependent steps with whatever S_Wetter holds.
			this.execCalcFunc[0] = true;
			this.execCalcFunc[6] = true;
			this.execCalcFunc[8] = true;
			this.execCalcFunc[12] = true;
			// The values count as new only if the loader actually stored the requested name. If a
			// lookup for city "X" leaves Stadt at its old value, the flags stay raised but
			// bNeueWerte is not set.
			if(this.GenCalc.S_Wetter.Stadt == strStadt) this.SetNeueWerte(); //Daten wurden geändert -> bNeueWerte auf true setzen

		}

		/// <summary>
		/// Works like the name-based overload, but looks the record up by its numeric ID and
		/// compares against ID_XML for the early return and the final check.
		/// </summary>
		public void NeuerOrt(int iStadtID)
		{
			if(this.GenCalc.S_Wetter.ID_XML == iStadtID) return; //Es hat sich nichts geändert
			
			try
			{
				if (this.WaitForReadWeather)
				{
					ReadWeatherThread.Abort();
				}
				GenAU_XML_Data.GetStructWetterByOrt(iStadtID, ref this.GenCalc.S_Wetter);
				this.GetLandByRegion();
				this.GetStandortByLand();

				// Wetterdaten müssen neu gelesen werden
				if (this.GenCalc.S_Wetter.ID_XML > 0) this.CreateAndStartReadWeatherThread();

			}
			catch (System.IO.FileLoadException)
			{
			}
			this.execCalcFunc[0] = true;
			this.execCalcFunc[6] = true;
			this.execCalcFunc[8] = true;
			this.execCalcFunc[12] = true;
			// Marks new values only if the loaded record carries the requested ID.
			if(this.GenCalc.S_Wetter.ID_XML == iStadtID) this.SetNeueWerte(); //Daten wurden geändert -> bNeueWerte auf true setzen

		}


		/// <summary>
		/// The three temperature setters change only module slot 0. In every case they mark steps 1
		/// and 6 pending through SetzeTempFunktionen.
		/// </summary>
		public void NeueMinTemperatur(double dMinTemp)
		{
			this.GenCalc.S_Mod[0].minerwarteteTemp = dMinTemp;
			SetzeTempFunktionen();
		}

		public void NeueArbTemperatur(double dArbTemp)
		{
			this.GenCalc.S_Mod[0].ArbeitsTemp = dArbTemp;
			SetzeTempFunktionen();
		}

		public void NeueMaxTemperatur(double dMaxTemp)
		{
			this.GenCalc.S_Mod[0].maxerwarteteTemp = dMaxTemp;
			SetzeTempFunktionen();
		}

		/// <summary>
		/// Public, so a caller that changes temperatures by another route can still mark steps 1
		/// and 6 pending.
		/// </summary>
		public void SetzeTempFunktionen()
		{
			this.execCalcFunc[1] = true;
			this.execCalcFunc[6] = true;
			this.SetNeueWerte();
		}

		/// <summary>
		/// If a module and a single-input inverter are already set, calc_Function_4 runs first with
		/// the old module data. The new module is then loaded into slot 0. A CalcException is
		/// rethrown with a prefixed message; any other exception makes it load once more and then
		/// throw a plain Exception with a prefix.
		/// </summary>
		public void NeuerModulTyp(string pVModultyp, string pVHersteller, string strUser, string[] strDuennMod)
		{
			try
			{
				if(this.IsModul && this.IsWR && !this.IsMultiString)
				{
					this.GenCalc.calc_Function_4();
				}
				this.NeuerModulTyp(pVModultyp, pVHersteller, 0, strUser, strDuennMod);
			}
			catch (CalcException ce)
			{
				string str = "CalcException!!(NMT)\n" + ce.Message;
				throw new CalcException(str);
			}
			catch (Exception e)
			{
				string str = "Exception!! (NMT)\n" + e.Message;
				this.NeuerModulTyp(pVModultyp, pVHersteller, 0, strUser, strDuennMod);
				throw new Exception(str);
			}
		}

		/// <summary>
		/// Stores only the category filter for slot 0. No step flag and no NeueWerte change follow.
		/// </summary>
		public void NeuePVModKategorie(uint kat)
		{
			this.GenCalc.S_Mod[0].ModKategorie_PVSeite_eingestellt = kat;
		}

		/// <summary>
		/// Sets how the system size is given: power with a unit code in dAusl2, area as width and
		/// length, or a module count in dAusl1. Only when the mode stays the same and a module is
		/// set does calc_Function_5 run at once. Otherwise step 5 is left pending.
		/// </summary>
		public void NeueAnlagenauslegung(VorgabeAuslegung vorgabe, double dAusl1, double dAusl2)
		{
			// Computed before the switch because each case overwrites Vorgabe_Auslegung. Going
			// from V_Leistung to V_Flaeche gives false, so step 5 is deferred.
			bool bAuslegung = (vorgabe == this.GenCalc.S_Mod[0].Vorgabe_Auslegung);

			switch(vorgabe)
			{
				//Anlagenleistung wurde vorgegeben
				case VorgabeAuslegung.V_Leistung:
					this.GenCalc.S_Mod[0].Leistung = dAusl1;
					this.GenCalc.S_Mod[0].Vorgabe_Auslegung = VorgabeAuslegung.V_Leistung;
					// The unit code arrives as a double and the cast truncates it, so 1.9 becomes
					// unit 1.
					this.GenCalc.S_Mod[0].LeistungEinheit =  (int)dAusl2;
					break;

					//Anlagenleistung wird berechnet auf der gesamten Fläche
				case VorgabeAuslegung.V_Flaeche:
					this.GenCalc.S_Mod[0].Vorgabe_Auslegung = VorgabeAuslegung.V_Flaeche;
					this.GenCalc.S_Mod[0].Area_width	= dAusl1;
					this.GenCalc.S_Mod[0].Area_length	= dAusl2;
					break;

				// Anzahl Module wird direkt eingegeben ---> keine weitere rechnung nötig
				case VorgabeAuslegung.V_Modulanzahl:
					this.GenCalc.S_Mod[0].Vorgabe_Auslegung = VorgabeAuslegung.V_Modulanzahl;
					this.GenCalc.S_Mod[0].Modulanzahl = dAusl1;
					break;
			}
			// Steps 4 and 6 to 10 depend on the size mode and are always marked. Step 5 was
			// handled just above.
			this.execCalcFunc[4] = true;
			if(this.IsModul && bAuslegung) 
			{
				this.GenCalc.calc_Function_5();
				this.execCalcFunc[5] = false;
			}
			else this.execCalcFunc[5] = true;

			this.execCalcFunc[6] = true;
			this.execCalcFunc[7] = true;
			this.execCalcFunc[8] = true;
			this.execCalcFunc[9] = true;
			this.execCalcFunc[10] = true;
			
			this.SetNeueWerte();
		}

		/// <summary>
		/// Stores a count of inverters and clears step flag 4, so a pending calc_Function_4 does
		/// not run after this count is set. Steps 6 to 10 are marked pending.
		/// </summary>
		public void NeueAnzahlWechselrichter(double dAnzWR)
		{
			this.GenCalc.S_Ergebnis.AnzahlDerWechselrichter = dAnzWR;
			this.execCalcFunc[4] = false;
			this.execCalcFunc[6] = true;
			this.execCalcFunc[7] = true;
			this.execCalcFunc[8] = true;
			this.execCalcFunc[9] = true;
			this.execCalcFunc[10] = true;
			
			this.SetNeueWerte();
		}

		/// <summary>
		/// Runs calc_Function_14 at once with the new value. It clears flags 4, 5, 7, 9, 10 and 14
		/// and leaves only steps 6 and 8 pending.
		/// </summary>
		public void NeuerVerschiebungsfaktor(double faktor)
		{
			this.GenCalc.S_WR.VerschiebungsfaktorAktuell = faktor;
			this.GenCalc.calc_Function_14();
			this.execCalcFunc[14] = false;
			this.execCalcFunc[4] = false;
			this.execCalcFunc[5] = false;
			this.execCalcFunc[6] = true;
			this.execCalcFunc[7] = false;
			this.execCalcFunc[8] = true;
			this.execCalcFunc[9] = false;
			this.execCalcFunc[10] = false;
			
			this.SetNeueWerte();
		}

		/// <summary>
		/// Does nothing, not even marking new values, when no inverter bit is set. Otherwise the
		/// voltage is clamped into the inverter's working range. With a range of 180 to 260, an
		/// input of 270 is stored as 260 and 150 as 180.
		/// </summary>
		public void NeueNetzspannung(int iNetzSpg)
		{
			if(this.IsWR)
			{
				// Convert.ToInt32 rounds to the nearest integer with ties to even, so a bound of
				// 259.5 becomes 260 and 258.5 becomes 258.
				int WRNetzSpannungMin = System.Convert.ToInt32(this.GenCalc.S_WR.ArbeitsbereichNetzspannungVon);
				int WRNetzSpannungMax = System.Convert.ToInt32(this.GenCalc.S_WR.ArbeitsbereichNetzspannungBis);
				if(iNetzSpg < WRNetzSpannungMin) iNetzSpg = WRNetzSpannungMin;
				else if(iNetzSpg > WRNetzSpannungMax) iNetzSpg = WRNetzSpannungMax;
			
				this.GenCalc.S_WR.Netzspannung = iNetzSpg;
				if(this.IsModul)
				{
					// With a module present, steps 3 and 6 run now and are cleared, and only step
					// 8 stays pending.
					this.GenCalc.calc_Function_3();
					this.GenCalc.calc_Function_6();

					this.execCalcFunc[3] = false;
					this.execCalcFunc[6] = false;
					this.execCalcFunc[8] = true;
				}
				
				this.SetNeueWerte();
			}
		}

		/// <summary>
		/// Writes inverter count, strings, modules per string and grid voltage for input 0
		/// directly. No step flags change, so the stored values are only recomputed if other
		/// setters raise the steps.
		/// </summary>
		public void NeueWRGesamt(double dAnzWR, double dAnzString, double dAnzModule, int iNetzSpg)
		{
			this.GenCalc.S_Ergebnis.AnzahlDerWechselrichter = dAnzWR;
			this.GenCalc.S_Ergebnis.Multi[0].AnzahlStrings_berechnet = dAnzString;
			this.GenCalc.S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet = dAnzModule;
			this.GenCalc.S_WR.Netzspannung = iNetzSpg;
			
			this.SetNeueWerte();
		}

		public object[] GetModulHersteller(int mitU, string strUser)
		{
			// Starts as an empty array, so a FileLoadException from the data layer yields zero
			// entries instead of an error. The lookups below follow the same pattern.
			object[] o = new object[0];
			try
			{
				o = GenAU_XML_Data.GetModulHersteller(mitU, strUser);
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		/// <summary>
		/// Returns the module materials, or an empty array if the data file cannot be loaded.
		/// </summary>
		public object[] GetModulMaterial()
		{
			object[] o = new object[0];
			try
			{
				o = GenAU_XML_Data.GetModulMaterial();
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		//DB-Version 2.0
		public object[] GetModulTypByHersteller(string strHersteller, int herkunft, uint kategorie)
		{
			// Takes manufacturer, source and category through to the data layer unchanged.
			object[] o = new object[0];
			try
			{
				o = GenAU_XML_Data.GetModulTypByHersteller(strHersteller, herkunft, kategorie); //XML
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		//DB-Version 2.1
		public object[] GetModulTypByHersteller_ohneKat(string strHersteller, int herkunft, uint kategorie_ohne, uint kategorie_mit)
		{
			// Takes both category values through unchanged, so the data layer can apply them
			// together.
			object[] o = new object[0];
			try
			{
				o = GenAU_XML_Data.GetModulTypByHersteller_ohneKat(strHersteller, herkunft, kategorie_ohne, kategorie_mit); //XML
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		/// <summary>
		/// Loads a module into slot id. A manufacturer name that ends in strUser marks a user-made
		/// module, and the suffix is removed before the lookup. With herst "Foo (U)" and strUser "
		/// (U)", i1 is 7 and i2 is 4, so the last four characters match, herst becomes "Foo" and
		/// byUser becomes 1.
		/// </summary>
		public void NeuerModulTyp(string pVModultyp, string pVHersteller, int id, string strUser, string[] strDuennMod)
		{
			int byUser = 0;
			string herst = pVHersteller;
			string end = "";

			int i1 = herst.Length;
			int i2 = strUser.Length;

			// Only a name longer than the suffix is examined. A name exactly as long as strUser
			// leaves end unchanged and is looked up as a catalogue module.
			if(i1 > i2)
			{
				end = herst.Substring(i1-i2, i2);
			}

			if(end == strUser)
			{
				herst = herst.Substring(0, i1-i2);
				byUser = 1; // user angelegtes Modul
			}

			try
			{
				GenAU_XML_Data.GetStructModByBezeichnung( pVModultyp, herst, ref this.GenCalc.S_Mod[id], byUser, strDuennMod);

			}
			catch( System.IO.FileLoadException)
			{
			}
			// Needs both a name and the in-database flag set by the loader. Then calc_Function_13
			// for this slot and calc_Function_5 run at once, and the dependent steps are marked.
			// When loading from file, steps 4 and 5 are not marked, so the file's counts are not
			// recomputed.
			if(this.GenCalc.S_Mod[id].Modulbezeichnung != null && this.IsModInDB(id))
			{
				this.GenCalc.calc_Function_13(id);
				this.GenCalc.calc_Function_5();
				if(ausDatei == true)
				{
					this.execCalcFunc[1] = true;
					this.execCalcFunc[4] = false;
					this.execCalcFunc[5] = false;
					this.execCalcFunc[6] = true;
					this.execCalcFunc[7] = true;
					this.execCalcFunc[8] = true;
					this.execCalcFunc[9] = true;
					this.execCalcFunc[10] = true;
					this.execCalcFunc[12] = true;
					this.execCalcFunc[13] = false;
					this.execCalcFunc[14] = true;
				}
				else
				{
					this.execCalcFunc[1] = true;
					this.execCalcFunc[4] = true;
					this.execCalcFunc[5] = true;
					this.execCalcFunc[6] = true;
					this.execCalcFunc[7] = true;
					this.execCalcFunc[8] = true;
					this.execCalcFunc[9] = true;
					this.execCalcFunc[10] = true;
					this.execCalcFunc[12] = true;
					this.execCalcFunc[13] = false;
					this.execCalcFunc[14] = true;
				}

			}
			else
			{
				// A failed lookup clears all three module slots, not only slot id.
				this.ResetModule();
			}
			this.SetNeueWerte();
		}

		/// <summary>
		/// Keeps slot 0's current optimised flag and changes only the angle.
		/// </summary>
		public void NeuerNeigungswinkel(double dNeigung)
		{
			this.NeuerNeigungswinkel(dNeigung, this.GenCalc.S_Mod[0].Optimiert);
		}

		public void NeuerNeigungswinkel(double dNeigung, bool bOptimiert)
		{
			this.NeuerNeigungswinkel(dNeigung, bOptimiert, 0);
		}
		/// <summary>
		/// Keeps slot 0's current angle and changes only the optimised flag.
		/// </summary>
		public void NeuerWinkelOpimiert(bool optimiert)
		{
			
			this.NeueWinkelOpimiert(optimiert, 0);
		}
		/// <summary>
		/// Passes slot id's stored angle, so only the optimised flag changes for that input.
		/// </summary>
		public void NeueWinkelOpimiert(bool optimiert, int id)
		{
			this.NeuerNeigungswinkel(this.GenCalc.S_Mod[id].Neigung, optimiert, id);
		}
		/// <summary>
		/// Returns early only when both angle and optimised flag are unchanged. Otherwise it stores
		/// them and marks steps 0, 8 and 12, the same set that a change of azimuth or tracking
		/// marks.
		/// </summary>
		public void NeuerNeigungswinkel(double dNeigung, bool bOptimiert, int id)
		{
			//Wurde vom Benutzer kein neuer Wert eingegeben, wird auch kein neuer berechnet!!
			if (dNeigung == this.GenCalc.S_Mod[id].Neigung)
				if (bOptimiert == this.GenCalc.S_Mod[id].Optimiert) return;

			this.GenCalc.S_Mod[id].Neigung = dNeigung;
			this.GenCalc.S_Mod[id].Optimiert = bOptimiert;

			this.execCalcFunc[0] = true;
			this.execCalcFunc[8] = true;
			this.execCalcFunc[12] = true;
			this.SetNeueWerte();
		}



		public void NeuerAzimut(double dAzimut)
		{
			this.NeuerAzimut(dAzimut, 0);
		}

		/// <summary>
		/// An azimuth equal to the stored one returns before any flag is raised. Any other value
		/// marks steps 0, 8 and 12.
		/// </summary>
		public void NeuerAzimut(double dAzimut, int id)
		{
			//Wurde vom Benutzer kein neuer Wert eingeben, wird auch kein neuer berechnet!!
			if (dAzimut == this.GenCalc.S_Mod[id].Azimut) return;

			this.GenCalc.S_Mod[id].Azimut = dAzimut;

			this.execCalcFunc[0] = true;
			this.execCalcFunc[8] = true;
			this.execCalcFunc[12] = true;
			this.SetNeueWerte();
		}

		public void NeueAzimutNachfuehrung(bool bNachfuehrung)
		{
			this.NeueAzimutNachfuehrung(bNachfuehrung, 0);
		}

		/// <summary>
		/// Has no equality check, so even setting the same tracking value marks steps 0, 8 and 12
		/// again.
		/// </summary>
		public void NeueAzimutNachfuehrung(bool bNachfuehrung, int id)
		{
			this.GenCalc.S_Mod[id].Nachfuehrung = bNachfuehrung;

			this.execCalcFunc[0] = true;
			this.execCalcFunc[8] = true;
			this.execCalcFunc[12] = true;

			this.SetNeueWerte();
		}

		public void NeueAnzahlString(double dAnzString)
		{
			this.NeueAnzahlString(dAnzString , 0);
		}

		/// <summary>
		/// Stores the string count for one input. With module and inverter both present,
		/// calc_Function_6 runs at once; step 4 is dropped and only step 8 stays pending.
		/// </summary>
		public void NeueAnzahlString(double dAnzString, int id)
		{
			this.GenCalc.S_Ergebnis.Multi[id].AnzahlStrings_berechnet = dAnzString;

			if (this.IsModul && this.IsWR)
			{
				this.GenCalc.calc_Function_6();

				this.execCalcFunc[4] = false;
				this.execCalcFunc[6] = false;
				this.execCalcFunc[8] = true;
			}
			this.SetNeueWerte();
		}

		public void NeueAnzahlModule(double dAnzModule)
		{
			this.NeueAnzahlModule(dAnzModule , 0);
		}

		/// <summary>
		/// Mirrors NeueAnzahlString for the module count per string. Step 4 is also cleared here,
		/// so calc_Function_4 does not run on the next calculation.
		/// </summary>
		public void NeueAnzahlModule(double dAnzModule, int id)
		{
			this.GenCalc.S_Ergebnis.Multi[id].AnzahlModuleproString_berechnet = dAnzModule;

			if (this.IsWR && this.IsModul)
			{
				this.GenCalc.calc_Function_6();

				this.execCalcFunc[4] = false;
				this.execCalcFunc[6] = false;
				this.execCalcFunc[8] = true;
			}
			this.SetNeueWerte();
		}

		/// <summary>
		/// Loads an inverter by name after resetting S_Wetter's companion S_WR through Init_WR.
		/// When a valid inverter results, it stores the grid voltage list. Outside a file load it
		/// also picks a default voltage, runs calc_Function_3 and marks most later steps. If the
		/// result carries no inverter bit, ResetWR clears inverter and cable data.
		/// </summary>
		public void NeuerWechselrichter(string strWRTyp)
		{	
			try
			{
				this.GenCalc.S_WR.Init_WR();
				GenAU_XML_Data.GetStructWRByBezeichnung(strWRTyp, ref this.GenCalc.S_WR);
			}
			catch (System.IO.FileLoadException)
			{
			}

			if (this.IsWR)
			{
				//Netzspannungen
				this.GenCalc.S_WR.NetzSpannungsWerte = this.GetNetzByKategorie();

				// During a project load the voltage and flags are left alone, so the voltage that
				// ProjektOeffnen read from the file survives.
				if(this.ausDatei == false)
				{
					int standard_Netz = this.GenCalc.S_Wetter.Default_Netzspannung;

					// Without a voltage list the lower bound of the working range is used. With a
					// list of 230 and 400, a location default of 400 selects 400, a default of 240
					// is not in the list and leaves 230, and a default of 0 also takes 230.
					if ( this.GenCalc.S_WR.NetzSpannungsWerte.Length == 0 )
					{
						this.GenCalc.S_WR.Netzspannung = this.GenCalc.S_WR.ArbeitsbereichNetzspannungVon;
					}
					else
					{
						if ( standard_Netz > 0 )
						{
							this.GenCalc.S_WR.Netzspannung = Int32.Parse(this.GenCalc.S_WR.NetzSpannungsWerte[0].ToString() );

							for(int i = 0; i < this.GenCalc.S_WR.NetzSpannungsWerte.Length; i++)
							{
								if( Int32.Parse(this.GenCalc.S_WR.NetzSpannungsWerte[i].ToString() ) == standard_Netz )
								{
									this.GenCalc.S_WR.Netzspannung = standard_Netz;
									break;
								}
							}
						}
						else
						{
							this.GenCalc.S_WR.Netzspannung = Int32.Parse(this.GenCalc.S_WR.NetzSpannungsWerte[0].ToString() );
							
						}
					}
					this.GenCalc.calc_Function_3();
					this.execCalcFunc[1] = true;
					this.execCalcFunc[3] = false;
					this.execCalcFunc[4] = true;
					this.execCalcFunc[5] = true;
					this.execCalcFunc[6] = true;
					this.execCalcFunc[7] = true;
					this.execCalcFunc[8] = true;
					this.execCalcFunc[9] = true;
					this.execCalcFunc[10] = true;
					this.execCalcFunc[14] = true;
				}
			}
			else
			{
				this.ResetWR();
			}
			this.SetNeueWerte();
		}

		/// <summary>
		/// UInt32.MaxValue requests all inverter data; the &gt;= test can only match that one
		/// value. A code of 0 takes neither branch and returns an empty array. The current inverter
		/// name is passed along with the query.
		/// </summary>
		public object[] GetWRDatenByKategorie(uint uiKategorieCode)
		{
			object[] o = new object[0];
			try
			{
				if(uiKategorieCode >= UInt32.MaxValue)
				{
					o = GenAU_XML_Data.GetWRDaten(this.GenCalc.S_WR.Bezeichnung);
				}
				else if (uiKategorieCode > 0 && uiKategorieCode < UInt32.MaxValue)
				{
					o = GenAU_XML_Data.GetWRDatenByKategorie(uiKategorieCode, this.GenCalc.S_WR.Bezeichnung);
				}
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		public object[] GetWRDatenByKategorieUndLand(object[] werte)
		{
			// Unboxing needs the exact types, so werte[0] must be a boxed uint and werte[1] a
			// boxed bool. A boxed int throws InvalidCastException.
			uint uiKategorieCode = (uint)werte[0];
			bool bNachLand = (bool)werte[1];
			object[] o = new object[0];
			try
			{
				if(!bNachLand)
				{
					if(uiKategorieCode >= UInt32.MaxValue)
					{
						o = GenAU_XML_Data.GetWRDaten(null);
					}
					else if (uiKategorieCode > 0 && uiKategorieCode < UInt32.MaxValue)
					{
						o = GenAU_XML_Data.GetWRDatenByKategorie(uiKategorieCode, null);
					}
				}
				else
				{
					// Filtering by country uses the LandID of the current weather record, so a
					// location must be chosen first for a sensible result.
					uint LandID  = this.GenCalc.S_Wetter.LandID;
					if(uiKategorieCode >= UInt32.MaxValue)
					{
						o = GenAU_XML_Data.GetWRDatenByLand(LandID, null);
					}
					else if (uiKategorieCode > 0 && uiKategorieCode < UInt32.MaxValue)
					{
						o = GenAU_XML_Data.GetWRDatenByKategorieUndLand(uiKategorieCode, LandID, null); //XML Umstellung
					}
				}
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}
		
		/// <summary>
		/// For a multi-input inverter, copies input 0's counts and module data into inputs 1 and 2.
		/// It runs calc_Function_13 for each copied slot and then calc_Function_1, and marks step 6
		/// pending. Both slots are copied even when the inverter has only two inputs.
		/// </summary>
		public void CopyMultiString()
		{
			//Wechselrichter hat multiple Eingänge
			if(this.IsModul && this.IsMultiString)
			{
				for(int i = 1; i < 3; i++)
				{
					this.GenCalc.S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet = this.GenCalc.S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet;
					this.GenCalc.S_Ergebnis.Multi[i].AnzahlStrings_berechnet = this.GenCalc.S_Ergebnis.Multi[0].AnzahlStrings_berechnet;

					// Kopieren aller wesentlichen Modul-Daten
					this.GenCalc.S_Mod[i].AnzahlDerStrings = this.GenCalc.S_Mod[0].AnzahlDerStrings;
					this.GenCalc.S_Mod[i].AnzahlModuleproString = this.GenCalc.S_Mod[0].AnzahlModuleproString;
					this.GenCalc.S_Mod[i].LlSpg_inclTol = this.GenCalc.S_Mod[0].LlSpg_inclTol;
					this.GenCalc.S_Mod[i].Modulanzahl = this.GenCalc.S_Mod[0].Modulanzahl;
					this.GenCalc.S_Mod[i].AnzahlZellenInModul = this.GenCalc.S_Mod[0].AnzahlZellenInModul;
					this.GenCalc.S_Mod[i].Azimut = this.GenCalc.S_Mod[0].Azimut;
					this.GenCalc.S_Mod[i].Flaeche = this.GenCalc.S_Mod[0].Flaeche;
					this.GenCalc.S_Mod[i].Gewicht = this.GenCalc.S_Mod[0].Gewicht;
					this.GenCalc.S_Mod[i].Hersteller = this.GenCalc.S_Mod[0].Hersteller;
					this.GenCalc.S_Mod[i].Kurzschlussstrom = this.GenCalc.S_Mod[0].Kurzschlussstrom;
					this.GenCalc.S_Mod[i].Toleranz_Kurzschlussstrom = this.GenCalc.S_Mod[0].Toleranz_Kurzschlussstrom;
					this.GenCalc.S_Mod[i].Leerlaufspannung = this.GenCalc.S_Mod[0].Leerlaufspannung;
					this.GenCalc.S_Mod[i].Toleranz_Leerlaufspg = this.GenCalc.S_Mod[0].Toleranz_Leerlaufspg;
					this.GenCalc.S_Mod[i].Material =  this.GenCalc.S_Mod[0].Material;
					this.GenCalc.S_Mod[i].Modulbezeichnung = this.GenCalc.S_Mod[0].Modulbezeichnung;
					this.GenCalc.S_Mod[i].ModulBreite = this.GenCalc.S_Mod[0].ModulBreite;
					this.GenCalc.S_Mod[i].ModulLaenge = this.GenCalc.S_Mod[0].ModulLaenge;
					this.GenCalc.S_Mod[i].MppSpannung = this.GenCalc.S_Mod[0].MppSpannung;
					this.GenCalc.S_Mod[i].Toleranz_MppSpg = this.GenCalc.S_Mod[0].Toleranz_MppSpg;
					this.GenCalc.S_Mod[i].MppStrom = this.GenCalc.S_Mod[0].MppStrom;
					this.GenCalc.S_Mod[i].Toleranz_MppStrom = this.GenCalc.S_Mod[0].Toleranz_MppStrom;
					this.GenCalc.S_Mod[i].Nachfuehrung = this.GenCalc.S_Mod[0].Nachfuehrung;
					this.GenCalc.S_Mod[i].Neigung = this.GenCalc.S_Mod[0].Neigung;
					this.GenCalc.S_Mod[i].Nennleistung = this.GenCalc.S_Mod[0].Nennleistung;
					this.GenCalc.S_Mod[i].Optimiert = this.GenCalc.S_Mod[0].Optimiert;
					this.GenCalc.S_Mod[i].StcWirkungsgrad = this.GenCalc.S_Mod[0].StcWirkungsgrad;
					this.GenCalc.S_Mod[i].TemperaturkoeffizientKurzschlussstrom = this.GenCalc.S_Mod[0].TemperaturkoeffizientKurzschlussstrom;
					this.GenCalc.S_Mod[i].TemperaturkoeffizientLeerlaufspannung = this.GenCalc.S_Mod[0].TemperaturkoeffizientLeerlaufspannung;
					this.GenCalc.S_Mod[i].TemperaturkoeffizientMppSpannung = this.GenCalc.S_Mod[0].TemperaturkoeffizientMppSpannung;
					this.GenCalc.S_Mod[i].TemperaturkoeffizientMppStrom = this.GenCalc.S_Mod[0].TemperaturkoeffizientMppStrom;
					this.GenCalc.S_Mod[i].ZulaessigeSystemspannungModul = this.GenCalc.S_Mod[0].ZulaessigeSystemspannungModul;
					this.GenCalc.S_Mod[i].User_Modul = this.GenCalc.S_Mod[0].User_Modul;
					this.GenCalc.S_Mod[i].Duennschichtmodul = this.GenCalc.S_Mod[0].Duennschichtmodul;
					this.GenCalc.S_Mod[i].Kategorie = this.GenCalc.S_Mod[0].Kategorie;
					this.GenCalc.S_Mod[i].Modul_InDB = this.GenCalc.S_Mod[0].Modul_InDB;
					this.GenCalc.S_Mod[i].ModKategorie_PVSeite_eingestellt = this.GenCalc.S_Mod[0].ModKategorie_PVSeite_eingestellt;

					this.GenCalc.calc_Function_13(i);
				}
				this.GenCalc.calc_Function_1();
				this.execCalcFunc[6] = true;
			}
		}

		/// <summary>
		/// Returns three manufacturer names, with strUser appended for user modules, in the form
		/// the 5-argument NeuerModulTyp strips again. Outside multi-input mode all three entries
		/// are null, and with two inputs the third is "".
		/// </summary>
		public string[] GetHertstellerArray(string strUser)
		{
			String[] strArray = new String[3];
			if(this.IsModul && this.IsMultiString)
			{
				for(int i = 0; i < 3; i++)
				{
					if (this.GenCalc.S_Mod[i].User_Modul == true)strArray[i] = this.GenCalc.S_Mod[i].Hersteller + strUser;
					else strArray[i] = this.GenCalc.S_Mod[i].Hersteller;
				}
				if(this.GenCalc.S_WR.GetrennteEingaenge == 2) strArray[2] = "";
			}
			return strArray ;
		}

		/// <summary>
		/// Same layout as GetHertstellerArray, but with module names and no suffix handling.
		/// </summary>
		public string[] GetTypArray
		{
			get
			{
				String[] strArray = new String[3];
				if(this.IsModul && this.IsMultiString)
				{
					for(int i = 0; i < 3; i++)
					{
						strArray[i] = this.GenCalc.S_Mod[i].Modulbezeichnung;
					}
					if(this.GenCalc.S_WR.GetrennteEingaenge == 2) strArray[2] = "";
				}
				return strArray ;
			}
		}

		/// <summary>
		/// Returns five strings for a single-input setup: manufacturer with suffix, name, MPP
		/// voltage, MPP current and rated power. The numbers are formatted with the current
		/// culture. In multi-input mode all five entries are null.
		/// </summary>
		public String[] GetSingleModulDaten(string strUser)
		{
			String[] strArray = new String[5];
			if(this.IsModul && !this.IsMultiString)
			{
				if (this.GenCalc.S_Mod[0].User_Modul == true)strArray[0] = this.GenCalc.S_Mod[0].Hersteller + strUser;
				else strArray[0] = this.GenCalc.S_Mod[0].Hersteller;
				strArray[1] = this.GenCalc.S_Mod[0].Modulbezeichnung;
				strArray[2] = this.GenCalc.S_Mod[0].MppSpannung.ToString();
				strArray[3] = this.GenCalc.S_Mod[0].MppStrom.ToString();
				strArray[4] =  this.GenCalc.S_Mod[0].Nennleistung.ToString() ;
			}
			return strArray ;
		}

		/// <summary>
		/// Gives 0 when no inverter bit is set, so loops bounded by it run zero times.
		/// </summary>
		public int GetGetrennteEingaenge
		{
			get
			{
				if(this.IsWR) return this.GenCalc.S_WR.GetrennteEingaenge;
				else return 0;
			}
		}

		/// <summary>
		/// True when Figure_output is below 5 or is exactly 9 or 10. Values 5 to 8 and those above
		/// 10 give false.
		/// </summary>
		public bool GetZustandErgebnis
		{
			get
			{
				return (this.GenCalc.S_Ergebnis.Figure_output < 5 || this.GenCalc.S_Ergebnis.Figure_output == 9 || this.GenCalc.S_Ergebnis.Figure_output == 10);
			}
		}

		public GenAuPlusCalcLib.Check GetZustandCheckliste
		{
			get{return this.GenCalc.S_Ergebnis.Figure_output_Check;}
		}


		/// <summary>
		/// Divides the stored module length and width by 1000. A length of 1640 is returned as
		/// 1.64.
		/// </summary>
		public object[] GetModulInfo(string strAddInfo)
		{
			object[] o = new object[2];
			o[0] = this.GenCalc.S_Mod[0].ModulLaenge/1000;
			o[1] = this.GenCalc.S_Mod[0].ModulBreite/1000;
			return o;
		}

		/// <summary>
		/// Returns null rather than an empty array when the data file cannot be loaded.
		/// NeuerWechselrichter stores this result directly.
		/// </summary>
		public object[] GetNetzByKategorie()
		{
			object[] o = null;
			try
			{
				o = GenAU_XML_Data.GetNetzByKategorie((uint)this.GenCalc.S_WR.NetzCode);
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		/// <summary>
		/// Wraps the cable panel struct in a one-element array. Reading VKPanelWerte rebuilds the
		/// struct on each call.
		/// </summary>
		public object[] GetVKWerte()
		{
			object[] strValue = new object[1];
			
			strValue[0] = VKPanelWerte;
   
			return(strValue);
		}

		/// <summary>
		/// Gives 1 for a single-input inverter. For a multi-input one it gives the inverter's
		/// separate-input count, which callers use as the number of module slots in use.
		/// </summary>
		public int AnzMultiEingaenge
		{
			get
			{
				return this.IsMultiString ? this.GenCalc.S_WR.GetrennteEingaenge : 1;
			}
		}


		/// <summary>
		/// Looks only at slot 0, so a module that is set in inputs 1 or 2 alone does not count.
		/// </summary>
		public bool IsModul
		{
			get
			{
				if(this.GenCalc.S_Mod[0].Modulbezeichnung == null || !this.GenCalc.S_Mod[0].Modul_InDB)
				{
					return false;
				}
				return true;
			}
		}

		public bool IsVKAuto
		{
			get{return this.GenCalc.S_Kabel[0].AutoBerechn;}
		}

		public bool IsUserModul(int i)
		{
			return this.GenCalc.S_Mod[i].User_Modul;
		}

		/// <summary>
		/// Each of these properties tests one bit of KategorieCode. Here bit value 1 marks that an
		/// inverter is set, and ResetWR's code of 0 makes all of them false.
		/// </summary>
		public bool IsWR
		{
			get
			{
				int i = this.GenCalc.S_WR.KategorieCode & 1;
				return (i == 1) ? true : false;
			}
		}

		/// <summary>
		/// Bit value 4 decides multi-input mode, and through it how many module slots are used,
		/// saved and printed.
		/// </summary>
		public bool IsMultiString
		{
			get
			{
				int i = this.GenCalc.S_WR.KategorieCode & 4;
				return (i == 4) ? true : false;
			}
		}

		public bool IsCentral
		{
			get
			{
				int i = this.GenCalc.S_WR.KategorieCode & 256;
				return (i == 256) ? true : false;
			}
		}

		public bool IsTL
		{
			get
			{
				int i = this.GenCalc.S_WR.KategorieCode & 16;
				return (i == 16) ? true : false;
			}
		}
		
		public bool IsArchiv
		{
			get
			{
				int i = this.GenCalc.S_WR.KategorieCode & 512;
				return (i == 512) ? true : false;
			}
		}

		/// <summary>
		/// ANDs the location's LandID with the inverter's CountryCode, so any shared bit counts.
		/// LandID 4 with CountryCode 6 gives 4 and true; with CountryCode 3 it gives 0 and false.
		/// An inverter name that is null or empty gives false.
		/// </summary>
		public bool IsCertifiedForSelectedCountry
		{
			get
			{
				return this.GenCalc.S_WR.Bezeichnung != null
					&& this.GenCalc.S_WR.Bezeichnung != string.Empty
					&& (this.GenCalc.S_Wetter.LandID & this.GenCalc.S_WR.CountryCode) >= 1?true:false;
			}
		}


		/// <summary>
		/// Checks all three slots, including ones not used by a single-input inverter.
		/// </summary>
		public bool IsDuenschichtzelle
		{
			get
			{
				if(this.GenCalc.S_Mod[0].Duennschichtmodul || this.GenCalc.S_Mod[1].Duennschichtmodul || this.GenCalc.S_Mod[2].Duennschichtmodul) return true;
				else return false;
			}
		}

		public bool IsDuenschichtEinzeln(int id)
		{
			if(this.GenCalc.S_Mod[id].Duennschichtmodul) return true;
			else return false;
		}

		/// <summary>
		/// For multi-input inverters, input counts other than 2 or 3 give false. A single-input
		/// setup checks slot 0 only.
		/// </summary>
		public bool IsAllModInDB
		{
			get
			{
				if(this.IsMultiString)
				{
					switch(this.AnzMultiEingaenge)
					{
						case 2:
							return (this.GenCalc.S_Mod[0].Modul_InDB && this.GenCalc.S_Mod[1].Modul_InDB);
						case 3:
							return (this.GenCalc.S_Mod[0].Modul_InDB && this.GenCalc.S_Mod[1].Modul_InDB && this.GenCalc.S_Mod[2].Modul_InDB);
						default:
							return false;
					}
				}
				else return this.IsModInDB(0);
			}
		}

		public bool IsModInDB(int id)
		{
			return this.GenCalc.S_Mod[id].Modul_InDB;
		}

		public bool IsWRInDB
		{
			get{return this.GenCalc.S_WR.WR_InDB;}
		}

		public bool IsLandInDB
		{
			get
			{
				return GenAU_XML_Data.IsLandInDB(GenCalc.S_Wetter.Land);
			}
		}

		public bool IsOrtInDB
		{
			get
			{
				return GenAU_XML_Data.IsOrtInDB(GenCalc.S_Wetter.ID_XML);
			}
		}

		public bool IsNachfuehrung
		{
			get{return this.GenCalc.S_Mod[0].Nachfuehrung;}
		}

		/// <summary>
		/// Tests bit value 128 with &gt; 0; for a single bit this equals the == tests of the other
		/// properties.
		/// </summary>
		public bool IsMiniCentral
		{
			get
			{
				int i = this.GenCalc.S_WR.KategorieCode & 128;
				return (i > 0) ? true : false;
			}
		}

		/// <summary>
		/// Strictly greater, so an AC rating of exactly 4600 gives false.
		/// </summary>
		public bool IsNennleistungUeber4600VA
		{
			get{return this.GenCalc.S_WR.AcNennLeistung > 4600;}
		}

		/// <summary>
		/// Tests bit value 2 of the module category in every slot in use. One matching input is
		/// enough to give true.
		/// </summary>
		public bool IsModulRSK
		{
			get
			{
				if(this.IsMultiString)
				{
					switch(this.AnzMultiEingaenge)
					{
						case 2:
							return (this.GenCalc.S_Mod[0].Kategorie & 2) == 2 || (this.GenCalc.S_Mod[1].Kategorie & 2) == 2;
						case 3:
							return (this.GenCalc.S_Mod[0].Kategorie & 2) == 2 || (this.GenCalc.S_Mod[1].Kategorie & 2) == 2 || (this.GenCalc.S_Mod[2].Kategorie & 2) == 2;
						default:
							return false;
					}
				}
				return (this.GenCalc.S_Mod[0].Kategorie & 2) == 2;
			}
		}

		public bool IsBlindleistung
		{
			get{ return (this.GenCalc.S_WR.KategorieCode & 4096) == 4096;}
		}

		public bool IsTriPower
		{
			get{ return (this.GenCalc.S_WR.KategorieCode & 8192) == 8192;}
		}

		/// <summary>
		/// Switching language rebuilds the land and city lists in the new language from the stored
		/// region and land indexes.
		/// </summary>
		public bool IsDeutsch
		{
			get{return this.bDeutsch;}
			set
			{
				this.bDeutsch = value;
				GetLandByRegion();
				GetStandortByLand();
			}
		}


		/// <summary>
		/// Stores every cable value at once and marks steps 7, 8 and 9. Step 10 is cleared, so it
		/// stays off until a setter that raises it runs again.
		/// </summary>
		public void NeueVerkabelung(bool dCrelevant, bool aCrelevant, double dLaengeDC, double dQuerschnDC, double dLaengeAC, double dQuerschnAC)
		{
			this.GenCalc.S_Kabel[0].DC_include = dCrelevant;
			this.GenCalc.S_Kabel[0].Ldc = dLaengeDC;
			this.GenCalc.S_Kabel[0].Adc = dQuerschnDC;
			this.GenCalc.S_Kabel[0].AC_include = aCrelevant;
			this.GenCalc.S_Kabel[0].Lac = dLaengeAC;
			this.GenCalc.S_Kabel[0].Aac = dQuerschnAC;

			this.execCalcFunc[7] = true;
			this.execCalcFunc[9] = true;
			this.execCalcFunc[10] = false;
			this.execCalcFunc[8] = true;
			this.SetNeueWerte();
		}

		/// <summary>
		/// Stores only the auto-calculation switch; no step flag or NeueWerte change follows.
		/// </summary>
		public void NeueVKAutoBer(bool bAutoBerechn)
		{
			this.GenCalc.S_Kabel[0].AutoBerechn = bAutoBerechn;
		}

		public void NeueVKDCrelevant(bool dCrelevant)
		{
			this.GenCalc.S_Kabel[0].DC_include = dCrelevant;
		
			this.SetzteVKFunktionen();
		}

		public void NeueVKACrelevant(bool aCrelevant)
		{
			this.GenCalc.S_Kabel[0].AC_include = aCrelevant;
		
			this.SetzteVKFunktionen();
		}

		/// <summary>
		/// Entering a length or cross-section by hand switches automatic cable calculation off, so
		/// later runs keep the entered value.
		/// </summary>
		public void NeueVKdLaengeDC(double dLaengeDC)
		{
			this.GenCalc.S_Kabel[0].Ldc = dLaengeDC;
			this.GenCalc.S_Kabel[0].AutoBerechn = false;
		
			this.SetzteVKFunktionen();
		}

		public void NeueVKdQuerschnDC(double dQuerschnDC)
		{
			this.GenCalc.S_Kabel[0].Adc = dQuerschnDC;
			this.GenCalc.S_Kabel[0].AutoBerechn = false;
		
			this.SetzteVKFunktionen();
		}

		public void NeueVKdLaengeAC(double dLaengeAC)
		{
			this.GenCalc.S_Kabel[0].Lac = dLaengeAC;
			this.GenCalc.S_Kabel[0].AutoBerechn = false;
		
			this.SetzteVKFunktionen();
		}

		public void NeueVKdQuerschnAC(double dQuerschnAC)
		{
			this.GenCalc.S_Kabel[0].Aac = dQuerschnAC;
			this.GenCalc.S_Kabel[0].AutoBerechn = false;
		
			this.SetzteVKFunktionen();
		}

		/// <summary>
		/// Shared by all cable setters: steps 7, 8 and 9 become pending and step 10 is cleared.
		/// </summary>
		public void SetzteVKFunktionen()
		{
			this.execCalcFunc[7] = true;
			this.execCalcFunc[9] = true;
			this.execCalcFunc[10] = false;
			this.execCalcFunc[8] = true;
			this.SetNeueWerte();
		}

		public double[] GetQuerschnitt()
		{
			return( this.GenCalc.S_Kabel[0].kq);
		}

		/// <summary>
		/// True when either DC or AC cable losses are set to count in the result.
		/// </summary>
		public bool VerkabelungRelevant()
		{
			if(this.GenCalc.S_Kabel[0].DC_include || this.GenCalc.S_Kabel[0].AC_include ) return true;
			else return false;
		}


		/// <summary>
		/// Builds the PV panel view from slot 0 and the weather record. Region and land come from
		/// the list of the current language at the stored index. They are null when that list is
		/// null or the index is -1, so a name from the other language is never shown.
		/// </summary>
		public SunnyD_GUI_Strc.StructGUI_PV PVPanelWerte
		{ 
			get 
			{
				SunnyD_GUI_Strc.StructGUI_PV struct_PV = new SunnyD_GUI_Strc.StructGUI_PV();

				struct_PV.Hersteller = this.GenCalc.S_Mod[0].Hersteller;
				struct_PV.Modulbezeichnung = this.GenCalc.S_Mod[0].Modulbezeichnung;
				struct_PV.Nennleistung = this.GenCalc.S_Mod[0].Nennleistung;

				struct_PV.minerwarteteTemp = this.GenCalc.S_Mod[0].minerwarteteTemp;
				struct_PV.ArbeitsTemp = this.GenCalc.S_Mod[0].ArbeitsTemp;
				struct_PV.maxerwarteteTemp = this.GenCalc.S_Mod[0].maxerwarteteTemp;

				struct_PV.Neigung = this.GenCalc.S_Mod[0].Neigung;
				struct_PV.Optimiert = this.GenCalc.S_Mod[0].Optimiert;
				struct_PV.Azimut = this.GenCalc.S_Mod[0].Azimut;
				struct_PV.Nachfuehrung = this.GenCalc.S_Mod[0].Nachfuehrung;

				// The size mode is passed as its enum member name, for example "V_Leistung".
				struct_PV.Vorgabe_Auslegung = this.GenCalc.S_Mod[0].Vorgabe_Auslegung.ToString();
				struct_PV.MinLeistung = this.GenCalc.S_Mod[0].MinLeistung;
				struct_PV.Leistung = this.GenCalc.S_Mod[0].Leistung;
				struct_PV.LeistungEinheit = (PowerUnit)this.GenCalc.S_Mod[0].LeistungEinheit;
				struct_PV.Modulanzahl = this.GenCalc.S_Mod[0].Modulanzahl;

				if (this.bDeutsch && this.GenCalc.S_Wetter.RegionList != null && this.GenCalc.S_Wetter.RegionIndex >= 0)
				{
					struct_PV.Region = this.GenCalc.S_Wetter.RegionList[this.GenCalc.S_Wetter.RegionIndex].ToString();
				}
				//wenn nich in deutsch oder keine daten in den Listen --> Falsche Spracheingabe vermeiden
				else if (!this.bDeutsch && this.GenCalc.S_Wetter.RegionListEngl != null && this.GenCalc.S_Wetter.RegionIndex >= 0)
				{
					struct_PV.Region = this.GenCalc.S_Wetter.RegionListEngl[this.GenCalc.S_Wetter.RegionIndex].ToString();
				}
				else
					struct_PV.Region = null;

				if (this.bDeutsch && this.GenCalc.S_Wetter.LandList != null && this.GenCalc.S_Wetter.LandIndex >= 0)
				{
					struct_PV.Land = this.GenCalc.S_Wetter.LandList[this.GenCalc.S_Wetter.LandIndex].ToString();
				}
				else if (!this.bDeutsch && this.GenCalc.S_Wetter.LandListEngl != null  && this.GenCalc.S_Wetter.LandIndex >= 0)
				{
					struct_PV.Land = this.GenCalc.S_Wetter.LandListEngl[this.GenCalc.S_Wetter.LandIndex].ToString();
				}
				else
					struct_PV.Land = null;

				struct_PV.Stadt = this.bDeutsch ? this.GenCalc.S_Wetter.Stadt : this.GenCalc.S_Wetter.StadtEngl;
				struct_PV.OptimalerNeigungswinkel = this.GenCalc.S_Wetter.OptimalerNeigungswinkel;
				struct_PV.Azimut_Vorgabe = this.GenCalc.S_Wetter.Azimut_Vorgabe;

				struct_PV.MppSpannung = this.GenCalc.S_Mod[0].MppSpannung;
				struct_PV.MppStrom = this.GenCalc.S_Mod[0].MppStrom;

				struct_PV.User_Modul = this.GenCalc.S_Mod[0].User_Modul;

				return(struct_PV); 
			} 
		}

		/// <summary>
		/// Carries only inverter name and category code.
		/// </summary>
		public SunnyD_GUI_Strc.StructGUI_WR WRPanelWerte
		{ 
			get 
			{
				SunnyD_GUI_Strc.StructGUI_WR struct_WR = new SunnyD_GUI_Strc.StructGUI_WR();
				struct_WR.WR_Typ = this.GenCalc.S_WR.Bezeichnung;
				struct_WR.WR_Kategorie = (UInt32)this.GenCalc.S_WR.KategorieCode;

				return(struct_WR);
			} 
		}

		/// <summary>
		/// Returns a blank template for entering a new user module, with category 1 and all text
		/// fields "" instead of null.
		/// </summary>
		public SunnyD_GUI_Strc.StructGUI_User_Module ModulePanelWerte
		{ 
			get 
			{
				SunnyD_GUI_Strc.StructGUI_User_Module struct_Mo = new SunnyD_GUI_Strc.StructGUI_User_Module();

				struct_Mo.Hersteller				= "";
				struct_Mo.Modulbezeichnung			= "";
				struct_Mo.Material					= "";
				struct_Mo.Nennleistung				= 0;
				struct_Mo.MppSpannung				= 0;
				struct_Mo.Toleranz_MppSpg			= 0;
				struct_Mo.MppStrom					= 0;
				struct_Mo.Toleranz_MppStrom			= 0;
				struct_Mo.Leerlaufspannung			= 0;
				struct_Mo.Toleranz_Leerlaufspg		= 0;
				struct_Mo.Kurzschlussstrom			= 0;
				struct_Mo.Toleranz_Kurzschlussstrom	= 0;
				struct_Mo.AnzahlZellenInModul		= "";
				struct_Mo.ZulaessigeSystemspannungModul = 0;
				struct_Mo.StcWirkungsgrad						= 0;
				struct_Mo.TemperaturkoeffizientLeerlaufspannung = 0;
				struct_Mo.TemperaturkoeffizientKurzschlussstrom = 0;
				struct_Mo.TemperaturkoeffizientMppSpannung		= 0;
				struct_Mo.TemperaturkoeffizientMppStrom			= 0;
				struct_Mo.ModulLaenge		= 0;
				struct_Mo.ModulBreite		= 0;
				struct_Mo.Flaeche			= 0;
				struct_Mo.Gewicht			= "";
				struct_Mo.Kategorie = 1;

				return(struct_Mo);
			}
		}

		/// <summary>
		/// Fills the module editor from slot 0, the only slot that ModulManipulation writes.
		/// </summary>
		public SunnyD_GUI_Strc.StructGUI_User_Module ModulePanelWerteBearb
		{ 
			get 
			{
				SunnyD_GUI_Strc.StructGUI_User_Module struct_Mo = new SunnyD_GUI_Strc.StructGUI_User_Module();

				struct_Mo.Hersteller				= this.GenCalc.S_Mod[0].Hersteller;
				struct_Mo.Modulbezeichnung			= this.GenCalc.S_Mod[0].Modulbezeichnung;
				struct_Mo.Material					= this.GenCalc.S_Mod[0].Material;
				struct_Mo.Nennleistung				= this.GenCalc.S_Mod[0].Nennleistung;
				struct_Mo.MppSpannung				= this.GenCalc.S_Mod[0].MppSpannung;
				struct_Mo.Toleranz_MppSpg			= this.GenCalc.S_Mod[0].Toleranz_MppSpg;
				struct_Mo.MppStrom					= this.GenCalc.S_Mod[0].MppStrom;
				struct_Mo.Toleranz_MppStrom			= this.GenCalc.S_Mod[0].Toleranz_MppStrom;
				struct_Mo.Leerlaufspannung			= this.GenCalc.S_Mod[0].Leerlaufspannung;
				struct_Mo.Toleranz_Leerlaufspg		= this.GenCalc.S_Mod[0].Toleranz_Leerlaufspg;
				struct_Mo.Kurzschlussstrom			= this.GenCalc.S_Mod[0].Kurzschlussstrom;
				struct_Mo.Toleranz_Kurzschlussstrom = this.GenCalc.S_Mod[0].Toleranz_Kurzschlussstrom;
				struct_Mo.AnzahlZellenInModul		= this.GenCalc.S_Mod[0].AnzahlZellenInModul;
				struct_Mo.ZulaessigeSystemspannungModul = this.GenCalc.S_Mod[0].ZulaessigeSystemspannungModul;
				struct_Mo.StcWirkungsgrad						= this.GenCalc.S_Mod[0].StcWirkungsgrad;
				struct_Mo.TemperaturkoeffizientLeerlaufspannung = this.GenCalc.S_Mod[0].TemperaturkoeffizientLeerlaufspannung;
				struct_Mo.TemperaturkoeffizientKurzschlussstrom = this.GenCalc.S_Mod[0].TemperaturkoeffizientKurzschlussstrom;
				struct_Mo.TemperaturkoeffizientMppSpannung		= this.GenCalc.S_Mod[0].TemperaturkoeffizientMppSpannung;
				struct_Mo.TemperaturkoeffizientMppStrom			= this.GenCalc.S_Mod[0].TemperaturkoeffizientMppStrom;
				struct_Mo.ModulLaenge		= this.GenCalc.S_Mod[0].ModulLaenge;
				struct_Mo.ModulBreite		= this.GenCalc.S_Mod[0].ModulBreite;
				struct_Mo.Flaeche			= this.GenCalc.S_Mod[0].Flaeche;
				struct_Mo.Gewicht			= this.GenCalc.S_Mod[0].Gewicht;
				struct_Mo.Kategorie			= this.GenCalc.S_Mod[0].Kategorie;

				return(struct_Mo);
			}
		}
		
		/// <summary>
		/// Runs BerechneSystemuebersicht on every read, so each access of this property can run
		/// calc_Function_6b once. The numbers are formatted with the current culture.
		/// </summary>
		public SunnyD_GUI_Strc.StructGUI_WR_Info WRPanelWerte_Info
		{
			get
			{
				this.BerechneSystemuebersicht();

				SunnyD_GUI_Strc.StructGUI_WR_Info strctWR_Info =  new SunnyD_GUI_Strc.StructGUI_WR_Info();

				strctWR_Info.wechselrichter	 = this.GenCalc.S_WR.Bezeichnung;
				strctWR_Info.maxACPow		 = this.GenCalc.S_Ergebnis.WR_Max_ACPower_System.ToString();
				strctWR_Info.maxDCPow		 = this.GenCalc.S_Ergebnis.WR_Max_DCPower_System.ToString();
				strctWR_Info.anzGetrEing	 = this.GenCalc.S_WR.GetrennteEingaenge.ToString();
				strctWR_Info.EUWirkgrad		 = this.GenCalc.S_WR.WirkungsgradEu.ToString();
				strctWR_Info.freqBereichBis	 = this.GenCalc.S_WR.ArbeitsbereichNetzfrequenzBis.ToString();
				strctWR_Info.freqBereichVon	 = this.GenCalc.S_WR.ArbeitsbereichNetzfrequenzVon.ToString();
				strctWR_Info.maxWirkGrad	 = this.GenCalc.S_WR.MaxWirkungsgrad.ToString();
				strctWR_Info.schutzart		 = this.GenCalc.S_WR.Schutzart;
				strctWR_Info.spgBereichBis	 = this.GenCalc.S_WR.ArbeitsbereichNetzspannungBis.ToString();
				strctWR_Info.spgBereichVon	 = this.GenCalc.S_WR.ArbeitsbereichNetzspannungVon.ToString();
				strctWR_Info.strWRBild		 = this.GenCalc.S_WR.Bild;


				return(strctWR_Info);
			}
			
		}

		/// <summary>
		/// Covers all three slots whatever the input count. Every entry receives slot 0's category
		/// setting.
		/// </summary>
		public SunnyD_GUI_Strc.StructGUI_MultiWR MultiWRPanelWerte(string strUser)
		{
			SunnyD_GUI_Strc.StructGUI_MultiWR strctMulti_WR = new SunnyD_GUI_Strc.StructGUI_MultiWR();
			strctMulti_WR.Init();

			for(int i = 0; i < 3; i++)
			{
				if (this.GenCalc.S_Mod[i].User_Modul == true)strctMulti_WR.Multi_Werte[i].Hersteller = this.GenCalc.S_Mod[i].Hersteller + strUser;
				else strctMulti_WR.Multi_Werte[i].Hersteller = this.GenCalc.S_Mod[i].Hersteller;

				strctMulti_WR.Multi_Werte[i].Modulbezeichnung = this.GenCalc.S_Mod[i].Modulbezeichnung;

				strctMulti_WR.Multi_Werte[i].Neigung = this.GenCalc.S_Mod[i].Neigung;
				strctMulti_WR.Multi_Werte[i].Optimiert = this.GenCalc.S_Mod[i].Optimiert;
				strctMulti_WR.Multi_Werte[i].Azimut = this.GenCalc.S_Mod[i].Azimut;
				strctMulti_WR.Multi_Werte[i].Nachfuehrung = this.GenCalc.S_Mod[i].Nachfuehrung;

				strctMulti_WR.Multi_Werte[i].AnzahlStrings_berechnet = this.GenCalc.S_Ergebnis.Multi[i].AnzahlStrings_berechnet;
				strctMulti_WR.Multi_Werte[i].AnzahlModuleproString_berechnet = this.GenCalc.S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet;
				strctMulti_WR.Multi_Werte[i].ModMSKategorie_mit = this.GenCalc.S_Mod[0].ModKategorie_PVSeite_eingestellt;
			}

			return(strctMulti_WR);
		}

		/// <summary>
		/// Fills the AC and DC entries of the cable view from cable slot 0 and the results. Both
		/// loss-check fields of each cable take the same loss check value.
		/// </summary>
		public SunnyD_GUI_Strc.StructGUI_VK_AC_DC VKPanelWerte
		{
			get
			{
				SunnyD_GUI_Strc.StructGUI_VK_AC_DC strctVKWerte = new SunnyD_GUI_Strc.StructGUI_VK_AC_DC();
				strctVKWerte.Init();

				// bManuell receives the AutoBerechn value as it stands, without inversion.
				strctVKWerte.bManuell = IsVKAuto;

				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].ErgebnisRelevanz	= this.GenCalc.S_Kabel[0].AC_include;
				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].Querschnitt			= this.GenCalc.S_Kabel[0].Aac;
				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].Kabellaenge			= this.GenCalc.S_Kabel[0].Lac;
				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].Widerstand			= this.GenCalc.S_Ergebnis.R_AC;
				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].WiderstandCheck		= (int)this.GenCalc.S_Ergebnis.R_AC_Check;
				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].VerlustLeistungW	= this.GenCalc.S_Ergebnis.P_Loss_AC;
				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].VerlustLeistungP	= this.GenCalc.S_Ergebnis.PP_Loss_AC;
				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].VerlustLeistgPCheck	= (int)this.GenCalc.S_Ergebnis.P_Loss_AC_Check;
				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].VerlustLeistgWCheck = (int)this.GenCalc.S_Ergebnis.P_Loss_AC_Check;
				strctVKWerte.VK_Werte[(int)VK_Kabel.AC].SpgAbfall			= this.GenCalc.S_Ergebnis.V_Drop_AC;

				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].ErgebnisRelevanz	= this.GenCalc.S_Kabel[0].DC_include;
				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].Querschnitt			= this.GenCalc.S_Kabel[0].Adc;
				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].Kabellaenge			= this.GenCalc.S_Kabel[0].Ldc;
				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].Widerstand			= this.GenCalc.S_Ergebnis.R_DC;
				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].WiderstandCheck		= (int)this.GenCalc.S_Ergebnis.R_DC_Check;
				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].VerlustLeistungW	= this.GenCalc.S_Ergebnis.P_Loss_DC;
				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].VerlustLeistungP	= this.GenCalc.S_Ergebnis.PP_Loss_DC;
				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].VerlustLeistgPCheck	= (int)this.GenCalc.S_Ergebnis.P_Loss_DC_Check;
				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].VerlustLeistgWCheck = (int)this.GenCalc.S_Ergebnis.P_Loss_DC_Check;
				strctVKWerte.VK_Werte[(int)VK_Kabel.DC].SpgAbfall			= this.GenCalc.S_Ergebnis.V_Drop_DC;

				return(strctVKWerte);
			}
		}

		/// <summary>
		/// The getter collects the values for printing; the setter writes saved print values back
		/// without marking any step. The number of inputs is 1, or the inverter's count in
		/// multi-input mode, and the per-input arrays are sized and filled to match.
		/// </summary>
		public SunnyD_GUI_Strc.StructGUI_DruckWerte DruckWerte
		{
			get
			{
				SunnyD_GUI_Strc.StructGUI_DruckWerte dw = new SunnyD_GUI_Strc.StructGUI_DruckWerte();

				dw.Region = this.bDeutsch ? this.GenCalc.S_Wetter.Region : this.GenCalc.S_Wetter.RegionEngl;
				dw.Land = this.bDeutsch? this.GenCalc.S_Wetter.Land : this.GenCalc.S_Wetter.LandEngl;
				dw.Stadt = this.bDeutsch ? this.GenCalc.S_Wetter.Stadt : this.GenCalc.S_Wetter.StadtEngl;
				dw.StadtID = this.GenCalc.S_Wetter.ID_XML;

				// Casting to int truncates toward zero, so -12.7 is printed as -12.
				dw.Temp_min = (int)this.GenCalc.S_Mod[0].minerwarteteTemp;
				dw.TempDesign = (int)this.GenCalc.S_Mod[0].ArbeitsTemp;
				dw.Temp_max = (int)this.GenCalc.S_Mod[0].maxerwarteteTemp;

				dw.IsPvGenAnzModule = (this.GenCalc.S_Mod[0].Vorgabe_Auslegung == VorgabeAuslegung.V_Modulanzahl);
				dw.PvGenAnzModule = (int)this.GenCalc.S_Mod[0].Modulanzahl;
				dw.PvGenLeistung = this.GenCalc.S_Mod[0].Leistung;
				dw.PvGenLeistungEinheit  = this.GenCalc.S_Mod[0].LeistungEinheit;

				dw.GetrennteEingaenge = 1;
				if(this.IsMultiString) dw.GetrennteEingaenge = this.GetGetrennteEingaenge;
				dw.InitDruck((int)dw.GetrennteEingaenge);
				dw.Multi = this.IsMultiString;

				for(int i = 0; i < dw.GetrennteEingaenge; i++)
				{
					dw.Hersteller[i] = this.GenCalc.S_Mod[i].Hersteller;
					dw.user[i] = this.GenCalc.S_Mod[i].User_Modul;
					dw.Modulbezeichnung[i] = this.GenCalc.S_Mod[i].Modulbezeichnung;
					dw.Neigung[i] = this.GenCalc.S_Mod[i].Neigung;
					dw.Azimut[i] = this.GenCalc.S_Mod[i].Azimut;
					dw.Nachfuehrung[i] = this.GenCalc.S_Mod[i].Nachfuehrung;
					dw.Optimiert[i] = this.GenCalc.S_Mod[i].Optimiert;
					dw.ModuleproString[i] = this.GenCalc.S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet;
					dw.Strings[i] = this.GenCalc.S_Ergebnis.Multi[i].AnzahlStrings_berechnet;
				}
				dw.ModulanzahlGesamt = this.GenCalc.S_Ergebnis.AnzahPVModulen_berechnet;

				dw.Wechselrichter = this.GenCalc.S_WR.Bezeichnung;
				dw.WechselrichterID = this.GenCalc.S_WR.WR_ID;
				dw.AnzahlDerWechselrichter = this.GenCalc.S_Ergebnis.AnzahlDerWechselrichter;
				dw.maxACPow = this.GenCalc.S_Ergebnis.WR_Max_ACPower_System ;
				dw.maxDCPow = this.GenCalc.S_Ergebnis.WR_Max_DCPower_System ;
				dw.EUWirkgrad = this.GenCalc.S_WR.WirkungsgradEu;
				dw.maxWirkGrad = this.GenCalc.S_WR.MaxWirkungsgrad;
				dw.Netzspannung = this.GenCalc.S_WR.Netzspannung;
				// Floor drops the fractional part, so 50.2 is printed as 50.
				dw.NetzfrequenzBis = Math.Floor(this.GenCalc.S_WR.ArbeitsbereichNetzfrequenzBis);
				dw.Verschiebungsfaktor = this.GenCalc.S_WR.VerschiebungsfaktorAktuell;
				dw.AnzahlModuleProStringMin = this.GenCalc.S_Ergebnis.AnzahlModuleproString_Min;
				dw.AnzahlModuleProStringMax = this.GenCalc.S_Ergebnis.AnzahlModuleproString_Max;
				dw.WRBild = this.GenCalc.S_WR.Bild;

				dw.DCQuerschnitt = this.GenCalc.S_Kabel[0].Adc;
				dw.DCLaenge = this.GenCalc.S_Kabel[0].Ldc;
				dw.DCrelevant = this.GenCalc.S_Kabel[0].DC_include;

				dw.ACQuerschnitt = this.GenCalc.S_Kabel[0].Aac;
				dw.ACLaenge = this.GenCalc.S_Kabel[0].Lac;
				dw.ACrelevant = this.GenCalc.S_Kabel[0].AC_include;
				
				
				return dw;
			}
			set
			{
				this.GenCalc.S_Mod[0].minerwarteteTemp = value.Temp_min;
				this.GenCalc.S_Mod[0].ArbeitsTemp = value.TempDesign;
				this.GenCalc.S_Mod[0].maxerwarteteTemp = value.Temp_max;

				// Only the module count or power modes are restored. An area-based design comes
				// back as V_Leistung.
				this.GenCalc.S_Mod[0].Vorgabe_Auslegung = (value.IsPvGenAnzModule ? VorgabeAuslegung.V_Modulanzahl : VorgabeAuslegung.V_Leistung);
				this.GenCalc.S_Mod[0].Modulanzahl = value.PvGenAnzModule;
				this.GenCalc.S_Mod[0].Leistung = value.PvGenLeistung;
				this.GenCalc.S_Mod[0].LeistungEinheit = value.PvGenLeistungEinheit;

				// Loops up to the current inverter's input count, so the arrays in value must have
				// at least that many entries.
				for(int i = 0; i < this.GenCalc.S_WR.GetrennteEingaenge; i++)
				{
					this.GenCalc.S_Mod[i].Neigung = value.Neigung[i];
					this.GenCalc.S_Mod[i].Azimut = value.Azimut[i];
					this.GenCalc.S_Mod[i].Nachfuehrung = value.Nachfuehrung[i];
					this.GenCalc.S_Mod[i].Optimiert = value.Optimiert[i];
					this.GenCalc.S_Ergebnis.Multi[i].AnzahlStrings_berechnet = value.Strings[i];
					this.GenCalc.S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet = value.ModuleproString[i];
				}

				this.GenCalc.S_WR.Netzspannung = value.Netzspannung;
				this.GenCalc.S_WR.VerschiebungsfaktorAktuell = value.Verschiebungsfaktor;
				this.GenCalc.S_Ergebnis.AnzahlModuleproString_Min = value.AnzahlModuleProStringMin;
				this.GenCalc.S_Ergebnis.AnzahlModuleproString_Max = value.AnzahlModuleProStringMax;

				this.GenCalc.S_Kabel[0].Adc = value.DCQuerschnitt;
				this.GenCalc.S_Kabel[0].Ldc = value.DCLaenge;
				this.GenCalc.S_Kabel[0].DC_include = value.DCrelevant;

				this.GenCalc.S_Kabel[0].Aac = value.ACQuerschnitt;
				this.GenCalc.S_Kabel[0].Lac = value.ACLaenge;
				this.GenCalc.S_Kabel[0].AC_include = value.ACrelevant;

				this.GenCalc.S_Ergebnis.AnzahlDerWechselrichter = value.AnzahlDerWechselrichter;


			}
		}

		/// <summary>
		/// Runs BerechneErgebnisse first, with automatic cable calculation as stored, and then
		/// copies results, flags and colours into the GUI struct. The power factor hint falls back
		/// to 0.9 when the inverter's minimum is 0 or below.
		/// </summary>
		public SunnyD_GUI_Strc.Struct_GUI_Ergebnisse GUIErgebnisse(bool endergebnis)
		{
			
			this.BerechneErgebnisse(endergebnis, this.GenCalc.S_Kabel[0].AutoBerechn);

			SunnyD_GUI_Strc.Struct_GUI_Ergebnisse struct_GUIErg = new SunnyD_GUI_Strc.Struct_GUI_Ergebnisse();
			struct_GUIErg.Init();

			struct_GUIErg.IsMulti = this.IsMultiString;
			struct_GUIErg.IsBlindleistung = this.IsBlindleistung;
			struct_GUIErg.IsTriPower = this.IsTriPower;
			struct_GUIErg.IsVerkabelungRelevant = this.VerkabelungRelevant();
			struct_GUIErg.IsRSKundTL = (this.IsModulRSK && this.IsTL);
		
			struct_GUIErg.IsModAufgerundet = this.GenCalc.S_Ergebnis.AnzahlPVModule_berechnet_Check == GenAuPlusCalcLib.Check.Aufgerundet;
			struct_GUIErg.IsModAbgerundet = this.GenCalc.S_Ergebnis.AnzahlPVModule_berechnet_Check == GenAuPlusCalcLib.Check.Abgerundet;

			struct_GUIErg.WR_Typ = this.GenCalc.S_WR.Bezeichnung;
			struct_GUIErg.WR_Kategorie = (uint)this.GenCalc.S_WR.KategorieCode;
			struct_GUIErg.WR_IsCertifedForActualCountry = this.IsCertifiedForSelectedCountry;

			struct_GUIErg.MultiEingaenge = this.AnzMultiEingaenge;
			// A Figure_output of 0 with a rounded-down ratio check is shown with image 3. Any
			// other case uses Figure_output itself.
			if ( this.GenCalc.S_Ergebnis.Figure_output == 0 && this.GenCalc.S_Ergebnis.Nennleistungsverhaeltnis_Check == GenAuPlusCalcLib.Check.Abgerundet)
				struct_GUIErg.ErgBildIndex = 3;
			else
				struct_GUIErg.ErgBildIndex = this.GenCalc.S_Ergebnis.Figure_output;
			struct_GUIErg.Netzliste = GenCalc.S_WR.NetzSpannungsWerte;

			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.Nennleistung, this.GenCalc.S_Ergebnis.NennleistungPV);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.GesamtPVGenArea, this.GenCalc.S_Ergebnis.GesamtPVGenArea);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.AnzahlDerWechselrichter, this.GenCalc.S_Ergebnis.AnzahlDerWechselrichter);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.WR_Max_DCPower, this.GenCalc.S_Ergebnis.WR_Max_DCPower);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.WR_Max_ACPower, this.GenCalc.S_Ergebnis.WR_Max_ACPower);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.Netzspannung, this.GenCalc.S_WR.Netzspannung);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.AnzahPVModule, this.GenCalc.S_Ergebnis.AnzahPVModulen_berechnet);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.Nennleistungsverhaeltnis, this.GenCalc.S_Ergebnis.Nennleistungsverhaeltnis);
			// The ratio first takes the colour of its check value, and any check above 0 then
			// overrides it with colour 2.
			struct_GUIErg.SetzeSingleWerteFarbe(SunnyD_GUI_Strc.ErgWertGUI.Nennleistungsverhaeltnis, (int)this.GenCalc.S_Ergebnis.Nennleistungsverhaeltnis_Check);
			if((int)this.GenCalc.S_Ergebnis.Nennleistungsverhaeltnis_Check > 0) 
				struct_GUIErg.SetzeSingleWerteFarbe(SunnyD_GUI_Strc.ErgWertGUI.Nennleistungsverhaeltnis, 2);
			
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.Leistungsfaktor, this.GenCalc.S_WR.VerschiebungsfaktorAktuell);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.WR_Nutzungsgrad, this.GenCalc.S_Ergebnis.WR_Nutzungsgrad);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.EnergyFeedIntoGrid, this.GenCalc.S_Ergebnis.EnergyFeedIntoGrid);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.Energienutzungsfaktor, this.GenCalc.S_Ergebnis.Energienutzungsfaktor);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.PerformanceRatio, this.GenCalc.S_Ergebnis.PerformanceRatio);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.Energieertrag, this.GenCalc.S_Ergebnis.Energieertrag);
			struct_GUIErg.SetzeSingleWerte(SunnyD_GUI_Strc.ErgWertGUI.Cablelosses, this.GenCalc.S_Ergebnis.Cablelosses);

			// The input count comes from the inverter's separate-input value, not from
			// AnzMultiEingaenge.
			for(int i = 0; i < GenCalc.S_WR.GetrennteEingaenge; i++)
			{
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.Stringleistung, i, this.GenCalc.S_Ergebnis.Multi[i].Stringleistung);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.Leistungsanteil, i, this.GenCalc.S_Ergebnis.Multi[i].LoadingRatio_Input);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.MPPSpgMin, i, this.GenCalc.S_Ergebnis.Multi[i].StringMPPSpannungMin);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.MPPSpgArb, i, this.GenCalc.S_Ergebnis.Multi[i].StringMPPSpannungDesign);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.MPPSpgMax, i, this.GenCalc.S_Ergebnis.Multi[i].StringMPPSpannungMax);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.MinMPPSpg, i, this.GenCalc.S_Ergebnis.V_Inv_MPP_min);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.StringLeerlaufspg, i, this.GenCalc.S_Ergebnis.Multi[i].StringLeerlaufSpannungMax);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.MaxDCSpg, i, this.GenCalc.S_Ergebnis.Multi[i].Max_system_Spannung);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.MaxPVGeneratorstrom, i, this.GenCalc.S_Ergebnis.Multi[i].MaxMoeglGeneratorstrom);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.MaxDCStrom, i, this.GenCalc.S_Ergebnis.Multi[i].MaxDcStromWR);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.Stringanzahl, i, this.GenCalc.S_Ergebnis.Multi[i].AnzahlStrings_berechnet);
				struct_GUIErg.SetzeMultiWerte(SunnyD_GUI_Strc.ErgWertGUI.Modulanzahl, i, this.GenCalc.S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet);

				struct_GUIErg.SetzeMultiWerteFarbe(SunnyD_GUI_Strc.ErgWertGUI.MPPSpgMin, i, (int)this.GenCalc.S_Ergebnis.Multi[i].StringMPPSpannungMin_Check);
				struct_GUIErg.SetzeMultiWerteFarbe(SunnyD_GUI_Strc.ErgWertGUI.MPPSpgArb, i, (int)this.GenCalc.S_Ergebnis.Multi[i].StringMPPSpannungDesign_Check);
				struct_GUIErg.SetzeMultiWerteFarbe(SunnyD_GUI_Strc.ErgWertGUI.MPPSpgMax, i, (int)this.GenCalc.S_Ergebnis.Multi[i].StringMPPSpannungMax_Check);
				struct_GUIErg.SetzeMultiWerteFarbe(SunnyD_GUI_Strc.ErgWertGUI.StringLeerlaufspg, i, (int)this.GenCalc.S_Ergebnis.Multi[i].StringLeerlaufSpannungMax_Check);
				struct_GUIErg.SetzeMultiWerteFarbe(SunnyD_GUI_Strc.ErgWertGUI.MaxPVGeneratorstrom, i, (int)this.GenCalc.S_Ergebnis.Multi[i].MaxMoeglGeneratorstrom_Check);


			}
			
			// zusätzliche Ergebnisinformationen, haben alle die selbe Farbe wie die wichtigen Zahlen
			
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.Leistungsfaktor, new double[] {this.GenCalc.S_WR.VerschiebungsfaktorMin <= 0 ? 0.9 : GenCalc.S_WR.VerschiebungsfaktorMin});
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.MPPSpgMin, new double[] {this.GenCalc.S_Ergebnis.ModuleMaxTemp});
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.MPPSpgArb, new double[] {this.GenCalc.S_Ergebnis.ModuleDesignTemp});
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.MPPSpgMax, new double[] {this.GenCalc.S_Ergebnis.ModuleMinTempKorrigiert});
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.MinMPPSpg, new double[] {this.GenCalc.S_WR.Netzspannung});
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.StringLeerlaufspg, new double[] {this.GenCalc.S_Ergebnis.ModuleMinTemp});
			// Reserves four slots: index 0 holds the inverter-wide voltage text and indexes 1 to 3
			// hold one text per input.
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.MaxDCSpg, new double[4]);
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.MaxDCSpg, 0, this.GenCalc.S_Ergebnis.maxDCVoltageWR_Text);
			for(int i = 0; i < GenCalc.S_WR.GetrennteEingaenge; i++)
			{
				struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.MaxDCSpg, i+1, this.GenCalc.S_Ergebnis.Multi[i].Max_system_Spannung_Text);
			}
			if(this.IsTriPower)
			{
				// For three inputs this gives 1, followed by the parallel-string limits of inputs
				// A, B and C.
				double add = GenCalc.S_WR.GetrennteEingaenge - 2;
				struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.Stringanzahl, new double[] {add, GenCalc.S_WR.MaxStringanzahlParallelA, GenCalc.S_WR.MaxStringanzahlParallelB, GenCalc.S_WR.MaxStringanzahlParallelC});
			}
			else
			{
				struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.Stringanzahl, new double[] {GenCalc.S_WR.MaxStringanzahlParallelA});
			}
			
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.Modulanzahl, new double[] {GenCalc.S_Ergebnis.AnzahlModuleproString_Min, GenCalc.S_Ergebnis.AnzahlModuleproString_Max});
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.WR_Max_DCPower, new double[] {GenCalc.S_WR.VerschiebungsfaktorAktuell});
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.WR_Max_ACPower, new double[] {GenCalc.S_WR.VerschiebungsfaktorAktuell});
			struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.Nennleistungsverhaeltnis, new double[] {(int)this.GenCalc.S_Ergebnis.Nennleistungsverhaeltnis_Check, this.GenCalc.S_Wetter.Nennleistungsverhaeltnis_von, this.GenCalc.S_Wetter.Nennleistungsverhaeltnis_bis});
			
			// Uses FigureOutput11_Eingang as the input index. The shown current is the module
			// short-circuit current times that input's strings, so 9.0 A with 2 strings gives 18.0
			// A.
			if( IsTriPower && GenCalc.S_Ergebnis.Figure_output > 0 )
				struct_GUIErg.SetzeAdditionalInfo(SunnyD_GUI_Strc.ErgWertGUI.KurzschlussstromTriPower, new double[] {GenCalc.S_Ergebnis.FigureOutput11_Eingang, 
																										(GenCalc.S_Mod[GenCalc.S_Ergebnis.FigureOutput11_Eingang].Kurzschlussstrom * GenCalc.S_Ergebnis.Multi[GenCalc.S_Ergebnis.FigureOutput11_Eingang].AnzahlStrings_berechnet),
																										GenCalc.S_WR.MaxDcStromKurzschluss[GenCalc.S_Ergebnis.FigureOutput11_Eingang] });

			return struct_GUIErg;
		}

		/// <summary>
		/// Fetches the region list in both languages and stores them unsorted, so the same index
		/// names the same region in either list. Region and land indexes are reset to -1. Only the
		/// returned copy of the current language list is sorted.
		/// </summary>
		public object[] GetRegion()
		{
			object[] o = new object[0];
			try
			{
				ArrayList strArrLstRegionen = GenAU_XML_Data.GetRegion(this.bDeutsch);
				if(this.bDeutsch)
				{
					this.GenCalc.S_Wetter.RegionList = strArrLstRegionen.ToArray();
					this.GenCalc.S_Wetter.RegionListEngl = GenAU_XML_Data.GetRegion(!this.bDeutsch).ToArray();
				}
				else
				{
					this.GenCalc.S_Wetter.RegionList = GenAU_XML_Data.GetRegion(!this.bDeutsch).ToArray();
					this.GenCalc.S_Wetter.RegionListEngl = strArrLstRegionen.ToArray();
				}
				this.GenCalc.S_Wetter.RegionIndex = -1;
				this.GenCalc.S_Wetter.LandIndex = -1;

				// ToArray above already copied the stored lists, so sorting the ArrayList does not
				// change their order.
				strArrLstRegionen.Sort();
				o = strArrLstRegionen.ToArray();
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		/// <summary>
		/// Returns a sorted copy of the stored land list of the current language, so the stored
		/// order, which pairs indexes across languages, is kept. If no list is stored yet, it is
		/// fetched for the stored region.
		/// </summary>
		public object[] GetLandByRegion()
		{
			if(this.bDeutsch && this.GenCalc.S_Wetter.LandList != null)
			{
				ArrayList strArrLstLand = new ArrayList( this.GenCalc.S_Wetter.LandList.Length );  
				strArrLstLand.AddRange( this.GenCalc.S_Wetter.LandList );
				strArrLstLand.Sort();  
				return strArrLstLand.ToArray();
			}
			else if (!this.bDeutsch && this.GenCalc.S_Wetter.LandListEngl != null)
			{
				ArrayList strArrLstLand = new ArrayList( this.GenCalc.S_Wetter.LandListEngl.Length );  
				strArrLstLand.AddRange( this.GenCalc.S_Wetter.LandListEngl );
				strArrLstLand.Sort();  
				return strArrLstLand.ToArray();
			}
			else 
				return this.GetLandByRegion(this.bDeutsch ? this.GenCalc.S_Wetter.Region : this.GenCalc.S_Wetter.RegionEngl);
		}

		/// <summary>
		/// Fetches the lands of a region in the current language. It then finds the region's index
		/// and uses the same index in the other language's region list to fetch the paired land
		/// list. If RegionList[2] is "Europa" and RegionListEngl[2] is "Europe", both land lists
		/// are loaded from index 2.
		/// </summary>
		public object[] GetLandByRegion(String strRegion)
		{
			object[] o = new object[0];
			try
			{
				int idx; 
				ArrayList strArrLstLaender = GenAU_XML_Data.GetLandByRegion(strRegion, this.bDeutsch);
				if(strArrLstLaender != null && strArrLstLaender.Count > 0)
				{
					if(this.bDeutsch)
					{
						idx = FindTextInList(this.GenCalc.S_Wetter.RegionList, strRegion);
						this.GenCalc.S_Wetter.LandList = strArrLstLaender.ToArray();
						this.GenCalc.S_Wetter.LandListEngl = GenAU_XML_Data.GetLandByRegion(this.GenCalc.S_Wetter.RegionListEngl[idx].ToString(), !this.bDeutsch).ToArray();
					}
					else
					{
						idx = FindTextInList(this.GenCalc.S_Wetter.RegionListEngl, strRegion);
						this.GenCalc.S_Wetter.LandList = GenAU_XML_Data.GetLandByRegion(this.GenCalc.S_Wetter.RegionList[idx].ToString(), !this.bDeutsch).ToArray();
						this.GenCalc.S_Wetter.LandListEngl = strArrLstLaender.ToArray();
					}
					// Stores the region's position so PVPanelWerte can show its name in either
					// language.
					this.GenCalc.S_Wetter.RegionIndex = idx;
					strArrLstLaender.Sort();  
					o = strArrLstLaender.ToArray();
				}
				else
				{
					// An unknown or empty region yields null instead of an empty array and clears
					// the dependent land and city data.
					o = null;
					this.GenCalc.S_Wetter.RegionIndex = -1;
					this.GenCalc.S_Wetter.LandList = null;
					this.GenCalc.S_Wetter.LandListEngl = null;
					this.GenCalc.S_Wetter.LandIndex = -1;
					this.GenCalc.S_Wetter.StadtList = null;
					this.GenCalc.S_Wetter.StadtListEngl = null;
				}
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		/// <summary>
		/// Linear search that compares each entry by ToString. The text must be in the list;
		/// otherwise the index runs past the end and IndexOutOfRangeException is thrown.
		/// </summary>
		private int FindTextInList(object[] list, string txt)
		{
			int i=0;
			while(txt != list[i].ToString()) i++;
			return i;
		}

		/// <summary>
		/// Returns all locations without a land filter, or an empty array if the data file cannot
		/// be loaded.
		/// </summary>
		public object[] GetStandortXXX()
		{
			object[] o = new object[0];
			try
			{
				o = GenAU_XML_Data.GetStandort();
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		/// <summary>
		/// Works like the parameterless GetLandByRegion, one level down: a sorted copy of the
		/// stored city list, or a fetch for the stored land.
		/// </summary>
		public object[] GetStandortByLand()
		{
			if(this.bDeutsch && this.GenCalc.S_Wetter.StadtList != null)
			{
				ArrayList strArrLstStandorte = new ArrayList( this.GenCalc.S_Wetter.StadtList.Length );  
				strArrLstStandorte.AddRange( this.GenCalc.S_Wetter.StadtList );
				strArrLstStandorte.Sort();  
				return strArrLstStandorte.ToArray();
			}
			else if (!this.bDeutsch && this.GenCalc.S_Wetter.StadtListEngl != null)
			{
				ArrayList strArrLstStandorte = new ArrayList( this.GenCalc.S_Wetter.StadtListEngl.Length );  
				strArrLstStandorte.AddRange( this.GenCalc.S_Wetter.StadtListEngl );
				strArrLstStandorte.Sort();  
				return strArrLstStandorte.ToArray();
			}
			else 
				return this.GetStandortByLand(this.bDeutsch ? this.GenCalc.S_Wetter.Land : this.GenCalc.S_Wetter.LandEngl);
		}

		/// <summary>
		/// Fetches the cities of a land and the paired list in the other language at the land's
		/// index. It stores LandIndex, and yields null and clears the city lists when nothing is
		/// found.
		/// </summary>
		public object[] GetStandortByLand(String strLand)
		{
			object[] o= new object[0];
			int idx = 0;
			try
			{
				ArrayList strArrLstStandorte = GenAU_XML_Data.GetStandortByLand(strLand, this.bDeutsch);
				if(strArrLstStandorte != null && strArrLstStandorte.Count > 0)
				{
					if (this.bDeutsch)
					{
						idx = FindTextInList(this.GenCalc.S_Wetter.LandList, strLand);
						this.GenCalc.S_Wetter.StadtList = strArrLstStandorte.ToArray();
						this.GenCalc.S_Wetter.StadtListEngl = GenAU_XML_Data.GetStandortByLand(this.GenCalc.S_Wetter.LandListEngl[idx].ToString(), !this.bDeutsch).ToArray();
					}
					else
					{
						idx = FindTextInList(this.GenCalc.S_Wetter.LandListEngl, strLand);
						this.GenCalc.S_Wetter.StadtList = GenAU_XML_Data.GetStandortByLand(this.GenCalc.S_Wetter.LandList[idx].ToString(), !this.bDeutsch).ToArray();
						this.GenCalc.S_Wetter.StadtListEngl = strArrLstStandorte.ToArray();
					}
					this.GenCalc.S_Wetter.LandIndex = idx;
					strArrLstStandorte.Sort();
					o = strArrLstStandorte.ToArray();
				}
				else
				{
					o = null;
					this.GenCalc.S_Wetter.LandIndex = -1;
					this.GenCalc.S_Wetter.StadtList = null;
					this.GenCalc.S_Wetter.StadtListEngl = null;
				}
			}
			catch( System.IO.FileLoadException)
			{
			}
			return o;
		}

		/// <summary>
		/// Starts at 0.0, a decimal with scale 1. When a city is stored and differs from the
		/// argument, the stored city is looked up, not the argument. Only when no city is stored,
		/// or both match, is strStadt used.
		/// </summary>
		public decimal GetNeigungByOrt(string strStadt)
		{
			decimal d = new decimal(0,0,0,false,1);
			try
			{
				if(this.GenCalc.S_Wetter.Stadt != null 
					&& this.GenCalc.S_Wetter.Stadt != ""
					&& strStadt != GenCalc.S_Wetter.Stadt)
				{
					d = (decimal)GenAU_XML_Data.GetNeigungByOrt(this.GenCalc.S_Wetter.Stadt); //XML
				}
				else
				{
					d = (decimal)GenAU_XML_Data.GetNeigungByOrt(strStadt); //XML
				}
			}
			catch( System.IO.FileLoadException)
			{
			}
			return d;
		}

		/// <summary>
		/// Returns the optimal tilt of the loaded weather record as a one-element decimal array,
		/// without a database query.
		/// </summary>
		public object[] GetNeigungCB()
		{
			object[] c = new object[1];
			c[0] = (decimal)this.GenCalc.S_Wetter.OptimalerNeigungswinkel;
			return c;
		}
		
		public object[] GetNeigungByOrtAsObject(string strStadt)
		{
			object[] o = new object[1];
			o[0] = this.GetNeigungByOrt(strStadt);
			return o;
		}

		/// <summary>
		/// Uses the same choice between stored city and argument as GetNeigungByOrt.
		/// </summary>
		public decimal GetAzimutByOrt(string strStadt)
		{
			decimal d = new decimal(0,0,0,false,1);
			try
			{
				if(this.GenCalc.S_Wetter.Stadt != null 
					&& this.GenCalc.S_Wetter.Stadt != ""
					&& strStadt != GenCalc.S_Wetter.Stadt)
				{
					d = (decimal)GenAU_XML_Data.GetAzimutByOrt(this.GenCalc.S_Wetter.Stadt); //XML
				}
				else
				{
					d = (decimal)GenAU_XML_Data.GetAzimutByOrt(strStadt); //XML
				}
			}
			catch( System.IO.FileLoadException)
			{
			}
			return d;
		}

		public object[] GetAzimutByOrtAsObject(string strStadt)
		{
			object[] o = new object[1];
			o[0] = this.GetAzimutByOrt(strStadt);
			return o;
		}

		public object[] GetDatenbankInfo()
		{
			
			object[] o;
			try
			{
				// The finally block reads the info even when updating fails. A FileLoadException
				// is swallowed, and any other exception still propagates after the info has been
				// read.
				GenAU_XML_Data.DatenbankAktualisieren();
			}
			catch( System.IO.FileLoadException)
			{
			}
			finally
			{
				o = GenAU_XML_Data.GetDatenbankInfo();
			}
			return o;
		}

		/// <summary>
		/// Updates the weather database in the current language, then returns its info by the same
		/// finally pattern.
		/// </summary>
		public object[] GetWetterDBInfo()
		{
			object[] o;
			try
			{
				GenAU_XML_Data.WetterDBAktualisieren(this.bDeutsch);
			}
			catch( System.IO.FileLoadException)
			{
			}
			finally
			{
				o = GenAU_XML_Data.GetWetterDBInfo();
			}
			return o;
		}

		/// <summary>
		/// Reads module parameters, then stores a reference to the caller's thin-film array. The
		/// array allocated just before is replaced at once.
		/// </summary>
		public void LeseModPara(string[] Duenschichtzellen)
		{
			GenAU_XML_Data.ReadModulParameterCSV(ref this.GenCalc.S_Mod_Para);
			int zahl = Duenschichtzellen.Length;
			this.GenCalc.S_Mod_Para.Duennschicht = new string[zahl];
			GenCalc.S_Mod_Para.Duennschicht = Duenschichtzellen;
		}
		
		/// <summary>
		/// Saving a module checks both databases first and uses operation 0, add.
		/// </summary>
		public void ModuleSpeichern(object structWert)
		{

			this.DatenbankenPruefen(structWert, 0);
		}

		/// <summary>
		/// Changing a module checks both databases first and uses operation 1, change.
		/// </summary>
		public void ModuleAendern(object structWert)
		{
			this.DatenbankenPruefen(structWert, 1);
		}

		/// <summary>
		/// Deleting skips the database check and uses operation 2 with no name changes.
		/// </summary>
		public void ModuleLoeschen(object structWert)
		{
			this.ModulManipulation(structWert, 2, 0);
		}


		/// <summary>
		/// Queries the user database (0) and the master database (1) for name and manufacturer.
		/// Codes 1 and 1 give 0; 1 and 3 give 1. User code 1 with a master code above 5 runs
		/// ModulDBAutoCheck and gives 0. Any user code above 1 gives 99, and everything else 0.
		/// </summary>
		public int DBPruef(object structWert)
		{
			StructGUI_User_Module struct_Mo =(StructGUI_User_Module)structWert;
			int use_USER = GenAU_XML_Data.DatabasePruefen( struct_Mo.Modulbezeichnung, struct_Mo.Hersteller, 0);
			int use_MASTER = GenAU_XML_Data.DatabasePruefen( struct_Mo.Modulbezeichnung, struct_Mo.Hersteller, 1);

			if(use_USER == 1  && use_MASTER == 1 ) return 0;
			if(use_USER == 1  && use_MASTER == 3 ) return 1;
			if(use_USER == 1 && use_MASTER >5) this.ModulDBAutoCheck();
			if(use_USER >1) return 99;
			else return 0;

		}

		/// <summary>
		/// With a master code above 5 the automatic check runs first. User code 3, or master code 3
		/// when adding, takes the renaming path (check 1); all other cases store the name
		/// unchanged.
		/// </summary>
		public void DatenbankenPruefen(object structWert, int id)
		{
			StructGUI_User_Module struct_Mo =(StructGUI_User_Module)structWert;
			int use_USER = GenAU_XML_Data.DatabasePruefen( struct_Mo.Modulbezeichnung, struct_Mo.Hersteller,0);
			int use_MASTER = GenAU_XML_Data.DatabasePruefen( struct_Mo.Modulbezeichnung, struct_Mo.Hersteller, 1);
			if(use_MASTER >5)ModulDBAutoCheck();
			if( use_USER == 3 || ((use_MASTER == 3) && (id == 0)) )ModulManipulation(structWert, id, 1);
			else ModulManipulation(structWert, id, 0);
		}

		/// <summary>
		/// Copies the editor values into slot 0 and writes, changes or deletes the module in the
		/// user file by id. The previous name and manufacturer are saved first, because changing
		/// needs them to find the old entry.
		/// </summary>
		public void ModulManipulation(object structWert, int id, int check)
		{
			string tmpHersteller = GenCalc.S_Mod[0].Hersteller;
			string tmpModulbezeichnung = GenCalc.S_Mod[0].Modulbezeichnung;

			string sterrisk = "*";

			StructGUI_User_Module struct_Mo =(StructGUI_User_Module)structWert;
			GenCalc.S_Mod[0].Material				= struct_Mo.Material;
			GenCalc.S_Mod[0].Hersteller				= struct_Mo.Hersteller;

			if(check >0)
			{
				// In the renaming path "*" is appended, so "M" becomes "M*". While DBPruef reports
				// a clash, its return value is appended again until it returns 0.
				GenCalc.S_Mod[0].Modulbezeichnung = struct_Mo.Modulbezeichnung + sterrisk;
				struct_Mo.Modulbezeichnung = struct_Mo.Modulbezeichnung + sterrisk; 
				while(this.DBPruef( struct_Mo) != 0)
				{
					GenCalc.S_Mod[0].Modulbezeichnung = struct_Mo.Modulbezeichnung + this.DBPruef( struct_Mo);
					struct_Mo.Modulbezeichnung = struct_Mo.Modulbezeichnung + this.DBPruef( struct_Mo);
				}
				GenCalc.S_Mod[0].Modulbezeichnung = struct_Mo.Modulbezeichnung;
			}			
			else GenCalc.S_Mod[0].Modulbezeichnung	= struct_Mo.Modulbezeichnung;

			GenCalc.S_Mod[0].Nennleistung					= struct_Mo.Nennleistung;
			GenCalc.S_Mod[0].MppSpannung					= struct_Mo.MppSpannung;
			// Tolerances and area are rounded to two decimals, so 3.14159 is stored as 3.14.
			GenCalc.S_Mod[0].Toleranz_MppSpg				= System.Math.Round(struct_Mo.Toleranz_MppSpg,2);
			GenCalc.S_Mod[0].MppStrom						= struct_Mo.MppStrom;
			GenCalc.S_Mod[0].Toleranz_MppStrom				= System.Math.Round(struct_Mo.Toleranz_MppStrom,2);
			GenCalc.S_Mod[0].Leerlaufspannung				= struct_Mo.Leerlaufspannung;
			GenCalc.S_Mod[0].Toleranz_Leerlaufspg			= System.Math.Round(struct_Mo.Toleranz_Leerlaufspg,2);
			GenCalc.S_Mod[0].Kurzschlussstrom				= struct_Mo.Kurzschlussstrom;
			GenCalc.S_Mod[0].Toleranz_Kurzschlussstrom		= System.Math.Round(struct_Mo.Toleranz_Kurzschlussstrom,2);
			GenCalc.S_Mod[0].AnzahlZellenInModul			= struct_Mo.AnzahlZellenInModul;
			GenCalc.S_Mod[0].ZulaessigeSystemspannungModul	= struct_Mo.ZulaessigeSystemspannungModul;
			GenCalc.S_Mod[0].StcWirkungsgrad				= struct_Mo.StcWirkungsgrad;
			GenCalc.S_Mod[0].TemperaturkoeffizientKurzschlussstrom	= struct_Mo.TemperaturkoeffizientKurzschlussstrom;
			GenCalc.S_Mod[0].TemperaturkoeffizientLeerlaufspannung	= struct_Mo.TemperaturkoeffizientLeerlaufspannung;
			GenCalc.S_Mod[0].TemperaturkoeffizientMppSpannung		= struct_Mo.TemperaturkoeffizientMppSpannung;
			GenCalc.S_Mod[0].TemperaturkoeffizientMppStrom			= struct_Mo.TemperaturkoeffizientMppStrom;
			GenCalc.S_Mod[0].ModulLaenge					= struct_Mo.ModulLaenge;
			GenCalc.S_Mod[0].ModulBreite					= struct_Mo.ModulBreite;
			GenCalc.S_Mod[0].Flaeche						= System.Math.Round(struct_Mo.Flaeche,2);
			GenCalc.S_Mod[0].Gewicht						= struct_Mo.Gewicht;
			GenCalc.S_Mod[0].Kategorie						= struct_Mo.Kategorie;
			switch(id)
			{
				default:
					break;

				case 0:
					//Hinzufügen in BenutzerXML
					GenAU_XML_Data.WriteModuleXml(GenCalc.S_Mod[0]);
					break;

				case 1:
					// Änderungen an BenutzerXML und in Projekt
					GenAU_XML_Data.AendereModuleXml(GenCalc.S_Mod[0], tmpHersteller, tmpModulbezeichnung);
					break;

				case 2:
					// Löschen in BenutzerXML und in Projekt
					GenAU_XML_Data.LoeschenModulXML(GenCalc.S_Mod[0]);
					break;
			}
		}



		/// <summary>
		/// Reads a project in one of two layouts. The import layout stores decimals and reads the
		/// module before the location fields are used. The other layout continues after the header
		/// string. Each branch replays the values through the setters while ausDatei is true, so
		/// nothing counts as a user change. On return NeueWerte is false.
		/// </summary>
		public void ProjektOeffnen(System.IO.BinaryReader reader, string strUser, string[] strDuennMat, bool import, out SunnyD_GUI_Strc.StructGUI_DruckOutput usersetting, out int[] ergebnisTexte, out string[] valuesFromFile)
		{
			usersetting = new SunnyD_GUI_Strc.StructGUI_DruckOutput();
			ergebnisTexte = null;
			
			// Cleared at the start so the counts read from the file are not recomputed by
			// calc_Function_4 or calc_Function_5 unless a later step raises them.
			this.execCalcFunc[4] = false;
			this.execCalcFunc[5] = false;

			double[] dStringAnzahl = new double[3];
			double[] dModuleAnzahl = new double[3];
			// The import branch writes Land and Stadt directly without NeuerOrt, so no weather
			// record is loaded and no weather thread starts.
			if(import)
			{
				this.GenCalc.S_Wetter.Land			= reader.ReadString(); 
				this.GenCalc.S_Wetter.Stadt			= reader.ReadString();					
				
				this.GenCalc.S_Mod[0].minerwarteteTemp			= (double)reader.ReadDecimal();
				this.GenCalc.S_Mod[0].ArbeitsTemp				= (double)reader.ReadDecimal();
				this.GenCalc.S_Mod[0].maxerwarteteTemp			= (double)reader.ReadDecimal();

				this.GenCalc.S_Mod[0].Hersteller				= reader.ReadString(); 
				this.GenCalc.S_Mod[0].Modulbezeichnung			= reader.ReadString(); 
				this.GenCalc.S_Mod[0].Vorgabe_Auslegung			= (GenAuPlusCalcLib.VorgabeAuslegung)reader.ReadInt32(); 
				this.GenCalc.S_Mod[0].Leistung					= (double)reader.ReadDecimal();
				this.GenCalc.S_Mod[0].Area_length				= (double)reader.ReadDecimal();
				this.GenCalc.S_Mod[0].Area_width				= (double)reader.ReadDecimal();
				this.GenCalc.S_Mod[0].Modulanzahl				= (double)reader.ReadDecimal();

				// Loading the module inside this window takes the file branch of NeuerModulTyp and
				// leaves bNeueWerte untouched.
				this.ausDatei = true;
				NeuerModulTyp(this.GenCalc.S_Mod[0].Modulbezeichnung, this.GenCalc.S_Mod[0].Hersteller, 0, strUser, strDuennMat);
				this.ausDatei = false;
				
				//jetzt testen ob Vorgabe fläche ob modul im Modul und falls die Flächenvorgabe stimmt, Flächeninformationen aktualisieren
				if(this.GenCalc.S_Mod[0].Vorgabe_Auslegung == GenAuPlusCalcLib.VorgabeAuslegung.V_Flaeche && this.IsModInDB(0))
				{
					// An area-based file with a known module is turned into a module count:
					// calc_Function_5a computes Modulanzahl_Import, which becomes the count, and
					// the mode switches to V_Modulanzahl.
					this.GenCalc.calc_Function_5a();
					this.GenCalc.S_Mod[0].Modulanzahl = this.GenCalc.S_Mod[0].Modulanzahl_Import;
					this.GenCalc.S_Mod[0].Vorgabe_Auslegung = GenAuPlusCalcLib.VorgabeAuslegung.V_Modulanzahl;
				}

				this.GenCalc.S_Mod[0].Neigung					= (double)reader.ReadDecimal();
				this.GenCalc.S_Mod[0].Azimut					= (double)reader.ReadDecimal();
				this.GenCalc.S_WR.KategorieCode					= reader.ReadInt32();

				this.GenCalc.S_WR.Bezeichnung					= reader.ReadString();
				// Turns an inverter name found in older files into its current database name
				// before the lookup.
				this.Check_WR_Name();
				//nächste funktion kein neuer Wert
				this.ausDatei = true;
				// The window around this call keeps the grid voltage unset by NeuerWechselrichter,
				// so the value parsed below applies.
				this.NeuerWechselrichter(this.GenCalc.S_WR.Bezeichnung);
				this.ausDatei = false;
				this.GenCalc.S_Ergebnis.AnzahlDerWechselrichter	= (double)reader.ReadDecimal();
				this.GenCalc.S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet = (double)reader.ReadDecimal();
				this.GenCalc.S_Ergebnis.Multi[0].AnzahlStrings_berechnet	= (double)reader.ReadDecimal();

				// An empty string leaves the voltage as it is. Otherwise it is parsed with the
				// current culture, so "230,5" reads as 230.5 under a comma-decimal culture.
				string nets = reader.ReadString();
				if(nets.Length > 0) this.GenCalc.S_WR.Netzspannung = Convert.ToDouble(nets);
				
				this.GenCalc.S_Kabel[0].AutoBerechn = reader.ReadBoolean();
				this.GenCalc.S_Kabel[0].DC_include	= reader.ReadBoolean();
				this.GenCalc.S_Kabel[0].Ldc			= reader.ReadDouble();
				this.GenCalc.S_Kabel[0].Adc			= reader.ReadDouble();
				this.GenCalc.S_Kabel[0].AC_include	= reader.ReadBoolean();
				this.GenCalc.S_Kabel[0].Lac			= reader.ReadDouble();
				this.GenCalc.S_Kabel[0].Aac			= reader.ReadDouble();
				
				bool multi		= reader.ReadBoolean();
				// The input count must lie between 0 and 3, the size of the per-input arrays, or
				// InvalidDataException is thrown before any array is indexed.
				int zahl		= LeseAnzahl(reader, dStringAnzahl.Length);
				
				valuesFromFile = new String[2+(2*zahl)];
				valuesFromFile[0] = this.GenCalc.S_Wetter.Land;
				valuesFromFile[1] = this.GenCalc.S_Wetter.Stadt;
				// At this point only module 0 has been read. The entries for later inputs are
				// written as they are read below.
				for(int i = 0; i < zahl; i++)
				{
					valuesFromFile[2*(i+1)] = this.GenCalc.S_Mod[i].Hersteller;
					valuesFromFile[2*(i+1)+1] = this.GenCalc.S_Mod[i].Modulbezeichnung;
				}

				// Inputs 1 and up are read only when the file marks multi-input. Each one is then
				// loaded as its own module slot.
				if(multi)
				{
					for(int i = 1; i < zahl; i++)
					{
						this.GenCalc.S_Mod[i].Hersteller		= reader.ReadString();
						this.GenCalc.S_Mod[i].Modulbezeichnung	= reader.ReadString();
						valuesFromFile[2*(i+1)] = this.GenCalc.S_Mod[i].Hersteller;
						valuesFromFile[2*(i+1)+1] = this.GenCalc.S_Mod[i].Modulbezeichnung;
						this.GenCalc.S_Mod[i].Azimut				= reader.ReadDouble();
						this.GenCalc.S_Mod[i].Neigung			= reader.ReadDouble();
						this.GenCalc.S_Mod[i].Nachfuehrung		= reader.ReadBoolean();
						this.GenCalc.S_Mod[i].Optimiert			= reader.ReadBoolean();
						this.GenCalc.S_Ergebnis.Multi[i].AnzahlStrings_berechnet	= reader.ReadDouble();
						this.GenCalc.S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet = reader.ReadDouble();

						this.NeuerModulTyp(this.GenCalc.S_Mod[i].Modulbezeichnung, this.GenCalc.S_Mod[i].Hersteller, i, strUser, strDuennMat);
					}
				}
			}
			else
			{
				// Stays set until the end of this branch, so NeuerOrt, NeuerWechselrichter and
				// NeuerModulTyp below all take their file paths.
				this.ausDatei = true;
				String land = reader.ReadString();
				String stadt = reader.ReadString();

				// Reloads the location by name and starts the weather read. If the city equals the
				// current one, NeuerOrt returns at once and the loaded record stays.
				this.NeuerOrt(stadt, true);

				this.GenCalc.S_Mod[0].minerwarteteTemp			= reader.ReadDouble();
				this.GenCalc.S_Mod[0].ArbeitsTemp				= reader.ReadDouble();
				this.GenCalc.S_Mod[0].maxerwarteteTemp			= reader.ReadDouble();
				
				this.GenCalc.S_Mod[0].Hersteller				= reader.ReadString();
				this.GenCalc.S_Mod[0].User_Modul				= reader.ReadBoolean();
				this.GenCalc.S_Mod[0].Modulbezeichnung			= reader.ReadString();
				this.GenCalc.S_Mod[0].Vorgabe_Auslegung			= (GenAuPlusCalcLib.VorgabeAuslegung)reader.ReadInt32();
				this.GenCalc.S_Mod[0].Modulanzahl				= reader.ReadDouble();
				this.GenCalc.S_Mod[0].Leistung					= reader.ReadDouble();
				this.GenCalc.S_Mod[0].Azimut					= reader.ReadDouble();
				this.GenCalc.S_Mod[0].Nachfuehrung				= reader.ReadBoolean();
				this.GenCalc.S_Mod[0].Neigung					= reader.ReadDouble();
				
				this.GenCalc.S_Mod[0].Optimiert					= reader.ReadBoolean();

				this.GenCalc.S_WR.KategorieCode					= reader.ReadInt32();
				this.GenCalc.S_WR.Bezeichnung					= reader.ReadString();
				this.Check_WR_Name();
				this.GenCalc.S_WR.Netzspannung					= reader.ReadDouble();
				double anzahlWR									= reader.ReadDouble();
				
				// User_Modul was read once above and is read again here, and this second value
				// wins. It decides whether strUser is appended to the manufacturer so
				// NeuerModulTyp can recognise and strip it.
				this.GenCalc.S_Mod[0].User_Modul				= reader.ReadBoolean();
				if (this.GenCalc.S_Mod[0].User_Modul == true)this.GenCalc.S_Mod[0].Hersteller = this.GenCalc.S_Mod[0].Hersteller + strUser;

				// Counts are kept in local arrays and written to Multi only after NeuerModulTyp
				// has run for each slot, so the file values are what remain there.
				dStringAnzahl[0]								= reader.ReadDouble();
				dModuleAnzahl[0]								= reader.ReadDouble();
				this.GenCalc.S_Ergebnis.AnzahlModuleproString_Min = reader.ReadInt32();
				this.GenCalc.S_Ergebnis.AnzahlModuleproString_Max = reader.ReadInt32();

				this.GenCalc.S_Kabel[0].AutoBerechn = reader.ReadBoolean();
				this.GenCalc.S_Kabel[0].DC_include	= reader.ReadBoolean();
				this.GenCalc.S_Kabel[0].Ldc			= reader.ReadDouble();
				this.GenCalc.S_Kabel[0].Adc			= reader.ReadDouble();
				this.GenCalc.S_Kabel[0].AC_include	= reader.ReadBoolean();
				this.GenCalc.S_Kabel[0].Lac			= reader.ReadDouble();
				this.GenCalc.S_Kabel[0].Aac			= reader.ReadDouble();

				bool multi			= reader.ReadBoolean();
				int zahl			= LeseAnzahl(reader, dStringAnzahl.Length);

				if(multi)
				{
					for(int i = 1; i < zahl; i++)
					{
						this.GenCalc.S_Mod[i].Hersteller		= reader.ReadString();
						this.GenCalc.S_Mod[i].Modulbezeichnung	= reader.ReadString();
						this.GenCalc.S_Mod[i].Azimut				= reader.ReadDouble();
						this.GenCalc.S_Mod[i].Neigung			= reader.ReadDouble();
						this.GenCalc.S_Mod[i].Nachfuehrung		= reader.ReadBoolean();
						this.GenCalc.S_Mod[i].Optimiert			= reader.ReadBoolean();
						this.GenCalc.S_Mod[i].User_Modul		= reader.ReadBoolean();
						dStringAnzahl[i]						= reader.ReadDouble();
						dModuleAnzahl[i]						= reader.ReadDouble();

						if (this.GenCalc.S_Mod[i].User_Modul == true) this.GenCalc.S_Mod[i].Hersteller = this.GenCalc.S_Mod[i].Hersteller + strUser;
					}
				}
				
				usersetting.Kommentar	= reader.ReadString();
				usersetting.Logo		= reader.ReadString();

				// Each stored string takes at least one length byte, so a valid count cannot
				// exceed the bytes left. A larger value is rejected before an array of that size
				// is allocated.
				int infos				= LeseAnzahl(reader, RestBytes(reader));
				usersetting.ClientInfo	= new string[infos];
				int i1;
				for(i1 = 0; i1 < infos; i1++){usersetting.ClientInfo[i1] = reader.ReadString(); }

				infos = LeseAnzahl(reader, RestBytes(reader));
				usersetting.UserInfo = new string[infos];
				int i2;
				for(i2 = 0; i2 < infos; i2++){usersetting.UserInfo[i2] = reader.ReadString();}

				infos = LeseAnzahl(reader, RestBytes(reader));
				usersetting.UserInfoExtra = new string[infos];
				for(int i3 = 0; i3 < infos; i3++){usersetting.UserInfoExtra[i3] = reader.ReadString();}

				// The fields from here on are optional. A file that ends earlier leaves no result
				// selection, a null location and unit 0.
				if(reader.BaseStream.Position != reader.BaseStream.Length)
				{
					// Each entry is a 4-byte Int32, so the count is limited to the remaining bytes
					// divided by 4.
					int iResultSelection	= LeseAnzahl(reader, RestBytes(reader) / 4);
					ergebnisTexte			= new int[iResultSelection];
					for(int i = 0; i < iResultSelection; i++)
					{
						ergebnisTexte[i] = reader.ReadInt32();
					}
				}
				else
				{
					System.Console.WriteLine("Dateiende (1) gefunden!!\n");
					usersetting.UserLocation = null;
				}
				if(reader.BaseStream.Position != reader.BaseStream.Length)
				{
					usersetting.UserLocation = reader.ReadString();	
				}
				else
				{
					System.Console.WriteLine("Dateiende (2) gefunden!!\n");
					usersetting.UserLocation = null;
				}
				if(reader.BaseStream.Position != reader.BaseStream.Length)
				{	this.GenCalc.S_Mod[0].LeistungEinheit = reader.ReadInt32();}
				else
				{
					System.Console.WriteLine("Dateiende (2) gefunden!!\n");
					this.GenCalc.S_Mod[0].LeistungEinheit = 0;
				}
				
				// Holds land and city as read, followed by manufacturer and name for each input,
				// with the strUser suffix where set.
				valuesFromFile = new String[2+(2*zahl)];
				valuesFromFile[0] = land;
				valuesFromFile[1] = stadt ;
				for(int i = 0; i < zahl; i++)
				{
					valuesFromFile[2*(i+1)] = this.GenCalc.S_Mod[i].Hersteller;
					valuesFromFile[2*(i+1)+1] = this.GenCalc.S_Mod[i].Modulbezeichnung;
				}
				// Runs before the modules are loaded so NeuerModulTyp can see the inverter's
				// category. ausDatei is still true, so the file's grid voltage stays.
				NeuerWechselrichter(GenCalc.S_WR.Bezeichnung);
				
				this.NeuerModulTyp(GenCalc.S_Mod[0].Modulbezeichnung, GenCalc.S_Mod[0].Hersteller, 0, strUser, strDuennMat);
				this.GenCalc.S_Ergebnis.Multi[0].AnzahlStrings_berechnet = dStringAnzahl[0];
				this.GenCalc.S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet = dModuleAnzahl[0];
				
				if(multi)
				{
					for(int i = 1; i < zahl; i++)
					{
						this.NeuerModulTyp(this.GenCalc.S_Mod[i].Modulbezeichnung, this.GenCalc.S_Mod[i].Hersteller, i, strUser, strDuennMat);
						this.GenCalc.S_Ergebnis.Multi[i].AnzahlStrings_berechnet = dStringAnzahl[i];
						this.GenCalc.S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet = dModuleAnzahl[i];
					}
				}
				// Set last so that no module load in between overwrites the inverter count read
				// from the file.
				this.GenCalc.S_Ergebnis.AnzahlDerWechselrichter	= anzahlWR;

				this.ausDatei = false;
			}
			
			// Both branches end with NeueWerte false.
			this.bNeueWerte = false;
		}

		/// <summary>
		/// Writes the header and then the fields in the order and types that the non-import branch
		/// of ProjektOeffnen reads them, trailing fields included.
		/// </summary>
		public void ProjektSpeichern(System.IO.BinaryWriter writer, string header, SunnyD_GUI_Strc.StructGUI_DruckOutput usersetting, int[] ergebnisTexte)
		{
			writer.Write(header);
			// BinaryWriter.Write(string) throws ArgumentNullException for null, so each string is
			// written as "" when null.
			writer.Write(this.GenCalc.S_Wetter.Land ?? "");
			writer.Write(this.GenCalc.S_Wetter.Stadt ?? "");

			StructModule mod = this.GenCalc.S_Mod[0];
			writer.Write(mod.minerwarteteTemp);
			writer.Write(mod.ArbeitsTemp);
			writer.Write(mod.maxerwarteteTemp);
			writer.Write(mod.Hersteller ?? "");
			writer.Write(mod.User_Modul);
			writer.Write(mod.Modulbezeichnung ?? "");
			writer.Write((int)mod.Vorgabe_Auslegung);
			writer.Write(mod.Modulanzahl);
			writer.Write(mod.Leistung);
			writer.Write(mod.Azimut);
			writer.Write(mod.Nachfuehrung);
			writer.Write(mod.Neigung);
			writer.Write(mod.Optimiert);

			writer.Write(this.GenCalc.S_WR.KategorieCode);
			writer.Write(this.GenCalc.S_WR.Bezeichnung ?? "");
			writer.Write(this.GenCalc.S_WR.Netzspannung);
			writer.Write(this.GenCalc.S_Ergebnis.AnzahlDerWechselrichter);
			// Written a second time because the reader reads User_Modul twice and uses the second
			// value.
			writer.Write(mod.User_Modul);
			writer.Write(this.GenCalc.S_Ergebnis.Multi[0].AnzahlStrings_berechnet);
			writer.Write(this.GenCalc.S_Ergebnis.Multi[0].AnzahlModuleproString_berechnet);
			writer.Write(this.GenCalc.S_Ergebnis.AnzahlModuleproString_Min);
			writer.Write(this.GenCalc.S_Ergebnis.AnzahlModuleproString_Max);

			StructKabel kabel = this.GenCalc.S_Kabel[0];
			writer.Write(kabel.AutoBerechn);
			writer.Write(kabel.DC_include);
			writer.Write(kabel.Ldc);
			writer.Write(kabel.Adc);
			writer.Write(kabel.AC_include);
			writer.Write(kabel.Lac);
			writer.Write(kabel.Aac);

			writer.Write(this.IsMultiString);
			// The reader accepts this count only up to 3. Inputs after the first follow only in
			// multi-input mode, in the order the reader loops over them.
			writer.Write(this.AnzMultiEingaenge);
			if(this.IsMultiString)
			{
				for(int i = 1; i < this.AnzMultiEingaenge; i++)
				{
					mod = this.GenCalc.S_Mod[i];
					writer.Write(mod.Hersteller ?? "");
					writer.Write(mod.Modulbezeichnung ?? "");
					writer.Write(mod.Azimut);
					writer.Write(mod.Neigung);
					writer.Write(mod.Nachfuehrung);
					writer.Write(mod.Optimiert);
					writer.Write(mod.User_Modul);
					writer.Write(this.GenCalc.S_Ergebnis.Multi[i].AnzahlStrings_berechnet);
					writer.Write(this.GenCalc.S_Ergebnis.Multi[i].AnzahlModuleproString_berechnet);
				}
			}

			writer.Write(usersetting.Kommentar ?? "");
			writer.Write(usersetting.Logo ?? "");
			// Each list is written as a count followed by its strings; null writes count 0, which
			// the reader turns into an empty array.
			foreach(string[] infos in new string[][] {usersetting.ClientInfo, usersetting.UserInfo, usersetting.UserInfoExtra})
			{
				writer.Write(infos == null ? 0 : infos.Length);
				if(infos != null) foreach(string info in infos) writer.Write(info ?? "");
			}
			// Written as an Int32 count followed by one Int32 per entry, the layout that the
			// reader bounds by the remaining bytes divided by 4.
			writer.Write(ergebnisTexte == null ? 0 : ergebnisTexte.Length);
			if(ergebnisTexte != null) foreach(int text in ergebnisTexte) writer.Write(text);
			writer.Write(usersetting.UserLocation ?? "");
			writer.Write(this.GenCalc.S_Mod[0].LeistungEinheit);
			this.bNeueWerte = false;
		}

		/// <summary>
		/// Reads an Int32 count and throws InvalidDataException if it is negative or above max.
		/// With max 3, the values 0 to 3 pass and 4 throws.
		/// </summary>
		private static int LeseAnzahl(System.IO.BinaryReader reader, long max)
		{
			int anzahl = reader.ReadInt32();
			if (anzahl < 0 || anzahl > max) throw new System.IO.InvalidDataException();
			return anzahl;
		}

		private static long RestBytes(System.IO.BinaryReader reader)
		{
			// Needs a stream that reports Length; a non-seekable stream throws
			// NotSupportedException here.
			return reader.BaseStream.Length - reader.BaseStream.Position;
		}

		/// <summary>
		/// Maps inverter names found in older project files to the names the inverter database
		/// uses. Names not listed are left unchanged.
		/// </summary>
		public void Check_WR_Name()
		{
			string wrName = this.GenCalc.S_WR.Bezeichnung;
			switch(wrName)
			{
				default:
					break;

				case "Sunny Boy 4200TL MS":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 4200TL Multi-String";
					break;

				case "Sunny Boy 5000TL MS":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 5000TL Multi-String";
					break;

				case "Sunny Boy 5000TL HC":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 5000TL HC Multi-String";
					break;

				case "Sunny Boy 700 (150 V)":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 700 (150 V)";
					break;

				case "Sunny Boy 700 (200 V)":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 700 (200 V)";
					break;

				case "Sunny Boy 700 (250 V)":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 700 (250 V)";
					break;

				case "Sunny Boy 850":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 850";
					break;

				case "Sunny Boy 1100 E":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 1100E";
					break;

				case "Sunny Boy 1100 LV":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SWR 1100LV";
					break;

				case "Sunny Boy 1700 E":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 1700E";
					break;

				case "Sunny Boy 2100TL":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 2100TL";
					break;

				case "Sunny Boy 2500":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 2500";
					break;

				case "Sunny Boy 2800i":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 2800i";
					break;				
				
				case "Sunny Boy 3000":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 3000";
					break;

				case "Sunny Boy 3300TL":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 3300TL";
					break;

				case "Sunny Boy 3800":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 3800";
					break;

				case "Sunny Boy 3300":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 3300";
					break;

				case "Sunny Boy 1100":
					GenCalc.S_WR.Bezeichnung = "Sunny Boy SB 1100";
					break;

				case "Sunny Mini Central 6000":
					GenCalc.S_WR.Bezeichnung = "Sunny Mini Central SMC 6000";
					break;

				case "Sunny Mini Central 5000":
					GenCalc.S_WR.Bezeichnung = "Sunny Mini Central SMC 5000";
					break;
				
				case "Sunny Central SC100":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 100";
					break;

				case "Sunny Central SC100 Outdoor":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 100 Outdoor";
					break;

				case "Sunny Central SC150":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 150";
					break;

				case "Sunny Central SC200":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 200";
					break;

				case "Sunny Central SC250":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 250";
					break;

				case "Sunny Central SC250-HE":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 250HE";
					break;

				case "Sunny Central SC350":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 350";
					break;

				case "Sunny Central SC350-HE":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 350HE";
					break;

				case "Sunny Central SC500-HE":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 500HE";
					break;

				case "Sunny Central SC500MV":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 500MV";
					break;

				case "Sunny Central SC700MV":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 700MV";
					break;
				
				case "Sunny Central SC1000MV":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 1000MV";
					break;

				case "Sunny Central SC125LV":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 125LV";
					break;

				case "Sunny Central SC200-HE":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 200HE";
					break;

				case "Sunny Central SC400MV":
					GenCalc.S_WR.Bezeichnung = "Sunny Central SC 400MV";
					break;
			}
		}

		//identisch zu updateModuleTypes in GenAU_MainForm
		//wird beim ÖFFNEN eingelesen
		public void ModulDBAutoCheck()
		{
			GenAU_XML_Data.AutoDatabaseCheck();
		}

		//Datenübergabe zum FillDetailsTablePWR 
		//(kann so gemacht werden, da Strukturkomponenten nicht verändert
		//weden und es in der richtigen Reihenfolge abgearbeitet wird)
		public object[] GetWR_FillDetailsText()
		{
			// Each read of WRPanelWerte_Info builds a new struct and runs
			// BerechneSystemuebersicht, so this fills ten entries with ten recalculations. A
			// string array is returned as object[] by array covariance, so storing a non-string in
			// it throws ArrayTypeMismatchException.
			string[] strDB_Wrapper = new string[13];
			strDB_Wrapper[0]	= this.WRPanelWerte_Info.wechselrichter;
			strDB_Wrapper[1]	= this.WRPanelWerte_Info.maxDCPow;
			strDB_Wrapper[2]	= this.WRPanelWerte_Info.maxACPow;
			strDB_Wrapper[3]	= this.WRPanelWerte_Info.EUWirkgrad;
			strDB_Wrapper[4]	= this.WRPanelWerte_Info.maxWirkGrad;
			strDB_Wrapper[5]	= this.WRPanelWerte_Info.spgBereichVon;
			strDB_Wrapper[6]	= this.WRPanelWerte_Info.spgBereichBis;
			strDB_Wrapper[7]	= this.WRPanelWerte_Info.freqBereichVon;
			strDB_Wrapper[8]	= this.WRPanelWerte_Info.freqBereichBis;
			strDB_Wrapper[9]	= this.WRPanelWerte_Info.schutzart;
			strDB_Wrapper[10]	= this.GenCalc.S_WR.Netzspannung.ToString();
			strDB_Wrapper[11]	= this.GenCalc.S_WR.KategorieCode.ToString();
			strDB_Wrapper[12]	= this.bDeutsch ? this.GenCalc.S_Wetter.Land : this.GenCalc.S_Wetter.LandEngl;

			return strDB_Wrapper;
		}

		public object[] GetWR_FillDetailsPicture()
		{
			object[] bildPfad = new object[1];
			bildPfad[0] = this.GenCalc.S_WR.Bild;
			return bildPfad;
		}

		/// <summary>
		/// Lists every public field of the module struct by reflection as name and value rows. It
		/// has one more row than there are fields, and row 0 holds placeholder dashes.
		/// </summary>
		public String[,] GetSysTooltipModule(int index)
		{
			Type structType = typeof(GenAuPlusCalcLib.StructModule);
			FieldInfo[] fields = structType.GetFields();
			string[,] txtReturn = new String[fields.Length+1, 2];
			int zaehler = 1;
			txtReturn[0, 0] = "          ----";
			txtReturn[0, 1] = " ----";
			foreach(FieldInfo field in fields)
			{
				txtReturn[zaehler, 0] = field.Name;
				// Null values and values that print as "-999" or "-999,0" are shown as "-".
				// GetValue boxes the struct slot and reads from that copy.
				if(field.GetValue(this.GenCalc.S_Mod[index]) == null || field.GetValue(this.GenCalc.S_Mod[index]).ToString() == "-999" || field.GetValue(this.GenCalc.S_Mod[index]).ToString() == "-999,0")
				{
					txtReturn[zaehler, 1] = "-";
				}
				else
				{
					txtReturn[zaehler, 1] = field.GetValue(this.GenCalc.S_Mod[index]).ToString();
				}
				zaehler++;
			}
			return txtReturn;
		}

		/// <summary>
		/// Runs only the steps that affect the inverter and string counts, in the order 11, 5, 1,
		/// 4, then 4b, then 6. Step 5 runs only when wRAnzahl is true, otherwise its flag stays
		/// raised. Nothing runs without both a module and an inverter.
		/// </summary>
		public void BerechneWRAnzahl(bool wRAnzahl)
		{
			try
			{
				if(this.IsModul && this.IsWR)
				{
					if(this.execCalcFunc[11])
					{
						this.GenCalc.calc_Function_11();
						this.execCalcFunc[11] = false;
					}

					if(this.execCalcFunc[5])
					{
						//Wenn in der Berechnung ein Modul durch wechsel der Temp nicht gleich bleibt
						//soll hier keine Anzahl von Modulen berechnet werden -> logischer weise gibt es Probleme mit der REGION
						if(wRAnzahl)
						{
							this.GenCalc.calc_Function_5();
							this.execCalcFunc[5] = false;
						}
					}
				
					if(this.execCalcFunc[1])
					{
						this.GenCalc.calc_Function_1();
						this.execCalcFunc[1] = false;
					}	

					if(this.execCalcFunc[4])
					{
						this.GenCalc.calc_Function_4();
						this.execCalcFunc[4] = false;
					}
				
					//das hier ist wichtig, die anzzahl modu, stringsstring müssen auf 1/1 gesetzt werden
					//damit die berechnung überhaupt funktioniert
					if(!this.IsMultiString)	this.GenCalc.calc_Function_4b();

					if(this.execCalcFunc[6])
					{
						this.GenCalc.calc_Function_6();
						this.execCalcFunc[6] = false;
					}
				}
			}
			catch (CalcException ce)
			{
				// Every failure is rethrown as System.Exception with a prefixed message and the
				// original exception as inner exception.
				string str = "CalcException !!\n" + ce.Message;
				throw new System.Exception(str, ce);
			}
			catch( System.IO.FileLoadException ioe)
			{
				string str = "FileLoadException !!\n" + ioe.Message;
				throw new System.Exception(str, ioe);
			}
			catch( Exception ee)
			{
				string str = "Bei der Berechnung der Ergebnisse ist ein unerwarterter Fehler aufgetreten!!\n" + ee.ToString();
				throw new System.Exception(str, ee);
			}
		}

		public void BerechneVerkabelung(bool auto)
		{
			try
			{
				// Runs steps 10 (only when auto is true), 9 and 7 whatever their flags say, and
				// leaves those flags unchanged. Step 8 is marked pending because it uses the cable
				// results.
				if(this.IsModul && this.IsWR)
				{
					if(auto)	this.GenCalc.calc_Function_10();	//8s
					this.GenCalc.calc_Function_9();						//8,4s
					this.GenCalc.calc_Function_7();						//6s
					this.execCalcFunc[8] = true;
				}
			}
			catch (CalcException ce)
			{
				string str = "CalcException !!\n" + ce.Message;
				throw new System.Exception(str, ce);
			}
			catch( System.IO.FileLoadException ioe)
			{
				string str = "FileLoadException !!\n" + ioe.Message;
				throw new System.Exception(str, ioe);
			}
			catch( Exception ee)
			{
				string str = "Bei der Berechnung der Ergebnisse ist ein unerwarterter Fehler aufgetreten!!\n" + ee.ToString();
				throw new System.Exception(str, ee);
			}
		}

		/// <summary>
		/// Runs calc_Function_6b whenever an inverter bit is set, without checking any step flag.
		/// </summary>
		public void BerechneSystemuebersicht()
		{

			try
			{
				if(this.IsWR)
				{
					this.GenCalc.calc_Function_6b(); // 4s
				}
			}
			catch (CalcException ce)
			{
				string str = "CalcException !!\n" + ce.Message;
				throw ce;
			}
			catch( System.IO.FileLoadException ioe)
			{
				string str = "FileLoadException !!\n" + ioe.Message;
				throw ioe;
			}
			catch( Exception ee)
			{
				string str = "Bei der Berechnung der Ergebnisse ist ein unerwarterter Fehler aufgetreten!!\n" + ee.ToString();
				throw new System.Exception(str, ee);
			}

		}

		/// <summary>
		/// Takes the automatic-cable switch from cable slot 0, as GUIErgebnisse does.
		/// </summary>
		public void BerchnErg(bool bErgebnis)
		{
			BerechneErgebnisse(bErgebnis, this.GenCalc.S_Kabel[0].AutoBerechn);
		}

		//rechnet die alten ErgebnisFlags durch, ohne DB-Abfrage
		public void BerechneErgebnisse(bool bErgebnis, bool bKabelAuto)
		{
			//kann alles im Hintergrund laufen, wichtig ist nur das die Daten alle berechnet sind
			//bevor der Drucker aufgerufen wird
			try
			{
				// Runs the pending steps in the fixed order 0, 12, 14, 5, 1, 4, 10, 9, 7, 3, 11,
				// 6, 8 and clears each flag it runs. Steps 0, 12 and 8 run only when bErgebnis is
				// true, and step 10 only when bKabelAuto is true; otherwise their flags stay
				// raised for a later call. Module, inverter and a known location are all required.
				if(this.IsModul && this.IsWR && this.IsOrtInDB)
				{
					if(this.execCalcFunc[0])
					{
						if(bErgebnis)
						{
							// Blocks the caller until the weather thread clears
							// WaitForReadWeather, polling every 100 ms, so calc_Function_0 never
							// runs on half-loaded weather data. The flag is set before the
							// thread starts, so a thread that has not run yet is waited for too.
							while(this.WaitForReadWeather)
							{
								System.Threading.Thread.Sleep(100);
							}
							this.GenCalc.calc_Function_0();
							this.execCalcFunc[0] = false;
						}
					}
				
					// Runs after calc_Function_0 in the same pass, so it sees the weather-based
					// results of that step when both are pending.
					if(this.execCalcFunc[12])
					{
						if(bErgebnis)
						{
							this.GenCalc.calc_Function_12();
							this.execCalcFunc[12] = false;
						}
					}

					if(this.execCalcFunc[14])
					{
						this.GenCalc.calc_Function_14();
						this.execCalcFunc[14] = false;
					}

					if(this.execCalcFunc[5])
					{
						this.GenCalc.calc_Function_5();
						this.execCalcFunc[5] = false;
					}

					if(this.execCalcFunc[1])
					{
						this.GenCalc.calc_Function_1();
						this.execCalcFunc[1] = false;
					}

					if(this.execCalcFunc[4])
					{
						this.GenCalc.calc_Function_4();
						this.execCalcFunc[4] = false;
					}

					if(this.execCalcFunc[10])
					{
						if(bKabelAuto)
						{
							this.GenCalc.calc_Function_10();	//8s
							this.execCalcFunc[10] = false;
						}
					}

					if(this.execCalcFunc[9])
					{
						this.GenCalc.calc_Function_9();						//8,4s
						this.execCalcFunc[9] = false;
					}
					
					if(this.execCalcFunc[7])
					{
						this.GenCalc.calc_Function_7();						//6s
						this.execCalcFunc[7] = false;
					}

					if(this.execCalcFunc[3])
					{
						this.GenCalc.calc_Function_3();
						this.execCalcFunc[3] = false;
					}

					if(this.execCalcFunc[11])
					{
						this.GenCalc.calc_Function_11();
						this.execCalcFunc[11] = false;
					}

					if(this.execCalcFunc[6])
					{
						this.GenCalc.calc_Function_6();					//3.5
						this.execCalcFunc[6] = false;
					}

					// Runs last in the pass, after every other step it might depend on has run.
					if(this.execCalcFunc[8])
					{
						if(bErgebnis)
						{
							this.GenCalc.calc_Function_8();					//0.5s
							this.execCalcFunc[8] = false;
						}
					}

					// Forces a full garbage collection and waits for finalizers after each pass,
					// so this method blocks until both finish.
					System.GC.Collect();
					System.GC.WaitForPendingFinalizers();
				}
			}
			catch (CalcException ce)
			{
				string str = "CalcException !!\n" + ce.Message;
				throw new System.Exception(str, ce);
			}
			catch( System.IO.FileLoadException ioe)
			{
				string str = "FileLoadException !!\n" + ioe.Message;
				throw new System.Exception(str, ioe);
			}
			catch( Exception ee)
			{
				string str = "Bei der Berechnung der Ergebnisse ist ein unerwarterter Fehler aufgetreten!!\n" + ee.ToString();
				throw new System.Exception(str, ee);
			}
		}

		public void ResetAll()
		{
			// Replaces the whole calculation object, which drops all module, inverter, cable and
			// weather values.
			this.GenCalc = new GenAU_Calculate();
			// Must follow the new object, because it stores the region lists into the new
			// S_Wetter.
			this.GetRegion();
			// All 15 flags start raised, so the next calculation runs every step.
			this.execCalcFunc = new bool[15];
			for(int i = 0; i < this.execCalcFunc.Length; i++) this.execCalcFunc[i] = true;
			this.bNeueWerte = false;
		}

		public void ResetModule()
		{
			// Clears name, manufacturer and the numeric data of all three slots. With
			// Modulbezeichnung null, IsModul reports false until a module is loaded again.
			for(int i = 0; i < 3; i++)
			{
				this.GenCalc.S_Mod[i].Hersteller				= null;
				this.GenCalc.S_Mod[i].Modulbezeichnung			= null;
				this.GenCalc.S_Mod[i].Material					= "";
				this.GenCalc.S_Mod[i].Nennleistung				= 0.0;
				this.GenCalc.S_Mod[i].MppSpannung				= 0.0;
				this.GenCalc.S_Mod[i].Toleranz_MppSpg			= 0.0;
				this.GenCalc.S_Mod[i].MppStrom					= 0.0;
				this.GenCalc.S_Mod[i].Toleranz_MppStrom			= 0.0;
				this.GenCalc.S_Mod[i].Leerlaufspannung			= 0.0;
				this.GenCalc.S_Mod[i].Toleranz_Leerlaufspg		= 0.0;
				this.GenCalc.S_Mod[i].Kurzschlussstrom			= 0.0;
				this.GenCalc.S_Mod[i].Toleranz_Kurzschlussstrom = 0.0;
				this.GenCalc.S_Mod[i].AnzahlZellenInModul		= "";
				this.GenCalc.S_Mod[i].ZulaessigeSystemspannungModul = 0.0;
				this.GenCalc.S_Mod[i].StcWirkungsgrad						= 0.0;
				this.GenCalc.S_Mod[i].TemperaturkoeffizientLeerlaufspannung = 0.0;
				this.GenCalc.S_Mod[i].TemperaturkoeffizientKurzschlussstrom = 0.0;
				this.GenCalc.S_Mod[i].TemperaturkoeffizientMppSpannung		= 0.0;
				this.GenCalc.S_Mod[i].TemperaturkoeffizientMppStrom			= 0.0;
				this.GenCalc.S_Mod[i].ModulLaenge				= 0.0;
				this.GenCalc.S_Mod[i].ModulBreite				= 0.0;
				this.GenCalc.S_Mod[i].Flaeche					= 0.0;
				this.GenCalc.S_Mod[i].Gewicht					= "";
				this.GenCalc.S_Mod[i].Duennschichtmodul			= false;
			}
		}

		public void ResetWR()
		{
			// A new StructWR with KategorieCode 0 makes every inverter bit test false. Cable data
			// and the result image state are reset with it.
			this.GenCalc.S_WR = new StructWR();
			this.GenCalc.S_WR.Bezeichnung = null;
			this.GenCalc.S_WR.KategorieCode = 0;

			this.GenCalc.S_Kabel[0].Init_Kabel();
			
			this.GenCalc.S_Ergebnis.Figure_output = 0;
			this.GenCalc.S_Ergebnis.AnzahlPVModule_berechnet_Check = GenAuPlusCalcLib.Check.Original;
		}

		public void ResetWetter()
		{
			// Clears land and city names and reinitialises module slot 0, leaving the stored lists
			// and indexes as they are.
			this.GenCalc.S_Wetter.Land = "";
			this.GenCalc.S_Wetter.Stadt = "";
			this.GenCalc.S_Mod[0].Init_Module();
		}

		public void ResetErg()
		{
			// After Init_Erg, the result check is set to Bemerkung and the result image index to
			// 0.
			this.GenCalc.S_Ergebnis.Init_Erg();
			this.GenCalc.S_Ergebnis.Figure_output_Check = GenAuPlusCalcLib.Check.Bemerkung;
			this.GenCalc.S_Ergebnis.Figure_output = 0;
		}

		private void DoReadWeatherReading()
		{
			// Set again here as well as before Start, so the flag is true for the whole read.
			this.WaitForReadWeather = true;
			try
			{
				// Reads nothing for records without a positive ID_XML. The read fills S_Wetter in
				// place through ref.
				if (this.GenCalc.S_Wetter.ID_XML > 0)
				{
					GenAU_XML_Data.ReadWetterdaten(this.GenCalc.S_Wetter.ID_XML, ref this.GenCalc.S_Wetter);
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
			}
			catch
			{
			}
			// Reached when the read finishes or fails with an ordinary exception, both of which
			// the catch blocks above absorb.
			this.WaitForReadWeather = false;
		}

		/// <summary>
		/// Starts a new thread for each location change; DoReadWeatherReading fills S_Wetter in the
		/// background.
		/// </summary>
		private void CreateAndStartReadWeatherThread()
		{
			// The flag is set before Start, so a caller waits for the read even before the thread
			// has run its first line.
			this.WaitForReadWeather = true;
			
			System.Threading.ThreadStart threadStart = new System.Threading.ThreadStart(DoReadWeatherReading);
			
			this.ReadWeatherThread = new System.Threading.Thread(threadStart);
			// Returns at once; callers that need the weather data wait on WaitForReadWeather, as
			// BerechneErgebnisse does.
			this.ReadWeatherThread.Start();
		}


	}
}
