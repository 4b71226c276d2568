/*
 * Reads and edits the program's data sets: encrypted files shipped in the application's data
 * folder (modules, inverters, grids, locations, module parameters, weather series) and one plain
 * XML file of user modules under the local application data folder. Init must run first, because
 * it sets every path and file name; WetterDBAktualisieren then fills the location table that
 * GetStandortByLand, IsOrtInDB and ReadWetterdaten look up. Each shipped file goes through
 * CreateMemStream, which gets key, IV and ciphertext from a native library and decrypts them in
 * memory; CreateXPathDocument or CreateStreamReader then wraps the plaintext. Query methods build
 * XPath strings, quoting caller text with XPathLiteral, and return distinct values. The GetStruct
 * methods copy child element values into structs the caller supplies, reading numbers in German
 * format.
 */
using System;
using System.IO;
using System.Globalization; 
using System.Xml; 
using System.Xml.XPath; 
using System.Collections;
using GenAuPlusCalcLib;
using System.Security.Cryptography;
using System.Text;

namespace GenAU_DataLibXPath
{
  /// <summary>
  /// All state is static and shared by every caller. The path and file-name fields stay null until
  /// Init runs. Until then, string concatenation turns a null path into a bare file name, which
  /// resolves against the current directory.
  /// </summary>
  public class GenAU_XML_Data
  {
	/// <summary>
	/// The culture used to parse every double read from the data files. Init replaces it with a
	/// de-DE culture whose group separator is "." and whose decimal separator is ",", so "1.234,5"
	/// parses as 1234.5.
	/// </summary>
	static private CultureInfo provider;
	/// <summary>
	/// The number format used when module values are written back to the user file. Its decimal
	/// comma matches the provider used for reading, so a written 245.5 becomes "245,5" and is read
	/// back as 245.5.
	/// </summary>
	static NumberFormatInfo nfi_de;

	/// <summary>
	/// These are time-grid sizes. MAX_MINUTE_YEAR divided by a site's Delta_time gives the number
	/// of rows in one weather year.
	/// </summary>
	private const int MAX_MINUTE_DAY   = 1440;
	private const int MAX_DAY_YEAR     =  365;
	private const int MAX_MINUTE_YEAR  = 525600;   // 60 * 24 * 365 = 525600


	/// <summary>
	/// These are the base folders and file names of the data sets. Init assigns them, and the
	/// readers concatenate them directly, so each folder path ends in a directory separator.
	/// </summary>
	static private String m_sApplicationPath;
	static private String m_sApplicationDataPath;
	static private String m_sDatenPath;
	static private String m_sModuleDatenXML;
	static private String m_sWRAuswahlDatenXML;
	static private String m_sNetzeDatenXML;
	static private String m_sModuleUserXML;

	/// <summary>
	/// These hold the version strings found by DatenbankAktualisieren and ReadModulParaVersion.
	/// GetDatenbankInfo returns them, and each stays null until its file has been read once.
	/// </summary>
	static private String m_sModuleDatenVersion;
	static private String m_sModuleUserVersion;
	static private String m_sNetzeDatenVersion;
	static private String m_sWRAuswahlDatenVersion;
    static private String m_sModParaDaten;
    static private String m_sModParaVersion;
	static private String m_sStandortDatenXML;
	static private String m_sStandortDatenVersion;

	static private String m_sWetterDatenPath;
	static private String m_sWetterDateiName;
	static private String m_sWetterDateiSuffix;

	/// <summary>
	/// This is the table of locations and their weather files, keyed by the integer location ID.
	/// Init creates it empty, WetterDBAktualisieren replaces it, and GetStandortByLand, IsOrtInDB
	/// and ReadWetterdaten index into it.
	/// </summary>
	static private WetterDBInfo standortWetterTabelle;

	/// <summary>
	/// These are element and attribute names used in XPath queries and when the user file is
	/// written. The static constructor sets them.
	/// </summary>
	static private string xmlAlleElemente;
	static private string xmlUserElemente;
	static private string xmlDateiName;
	static private string xmlDateiVersion;
	static private string xmlUserModulVersion;
	static private string xmlStandortElemente;
	static private string xmlWechselrichterElemente;
	static private string xmlModuleElemente;
	static private string xmlNetzeElemente;

	/// <summary>
	/// This single bit in a category code marks an archive entry. GetWRDatenByKategorie and
	/// findWRbyKategory strip it from the request and test it on each inverter.
	/// </summary>
	static private uint uiArchivFlag;
	/// <summary>
	/// These are the category bits that are split off from a requested inverter category. An entry
	/// must share at least one of them with the request, unlike the remaining bits, all of which it
	/// must contain.
	/// </summary>
	static private uint[] kategorieWR;

	/// <summary>
	/// This native function reads a data file of the given size. It returns the IV, key and data
	/// through out pointers with their lengths, plus a status. CreateMemStream treats a negative
	/// status as failure, copies the three buffers and frees each one with FreeHGlobal. The path is
	/// marshalled as an ANSI string.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("CalcMultiC.dll")]
	static extern int ReadDataFile(
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		string strFilename,
		int  lFileSize,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)]
		out IntPtr pIV,
		out int  iIV,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)]
		out IntPtr pKey,
		out int  iKey,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)]
		out IntPtr pData,
		out int  iData
		);

	/// <summary>
	/// This runs once, before any member is used. It fixes the element names and category flags.
	/// The provider set here is replaced by Init, so parsing behaves the same whether or not Init
	/// has run.
	/// </summary>
	static GenAU_XML_Data()
	{
		provider = new CultureInfo("de-DE"); 
		nfi_de = new CultureInfo("de-DE").NumberFormat;
		xmlAlleElemente         = "csvimport";
		xmlUserElemente         = "Module_Benutzer";
		xmlDateiName            = "name";
		xmlDateiVersion         = "version";
		xmlUserModulVersion     = "Datum";
		xmlStandortElemente     = "Standort";
		xmlWechselrichterElemente ="RENMENO_WR";
		xmlModuleElemente       = "Module";
		xmlNetzeElemente        = "Netze";
		uiArchivFlag            = 0x0200;  // 512
		kategorieWR             = new uint[4]{ 0x0002,
		    	                               0x0080,
		    	                               0x0100,
                                               0x2000 };

    }

	/// <summary>
	/// This must be called before any reader or writer. It points the shipped files and the weather
	/// files at the "data" folder under appPath, and the user module file at a fixed subfolder of
	/// the user's local application data folder. It also resets the location table to an empty one,
	/// so WetterDBAktualisieren has to run again after every Init.
	/// </summary>
	public static void Init(String appPath)
	{
		m_sApplicationPath   = appPath;
		m_sDatenPath         = Path.Combine(m_sApplicationPath, "data") + Path.DirectorySeparatorChar;
		m_sApplicationDataPath   = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "SMA", "SunnyDesign") + Path.DirectorySeparatorChar;
		m_sModuleDatenXML    = "daten_xs2";
		m_sWRAuswahlDatenXML = "daten_xs1";
        m_sModParaDaten      = "daten_xs5";
		m_sNetzeDatenXML     = "daten_xs4";
		m_sModuleUserXML     = "daten_xs99";
		m_sStandortDatenXML  = "daten_xs3";
		m_sWetterDatenPath   = Path.Combine(m_sApplicationPath, "data") + Path.DirectorySeparatorChar;
		m_sWetterDateiName   = "daten_ps";
		m_sWetterDateiSuffix = "";
		standortWetterTabelle = new WetterDBInfo();

		// The separators are set explicitly, so parsing of data values does not depend on how the
		// de-DE culture happens to be defined on the machine.
		provider = new CultureInfo( "de-DE"); 
		provider.NumberFormat.NumberGroupSeparator = ".";
		provider.NumberFormat.NumberDecimalSeparator = ",";
	}

	/// <summary>
	/// This turns any string into an XPath string literal, so names containing quotes still compare
	/// correctly. Text without an apostrophe gets single quotes. Text with an apostrophe but no
	/// double quote gets double quotes. Text with both is split at each apostrophe into concat().
	/// For example, a'b"c becomes concat('a',"'",'b"c'), and null becomes ''.
	/// </summary>
	private static string XPathLiteral(string value)
	{
		if (value == null)
			return "''";
		if (value.IndexOf('\'') < 0)
			return "'" + value + "'";
		if (value.IndexOf('"') < 0)
			return "\"" + value + "\"";
		return "concat('" + value.Replace("'", "',\"'\",'") + "')";
	}

	/// <summary>
	/// This loads a plain XML file, used for the user module file. A DTD in the file makes the
	/// reader throw instead of processing it, and with no resolver no external resource is fetched.
	/// The XPathDocument holds the whole tree in memory, so the reader can be disposed on return.
	/// </summary>
	private static XPathDocument LoadXPathDocument(string fileName)
	{
		XmlReaderSettings settings = new XmlReaderSettings();
		settings.DtdProcessing = DtdProcessing.Prohibit;
		settings.XmlResolver = null;
		using (XmlReader reader = XmlReader.Create(fileName, settings))
		{
			return new XPathDocument(reader);
		}
	}
    	
    /// <summary>
    /// This rebuilds the location table from the locations file in the chosen language. If the file
    /// cannot be decrypted, a FileLoadException propagates and the old table is kept, because the
    /// assignment never happens.
    /// </summary>
    public static void WetterDBAktualisieren(bool deutsch)
    {
	    try
	    {
	    	// The table built here gets no Version. DatenbankAktualisieren assigns that, so
	    	// calling it after this method puts the location version on the new table.
	    	standortWetterTabelle = GetStandortInfo(deutsch);
	    }
	    catch(FileLoadException ex)
	    {
	    	throw ex;
	    }
    }
	
	/// <summary>
	/// This reads the version of every data set. Each read is wrapped separately, so one missing or
	/// unreadable file does not stop the others. A failed entry keeps its previous value, which is
	/// null on first use. A single FileLoadException after all the reads reports that at least one
	/// failed.
	/// </summary>
	public static void DatenbankAktualisieren()
	{
		bool _error = false;
		try
		{
			m_sModuleDatenVersion    = GetVersion( m_sModuleDatenXML );
		}
		catch(Exception)
		{
			_error = true;
		}
		try
		{
			m_sModuleUserVersion    = GetUserVersion( m_sModuleUserXML );
		}
		catch(Exception)
		{
			_error = true;					
		}
		try
		{
			m_sWRAuswahlDatenVersion = GetVersion( m_sWRAuswahlDatenXML );
		}
		catch(Exception)
		{
			_error = true;
		}
		try
		{
			m_sNetzeDatenVersion = GetVersion( m_sNetzeDatenXML );
		}
		catch(Exception)
		{
			_error = true;
		}
        try
        {
            ReadModulParaVersion();
        }
        catch (Exception)
        {
            _error = true;
        }

			try
			{
				// The chained assignment stores the location-file version both in the field
				// returned by GetDatenbankInfo and on the current location table.
				m_sStandortDatenVersion = standortWetterTabelle.Version = GetVersion( m_sStandortDatenXML );
			}
			catch
			{
				_error = true;
			}

		if(_error == true)
		{
			throw new FileLoadException();
		}

	}

	/// <summary>
	/// This returns the names of all locations whose weather file exists, sorted with the default
	/// comparer for strings. Before Init the table is null and this throws.
	/// </summary>
	public static object[] GetWetterDBInfo()
    {
		ArrayList     wetterDBList = new ArrayList(standortWetterTabelle.Count);

		foreach( StandortInfo st in standortWetterTabelle  )
		{
			if( st.FileExist )
			{
				wetterDBList.Add (  st.StandortName );
			}
        }
		
		wetterDBList.Sort();
        return wetterDBList.ToArray();
    }

	/// <summary>
	/// The order is fixed for callers: modules, module parameters, inverters, grids, locations,
	/// user modules. Entries that were never read are null.
	/// </summary>
	public static string[] GetDatenbankInfo()
	{
		string[] strInfo = new string[6]{ m_sModuleDatenVersion,
			                              m_sModParaVersion,
		                                  m_sWRAuswahlDatenVersion, 
		                                  m_sNetzeDatenVersion,
		                                  m_sStandortDatenVersion,
										  m_sModuleUserVersion};
		return strInfo;
	}
	
	/// <summary>
	/// This reads the name and Datum attributes of the first Module_Benutzer element in the plain
	/// user file. A file written by WriteModuleXml yields "Module (User): " followed by its
	/// creation time. A missing file yields "-", and a missing attribute leaves its part empty.
	/// </summary>
	private static string GetUserVersion(string fileName)
	{
		FileInfo infoFile = new FileInfo( m_sApplicationDataPath + fileName); 
		if( infoFile.Exists )
		{
			XPathDocument    myXPathDoc = LoadXPathDocument( m_sApplicationDataPath + fileName );
			XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
			string szXPathQuery         = "//" + GenAU_XML_Data.xmlUserElemente;
			XPathNodeIterator	myIt    = myNav.Select(szXPathQuery);
		    myIt.MoveNext();
			string strValue;
			string strName;
			string strDatei   = string.Empty;
			string strVersion = string.Empty;
			// Attributes are visited one after another on the iterator's own navigator. Only the
			// two known names are kept, in whatever order they appear.
			if( myIt.Current.HasAttributes )
			{
				myIt.Current.MoveToFirstAttribute();
                do
                {
                    strValue = myIt.Current.Value;
                    strName  = myIt.Current.Name;
                    if (strName == GenAU_XML_Data.xmlDateiName)
                    {
                        strDatei = strValue;
                    }
                    else if (strName == GenAU_XML_Data.xmlUserModulVersion)
                    {
                        strVersion = strValue;
                    }
                } while (myIt.Current.MoveToNextAttribute());
			}
			return strDatei + @": " + strVersion;
		}
		return "-" ;
	}
	 
	/// <summary>
	/// This decrypts a shipped file and formats the name and version attributes of its first
	/// csvimport element. For example, name "X" and version "3.1" give "X: V3.1". A failed
	/// decryption throws FileLoadException.
	/// </summary>
	private static string GetVersion(string fileName)
	{
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + fileName);
		
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}

		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery         = "//" + GenAU_XML_Data.xmlAlleElemente;
		XPathNodeIterator	myIt    = myNav.Select(szXPathQuery);
		myIt.MoveNext();
		
		string strValue;
		string strName;
		string strDatei   = string.Empty;
		string strVersion = string.Empty;

		if( myIt.Current.HasAttributes )
		{
			myIt.Current.MoveToFirstAttribute();
			do
			{
				strValue = myIt.Current.Value;
                strName = myIt.Current.Name;
                if (strName == GenAU_XML_Data.xmlDateiName)
                {
                    strDatei = strValue;
                }
                else if (strName == GenAU_XML_Data.xmlDateiVersion)
                {
                    strVersion = strValue;
                }
			} while( myIt.Current.MoveToNextAttribute() );
		}
		return strDatei + @": V" + strVersion;
	}

	/// <summary>
	/// liest je Standort die ID und die Stadt (deutsch oder englisch)
	/// und bildet den Dateinamen der Wetterdaten
	/// </summary>
	private static WetterDBInfo GetStandortInfo(bool deutsch)
	{
		// This builds a fresh table from every Standort element. Each entry holds the parsed ID,
		// the city name in the chosen language, and a weather file name made of the data folder,
		// "daten_ps", the ID and an empty suffix. ID 42, for example, gives "<data
		// folder>daten_ps42".
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sStandortDatenXML);
		
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}

		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente;
		XPathNodeIterator	myIt    = myNav.Select(szXPathQuery);
		string strValue;
		string strName;
        // These are declared outside the loop, so a Standort that lacks a city or ID child reuses
        // the value from the previous element.
        string strLoc = "";
        string strID = "";
		WetterDBInfo wetterDB = new WetterDBInfo();

		while( myIt.MoveNext() )
		{
			if( myIt.Current.HasChildren )
			{
				// This moves the iterator's current navigator down to the first child and walks
				// the siblings. Every child element's value is compared against the known names,
				// and all others are ignored.
				myIt.Current.MoveToFirstChild();
				do
				{
					strValue = myIt.Current.Value;
					strName  = myIt.Current.Name;
					if( deutsch && strName == "StadtDeutsch")
					{
						strLoc = strValue;
					}
					else if( !deutsch && strName == "StadtEnglisch")
					{
							strLoc = strValue;
					}
					else if( strName == "ID")
					{
						strID = strValue;
					}

				}while( myIt.Current.MoveToNext() );
				string strFileName = m_sWetterDatenPath + m_sWetterDateiName + strID + m_sWetterDateiSuffix;
				// Int32.Parse throws FormatException on an empty or non-numeric ID, which aborts
				// the whole table build.
				wetterDB.Add( Int32.Parse(strID), strLoc, strFileName);
			}
		}

		return wetterDB;    
	}

	//////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Liefert Region deutsch/englisch je nach Parameter in einem ArayList
	/// </summary>
	/// <param name="deutsch">bool</param>
	/// <returns>ArrayList</returns>
	public static ArrayList GetRegion(bool deutsch)
	{
		// This returns the distinct region names in the chosen language, in document order and
		// unsorted. Duplicates are removed with a linear Contains, so the cost grows with the
		// square of the number of locations.
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sStandortDatenXML);
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
        string szXPathQuery;
		if(deutsch)
		{
           szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente + "/RegionDeutsch";
		}
		else
		{
          szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente + "/RegionEnglisch";
		}
		XPathNodeIterator myIt = myNav.Select(szXPathQuery);
		ArrayList regionList = new ArrayList(myIt.Count);

		while(myIt.MoveNext())
		{
			string loc = myIt.Current.Value;
			if(!regionList.Contains(loc))
			{
				regionList.Add(loc);
			}
		}
		return regionList;
	}

	//////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Liefert Land deutsch/englisch je nach Parameter in einem ArayList
	/// </summary>
	/// <param name="deutsch">bool</param>
	/// <returns>ArrayList</returns>
	public static ArrayList GetLandByRegion(string region , bool deutsch)
	{
		// This returns the distinct country names, in the chosen language, of all locations whose
		// region equals the given text in that same language. The result is in document order and
		// unsorted. The region is quoted with XPathLiteral, so apostrophes in names still match.
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sStandortDatenXML);
		if (myXPathDoc == null)
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav = myXPathDoc.CreateNavigator();
    	string szXPathQuery;
		if(deutsch)
		{
			szXPathQuery = "//" + 
			               GenAU_XML_Data.xmlStandortElemente + 
			               "[RegionDeutsch=" +
			               XPathLiteral(region) + "]";
		}
		else
		{
			szXPathQuery = "//" + 
				GenAU_XML_Data.xmlStandortElemente + 
				"[RegionEnglisch=" +
				XPathLiteral(region) + "]";
		}
		XPathNodeIterator myIt = myNav.Select(szXPathQuery);
		ArrayList         landList = new ArrayList(myIt.Count);
		while(myIt.MoveNext())
		{
			XPathNodeIterator  it;
			if(deutsch)
			{
				// Only the first Land child of each matching location is read.
				it = myIt.Current.Select("LandDeutsch");
			}
			else
			{
				it = myIt.Current.Select("LandEnglisch");
			}
			it.MoveNext();
			string loc = it.Current.Value;
			if(!landList.Contains(loc))
			{
				landList.Add(loc);
			}
		}
		return landList;
	}
	 

	/// <summary>
	/// This returns the distinct German country names of all locations, sorted. Unlike the other
	/// location queries it has no language switch.
	/// </summary>
	public static object[] GetStandort()
	{
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sStandortDatenXML);
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente + "/LandDeutsch";
		XPathNodeIterator	myIt    = myNav.Select(szXPathQuery);
		ArrayList LocList    = new ArrayList(myIt.Count);
		while( myIt.MoveNext() )
		{
			string strValue = myIt.Current.Value;
			if( !LocList.Contains( strValue ) )
			{
				LocList.Add( strValue );
			}
		}
		LocList.Sort();
        return LocList.ToArray();
	}

	/// <summary>
	/// This returns the distinct city names, in the chosen language, in the given country. A city
	/// is listed only if its ID is in the location table and its weather file exists. Because of
	/// that, WetterDBAktualisieren must have run, or the table from Init is empty and nothing is
	/// returned.
	/// </summary>
	public static ArrayList GetStandortByLand(string land, bool deutsch)
	{
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sStandortDatenXML);
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery;
		if(deutsch)
		{
		    szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente + 
			               "[LandDeutsch=" +
						   XPathLiteral(land) + "]";
		}
		else
		{
			szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente + 
				"[LandEnglisch=" +
				XPathLiteral(land) + "]";
		}
		XPathNodeIterator myIt = myNav.Select(szXPathQuery);
		ArrayList         stadtList = new ArrayList(myIt.Count);
		while( myIt.MoveNext() )
		{
			XPathNodeIterator  it;
			if(deutsch)
			{
				it = myIt.Current.Select("StadtDeutsch");
			}
			else
			{
				it = myIt.Current.Select("StadtEnglisch");
			}
			it.MoveNext();
			string strStadt = it.Current.Value;
			XPathNodeIterator  xmlStationsIDIt = myIt.Current.Select("ID");
			xmlStationsIDIt.MoveNext();
			int xmlStationsID = Int32.Parse( xmlStationsIDIt.Current.Value );

			// The indexer gives null for an ID the table does not hold. That check comes first, so
			// FileExist is never read on a missing entry.
			if(standortWetterTabelle[xmlStationsID]!=null && standortWetterTabelle[xmlStationsID].FileExist)
			{
				if( !stadtList.Contains( strStadt ) )
				{
					stadtList.Add( strStadt );
				}
			}
		}
		return stadtList;
	}

    /// <summary>
    /// This tests only the German country name. An English name therefore returns false even if the
    /// country exists.
    /// </summary>
    public static bool IsLandInDB(string land)
    {
        XPathDocument myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sStandortDatenXML);
        if (myXPathDoc == null)
        {
            throw new FileLoadException();
        }
        XPathNavigator myNav = myXPathDoc.CreateNavigator();
        string szXPathQuery;
        szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente +
                       "[LandDeutsch=" + XPathLiteral(land) + "]";

        XPathNodeIterator myIt = myNav.Select(szXPathQuery);
        if (myIt.Count == 0)
            return false;
        return true;
    }

    /// <summary>
    /// This looks only in the location table, so it does not tell whether the weather file exists.
    /// ReadWetterdaten needs an ID for which this returns true.
    /// </summary>
    public static bool IsOrtInDB(int ortID)
    {
        return standortWetterTabelle[ortID] == null ? false : true;
    }

    //////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Liefert Neigungswinkel anhand des Ortes 
    /// </summary>
    /// <param name="ort">Deutsche Ortsbezeichnung</param>
    /// <returns>int (0 wenn Ort nicht in DB; -1 wenn der Winkel leer ist)</returns>
    public static int GetNeigungByOrt(string ort)
    {
        // This reads the optimal tilt of the location whose German city name matches. With no
        // match the default "0" remains and 0 is returned. With several matches the last one wins.
        // An empty element returns -1, and non-numeric text throws FormatException.
        XPathDocument myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sStandortDatenXML);
        if (myXPathDoc == null)
        {
            throw new FileLoadException();
        }
        XPathNavigator myNav = myXPathDoc.CreateNavigator();
        string szXPathQuery;
        szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente +
            "[StadtDeutsch=" +
            XPathLiteral(ort) + "]";

        XPathNodeIterator myIt = myNav.Select(szXPathQuery);
        string strNeigung = "0";
        while (myIt.MoveNext())
        {
            XPathNodeIterator it;
            it = myIt.Current.Select("OptimalerNeigungswinkel");
            it.MoveNext();
            strNeigung = it.Current.Value;
        }
        if (strNeigung != string.Empty)
            return Int32.Parse(strNeigung);
        return -1;
    }

    //////////////////////////////////////////////////////////////////////////////
    /// <summary>Liefert den Azimut-Wert zum Ort</summary>
    /// <param name="ort">String</param>
    /// <returns>int (0 wenn Ort nicht gefunden, -1 wenn der Azimutwert leer ist)</returns>
    public static int GetAzimutByOrt(string ort)
    {
        // This works like GetNeigungByOrt but reads Azimut_Vorgabe. No match gives 0, an empty
        // value gives -1, and the last of several matches wins.
        XPathDocument myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sStandortDatenXML);
        if (myXPathDoc == null)
        {
            throw new FileLoadException();
        }
        XPathNavigator myNav = myXPathDoc.CreateNavigator();
        string szXPathQuery;
        szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente +
            "[StadtDeutsch=" +
            XPathLiteral(ort) + "]";

        XPathNodeIterator myIt = myNav.Select(szXPathQuery);
        string strAzimut = "0";
        while (myIt.MoveNext())
        {
            XPathNodeIterator it;
            it = myIt.Current.Select("Azimut_Vorgabe");
            it.MoveNext();
            strAzimut = it.Current.Value;
        }
        if (strAzimut != string.Empty)
            return Int32.Parse(strAzimut);
        return -1;
    }

    //////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Liefert Modul-Hersteller je nach Parameter in einem Array
    /// </summary>
    /// <param name="mitU">int  --> 1 ohne Zusatz, sonst mit strUser an den Benutzer-Herstellern</param>
    /// <param name="strUser">string Zusatz für Hersteller aus der Benutzer-Datei</param>
    /// <returns>object[]</returns>
    public static object[] GetModulHersteller(int mitU, string strUser)
    {
        // This merges the manufacturer names from the user file and from the shipped module file
        // into one sorted array. User names come first and get strUser appended unless mitU is 1.
        // With mitU 0 and strUser " (U)", a user name H becomes "H (U)", and a shipped H is then
        // added as a separate entry.
        string szxPathQuery = "//" + GenAU_XML_Data.xmlModuleElemente + "/Hersteller";

        int  iCountUser = 0;   //für die Anzahl der Datensätze von Benutzer          
        int  iCount     = 0;    //für die Anzahl der Datensätze in datenxs2 (alt DB)

        //Benutzer Daten ermitteln

        FileInfo infoFile = new FileInfo( m_sApplicationDataPath + m_sModuleUserXML);
        if(infoFile.Exists)
        {
        XPathDocument UserXPathDoc = LoadXPathDocument( m_sApplicationDataPath + m_sModuleUserXML);
        XPathNavigator UserNav = UserXPathDoc.CreateNavigator();
        XPathNodeIterator UserIt = UserNav.Select(szxPathQuery);
        // The counts serve only as the initial capacity of the result list. The user file is
        // loaded again below to iterate it.
        iCountUser = UserIt.Count;
        }

       //transfer data in datenxs2(alt DB)
        XPathDocument myXPathDoc = GenAU_XML_Data.CreateXPathDocument(m_sDatenPath + m_sModuleDatenXML);
        if (myXPathDoc == null)
        {
            throw new FileLoadException();
        } 
         XPathNavigator myNav = myXPathDoc.CreateNavigator();
         XPathNodeIterator myIt = myNav.Select(szxPathQuery);
         iCount = myIt.Count;
         
         ArrayList HerstellerList = new ArrayList(iCountUser + iCount);
         if(infoFile.Exists)
         {
             XPathDocument  myXPathUser = LoadXPathDocument(m_sApplicationDataPath + m_sModuleUserXML);
             XPathNavigator myNavUser = myXPathUser.CreateNavigator();
             XPathNodeIterator myItUser = myNavUser.Select(szxPathQuery);

                 while (myItUser.MoveNext())
                 {
                     string strDataUser;
                     if (mitU != 1)
                         strDataUser = myItUser.Current.Value + strUser;
                     else
                         strDataUser = myItUser.Current.Value;
                     if (!HerstellerList.Contains(strDataUser))
                     {
                         HerstellerList.Add(strDataUser);
                     }
                 }             
          } 
         // Shipped names are added only if not already present. With mitU 1, a manufacturer found
         // in both files therefore appears once.
         while (myIt.MoveNext())
         {
             string strData = myIt.Current.Value;
             if(!HerstellerList.Contains(strData))
             {
                 HerstellerList.Add(myIt.Current.Value);
             }
         }
         HerstellerList.Sort();
    
        return HerstellerList.ToArray(); 
    }

	/// <summary>
	/// This returns the distinct Material values of the shipped module file, sorted.
	/// </summary>
	public static object[] GetModulMaterial()
    {
        				XPathDocument    myXPathDoc = CreateXPathDocument( m_sDatenPath + m_sModuleDatenXML );
        if( myXPathDoc==null )
        {
                throw new FileLoadException();
        }

        XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
        string szXPathQuery = "//" + GenAU_XML_Data.xmlModuleElemente + "/Material";
        XPathNodeIterator  myIt    = myNav.Select(szXPathQuery);
        ArrayList MaterialList     = new ArrayList(myIt.Count);
        while( myIt.MoveNext() )
        {
            string strValue = myIt.Current.Value;
            if( !MaterialList.Contains( strValue ) )
            {
                    MaterialList.Add( myIt.Current.Value );
            }
        }
        MaterialList.Sort();
        return MaterialList.ToArray();
    }

	/// <summary>
	/// This returns the sorted, distinct module names of one manufacturer. herkunft 1 reads the
	/// plain user file, which throws if it is missing; any other value decrypts the shipped file. A
	/// module is kept if Kategorie is 0, if it has no Kategorie element, or if its category shares
	/// a bit with Kategorie. With Kategorie 3, for example, a category of 2 is kept (2 &amp; 3 = 2)
	/// and a category of 4 is dropped.
	/// </summary>
	public static object[] GetModulTypByHersteller(string hersteller, int herkunft, uint Kategorie)
    {
		XPathDocument    myXPathDoc;
	    if(herkunft == 1)
	    {
	    	myXPathDoc = LoadXPathDocument( m_sApplicationDataPath + m_sModuleUserXML );
	    }
	    else
	    {
			myXPathDoc = CreateXPathDocument( m_sDatenPath + m_sModuleDatenXML );
	    }
		if(myXPathDoc==null)
		{
			throw new FileLoadException();
		}
		XPathNavigator  myNav       = myXPathDoc.CreateNavigator();
		string szXPathQuery         = "//" + 
			GenAU_XML_Data.xmlModuleElemente +
			"[Hersteller=" + XPathLiteral(hersteller) + "]";
		
		XPathNodeIterator myIt      = myNav.Select(szXPathQuery);
		ArrayList	ModulListe      = new ArrayList(myIt.Count);
		
		while( myIt.MoveNext() )        
		{
			XPathNodeIterator itKate = myIt.Current.Select("Kategorie");
			// The iterator is advanced before Count is checked. Count does not depend on the
			// position, so an absent Kategorie element leads to the unfiltered branch.
			itKate.MoveNext();
			if( itKate.Count > 0 && Kategorie > 0)
			{
				if( (Kategorie & UInt32.Parse(itKate.Current.Value) ) >= 1)
				{
					XPathNodeIterator it1 = myIt.Current.Select("Modulbezeichnung");
					it1.MoveNext();
					string strMod = it1.Current.Value;
					if( !ModulListe.Contains( strMod ) )
					{
						ModulListe.Add( strMod );
					}
				} 
			}
			else
			{
				XPathNodeIterator it1 = myIt.Current.Select("Modulbezeichnung");
				it1.MoveNext();
				string strMod = it1.Current.Value;
				if( !ModulListe.Contains( strMod ) )
				{
					ModulListe.Add( strMod );
				}
			}
		}
        ModulListe.Sort();
		return ModulListe.ToArray();
	}

	/// <summary>
	/// This is like GetModulTypByHersteller, but with one mask that excludes modules and one that
	/// requires them. A module whose category shares a bit with Kategorie_ohne is dropped. If
	/// Kategorie_mit is non-zero, the category must also share a bit with it. If both masks are 0,
	/// or the module has no Kategorie element, it is kept.
	/// </summary>
	public static object[] GetModulTypByHersteller_ohneKat(string hersteller, int herkunft, uint Kategorie_ohne, uint Kategorie_mit)
	{
		XPathDocument    myXPathDoc;
		if( herkunft == 1 )
		{
			myXPathDoc = LoadXPathDocument( m_sApplicationDataPath + m_sModuleUserXML );
		}
		else
		{
			myXPathDoc = CreateXPathDocument( m_sDatenPath + m_sModuleDatenXML );
		}
		if( myXPathDoc == null )
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery         = "//" + 
			GenAU_XML_Data.xmlModuleElemente +
			"[Hersteller=" + XPathLiteral(hersteller) + "]";
		
		XPathNodeIterator myIt      = myNav.Select(szXPathQuery);
		ArrayList	ModulListe      = new ArrayList(myIt.Count);
		
		while( myIt.MoveNext() )        
		{
			XPathNodeIterator itKateg = myIt.Current.Select("Kategorie");
			itKateg.MoveNext();
			if( itKateg.Count > 0 )
			{
				if( Kategorie_ohne > 0 || Kategorie_mit > 0 )
				{
					// This is a worked case with ohne 4 and mit 1. Category 1 is kept. Category 5
					// is dropped by ohne, because 5 & 4 = 4. Category 2 is dropped because it
					// shares no bit with mit.
					bool bMit = ((Kategorie_mit & UInt32.Parse(itKateg.Current.Value)) >= 1);
					bool bOhne = ((Kategorie_ohne & UInt32.Parse(itKateg.Current.Value)) < 1);
					if( Kategorie_mit == 0 )
					{
						if( bOhne )
						{
							XPathNodeIterator itModul = myIt.Current.Select("Modulbezeichnung");
							itModul.MoveNext();
							string strMod = itModul.Current.Value;
							if( !ModulListe.Contains( strMod ) )
							{
								ModulListe.Add( strMod );
							}
						} 
					}
					else
					{
						if( bMit && bOhne )
						{
							XPathNodeIterator itModul = myIt.Current.Select("Modulbezeichnung");
							itModul.MoveNext();
							string strMod = itModul.Current.Value;
							if( !ModulListe.Contains( strMod ) )
							{
								ModulListe.Add( strMod );
							}
						} 
					}
				} 
				else
				{
					XPathNodeIterator it1 = myIt.Current.Select("Modulbezeichnung");
					it1.MoveNext();
					string strMod = it1.Current.Value;
					if( !ModulListe.Contains( strMod ) )
					{
						ModulListe.Add( strMod );
					}
				}
			}
			else
			{
				XPathNodeIterator it1 = myIt.Current.Select("Modulbezeichnung");
				it1.MoveNext();
				string strMod = it1.Current.Value;
				if( !ModulListe.Contains( strMod ) )
				{
					ModulListe.Add( strMod );
				}
			}
		}
		ModulListe.Sort();
		return ModulListe.ToArray();
	}

	/// <summary>
	/// This adds the caller's current inverter name if it is non-empty and missing, then sorts.
	/// That way the current selection always stays in the list even when the filter would exclude
	/// it.
	/// </summary>
	private static object[] AddAndSortWR_List( ArrayList strListe, string strWR )
	{
		if( strWR != null && strWR != string.Empty)
		{
			if(!strListe.Contains(strWR) )
			{
				strListe.Add( strWR );
			}
		}
		strListe.Sort();    
		return strListe.ToArray();
	}

	/// <summary>
	/// This returns every distinct inverter name, plus strWR, sorted.
	/// </summary>
	public static object[] GetWRDaten( string strWR )
	{
		XPathDocument    myXPathDoc = CreateXPathDocument( m_sDatenPath + m_sWRAuswahlDatenXML );
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery = "//" + GenAU_XML_Data.xmlWechselrichterElemente;
		XPathNodeIterator  myIt     = myNav.Select(szXPathQuery);
		ArrayList WRList           = new ArrayList(myIt.Count);
		while( myIt.MoveNext() )
		{
			XPathNodeIterator it1 = myIt.Current.Select("Bezeichnung");
			it1.MoveNext();
			string strBezeichnung = it1.Current.Value;
			if( !WRList.Contains( strBezeichnung ) )
			{
				WRList.Add( strBezeichnung );
			}
		}
		return AddAndSortWR_List( WRList, strWR );
    }

	/// <summary>
	/// This returns the inverter names that match a category request, plus strWR, sorted. The
	/// request is split in three: the kategorieWR flags it fully contains, the archive flag, and
	/// the remaining bits. findWRbyKategory tests each entry against those parts.
	/// </summary>
	public static object[] GetWRDatenByKategorie(uint kategorie, string strWR)
	{
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sWRAuswahlDatenXML);
		if(myXPathDoc==null)
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery         = "//" + GenAU_XML_Data.xmlWechselrichterElemente;
		XPathNodeIterator myIt      = myNav.Select(szXPathQuery);
		ArrayList WRList            = new ArrayList(myIt.Count);
		
		uint tmpKategorie           = 0;
        // Each flag from kategorieWR that is set in the request moves from kategorie to
        // tmpKategorie. Subtracting a bit known to be set clears it. For example, 0x0282 gives
        // tmpKategorie 0x0082 and leaves 0x0200.
        for (int i = 0; i < kategorieWR.Length; i++)
        {
            if ((kategorie & kategorieWR[i]) == kategorieWR[i])
            {
                tmpKategorie += kategorieWR[i];
                kategorie -= kategorieWR[i];
            }
        }
        // Here the leftover 0x0200 sets blnArchiv and leaves kategorie at 0. Since 0 & x == 0
        // holds for every x, an empty remainder places no constraint on entries.
        bool blnArchiv = (kategorie & uiArchivFlag) == uiArchivFlag; // 0x0200
        if (blnArchiv)
        {
            kategorie -= uiArchivFlag;
        }
        while (myIt.MoveNext())
		{
			XPathNodeIterator itKateg = myIt.Current.Select("KategorieCode");
			itKateg.MoveNext();
			// UInt32.Parse throws if an inverter lacks a numeric KategorieCode, and that ends the
			// whole query.
			uint akKategorie = UInt32.Parse(itKateg.Current.Value);

			if (findWRbyKategory(kategorie, tmpKategorie, blnArchiv, akKategorie))
			{
				XPathNodeIterator itBezeichn = myIt.Current.Select("Bezeichnung");
				itBezeichn.MoveNext();
				string strBezeichnung = itBezeichn.Current.Value;
				if (!WRList.Contains(strBezeichnung))
				{
					WRList.Add(strBezeichnung);
				}
			}
		}
		return AddAndSortWR_List(WRList, strWR);
    }
	
	/// <summary>
	/// This keeps the inverters whose CountryCode shares at least one bit with landID, so landID
	/// can request several countries at once.
	/// </summary>
	public static object[] GetWRDatenByLand(uint landID, string strWR)
	{
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sWRAuswahlDatenXML);
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery = "//" + GenAU_XML_Data.xmlWechselrichterElemente;
		XPathNodeIterator	myIt    = myNav.Select(szXPathQuery);
		ArrayList WRList            = new ArrayList(myIt.Count);
		while( myIt.MoveNext() )
		{
			XPathNodeIterator land_it  = myIt.Current.Select("CountryCode");
			land_it.MoveNext();
			uint akLand               = UInt32.Parse(land_it.Current.Value);
			if( ( landID & akLand) >= 1  )
			{
				XPathNodeIterator it   = myIt.Current.Select("Bezeichnung");
				it.MoveNext();
				string strBezeichnung  = it.Current.Value;
				if( !WRList.Contains( strBezeichnung ) )
				{
					WRList.Add( strBezeichnung );
				}
			}
		}
		return AddAndSortWR_List( WRList, strWR );
    }
	
	/// <summary>
	/// This combines the category split of GetWRDatenByKategorie with the country-bit test of
	/// GetWRDatenByLand. An entry is kept only when both tests pass.
	/// </summary>
	public static object[] GetWRDatenByKategorieUndLand(uint kategorie, uint landID, string strWR)
	{
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sWRAuswahlDatenXML);
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery = "//" + GenAU_XML_Data.xmlWechselrichterElemente;
		XPathNodeIterator	myIt    = myNav.Select(szXPathQuery);
		ArrayList WRList            = new ArrayList(myIt.Count);

		uint tmpKategorie = 0;

        // This is the same split of the request into flag bits, archive bit and remainder as in
        // GetWRDatenByKategorie.
        for (int i = 0; i < kategorieWR.Length; i++)
        {
            if ((kategorie & kategorieWR[i]) == kategorieWR[i])
            {
                tmpKategorie += kategorieWR[i];
                kategorie -= kategorieWR[i];
            }
        }
        bool blnArchiv = (kategorie & uiArchivFlag) == uiArchivFlag; // 0x0200
        if (blnArchiv)
        {
            kategorie -= uiArchivFlag;
        }
        while (myIt.MoveNext())
        {
            XPathNodeIterator itKateg = myIt.Current.Select("KategorieCode");
            itKateg.MoveNext();
            uint akKategorie = UInt32.Parse(itKateg.Current.Value);

            XPathNodeIterator land_it = myIt.Current.Select("CountryCode");
            land_it.MoveNext();
            uint akLand = UInt32.Parse(land_it.Current.Value);

            if (findWRbyKategory(kategorie, tmpKategorie, blnArchiv, akKategorie) && ((landID & akLand) >= 1))
            {
                XPathNodeIterator it = myIt.Current.Select("Bezeichnung");
                it.MoveNext();
                string strBezeichnung = it.Current.Value;
                if (!WRList.Contains(strBezeichnung))
                {
                    WRList.Add(strBezeichnung);
                }
            }
        }
        return AddAndSortWR_List(WRList, strWR);
    }


	/// <summary>
	/// This decides whether an inverter's category aktKategory satisfies a split request. An
	/// archive entry is rejected when the request carried the archive flag. Every remaining request
	/// bit must be present. If any split-off flags were requested, at least one of them must be
	/// present. For a request of 0x0282: entry 0x0080 passes, entry 0x0280 is an archive entry and
	/// fails, and entry 0x0004 shares no split-off flag and fails.
	/// </summary>
	private static bool findWRbyKategory(uint kategory, uint wrKategory, bool archiv, uint aktKategory)
	{
		bool isArchiv = (aktKategory & uiArchivFlag) == uiArchivFlag; // 0x0200                   
		if( wrKategory > 0 )
		{
			if( !(isArchiv && archiv) )
			{
				if( ( kategory & aktKategory ) == kategory &&
					( wrKategory & aktKategory) >= 1 )                       
				{
					return true;
				}
			}
			return false;
		}
		else
		{
			if( !(isArchiv && archiv) )
			{
				if( ( kategory & aktKategory ) == kategory )        
				{
					return true;
				}
			}        
			return false;
		}
	}

    /// <summary>
    /// This returns the distinct Volt values of the grids whose Kategorie bits all lie inside the
    /// given mask. It is a subset test, so a grid with category 0 always matches. With a mask of 5,
    /// categories 1 and 4 match, but 6 does not, because 6 &amp; 5 = 4. The values are sorted as
    /// strings.
    /// </summary>
    public static object[] GetNetzByKategorie(uint kategorie)
    {
                XPathDocument myXPathDoc = CreateXPathDocument( m_sDatenPath + m_sNetzeDatenXML);
                if (myXPathDoc == null)
                {
                    throw new FileLoadException();
                }
                XPathNavigator myNav = myXPathDoc.CreateNavigator();
                string szXPathQuery = "//" + GenAU_XML_Data.xmlNetzeElemente;
                XPathNodeIterator myIt = myNav.Select(szXPathQuery);
                ArrayList NetzeList = new ArrayList(myIt.Count);

                while (myIt.MoveNext())
                {
                    XPathNodeIterator itKate = myIt.Current.Select("Kategorie");
                    itKate.MoveNext();

                    uint wert = UInt32.Parse(itKate.Current.Value);
                    if ((kategorie & wert) == wert)
                    {
                            XPathNodeIterator itVolt = myIt.Current.Select("Volt");
                            itVolt.MoveNext();
                            string strNetz = itVolt.Current.Value;
                            if (!NetzeList.Contains(strNetz))
                            {
                            NetzeList.Add(strNetz);
                            }
                   }
                }
                NetzeList.Sort();
                return NetzeList.ToArray();
     }

	// öffentliche Methoden
	public static void GetStructWRByBezeichnung(string bezeichnung,
		                                      ref GenAuPlusCalcLib.StructWR   wR)
	{
		// This fills a caller's inverter struct from the entry named bezeichnung. If no entry is
		// found, only WR_InDB, KategorieCode, Bezeichnung and Netzspannung are reset, and every
		// other field keeps the caller's value. With several matches, each match overwrites the
		// values of the one before.
		XPathDocument    myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sWRAuswahlDatenXML);
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery;
		szXPathQuery = "//" + GenAU_XML_Data.xmlWechselrichterElemente +
			"[Bezeichnung=" +
			XPathLiteral(bezeichnung) + "]";
		XPathNodeIterator myIt = myNav.Select(szXPathQuery);

		if( myIt.Count == 0 )
		{
			wR.WR_InDB       = false;
			wR.KategorieCode = 0;
			wR.Bezeichnung   = null;
			wR.Netzspannung  = 0.0;
		}
		else
		{
			wR.WR_InDB       = true;
		}

		string strValue;
		double dValue;
		string strName; 
		
		// Every child is first parsed as a double. A value that fails to parse, such as text,
		// becomes 0.0, and the name test below decides whether the double or the raw string is
		// stored.
		while( myIt.MoveNext() )
		{
			if( myIt.Current.HasChildren )
			{
				myIt.Current.MoveToFirstChild();
				do
				{
					strValue = myIt.Current.Value;
					strName  = myIt.Current.Name;
					dValue   = 0; 

					try
					{
						dValue = Double.Parse( strValue, provider );
					}
					catch
					{
						dValue = 0.0;
					}

                     if( strName == "Bezeichnung" )
					{
						wR.Bezeichnung                = strValue;
					}
					else if( strName == "PvSpannungsbereichMppMin" )
					{
						wR.PVSpannungsbereichMppMin   = dValue;      
					}
					else if( strName == "PvSpannungsbereichMppMax" )
					{
						wR.PVSpannungsbereichMppMax   = dValue;      
					}
					else if( strName == "MinMppSpannungVon" )
					{
						wR.MinMppSpannungVon   = dValue;      
					}
					else if( strName == "MinMppSpannungBis" )
					{
						wR.MinMppSpannungBis   = dValue;      
					}
					else if( strName == "MaxMppSpannung" )
					{
						wR.MaxMppSpannung             = dValue;      
					}
					else if( strName == "MaxDcStrom")
					{
						// Both MaxDcStrom and MaxDcStromA write to index 0, so whichever comes
						// later in the element wins. The arrays written at indices 0 to 2 must
						// already exist in the struct, because this method allocates none.
						wR.MaxDcStrom[0]                    = dValue;
					}
					else if( strName == "MaxDcStromA")
					{
						wR.MaxDcStrom[0]                    = dValue;
					}
					else if( strName == "MaxDcStromB")
					{
						wR.MaxDcStrom[1]                    = dValue;
					}
					else if( strName == "MaxDcStromC")
					{
						wR.MaxDcStrom[2]                    = dValue;
					}
					else if( strName == "MaxDcStromKurzschlussA")
					{
						wR.MaxDcStromKurzschluss[0]         = dValue;
					}
					else if( strName == "MaxDcStromKurzschlussB")
					{
						wR.MaxDcStromKurzschluss[1]         = dValue;
					}
					else if( strName == "MaxDcStromKurzschlussC")
					{
						wR.MaxDcStromKurzschluss[2]         = dValue;
					}
					else if( strName == "MaxDcLeistung" )
					{
						wR.MaxDcLeistung              = dValue;      
					}
					else if( strName == "EmpfohleneMinSpannung" )
					{
						wR.EmpfohleneMinSpannung      = dValue;      
					}
					else if( strName == "MaxDcSpannung" )
					{
						wR.MaxDcSpannung              = dValue;      
					}
					else if( strName == "AcNennleistung" )
					{
						wR.AcNennLeistung             = dValue;      
					}
					else if( strName == "KlirrfaktorDesNetzstromes" )
					{
						wR.KlirrfaktorDesNetzstromes  = strValue;      
					}
					else if( strName == "EmpfohleneMaxPvLeistung" )
					{
						wR.EmpfohleneMaxPvLeistung    = dValue;      
					}
					else if( strName == "MaxStringanzahlParallel" )
					{
						// MaxStringanzahlParallel without a suffix also fills input A, the same
						// way MaxDcStrom does.
						wR.MaxStringanzahlParallelA   = dValue;      
					}
					else if( strName == "MaxStringanzahlParallelA" )
					{
						wR.MaxStringanzahlParallelA   = dValue;      
					}
					else if( strName == "MaxStringanzahlParallelB" )
					{
						wR.MaxStringanzahlParallelB   = dValue;      
					}
					else if( strName == "MaxStringanzahlParallelC" )
					{
						wR.MaxStringanzahlParallelC   = dValue;      
					}
					else if( strName == "EigenverbrauchBeiBetrieb" )
					{
						wR.EigenverbrauchBeiBetrieb   = dValue;      
					}
					else if( strName == "EigenverbrauchImNachtbetrieb" )
					{
						wR.EigenverbrauchImNachtbetrieb = dValue;      
					}
					else if( strName == "MaxAcLeistung" )
					{
						wR.MaxAcLeistung        = dValue;      
					}
					else if( strName == "ArbeitsbereichNetzspannungVon" )
					{
						wR.ArbeitsbereichNetzspannungVon = dValue;      
					}
					else if( strName == "ArbeitsbereichNetzspannungBis" )
					{
						wR.ArbeitsbereichNetzspannungBis   = dValue;      
					}
					else if( strName == "EinstellbereichNetzfrequenzVon" )
					{
						wR.EinstellbereichNetzfrequenzVon   = dValue;      
					}
					else if( strName == "EinstellbereichNetzfrequenzBis" )
					{
						wR.EinstellbereichNetzfrequenzBis   = dValue;      
					}
					else if( strName == "ArbeitsbereichNetzfrequenzVon" )
					{
						wR.ArbeitsbereichNetzfrequenzVon = dValue;      
					}
					else if( strName == "ArbeitsbereichNetzfrequenzBis" )
					{
						wR.ArbeitsbereichNetzfrequenzBis = dValue;      
					}
					else if( strName == "MaxWirkungsgrad" )
					{
						wR.MaxWirkungsgrad     = dValue;      
					}
					else if( strName == "WirkungsgradEu" )
					{
						wR.WirkungsgradEu      = dValue;      
					}
					else if( strName == "WirkungsgradNen" )
					{
						wR.WirkungsgradNen     = dValue;      
					}
					else if( strName == "ZulaessigeUmgebungsTemperaturVon" )
					{
						wR.ZulaessigeUmgebungsTemperaturVon   = dValue;      
					}
					else if( strName == "ZulaessigeUmgebungsTemperaturBis" )
					{
						wR.ZulaessigeUmgebungsTemperaturBis   = dValue;      
					}
					else if( strName == "Schutzart" )
					{
						wR.Schutzart    = strValue;      
					}
					else if( strName == "Breite" )
					{
						wR.Breite       = strValue;      
					}
					else if( strName == "Hoehe" )
					{
						wR.Hoehe        = strValue;      
					}
					else if( strName == "Tiefe" )
					{
						wR.Tiefe        = strValue;      
					}
					else if( strName == "Gewicht" )
					{
						wR.Gewicht      = strValue;      
					}
					else if( strName == "Netzimpedanz" )
					{
						wR.Netzimpedanz = dValue;      
					}
					else if( strName == "MaxKabelQuerschnittDC" )
					{
						wR.MaxKabelQuerschnittDC = dValue;      
					}
					else if( strName == "MaxKabelQuerschnittAC" )
					{
						wR.MaxKabelQuerschnittAC = dValue;      
					}
					else if( strName == "k0" )
					{
						wR.k0 = dValue;      
					}
					else if( strName == "k1" )
					{
						wR.k1 = dValue;      
					}
					else if( strName == "k2" )
					{
						wR.k2 = dValue;      
					}
					else if( strName == "KategorieCode" )
					{
						// The integer fields use Int32.Parse or UInt32.Parse outside the try.
						// Non-numeric text in them therefore throws instead of falling back to 0.
						wR.KategorieCode = Int32.Parse(strValue);      
					}
					else if( strName == "Bild" )
					{
						// The picture's file name, in the data folder; its readers take it as a path.
						wR.Bild = m_sDatenPath + strValue;      
					}
					else if( strName == "GetrennteEingaenge" )
					{
						wR.GetrennteEingaenge = Int32.Parse(strValue);      
					}
					else if( strName == "NetzCode" )
					{
						wR.NetzCode = Int32.Parse(strValue);      
					}
                    else if (strName == "DCNennbetriebsspannung")
                    {
                        wR.DCNennbetriebsspannung = dValue;
                    }
                    else if (strName == "WR_ID")
                    {
                        wR.WR_ID = Int32.Parse(strValue);
                    }
                    else if (strName == "CountryCode")
                    {
                        wR.CountryCode = UInt32.Parse(strValue);
                    }
                    else if (strName == "VerschiebungsfaktorMin")
                    {
                        wR.VerschiebungsfaktorMin = dValue;
                    }
				}while( myIt.Current.MoveToNext() );
			}
		}
	}

	/// <summary>
	/// This fills a caller's module struct from the entry that matches both name and manufacturer.
	/// herkunft 1 reads the plain user file, and any other value reads the decrypted shipped file.
	/// Modul_InDB reports whether a match exists. strDuennMod lists the Material values that mark a
	/// thin-film module.
	/// </summary>
	public static void GetStructModByBezeichnung(string bezeichnung, 
		                                       string hersteller, 
		                                       ref GenAuPlusCalcLib.StructModule mod,
		                                       int herkunft,
		                                       string[] strDuennMod)
	{        
        XPathDocument myXPathDoc = null;
				
		/////////////////////////////////////////////////////////////////////////
		// erweitert für User-Modul
		/////////////////////////////////////////////////////////////////////////
		// herkunft = 1 --> Benutzer-Module, sonst Moduldatenbank
		if(herkunft == 1)
		{
			bool bError = false;
			try
			{
				// For user modules, Kategorie is preset to 1 before reading. A user module without
				// a Kategorie element therefore reports 1, and a Kategorie element, if present,
				// overwrites it.
				myXPathDoc = LoadXPathDocument( m_sApplicationDataPath + m_sModuleUserXML );
				mod.Kategorie = 1;
				mod.User_Modul = true;
			}
			catch(IOException)
			{
				// Only IOException, which includes a missing file or folder, becomes
				// FileLoadException. Malformed XML still propagates as XmlException.
				bError = true;
			}
			if(bError)
			{
				throw new FileLoadException();
			}
		}
		else
		{
			myXPathDoc = CreateXPathDocument( m_sDatenPath + m_sModuleDatenXML);
			mod.User_Modul = false;
		}
		if( myXPathDoc == null )
		{
			throw new FileLoadException();
		}

		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery;
		szXPathQuery = "//" + GenAU_XML_Data.xmlModuleElemente +
			"[Modulbezeichnung=" +
			XPathLiteral(bezeichnung) + "][Hersteller=" +
			XPathLiteral(hersteller) + "]";
		XPathNodeIterator myIt = myNav.Select(szXPathQuery);

		switch( myIt.Count )
		{
			case 0:
				mod.Modul_InDB = false;
				break;
			default:
				mod.Modul_InDB = true;
				break;
		}
		string strValue;
		double dValue;
		string strName; 
		
		while( myIt.MoveNext() )
		{
			if( myIt.Current.HasChildren )
			{
				myIt.Current.MoveToFirstChild();
				do
				{
					strValue = myIt.Current.Value;
					strName  = myIt.Current.Name;
					dValue   = 0; 

					try
					{
						dValue = Double.Parse( strValue, provider );
					}
					catch
					{
						dValue = 0.0;
					}

					if(       strName == "Hersteller" )
					{
						mod.Hersteller          = strValue;
					}
					else if ( strName == "Modulbezeichnung" )
					{
						mod.Modulbezeichnung    = strValue;
					}
					else if( strName == "Material" )
					{
						mod.Material            = strValue;
					}
					else if( strName == "Nennleistung" )
					{
						mod.Nennleistung        = dValue;
					}
					else if( strName == "MppSpannung" )
					{
						mod.MppSpannung         = dValue;
					}
					else if( strName == "Toleranz_MppSpg" )
					{
						mod.Toleranz_MppSpg     = dValue;
					}
					else if( strName == "MppStrom" )
					{
						mod.MppStrom            = dValue;
					}
					else if( strName == "Toleranz_MppStrom" )
					{
						mod.Toleranz_MppStrom   = dValue;
					}
					else if( strName == "Kurzschlussstrom" )
					{
						mod.Kurzschlussstrom    = dValue;
					}
					else if( strName == "Toleranz_Kurzschlussstrom" )
					{
						mod.Toleranz_Kurzschlussstrom   = dValue;
					}
					else if( strName == "Leerlaufspannung" )
					{
						mod.Leerlaufspannung    = dValue;
					}
					else if( strName == "Toleranz_Leerlaufspg" )
					{
						mod.Toleranz_Leerlaufspg = dValue;
					}
					else if( strName == "AnzahlZellenInModul" )
					{
						mod.AnzahlZellenInModul      = strValue;
					}
					else if( strName == "ZulaessigeSystemspannungModul" )
					{
						mod.ZulaessigeSystemspannungModul = dValue;
					}
					else if( strName == "StcWirkungsgrad" )
					{
						mod.StcWirkungsgrad     = dValue;
					}
					else if( strName == "TemperaturkoeffizientLeerlaufspannung" )
					{
						mod.TemperaturkoeffizientLeerlaufspannung = dValue;
					}
					else if( strName == "TemperaturkoeffizientKurzschlussstrom" )
					{
						mod.TemperaturkoeffizientKurzschlussstrom = dValue;
					}
					else if( strName == "TemperaturkoeffizientMppSpannung" )
					{
						mod.TemperaturkoeffizientMppSpannung      = dValue;
					}
					else if( strName == "TemperaturkoeffizientMppStrom" )
					{
						mod.TemperaturkoeffizientMppStrom         = dValue;
					}
					else if( strName == "Laenge" )
					{
						mod.ModulLaenge         = dValue;
					}
					else if( strName == "Breite" )
					{
						mod.ModulBreite         = dValue;
					}
					else if( strName == "Flaeche" )
					{
						mod.Flaeche             = dValue;
					}
					else if( strName == "Gewicht" )
					{
						mod.Gewicht             = strValue;
					}                    
					else if( strName == "Kategorie" )
					{
						mod.Kategorie   = Int32.Parse(strValue);
					}
				} while( myIt.Current.MoveToNext() );
				// Suche in den Dünnschichtmodulen
				for( int i = 0; i < strDuennMod.Length; i++)
				{
					// Duennschichtmodul becomes true on the first list entry equal to Material.
					// Each non-matching entry before that sets it to false. An empty list leaves
					// the caller's value unchanged.
					if( mod.Material == strDuennMod[i])
					{
						mod.Duennschichtmodul = true;
						break;
					}
					mod.Duennschichtmodul = false;
				}
			}
		}
	}

	/// <summary>
	/// This adds one module to the user file. If the file does not exist, its folder is created and
	/// a new document is written with the root, its name attribute, a Datum attribute holding the
	/// current local time, and the module. Otherwise the module element is appended to the root,
	/// and the Datum attribute keeps its original time. A structMod that is not a StructModule
	/// throws InvalidCastException.
	/// </summary>
	public static void WriteModuleXml(object structMod)
	{
		StructModule mod = (StructModule)structMod;
		{
			FileInfo infoFile = new FileInfo( m_sApplicationDataPath + m_sModuleUserXML);

			if( !infoFile.Exists )
			{
				XmlTextWriter textWriter = null;
				Directory.CreateDirectory( m_sApplicationDataPath );
				textWriter = new XmlTextWriter( m_sApplicationDataPath + m_sModuleUserXML, System.Text.Encoding.UTF8 );
				textWriter.Formatting = Formatting.Indented;
				textWriter.WriteStartDocument();
				textWriter.WriteStartElement( GenAU_XML_Data.xmlUserElemente );
				textWriter.WriteAttributeString( GenAU_XML_Data.xmlDateiName, "Module (User)");
				textWriter.WriteAttributeString( GenAU_XML_Data.xmlUserModulVersion, System.DateTime.Now.ToString());
				textWriter.WriteStartElement( "Module" );

				textWriter.WriteStartElement( "Hersteller" );
				textWriter.WriteString( mod.Hersteller );
				textWriter.WriteEndElement();
				textWriter.WriteElementString( "Modulbezeichnung",              mod.Modulbezeichnung );
				textWriter.WriteElementString( "Material",                      mod.Material );
				// Numbers are formatted with German number formatting. Their decimal comma matches
				// the provider that GetStructModByBezeichnung uses to read them back.
				textWriter.WriteElementString( "Nennleistung",                  mod.Nennleistung.ToString(nfi_de));
				textWriter.WriteElementString( "MppSpannung",                   mod.MppSpannung.ToString(nfi_de));
				textWriter.WriteElementString( "Toleranz_MppSpg",               mod.Toleranz_MppSpg.ToString(nfi_de));
				textWriter.WriteElementString( "MppStrom",                      mod.MppStrom.ToString(nfi_de));
				textWriter.WriteElementString( "Toleranz_MppStrom",             mod.Toleranz_MppStrom.ToString(nfi_de));
				textWriter.WriteElementString( "Leerlaufspannung",              mod.Leerlaufspannung.ToString(nfi_de));
				textWriter.WriteElementString( "Toleranz_Leerlaufspg",          mod.Toleranz_Leerlaufspg.ToString(nfi_de));
				textWriter.WriteElementString( "Kurzschlussstrom",              mod.Kurzschlussstrom.ToString(nfi_de));
				textWriter.WriteElementString( "Toleranz_Kurzschlussstrom",     mod.Toleranz_Kurzschlussstrom.ToString(nfi_de));
				textWriter.WriteElementString( "AnzahlZellenInModul",           mod.AnzahlZellenInModul);
				textWriter.WriteElementString( "ZulaessigeSystemspannungModul", mod.ZulaessigeSystemspannungModul.ToString(nfi_de));
				textWriter.WriteElementString( "StcWirkungsgrad",               mod.StcWirkungsgrad.ToString(nfi_de));
				textWriter.WriteElementString( "TemperaturkoeffizientLeerlaufspannung", mod.TemperaturkoeffizientLeerlaufspannung.ToString(nfi_de));
				textWriter.WriteElementString( "TemperaturkoeffizientKurzschlussstrom", mod.TemperaturkoeffizientKurzschlussstrom.ToString(nfi_de));
				textWriter.WriteElementString( "TemperaturkoeffizientMppSpannung",      mod.TemperaturkoeffizientMppSpannung.ToString(nfi_de));
				textWriter.WriteElementString( "TemperaturkoeffizientMppStrom",         mod.TemperaturkoeffizientMppStrom.ToString(nfi_de));
				textWriter.WriteElementString( "Laenge",                        mod.ModulLaenge.ToString(nfi_de));
				textWriter.WriteElementString( "Breite",                        mod.ModulBreite.ToString(nfi_de));
				textWriter.WriteElementString( "Flaeche",                       mod.Flaeche.ToString(nfi_de));
				textWriter.WriteElementString( "Gewicht",                       mod.Gewicht);
				textWriter.WriteElementString( "Kategorie",                     mod.Kategorie.ToString(nfi_de));
				textWriter.WriteEndElement();
				textWriter.WriteEndDocument();

				textWriter.Close();
			}
			else
			{
				// This is the update path. XMLManipulation builds the element in the same child
				// order as the first-write path above, so both paths produce the same layout.
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load( m_sApplicationDataPath + m_sModuleUserXML );
				XmlElement newElement = XMLManipulation( structMod, xmlDoc );
				xmlDoc.DocumentElement.AppendChild(newElement);
				xmlDoc.Save( m_sApplicationDataPath + m_sModuleUserXML );
			}
		}
	}

	/// <summary>
	/// This replaces the user module found by its old manufacturer and name with a new element
	/// built from structMod. The old values are passed separately, so a rename can be applied.
	/// ReplaceChild works only when the matched Module is a direct child of the root, which is
	/// where WriteModuleXml puts it. A missing file does nothing.
	/// </summary>
	public static void AendereModuleXml(object structMod, string modulHersteller, string modulTyp)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		StructModule mod = (StructModule)structMod;
		FileInfo infoFile = new FileInfo( m_sApplicationDataPath + m_sModuleUserXML );
		if( infoFile.Exists )
		{
			xmlDoc.Load( m_sApplicationDataPath + m_sModuleUserXML ); 
			string szXPathQuery = "//" + GenAU_XML_Data.xmlModuleElemente +
				"[Modulbezeichnung=" +
				XPathLiteral(modulTyp) + "][Hersteller=" +
				XPathLiteral(modulHersteller) + "]";
			XmlNode oldNode = xmlDoc.SelectSingleNode(szXPathQuery);
			XmlElement oldChild = (XmlElement)oldNode;
			XmlElement newChild = XMLManipulation( structMod, xmlDoc );
			xmlDoc.DocumentElement.ReplaceChild( newChild, oldChild );
			xmlDoc.Save( m_sApplicationDataPath + m_sModuleUserXML );
		}
	} 

	/// <summary>
	/// This builds an unattached Module element owned by doc, with one child per stored field in a
	/// fixed order. The element can be added only to that same document. Double fields are written
	/// with German number formatting, and string fields are written as they are.
	/// </summary>
	public static XmlElement XMLManipulation(object structMod, XmlDocument doc)
	{
		StructModule mod = (StructModule)structMod;
		
		XmlElement   NewModul    = doc.CreateElement("Module");
		XmlElement   Hersteller  = doc.CreateElement("Hersteller");
		XmlElement   Modulbezeichnung = doc.CreateElement("Modulbezeichnung");
		XmlElement   Material    = doc.CreateElement("Material");
		XmlElement   Nennleistung= doc.CreateElement("Nennleistung");
		XmlElement   MppSpannung = doc.CreateElement("MppSpannung");
		XmlElement   Toleranz_MppSpg = doc.CreateElement("Toleranz_MppSpg");
		XmlElement   MppStrom    = doc.CreateElement("MppStrom");
		XmlElement   Toleranz_MppStrom = doc.CreateElement("Toleranz_MppStrom");
		XmlElement   Leerlaufspannung= doc.CreateElement("Leerlaufspannung");
		XmlElement   Toleranz_Leerlaufspg= doc.CreateElement("Toleranz_Leerlaufspg");
		XmlElement   Kurzschlussstrom= doc.CreateElement("Kurzschlussstrom");
		XmlElement   Toleranz_Kurzschlussstrom = doc.CreateElement("Toleranz_Kurzschlussstrom");
		XmlElement   AnzahlZellenInModul = doc.CreateElement("AnzahlZellenInModul");;
		XmlElement   ZulaessigeSystemspannungModul = doc.CreateElement("ZulaessigeSystemspannungModul");
		XmlElement   StcWirkungsgrad = doc.CreateElement("StcWirkungsgrad");
		XmlElement   TemperaturkoeffizientLeerlaufspannung = doc.CreateElement("TemperaturkoeffizientLeerlaufspannung");
		XmlElement   TemperaturkoeffizientKurzschlussstrom = doc.CreateElement("TemperaturkoeffizientKurzschlussstrom");
		XmlElement   TemperaturkoeffizientMppSpannung = doc.CreateElement("TemperaturkoeffizientMppSpannung");
		XmlElement   TemperaturkoeffizientMppStrom = doc.CreateElement("TemperaturkoeffizientMppStrom");
		XmlElement   Laenge      = doc.CreateElement("Laenge");
		XmlElement   Breite      = doc.CreateElement("Breite");
		XmlElement   Flaeche     = doc.CreateElement("Flaeche");
		XmlElement   Gewicht     = doc.CreateElement("Gewicht");
		XmlElement   Kategorie   = doc.CreateElement("Kategorie");

		Hersteller.AppendChild( doc.CreateTextNode( mod.Hersteller ) );
		Modulbezeichnung.AppendChild( doc.CreateTextNode( mod.Modulbezeichnung ) );
		Material.AppendChild( doc.CreateTextNode( mod.Material ) );
		Nennleistung.AppendChild( doc.CreateTextNode( mod.Nennleistung.ToString(nfi_de) ) );
		MppSpannung.AppendChild( doc.CreateTextNode( mod.MppSpannung.ToString(nfi_de) ) );
		Toleranz_MppSpg.AppendChild( doc.CreateTextNode( mod.Toleranz_MppSpg.ToString(nfi_de) ) );
		MppStrom.AppendChild( doc.CreateTextNode( mod.MppStrom.ToString(nfi_de) ) );
		Toleranz_MppStrom.AppendChild( doc.CreateTextNode( mod.Toleranz_MppStrom.ToString(nfi_de) ) );
		Leerlaufspannung.AppendChild( doc.CreateTextNode( mod.Leerlaufspannung.ToString(nfi_de) ) );
		Toleranz_Leerlaufspg.AppendChild( doc.CreateTextNode( mod.Toleranz_Leerlaufspg.ToString(nfi_de) ) );
		Kurzschlussstrom.AppendChild( doc.CreateTextNode( mod.Kurzschlussstrom.ToString(nfi_de) ) );
		Toleranz_Kurzschlussstrom.AppendChild( doc.CreateTextNode( mod.Toleranz_Kurzschlussstrom.ToString(nfi_de) ) );
		AnzahlZellenInModul.AppendChild( doc.CreateTextNode( mod.AnzahlZellenInModul ) );
		ZulaessigeSystemspannungModul.AppendChild( doc.CreateTextNode( mod.ZulaessigeSystemspannungModul.ToString(nfi_de) ) );
		StcWirkungsgrad.AppendChild( doc.CreateTextNode( mod.StcWirkungsgrad.ToString(nfi_de) ) );
		TemperaturkoeffizientLeerlaufspannung.AppendChild( doc.CreateTextNode( mod.TemperaturkoeffizientLeerlaufspannung.ToString(nfi_de) ) );
		TemperaturkoeffizientKurzschlussstrom.AppendChild( doc.CreateTextNode( mod.TemperaturkoeffizientKurzschlussstrom.ToString(nfi_de) ) );
		TemperaturkoeffizientMppSpannung.AppendChild( doc.CreateTextNode( mod.TemperaturkoeffizientMppSpannung.ToString(nfi_de) ) );
		TemperaturkoeffizientMppStrom.AppendChild( doc.CreateTextNode( mod.TemperaturkoeffizientMppStrom.ToString(nfi_de) ) );
		Laenge.AppendChild( doc.CreateTextNode( mod.ModulLaenge.ToString(nfi_de) ) );
		Breite.AppendChild( doc.CreateTextNode( mod.ModulBreite.ToString(nfi_de) ) );
		Flaeche.AppendChild( doc.CreateTextNode( mod.Flaeche.ToString(nfi_de) ) );
		Gewicht.AppendChild( doc.CreateTextNode( mod.Gewicht ) );
		Kategorie.AppendChild( doc.CreateTextNode( mod.Kategorie.ToString(nfi_de) ) );

		NewModul.AppendChild( Hersteller );
		NewModul.AppendChild( Modulbezeichnung );
		NewModul.AppendChild( Material );
		NewModul.AppendChild( Nennleistung );
		NewModul.AppendChild( MppSpannung );
		NewModul.AppendChild( Toleranz_MppSpg );
		NewModul.AppendChild( MppStrom );
		NewModul.AppendChild( Toleranz_MppStrom );
		NewModul.AppendChild( Leerlaufspannung );
		NewModul.AppendChild( Toleranz_Leerlaufspg );
		NewModul.AppendChild( Kurzschlussstrom );
		NewModul.AppendChild( Toleranz_Kurzschlussstrom );
		NewModul.AppendChild( AnzahlZellenInModul );
		NewModul.AppendChild( ZulaessigeSystemspannungModul );
		NewModul.AppendChild( StcWirkungsgrad );
		NewModul.AppendChild( TemperaturkoeffizientLeerlaufspannung );
		NewModul.AppendChild( TemperaturkoeffizientKurzschlussstrom );
		NewModul.AppendChild( TemperaturkoeffizientMppSpannung );
		NewModul.AppendChild( TemperaturkoeffizientMppStrom );
		NewModul.AppendChild( Laenge );
		NewModul.AppendChild( Breite );
		NewModul.AppendChild( Flaeche );
		NewModul.AppendChild( Gewicht );
		NewModul.AppendChild( Kategorie );

		return NewModul;
	}

	/// <summary>
	/// This removes the first user module whose name and manufacturer match the struct, then saves
	/// the file. A missing file does nothing.
	/// </summary>
	public static void LoeschenModulXML(object structMod)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		StructModule mod = (StructModule)structMod;
		FileInfo infoFile = new FileInfo( m_sApplicationDataPath + m_sModuleUserXML );
		if( infoFile.Exists )
		{
			xmlDoc.Load( m_sApplicationDataPath + m_sModuleUserXML );

			string szXPathQuery = "//" + GenAU_XML_Data.xmlModuleElemente +
				"[Modulbezeichnung=" +
				XPathLiteral(mod.Modulbezeichnung) + "][Hersteller=" +
				XPathLiteral(mod.Hersteller) + "]";
			XmlNode oldNode = xmlDoc.SelectSingleNode(szXPathQuery);
			XmlElement oldChild = (XmlElement)oldNode;
			xmlDoc.DocumentElement.RemoveChild( oldChild );

			xmlDoc.Save( m_sApplicationDataPath + m_sModuleUserXML );
		}
	}

    /// <summary>
    /// This counts the modules with this name and manufacturer and turns the count into a code. No
    /// match gives 1. Exactly one gives 3. More than one gives 5 plus the count, so 2 matches give
    /// 7. A missing user file with a positive id gives 0. A missing shipped file throws when id is
    /// 0, and gives 0 for a negative id.
    /// </summary>
    public static int DatabasePruefen( string bezeichnung, string hersteller, int id )
	{
		string szXPathQuery;
		szXPathQuery = "//Module[Modulbezeichnung=" +
			XPathLiteral(bezeichnung) + "][Hersteller=" +
			XPathLiteral(hersteller) + "]";
        string strPath;
        strPath = m_sDatenPath + m_sModuleDatenXML;

        if (id > 0)
        {
            strPath = m_sApplicationDataPath + m_sModuleUserXML; 
        }

        FileInfo infoFile = new FileInfo( strPath );
        if( infoFile.Exists )
        {
            XPathDocument Doc;
            // Every positive id reads the user file as plain XML; id 0 decrypts the shipped file.
            if (id > 0)
            {
                Doc = LoadXPathDocument( strPath );
            }
            else
            {
                Doc = CreateXPathDocument( strPath );
            }
            if( Doc == null )
            {
                throw new FileLoadException();
            }

            XPathNavigator   myNav = Doc.CreateNavigator();

            XPathNodeIterator myIt = myNav.Select(szXPathQuery); 
            int istCount = myIt.Count;

            if( istCount == 0 )           
            {
                return 1;  // Modul nicht vorhanden
            }
			// The loop body returns on its first pass, so the result depends only on the total
			// count and not on the individual matches.
			for ( int i = 0; i < myIt.Count; i++ )
			{ 
				if( myIt.Count > 1 )
				{
					return 5 + myIt.Count;  // Ambiguity
				}
				else
				{
					return 3;               // single, but protected --> SimpleProtected
				}
			}
        }
        else if (id == 0)
        {
        throw new FileLoadException();
        }
        return 0;
	}

	/// <summary>
	/// This fills the weather struct from the location whose ID text equals ortID. The comparison
	/// is done on strings, so ID 42 builds [ID='42'] and would not match an element holding "042".
	/// No quoting helper is needed, because an int has no quotes.
	/// </summary>
	public static void GetStructWetterByOrt(int ortID, ref GenAuPlusCalcLib.StructWetter wetter)
	{
		XPathDocument    myXPathDoc = CreateXPathDocument( m_sDatenPath + m_sStandortDatenXML);
		if( myXPathDoc==null )
		{
			throw new FileLoadException();
		}
		XPathNavigator   myNav      = myXPathDoc.CreateNavigator();
		string szXPathQuery;        
		szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente +
			"[ID='" + 
			ortID + "']";
		XPathNodeIterator myIt = myNav.Select(szXPathQuery);
		SetStructWetter(myIt, ref wetter);
    }

    /// <summary>
    /// With oldDB the query matches the Stadt element. Otherwise it matches the German or English
    /// city name according to deutsch, each quoted with XPathLiteral.
    /// </summary>
    public static void GetStructWetterByOrt(string ort, bool oldDB, bool deutsch, ref GenAuPlusCalcLib.StructWetter wetter)
    {
        XPathDocument myXPathDoc = CreateXPathDocument(m_sDatenPath + m_sStandortDatenXML);
        if (myXPathDoc == null)
        {
            throw new FileLoadException();
        }
        XPathNavigator myNav = myXPathDoc.CreateNavigator();
        string szXPathQuery;
        if (oldDB)
        {
            szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente +
                "[Stadt=" +
                XPathLiteral(ort) + "]";
        }
        else
        {
            if (deutsch)
            {
                szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente +
                    "[StadtDeutsch=" +
                    XPathLiteral(ort) + "]";
            }
            else
            {
                szXPathQuery = "//" + GenAU_XML_Data.xmlStandortElemente +
                    "[StadtEnglisch=" +
                    XPathLiteral(ort) + "]";
            }
        }
        XPathNodeIterator myIt = myNav.Select(szXPathQuery);
        SetStructWetter(myIt, ref wetter);
    }
  
    /// <summary>
    /// This copies the child values of every location the iterator yields into the struct, and the
    /// last match wins. Only the four name strings are cleared first. Region and RegionEngl, like
    /// the numeric fields, keep the caller's values when no match or no element supplies them.
    /// </summary>
    private static void SetStructWetter(XPathNodeIterator it, ref GenAuPlusCalcLib.StructWetter wetter)
    {
        wetter.Stadt = "";
        wetter.StadtEngl = "";
        wetter.Land = "";
        wetter.LandEngl = "";

        string strValue;
        double dValue;
        string strName;

        while (it.MoveNext())
        {
            if (it.Current.HasChildren)
            {
                it.Current.MoveToFirstChild();
                do
                {
                    strValue = it.Current.Value;
                    strName = it.Current.Name;
                    dValue = 0;
                    try
                    {
                        dValue = Double.Parse(strValue, provider);
                    }
                    catch
                    {
                        dValue = 0.0;
                    }

                    if (strName == "StadtDeutsch")
                    {
                        wetter.Stadt = strValue;
                    }
                    else if (strName == "StadtEnglisch")
                    {
                        wetter.StadtEngl = strValue;
                    }
                    else if (strName == "RegionDeutsch")
                    {
                        wetter.Region = strValue;
                    }
                    else if (strName == "RegionEnglisch")
                    {
                        wetter.RegionEngl = strValue;
                    }
                    else if (strName == "LandDeutsch")
                    {
                        wetter.Land = strValue;
                    }
                    else if (strName == "LandEnglisch")
                    {
                        wetter.LandEngl = strValue;
                    }
                    else if (strName == "Breitengrad")
                    {
                        wetter.Breitengrad = dValue;
                    }
                    else if (strName == "Laengengrad")
                    {
                        wetter.Laengengrad = dValue;
                    }
                    else if (strName == "OptimalerNeigungswinkel")
                    {
                        wetter.OptimalerNeigungswinkel = dValue;
                    }
                    else if (strName == "ID")
                    {
                        wetter.ID_XML = Int32.Parse(strValue);
                    }
                    else if (strName == "Delta_time")
                    {
                        // Delta_time must be set here before ReadWetterdaten runs, because it
                        // divides the minutes of a year. Int32.Parse outside the try throws on
                        // non-numeric text.
                        wetter.Delta_time = Int32.Parse(strValue);
                    }
                    else if (strName == "Laengengrad_Korrektur")
                    {
                        wetter.Laengengrad_Korrektur = dValue;
                    }
                    else if (strName == "Faktor")
                    {
                        wetter.Faktor = dValue;
                    }
                    else if (strName == "Azimut_Vorgabe")
                    {
                        wetter.Azimut_Vorgabe = dValue;
                    }

                    else if (strName == "Nennleistungsverhaeltnis_von")
                    {
                        wetter.Nennleistungsverhaeltnis_von = Int32.Parse(strValue);
                    }
                    else if (strName == "Nennleistungsverhaeltnis_bis")
                    {
                        wetter.Nennleistungsverhaeltnis_bis = Int32.Parse(strValue);
                    }
                    else if (strName == "Default_Netzspannung")
                    {
                        wetter.Default_Netzspannung = Int32.Parse(strValue);
                    }
                    else if (strName == "max_Einspeiseleistung")
                    {
                        wetter.max_Einspeiseleistung = Int32.Parse(strValue);
                    }
                    else if (strName == "LandID")
                    {
                        wetter.LandID = UInt32.Parse(strValue);
                    }
                } while (it.Current.MoveToNext());
            }
        }
    }

    /// <summary>
    /// The ortID must be in the location table, for example as checked by IsOrtInDB; the code then
    /// reads the entry's ID at once. Before the file is read, wetter.Delta_time must hold the
    /// site's step, normally set by GetStructWetterByOrt.
    /// </summary>
    public static void ReadWetterdaten(int ortID, ref GenAuPlusCalcLib.StructWetter wetter)
    {
            StandortInfo standortDB = standortWetterTabelle[ortID];

			string strID         = standortDB.ID.ToString();
            string strFileName = m_sWetterDatenPath + m_sWetterDateiName + strID + m_sWetterDateiSuffix;
			// FileExist comes from the table built by WetterDBAktualisieren. A file created or
			// deleted after that build is not noticed until the table is rebuilt.
			if( !standortDB.FileExist )
			{
				throw new System.ArgumentException( "Datei \n" +
					"'" + strFileName + "'\n" +
					"existiert nicht!" );
			}
            
            try
            {
                ReadWetterdatenFromCSV(strID, strFileName, ref wetter);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
    }
     
    /// <summary>
    /// This decrypts a weather file and fills the month, day, minute, global and temperature
    /// arrays. The first line must be exactly "StandortID:" followed by the ID, otherwise
    /// FileLoadException is thrown. The data rows follow that line, with fields separated by
    /// semicolons.
    /// </summary>
    private static void ReadWetterdatenFromCSV(string strID, string fileName, ref GenAuPlusCalcLib.StructWetter wetter)
    {
		System.DateTime tStart    = System.DateTime.Now;
		System.DateTime tEnd      = System.DateTime.Now;
        string strLine;
        int    iMaxLine = 0;
        int    iRowCount = 0;
        StreamReader sr = null;
        try
        {
            sr = CreateStreamReader( fileName );
            if( sr == null )
            {
                throw new FileLoadException();
            }

            tStart = System.DateTime.Now;

            strLine = sr.ReadLine();
            if (strLine != "StandortID:" + strID)
            {
                throw new FileLoadException("wrong location-ID");
            }

            // This is the row count for one year. A Delta_time of 60 gives 8760 rows and 10 gives
            // 52560. A Delta_time of 0 throws DivideByZeroException.
            iMaxLine = GenAU_XML_Data.MAX_MINUTE_YEAR / wetter.Delta_time;

            // The struct gets new arrays on every call. Rows the file does not supply stay 0.
            wetter.Monat  = new Int32 [iMaxLine];
            wetter.Tag    = new Int32 [iMaxLine];
            wetter.Minute = new Double[iMaxLine];
            wetter.Global = new Double[iMaxLine];
            wetter.Temp   = new Double[iMaxLine];

            tEnd = System.DateTime.Now;

            System.TimeSpan dauer = (tEnd - tStart);

            strLine = sr.ReadLine();

            while( strLine != null )
            {
                // Rows beyond iMaxLine are still read but discarded. Empty lines, and lines with
                // fewer than five fields, are skipped without using up an index.
                if( iRowCount < iMaxLine )
                {
                    if( strLine != null && strLine.Length != 0 )
                    {
                        string[] rowValues = strLine.Split( ';' );
                        if( rowValues.Length >= 5 )
                        {
                            // The doubles are read with provider, like the other data files, so
                            // the thread culture does not change them.
                            wetter.Monat[ iRowCount ]  = Convert.ToInt32( rowValues[0] );
                            // Month and day go through Convert.ToInt32 with the current culture.
                            // As integers, they have no decimal separator.
                            wetter.Tag[ iRowCount ]    = Convert.ToInt32( rowValues[1] );
							wetter.Minute[ iRowCount ] = Convert.ToDouble( rowValues[2], provider );
                            wetter.Global[ iRowCount ] = Convert.ToDouble( rowValues[3], provider );
                            wetter.Temp[ iRowCount ]   = Convert.ToDouble( rowValues[4], provider );

                            ++iRowCount;
						}
                    }
                }
                strLine = sr.ReadLine();
            }
            GenAU_XML_Data.CloseStreamReader(sr);
        }
        catch (System.IO.FileNotFoundException ex)
        {
            System.Console.WriteLine( "Datei nicht gefunden!!\n" + ex.Message );
			throw ex;
        }
		finally
        {
            tEnd = System.DateTime.Now;
            System.TimeSpan dauer = (tEnd - tStart);
            
        }
    }

    /// <summary>
    /// This decrypts the module parameter file and builds its version from the first line, split as
    /// "name;version", into "name: Vversion". An empty first line, or one without a semicolon,
    /// leaves the previous version unchanged.
    /// </summary>
    public static void ReadModulParaVersion()
    {
    	string strFileName, strLine;
    	strFileName = m_sDatenPath + m_sModParaDaten;
    	FileInfo infoFile = new FileInfo(strFileName);
    	// A missing file throws ArgumentException, which the per-file catch in
    	// DatenbankAktualisieren takes like any other failure.
    	if(!infoFile.Exists)
    	{
    		throw new System.ArgumentException( "Datei \n" +
    			"'" + strFileName + "'\n" +
    			"existiert nicht!" );
    	}
    	StreamReader sr = null;
    	try
    	{
    		sr = CreateStreamReader( strFileName );
    		if( sr == null )
    		{
    			throw new FileLoadException();
    		}

    		// The reader was just created over a stream positioned at 0. The seek only makes sure
    		// the first line read is the header.
    		sr.BaseStream.Seek( 0, SeekOrigin.Begin ); // Einlesen vom Anfang der Datei

    		strLine = sr.ReadLine();
    		if( strLine != null && strLine.Length != 0 )
    		{
    			string[] rowValues = strLine.Split( ';' );
                if (rowValues.Length >= 2)
                {
                    m_sModParaVersion = 
                          rowValues[0] + @": V" + rowValues[1]; 

                }
            }
	    	                
    		GenAU_XML_Data.CloseStreamReader(sr);
    		
    	}
    	catch(Exception ex)
    	{
    		throw ex;
    	}
    	
    }

    /// <summary>
    /// This reads the module parameter table into four parallel arrays. The file's first line holds
    /// the name and version and is skipped. The file is read twice: first to size the arrays, then
    /// to fill them.
    /// </summary>
    public static void ReadModulParameterCSV( ref GenAuPlusCalcLib.StructModulParameter ModPara)
	{
		string strDateiName;
		strDateiName   = m_sDatenPath + m_sModParaDaten;
		FileInfo infoFile = new FileInfo( strDateiName );
		if( !infoFile.Exists )
		{
			throw new System.ArgumentException( "Datei \n" +
				"'" + strDateiName + "'\n" +
				"existiert nicht!" );
		}

		string strLine = "";
		int    nMaxLine = 0;
		int    nZaehl = 0;

		StreamReader sr = null;

		try
		{
			sr = CreateStreamReader( strDateiName );
			if( sr == null )
			{
				throw new FileLoadException();
			}

			// The first ReadLine discards the header line. The second one returns the first data
			// line, which the counting loop then processes.
			strLine = sr.ReadLine();
			strLine = sr.ReadLine();

			// The count includes every non-empty line, even ones after an empty line. The filling
			// pass stops at the first empty line, so with a gap the trailing array slots stay null
			// or 0.
			while( strLine != null )
			{
				if( strLine != string.Empty )
				{
					nMaxLine++;
				}
				strLine = sr.ReadLine();
			}

			ModPara.Material = new string [nMaxLine];
			ModPara.Cr       = new Double [nMaxLine];
			ModPara.Es       = new Double [nMaxLine];
			ModPara.Ukorr    = new Double [nMaxLine];
			
			sr.BaseStream.Seek( 0, SeekOrigin.Begin ); // Einlesen vom Anfang der Datei

			strLine = sr.ReadLine();
			strLine = sr.ReadLine();

			// The second pass stops at the first empty line. The columns are Material;Cr;Es;Ukorr,
			// as the header line names them after name;version.
			while( strLine != null && strLine.Length != 0 )
			{
				string[] rowValues = strLine.Split( ';' );
				if( rowValues.Length >= 1)
				{
					ModPara.Material[ nZaehl  ]  = rowValues[0];
					ModPara.Cr[ nZaehl ]         = Double.Parse( rowValues[1], provider );
					ModPara.Es[ nZaehl ]         = Double.Parse( rowValues[2], provider );
					ModPara.Ukorr[ nZaehl ]      = Double.Parse( rowValues[3], provider );
					nZaehl++;
				}
				strLine = sr.ReadLine();
			}

			GenAU_XML_Data.CloseStreamReader(sr);
		}
		catch( Exception ex )
		{
			// Every failure is rethrown as a plain Exception. Its message names the file and, if a
			// line was being processed, the line text, which helps find a bad row.
			string strMessage;
			if (strLine == null)
				strMessage = "Fehler beim Auslesen der Modulparameter in der Datei " +
					strDateiName + "\n" +
					ex.Message;
			else
				strMessage = "Fehler beim Auslesen der Modulparameter in der Datei " +
					strDateiName + ";\n" +
					"Zeile: '" + strLine + "'\n" +
					ex.Message;

			throw new Exception( strMessage );
		}
	}

	/// <summary>
	/// Reads sun angles from the site's CSV file in the data folder (ort + ".csv"), one row per
	/// hour of the year (8760).
	/// </summary>
	public static void ReadWinkeldaten( string ort, out Double[] solarAltitude, out Double[] solarAzimuth )
	{
        // This file is read as plain text without decryption. A missing file throws
        // FileNotFoundException here, before the null check below is reached.
        string strDateiName2 = m_sDatenPath + ort + ".csv";
        System.IO.FileStream fsock = new FileStream(strDateiName2,
                                          System.IO.FileMode.Open,
                                          System.IO.FileAccess.Read);
        StreamReader sr = new StreamReader(fsock);

		if( sr == null )
		{
			throw new System.ArgumentException( "Datei \n" +
                "'" + strDateiName2 + "'\n" +
				"existiert nicht!" );
		}

		// This is one row per hour of a 365-day year (24 * 365). More than this many qualifying
		// rows would index past the arrays and throw.
		int    nMaxLine      = 8760;
		string strLine       = "";
        
		solarAltitude        = new Double [nMaxLine];
		solarAzimuth         = new Double [nMaxLine];

		// The specific culture created from "de" is de-DE. Its decimal comma matches the rest of
		// the data files.
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("de");
		
        int nZaehl = 0;

		try
		{
            // Five lines are read here, but the fifth one is kept in strLine and processed by the
            // loop, so only the first four lines are skipped.
            for (int i = 0; i < 5; i++)
            {
                strLine = sr.ReadLine();
             }

            while (strLine != null )
            {
                if (strLine != null && strLine.Length != 0)
                {
                    string[] rowValues = strLine.Split(';');
                    if (rowValues.Length >= 5)
                    {
                        // Columns 3 and 4 hold degrees, which are converted to radians. For
                        // example, 30 becomes π/6 ≈ 0.5236.
                        solarAltitude[nZaehl] = Convert.ToDouble(rowValues[3], culture) * System.Math.PI/180;
                        solarAzimuth[nZaehl] = Convert.ToDouble(rowValues[4], culture) * System.Math.PI / 180; // in Bogenmaß
                        nZaehl++;
                    }
                }
                strLine = sr.ReadLine();
            }

            sr.Close();
		}
		catch( Exception ex )
		{
			throw ex;
		}
		finally
		{
			sr.Close();
		}
	}

	/// <summary>
	/// This gets the IV, key and ciphertext of a data file from the native reader, then decrypts
	/// the ciphertext into a memory stream positioned at 0. A negative native status returns null.
	/// Callers turn that null into FileLoadException. A decryption failure is rethrown as Exception
	/// with a message naming this method.
	/// </summary>
	public static MemoryStream CreateMemStream( string strFileName )
	{
		CryptoStream cryptoStream = null;
		IntPtr pIV, pKey, pData;
		int iIV, iKey, iData;
		
		// The file length is passed so the native side knows how much to read. FileInfo.Length
		// throws FileNotFoundException before the native call if the file does not exist.
		int iReturn = ReadDataFile( strFileName, 
		                            (int)(new FileInfo( strFileName ).Length),
		                            out pIV,
		                            out iIV,
		                            out pKey,
		                            out iKey,
		                            out pData,
		                            out iData );

		if( iReturn < 0 )
		{
			return null;
		}
		
		// Each native buffer is copied into a managed array and then freed at once, so no native
		// memory is still held when the decryption below throws.
		byte[] IV = new byte[ iIV ];
		System.Runtime.InteropServices.Marshal.Copy( pIV, IV, 0, iIV );
		System.Runtime.InteropServices.Marshal.FreeHGlobal(pIV);

		byte[] Key = new byte[ iKey ];
		System.Runtime.InteropServices.Marshal.Copy( pKey, Key, 0, iKey );
		System.Runtime.InteropServices.Marshal.FreeHGlobal(pKey);

		byte[] Data = new byte[ iData ];
		System.Runtime.InteropServices.Marshal.Copy( pData, Data, 0, iData );
		System.Runtime.InteropServices.Marshal.FreeHGlobal(pData);

		// Rijndael.Create uses its default mode and padding, which must match how the data was
		// encrypted. A wrong key or padding surfaces in FlushFinalBlock.
		Rijndael Rijn = Rijndael.Create();

		Rijn.Key = Key;
		Rijn.IV  = IV;

		byte[] FromEncrypt = Data;
		MemoryStream ms = null;

		try
		{
			ICryptoTransform decryptor = Rijn.CreateDecryptor();

			ms = new MemoryStream();
			// The CryptoStream writes plaintext into ms. FlushFinalBlock then processes the last
			// block and removes the padding. The CryptoStream is not closed on success, because
			// closing it would also close ms, which the caller still needs.
			cryptoStream =  
				new CryptoStream( ms, decryptor, CryptoStreamMode.Write );

			cryptoStream.Write( FromEncrypt, 0, FromEncrypt.Length );
			cryptoStream.FlushFinalBlock();

			// The position is rewound so the XML or text reader starts at the first byte of the
			// plaintext.
			ms.Position = 0;
		}
		catch(OutOfMemoryException)
		{
			if( cryptoStream != null )
			{
				cryptoStream.Close();
			}

			if( ms != null )
			{
				ms.Close();
			}
			string strErr = "CreateMemStream()\n" + 
				"OutOfMemoryException!!!!\n";
			throw new Exception( strErr );
		}
		catch( Exception ex )
		{
			if( cryptoStream != null )
			{
				cryptoStream.Close();
			}

			if( ms != null )
			{
				ms.Close();
			}
			string strErr = "CreateMemStream()\n" + 
				"Fehler beim Entschlüsseln der Daten !!\n" + 
				ex.Message;
			throw new Exception( strErr );
		}

		return ms;
    }

	/// <summary>
	/// This decrypts a shipped file and parses it. It returns null when the native reader fails.
	/// XPathDocument loads the whole tree, so the memory stream can be closed right after.
	/// </summary>
	public static System.Xml.XPath.XPathDocument CreateXPathDocument( string strFileName )
	{
		System.IO.MemoryStream ms = CreateMemStream( strFileName );
		if( ms == null )
		{
			return null;
		}

		System.Xml.XPath.XPathDocument xpathDoc = null;
		try
		{
			xpathDoc = new System.Xml.XPath.XPathDocument( ms );
		}
		catch( Exception ex )
		{
			throw ex;
		}

		if( ms != null )
		{
			ms.Close();
		}

		return xpathDoc;
	}

	/// <summary>
	/// This returns a reader over the decrypted bytes, or null on native failure. The reader owns
	/// the memory stream, and closing it through CloseStreamReader releases both.
	/// </summary>
	public static System.IO.StreamReader CreateStreamReader( string strFileName )
	{
		System.IO.MemoryStream ms = CreateMemStream( strFileName );
		if( ms == null )
		{
			return null;
		}
		
		System.IO.StreamReader sr = null;
		try
		{
			sr = new System.IO.StreamReader( ms );
		}
		catch( Exception ex )
		{
			throw ex;
		}
		return sr;
	} 

	/// <summary>
	/// Null is accepted, so callers may close a reader that was never created.
	/// </summary>
	public static void CloseStreamReader( System.IO.StreamReader sr )
	{
		if( sr != null )
		{
			sr.Close();
		}
	}

	/// <summary>
	/// This renames user modules that clash with others. For each user Module, a name and
	/// manufacturer present exactly once in the shipped file gets a "*" appended to every matching
	/// user entry. A pair present more than once in the user file gets the same treatment. A
	/// missing shipped file makes AutoDatabasePruefen throw FileLoadException. Finally the file is
	/// loaded and saved once more.
	/// </summary>
	public static void AutoDatabaseCheck()
	{
		FileInfo infoFile = new FileInfo( m_sApplicationDataPath + m_sModuleUserXML );
		if(infoFile.Exists)
		{
			string strHersteller = "";
			string strModulbezeichnung = "";
			string strValue;
			string strName;
			string szXPathQuery = "//Module";
			XPathDocument myXPathDocUser;
			// The loop walks a snapshot loaded before any rename. Names come from that snapshot,
			// while each AutoModulZwangsAendern call reloads and saves the file itself.
			myXPathDocUser = LoadXPathDocument(m_sApplicationDataPath + m_sModuleUserXML);
			XPathNavigator   myNav  = myXPathDocUser.CreateNavigator();
			XPathNodeIterator myIt  = myNav.Select(szXPathQuery);
			int iCount = myIt.Count;
			for ( int j = 0; j < iCount; j++ )
			{
				myIt.MoveNext();  
				myIt.Current.MoveToFirstChild();
				do
				{
					strValue = myIt.Current.Value;
					strName  = myIt.Current.Name;

					if( strName == "Hersteller" )
					{
						strHersteller = strValue;
					}
					else if ( strName == "Modulbezeichnung" )
					{
						strModulbezeichnung = strValue;
					}
				}while( myIt.Current.MoveToNext() );

				int iCheckoutRC = 1;
				iCheckoutRC = AutoDatabasePruefen(strModulbezeichnung, strHersteller, 0);

				if( iCheckoutRC == 2 )
				{
					AutoModulZwangsAendern(strHersteller, strModulbezeichnung, 0);
				}
				// This second check uses the original name. If the first rename already changed
				// every entry, nothing matches any more, the result is 0, and no second rename
				// happens.
				if( AutoDatabasePruefen(strModulbezeichnung, strHersteller, 1) == 3 )
				{
					AutoModulZwangsAendern(strHersteller, strModulbezeichnung, 0);
				}
			} 
			XmlDocument xmlDocUser = new XmlDocument();
			xmlDocUser.XmlResolver = null;
			xmlDocUser.Load( m_sApplicationDataPath + m_sModuleUserXML );
			xmlDocUser.Save( m_sApplicationDataPath + m_sModuleUserXML );
		}
	}

	/// <summary>
	/// This counts the modules with this name and manufacturer in the shipped file (id 0 or below)
	/// or the user file (id above 0). No match gives 0, exactly one gives 2, and more than one
	/// gives 3. Unlike DatabasePruefen, a missing file throws for every id.
	/// </summary>
	public static int AutoDatabasePruefen(string bezeichnung, string hersteller, int id)
	{
		string szXPathQuery;
		szXPathQuery = "//Module[Modulbezeichnung=" +
			XPathLiteral(bezeichnung) + "][Hersteller=" +
			XPathLiteral(hersteller) + "]";
		string strPath;
        strPath = m_sDatenPath + m_sModuleDatenXML;

        if (id > 0)
        {
            strPath = m_sApplicationDataPath + m_sModuleUserXML; 
        }

        FileInfo infoFile = new FileInfo( strPath );
        if( infoFile.Exists )
        {
            XPathDocument Doc;
            if (id > 0)
            {
                Doc = LoadXPathDocument( strPath );
            }
            else
            {
                Doc = CreateXPathDocument( strPath );
            }
            if( Doc == null )
            {
                throw new FileLoadException();
            }

            XPathNavigator   myNav = Doc.CreateNavigator();

            XPathNodeIterator myIt = myNav.Select(szXPathQuery); 
            // Like DatabasePruefen, the loop returns on its first pass, so only the total count
            // decides the code.
            for ( int i = 0; i < myIt.Count; i++ )
            {
                myIt.MoveNext();
                                    
                if( myIt.Count > 1 )
                {
                    return 3;               // vorhanden, aber geschützt --> simpleProtected
                }
                else
                {
                    return 2;
                }
            } 
        }
        else
        {
            throw new FileLoadException();
        }

        return 0;
	}

	/// <summary>
	/// This renames every user module matching name and manufacturer. With id 0, each gets the name
	/// plus "*". With any other id, they are numbered in document order: name plus 1, name plus 2,
	/// and so on. The file is saved before the duplicate check below, because that check reloads
	/// the file.
	/// </summary>
	public static void AutoModulZwangsAendern(string hersteller, string modulbezeichnung, int id )
	{         
		string szXPathQuery;
		szXPathQuery = "//Module[Modulbezeichnung=" +
			XPathLiteral(modulbezeichnung) + "][Hersteller=" +
			XPathLiteral(hersteller) + "]";
		string strModulbezeichnung = modulbezeichnung + "*";
		int iShowProtectedNumber = 0;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load( m_sApplicationDataPath + m_sModuleUserXML );
		XmlNodeList IsOldNodeList;
		IsOldNodeList = xmlDoc.SelectNodes(szXPathQuery);
        if (id == 0)
        { 
		    foreach(XmlNode newNode in IsOldNodeList)
		    {
			    newNode["Modulbezeichnung"].InnerText = strModulbezeichnung;
		    }
        }
        else 
        {
            foreach (XmlNode newNode in IsOldNodeList)
            {
                iShowProtectedNumber += 1;
                newNode["Modulbezeichnung"].InnerText = modulbezeichnung + iShowProtectedNumber.ToString();
            }
        }
		xmlDoc.Save( m_sApplicationDataPath + m_sModuleUserXML );
        // This numbers any entries that still share the starred name. For example, two user
        // modules "M" both become "M*". The check then returns 3, so the call with id 3 turns them
        // into "M*1" and "M*2". That inner call's own check on "M**" finds nothing, and so does
        // the next check on "M*", which ends the loop.
        while( AutoDatabasePruefen(strModulbezeichnung, hersteller, 1)>2)
		{
			AutoModulZwangsAendern(hersteller, strModulbezeichnung, 3);
		}
	}
  }
}
