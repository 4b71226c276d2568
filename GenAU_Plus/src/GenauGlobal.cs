/*
 * Holds application-wide settings as static fields: file extensions, paths, screen-layout
 * coordinates, colors, fonts and category codes. Most helpers look up localized strings in an
 * embedded resource table, building each key from a control name or an index plus a fixed prefix
 * or suffix. SetControlText and SetToolTip walk a control tree and apply those strings. Other
 * helpers load an image file or one frame of a multi-frame image, scale an image to fit a picture
 * box, check numeric input and test a saved file's version tag against the importable ones. Static
 * field initializers run top to bottom, so fields that read other fields must come after them.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Drawing.Imaging;
using System.IO;

using GenAuPlusCalcLib;

namespace GenAU_Plus
{
  class GenauGlobal
  {
    // Ressource Manager
    static ResourceManager rm = new System.Resources.ResourceManager("GenAU_Plus.LocalText", typeof(GenauGlobal).Assembly);

    public static string m_sProgName = "Sunny Design", m_sVersionString = "V1.52"; // zweistellige V-Nr
    public static string DBInfo = string.Empty;
    // Set before strVersionen, which reads it.
    public static string strImportVersion = "SunnyDesign;V1.02";
    /// <summary>
    /// ImportFromV1x searches this list in order: the import tag, then the older tags, and last the
    /// current tag built from m_sProgName and m_sVersionString, for example name;V1.52.
    /// </summary>
    public static string[] strVersionen = new string[] { strImportVersion, "Sunny Design;V1.1", "Sunny Design;V1.2", "Sunny Design;V1.21", 
      "Sunny Design;V1.22", "Sunny Design;V1.3", "Sunny Design;V1.31", "Sunny Design;V1.4", "Sunny Design;V1.41", 
      "Sunny Design;V1.42", "Sunny Design;V1.43", "Sunny Design;V1.44", "Sunny Design;V1.45", 
      "Sunny Design;V1.46", "Sunny Design;V1.47", "Sunny Design;V1.48", "Sunny Design;V1.49", 
      "Sunny Design;V1.5", "Sunny Design;V1.51",  m_sProgName + ";" + m_sVersionString };

    public static string strBINExtension = ".bin";
    public static string strNEWExtension = ".SDPR";
    public static string strDirLastSettings = "user";
    public static string strFileLastSettings = "userData.bin";

    public static int iMinMonitorSizeW = 1024;
    public static int iMinMonitorSizeH = 768;

    public static string strHandbuchPfad = "manual";
    public static string strHandbuchFile = "Handbuch Sunny Design.pdf";
    public static string[] strRENMENOWebSites = new string[] { "http://www.vendor.example/", "http://www.vendor-america.example/en_US.html/", 
      "http://www.vendor-australia.example", "http://www.vendor-china.example/", "http://www.vendor-france.example/", "http://www.vendor-hellas.example/", 
      "http://www.vendor-iberica.example/", "http://www.vendor-italia.example/", "http://www.vendor-korea.example/" };
    public static string strDownLoadSeite = "http://www.vendor.example/solardownload";

    public static string format2 = "0.00";
    public static string format1 = "0.0";
    public static string format = "0";
    public static string strUser = " *User*";


    /// <summary>
    /// Computed once, from the working directory at type initialization. A later change of the
    /// working directory does not update it. The trailing separator lets a file name be appended
    /// directly.
    /// </summary>
    public static string m_sDatenPath = Path.Combine(Directory.GetCurrentDirectory(), "data") + Path.DirectorySeparatorChar;
    public static string m_sModuleDatenXML = "daten_xs2";
    public static string m_sModuleUserXML = "daten_xs99";

    // CLSID ID für zu erstellende Dateiendung registieren ( ProgrammId muss in setup übereinstimmen )
    public static string RegistryID = "{682ABE6A-2CCE-4C6C-AA82-0FE5AB8033F3}";
    public static string RegistryUpdateKey = "Update_xs2";

    // Globale Sonderkategorien
    // Kategorien, die bei der Auswahl aller Module nicht angezeigt werden sollen
    public static uint MultiModKategorie_ohne = 2;
    // Anlagen-Typ: Dünnschichtmodul
    public static string[] strDuennschichtmodule = new string[] { "amorph", "a-Si" ,"CdTe" ,"CIS" ,"CTS" ,"nano" ,
      "triple a-Si" ,"CdS/CdTe" ,"CdTe/CdSu" ,"a-Si tandem cell" ,"a-Si single cell", "CIGS" };
    // Ab dieser Kategorie gelten WR-Kanden
    public static uint uiWR_KategorieStart = 9090;

    public static string strPDFpasswort = "SD_Passwort";

    // Farben
    public static Color ColorSD_Grau = Color.FromArgb(238, 238, 238);
    public static Color ColorSD_Orange = Color.FromArgb(254, 206, 10);
    public static Color ColorSD_GrauSchwarz = Color.FromArgb(54, 66, 89);
    public static Color ColorSD_FensterBlau = Color.FromArgb(72, 87, 121);

    // Höhe der Scroll-Panels
    public static Point Pos_Panels = new Point(22, 104);
    public static Point Pos_WRPanels = new Point(22, 134);
    public static Point Pos_System = new Point(785, 126);

    // Positionen für Anzeige der Header in den Panels
    public static int[] x_Header2spaltig = new int[] { 65, 405 };
    public static int[] x_Header3spaltig = new int[] { 33, 277, 521 };
    public static int y_Header = 77;
    public static int y_HeaderWR = 52;
    public static int y_HeaderWRVerkablg = 120;
    public static int[] y_HeaderCheck = new int[] { 23, 323 };
    public static int[] y_HeaderResult = new int[] { 77, 252, 340 };
    public static Font HeaderFont = new Font("Microsoft Sans Serif", (float)9.0, FontStyle.Bold);
    public static Font StandartFont = new Font("Microsoft Sans Serif", (float)8.0, FontStyle.Regular);

    public static string strDurchmesser = "Ø";
    public static string strHochZwei = "²";
    public static string strQuadratmillimeter = "mm²";
    public static string strQuadratmeter = "m²";

    /// <summary>
    /// Both begin with the platform separator, so they can be appended to a directory path that has
    /// none at its end.
    /// </summary>
    public static string strImageNeigung = Path.DirectorySeparatorChar + "w1";
    public static string strImageKompass = Path.DirectorySeparatorChar + "w2";

    // Setze Texte der Controls
    public static void SetControlText(Control c)
    {
      // Children are localized before the control itself, so the whole tree below c is covered. If
      // the name has no table entry, the lookup gives null and the old Text stays, but a lookup
      // that throws gives an empty string, and that empty string is applied.
      foreach (Control ctrl in c.Controls)
        SetControlText(ctrl);
      string strText = GetControlText(c.Name);
      if (strText != null)
        c.Text = strText;
    }

    // Setze ToolTips der Controls
    public static void SetToolTip(Control c, ToolTip tp)
    {
      // Descendants are handled first. A nonempty tip for c is then set on c, except for a Panel
      // or GroupBox, and also on each direct child. That overwrites any tip the child got from its
      // own name in the recursive pass.
      foreach (Control ctrl in c.Controls)
        SetToolTip(ctrl, tp);

      string strTip = GetTooltip(c.Name);
      if ((strTip != null) && (strTip.Length != 0))
      {
        if ((!(c is Panel)) && (!(c is GroupBox)))
          tp.SetToolTip(c, strTip);

        foreach (Control ctrl in c.Controls)
          tp.SetToolTip(ctrl, strTip);
      }
    }

    // Lade Ressource
    static string GetResourceString(string strResourceName)
    {
      // Returns empty for an empty key or when the lookup throws, and otherwise whatever GetString
      // returns, which is null for an unknown key. Callers can therefore see both null and empty.
      string strResource = string.Empty;
      if (strResourceName != string.Empty)
        try
        {
          strResource = rm.GetString(strResourceName);
        } 
         catch
         { 
         }
      return strResource;
    }

    public static string GetTooltip(string strControlName)
    {
      // The key is the control name plus Tooltip, so btnOK gives btnOKTooltip. An empty name
      // returns null without any lookup.
      if (strControlName == string.Empty) return null;
      return GetResourceString(strControlName + "Tooltip");
    }
    public static string GetControlText(string strControlName)
    {
      if (strControlName == string.Empty) return null;
      return GetResourceString(strControlName + "Text");
    }
    public static string GetMenuText(int iMainMenuIndex)
    {
      return GetResourceString("MenueText" + iMainMenuIndex.ToString());
    }
    public static string GetMenuText(int iMainMenuIndex, int iSubMenuIndex)
    {
      // The submenu index is padded to two digits: main 3, sub 5 gives MenueText305, while
      // GetMenuText(3) gives MenueText3.
      return GetResourceString("MenueText" + iMainMenuIndex.ToString() + iSubMenuIndex.ToString("00"));
    }
    public static string GetText(string strText)
    {
      return GetResourceString(strText);
    }

    public static string GetCheckListTexte(int iIndex)
    {
      string strText = "CheckList" + iIndex.ToString() + "Text";
      return GetResourceString(strText);
    }
    public static string GetErgListTexte(int iIndex)
    {
      string strText = "ErgList" + iIndex.ToString() + "Text";
      return GetResourceString(strText);
    }
    public static string GetDruckListTexte(int iIndex)
    {
      string strText = "DruckListTexte" + iIndex.ToString();
      return GetResourceString(strText);
    }
    public static string GetSystemTexte(int iIndex)
    {
      string strText = "systemTxt" + iIndex.ToString();
      return GetResourceString(strText);
    }
    public static string GetHilfeTexte(string strPanelName)
    {
      string strText = "hilfeTxt" + strPanelName;
      return GetResourceString(strText);
    }
    public static string GetSysTooltip(string fieldname, string id)
    {
      string strText = fieldname + "SysTooltip" + id;
      return GetResourceString(strText);
    }

    public static bool ImportFromV102(string version_datei)
    {
      // This is an exact, case-sensitive comparison with the import tag. version_datei must not be
      // null, because Equals is called on it.
      return version_datei.Equals(strImportVersion);
    }

    public static bool ImportFromV1x(string version_datei)
    {
      int i = 0;
      // This is a linear search in which i stops at the first equal entry or at the array length.
      // The result is true when any tag matches, including the import tag at index 0 and the
      // current tag at the end.
      while ((i < strVersionen.Length) && (!version_datei.Equals(strVersionen[i])))
        i++;
      return (i < strVersionen.Length);
    }

    #region Texte

    /// <summary>
    /// These properties call the manager directly, not GetResourceString. A missing key gives null,
    /// and a failing lookup throws instead of returning empty.
    /// </summary>
    public static string KeinWR { get { return rm.GetString("strKeinWR"); } }
    public static string StartWR { get { return rm.GetString("strStartWR"); } }
    public static string StartRegion { get { return rm.GetString("strStartRegion"); } }
    public static string StartLand { get { return rm.GetString("strStartLand"); } }
    public static string StartOrt { get { return rm.GetString("strStartOrt"); } }
    public static string KeinOrt { get { return rm.GetString("strKeinOrt"); } }
    public static string StartHersteller { get { return rm.GetString("strStartHersteller"); } }
    public static string StartModul
    {
      get { return rm.GetString("strStartModul"); }
    }
    public static string KeinHersteller { get { return rm.GetString("strKeinHersteller"); } }

    public static string SaveProjekt { get { return rm.GetString("strSaveProjekt"); } }

    public static string pnlErgGrafikErklaerung(int index)
    {
      // The key is the prefix plus the index, so 2 gives pnlErgGrafikErklaerung2.
      string strText = "pnlErgGrafikErklaerung" + index.ToString();
      return rm.GetString(strText);
    }

    #endregion

    public static Image SetzeGrafik(string strImgFile)
    {
      Image iImg = null;
      try
      {
        // Returns null for a missing file or any load error. Image.FromFile keeps the file open
        // until the returned image is disposed.
        if (File.Exists(strImgFile))
          iImg = Image.FromFile(strImgFile);
      }
      catch
      {
      }
      return iImg;
    }

    public static Image SetPicture(int iPicNumber, string strGifName)
    {
      Image iImg = null;
      Bitmap bmpGif = null;
      try
      {
        bmpGif = new Bitmap(strGifName);
        // Only the first frame dimension of the file is used, such as the time frames of an
        // animated GIF.
        FrameDimension dim = new FrameDimension(bmpGif.FrameDimensionsList[0]);
        int iTotalFrames = bmpGif.GetFrameCount(dim);
        // With 5 frames the valid numbers are 0 to 4. A number of 5 or -1 returns null, and the
        // finally block still disposes the bitmap.
        if ((iPicNumber < 0) || (iPicNumber > (iTotalFrames - 1)))
          return null;
        bmpGif.SelectActiveFrame(dim, iPicNumber);
        MemoryStream MemStr = new MemoryStream();
        // The active frame is copied as BMP into a memory stream and reloaded, so the returned
        // image no longer depends on bmpGif.
        bmpGif.Save(MemStr, ImageFormat.Bmp);
        iImg = Image.FromStream(MemStr);
      }
      catch (Exception ex)
      {
      }
      finally
      {
        // The frame copy lives in the stream; the bitmap of the file is no longer needed.
        if (bmpGif != null)
          bmpGif.Dispose();
      }
      return iImg;
    }


    // Zahleneingaben prüfen
    public static bool PruefeEingabeZeichen(char input)
    {
      // Meant for key-press input: it accepts digits, comma, period, backspace and the delete
      // character. It does not check how many separators are typed or where they are.
      return ((char.IsDigit(input)) || (input == '.') || (input == ',')
           || (input == (char)Keys.Back) || (input == '\u007F'));
    }

    public static bool PruefeZahlenFormatDouble(ref string input)
    {
      bool bErg;
      try
      {
        // Parses with the current culture and writes the normalized text back; under a comma
        // culture, 1,50 becomes 1,5. On failure, input is left unchanged and false is returned.
        input = double.Parse(input).ToString();
        bErg = true;
      }
      catch (Exception ex)
      {
        bErg = false;
      }
      return bErg;
    }

    public static bool PruefeZahlenFormatInt32(ref string input)
    {
      bool bErg;
      try
      {
        // Works the same way for Int32: 007 becomes 7. Text with a decimal separator, or a value
        // outside the Int32 range, fails and leaves input unchanged.
        input = int.Parse(input).ToString();
        bErg = true;
      }
      catch (Exception ex)
      {
        bErg = false;
      }
      return bErg;
    }

    public static void GetAssemblyInfo()
    {
      // Prints two resource-style lines for every public and private instance field of StructWR.
      // For a field x, these are x SysTooltipPV = x and an empty x SysTooltipPV_E. The keys follow
      // the pattern that GetSysTooltip builds from a field name, SysTooltip and an id.
      FieldInfo[] myFieldInfo;
      // Get the type of StructWR.
      Type myType = (typeof(GenAuPlusCalcLib.StructWR));

      // Get the fields of StructWR.
      myFieldInfo = myType.GetFields(BindingFlags.NonPublic |
                                     BindingFlags.Instance | BindingFlags.Public);
      Console.WriteLine("\nThe fields of FieldInfoClass are \n");
      // Print a SysTooltip resource line pair for each field.
      for (int i = 0; i < myFieldInfo.Length; i++)
      {
        Console.WriteLine(myFieldInfo[i].Name + "SysTooltipPV = " + myFieldInfo[i].Name);
        Console.WriteLine(myFieldInfo[i].Name + "SysTooltipPV_E = ");
      }


    }

    // Erstelle Nachkommastelle Format
    public static string GetFormatText(byte bAnzNK)
    {
      // Returns a format with exactly bAnzNK decimal places: 0 gives 0, 2 gives 0.00, the same as
      // format2, and 3 gives 0.000.
      string strFormatText = "0";
      if (bAnzNK > 0)
      {
        strFormatText += ".";
        for (int i = 0; i < bAnzNK; i++)
          strFormatText += "0";
      }
      return strFormatText;
    }

    /// <summary>
    /// Each member other than Alle is a single bit, so categories combine with OR and are tested
    /// with AND. Alle sets all 32 bits and so matches every flag.
    /// </summary>
    public enum WR_Kategorie : uint // Für Schleife WR
    {
      String = 2,
      MultiString = 4,
      Trafo = 8,
      Trafolos = 16,
      Teamfaehig = 32,
      UL_Certifiziert = 64,
      SunnyMiniCentral = 128,
      SunnyCentral = 256,
      Archiv = 512,
      Indoor = 1024,
      Outdoor = 2048,
      Blindleistung = 4096,
      TriPower = 8192,
      Alle = 0xFFFFFFFF
    }


    // PF Image Resize
    public static Bitmap Image_Anpassen(Image img, PictureBox pcb)
    {
      // Keeps the aspect ratio by capping height first, then width. Example: a 400x300 image in a
      // 190x130 box has Ratio 0.75. Its height 300 is over 130, so H becomes 130 and W becomes
      // 173.3. Since 173.3 is not over 190, the result is 173x130.
      if (img == null) return null;
      float bmHeight = pcb.Height;
      float bmWidth = pcb.Width;
      float W = img.Width;
      float H = img.Height;
      float Ratio = (float)img.Height / (float)img.Width;
      // W and H start at the image size, so an image no taller than the box is still narrowed
      // to its width, and one that fits is copied unscaled.
      if (img.Height > bmHeight)
      {
        H = bmHeight;
        W = bmHeight / Ratio;
      }
      if (W > bmWidth)
      {
        H = bmWidth * Ratio;
        W = bmWidth;
      }
      // This cast of img is what is returned when the scaled copy cannot be created. Otherwise a
      // new bitmap is returned, and img is left to the caller.
      Bitmap objBmp = (Bitmap)img;
      try
      {
        objBmp = new Bitmap(img, (int)W, (int)H);
      }
      catch
      {
      }
      return objBmp;
    }

  }

  
}
