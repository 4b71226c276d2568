using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Threading;
using System.Text;

namespace GenAU_Plus
{
    /// <summary>
    /// Druckdokument der SunnyDesign GenAU+
    /// </summary>
    public class GenauPrintDoc : PrintDocument
    {
        #region Klassenweit Variable
        private int y_RandUnten;
        public string strImagePfad;

        private Font textFont;
        private Font textFontKlein;
        private Font titelFont;
        private Font titelFontFett;
        private Pen p;//zum Zeichnen von Linien
        private GenauPrintDaten GenData;

        // Format des Ausdruckes:
        // Hinweis: Typenschild ist 56mm hoch und 75mm breit
        private readonly int x_RandLinks = 20;

        private readonly int x_UserInfo1 = 20;
        private readonly int y_UserInfo1 = 54;

        private readonly int x_Logo = 130;

        private readonly int y_Logo = 15;
        private readonly int w_Logo = 50;
        private readonly int h_Logo = 20;

        private readonly int x_UserInfo2 = 130;
        private readonly int[] y_UserInfo2 = new int[] { 40, 60 };

        private readonly int x_ClientInfo = 20;
        private readonly int y_ClientInfo = 60;

        /// <summary>
        /// The entries are, in order: image x, inner image x, first text column, inverter picture x
        /// and second text column.
        /// </summary>
        private readonly int[] x_System = new int[] { 23, 33, 23, 74, 81 };
        /// <summary>
        /// This is not readonly, because a result notice replaces it with a block shifted 8 mm
        /// higher; a page without a notice puts it back.
        /// </summary>
        private int[] y_System = new int[] { 88, 100, 137 };
        private readonly float zeilenabstand_system = (float)5.0;

        private readonly int[] x_Ergebnisse = new int[] { 20, 105 };
        private readonly int x_ErgLinkerRand = 3;
        private readonly int[] y_Ergebnisse = new int[] { 182, 190 };

        private readonly int[] y_Comments = new int[] { 232, 237 };

        private readonly int x_Signature = 117;

        /// <summary>
        /// This default is overwritten on every page from the actual page bottom.
        /// </summary>
        private int y_Signature = 270;
        private readonly int dx_Signature = 60;

        /// <summary>
        /// This default is overwritten on every page from the actual page bottom.
        /// </summary>
        private int y_Nutzungshinweise = 276;
        private readonly int laengeNutzung = 165;//165 ist der rechte Rand
        /// <summary>
        /// This value is replaced by the measured text height on every page before the version line
        /// uses it.
        /// </summary>
        private float hoeheNutzung = 12;

        private Image[] imgDruck = new Image[6];

        // Schriftdaten
        private float zeilenabstand = (float)4.5;

        private int ptTextFont = 10;
        private int ptTitelFont = 11;
        private string schriftart = "Arial";
        private readonly float linienbr = 0.4F;
        private Color lienen_farbe = Color.Black;
        #endregion
        #region Public Methoden
        public GenauPrintDoc(string pfad, GenauPrintDaten genData)
        {
            InitBilder(pfad);
            GenData = genData;
        }

        private void InitBilder(string pfad)
        {
            strImagePfad = pfad;
            for (int i = 0; i < imgDruck.Length; i++)
            {
                try
                {
                    // The six images are named dr0 to dr5 with no extension in the given folder.
                    // An unreadable or missing file leaves null, and GenauDruckImage skips null,
                    // so the page still prints without it.
                    imgDruck[i] = Image.FromFile(System.IO.Path.Combine(strImagePfad, "dr" + i.ToString()));
                }
                catch
                {
                    imgDruck[i] = null;
                }
            }
        }

        /// <summary>
        /// Setzt Druck-Inhalte 
        /// </summary>
        public GenauPrintDaten PrintDocDaten
        {
            // A new data set can be assigned before the next print job. y_System is set again
            // on each page.
            set { GenData = value; }
        }

        const float MmProZoll = 25.4f;

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            // All layout constants in this class are millimetres from the page origin, and they
            // depend on this unit.
            // Millimetres through the world transform rather than PageUnit: Mono's libgdiplus
            // leaves text positions unscaled under a page unit of millimetres.
            g.PageUnit = GraphicsUnit.Pixel;
            g.ScaleTransform(g.DpiX / MmProZoll, g.DpiY / MmProZoll);
            Rectangle r = e.PageBounds;

            // PageBounds comes in hundredths of an inch. Multiplying by 10 gives thousandths so
            // the int overload of PrinterUnitConvert can return tenths of a millimetre. For A4,
            // 1169 becomes 11690, which converts to about 2969 tenths and then 296 mm.
            int y_BtmInHundertstel = r.Bottom;
            // Konvertierungsmethode muss als int32 übergeben werden!
            y_RandUnten = PrinterUnitConvert.Convert(y_BtmInHundertstel * 10, PrinterUnit.ThousandthsOfAnInch, PrinterUnit.TenthsOfAMillimeter);
            // The integer division truncates to whole millimetres, so y_RandUnten is at most one
            // millimetre above the true page bottom.
            y_RandUnten = y_RandUnten / 10;

            // The signature line and the usage notes are anchored to the page bottom rather than
            // to fixed values, so they follow the paper size. Here they sit 26 mm and 20 mm above
            // it.
            y_Signature = y_RandUnten - 26;
            y_Nutzungshinweise = y_RandUnten - 20;

            // Diese Funktionen müssen in der eingehaltenen Reihenfolge ausgeführt werden
            this.GenauDruckAdresse(g);

            this.GenauDruckSystem(g);

            // Without result entries the whole technical section, including its headings and frame
            // images, is left out.
            if (GenData.ErgebnisEntries != null)
                this.GenauDruckErgebnisse(g);

            this.GenauDruckKommentare(g);

            this.GenauDruckUnterschrift(g);

            this.GenauDruckNutzungshinweise(g);
            GenauDruckVersionTxt(g);
            // The report is always exactly one page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// The fonts and the pen are created for each print job and disposed in OnEndPrint.
        /// OnPrintPage relies on them, so pages can only be drawn between these two events.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            DefaultPageSettings.Landscape = false;
            // Sizes in points, given in the world unit (mm) that OnPrintPage sets.
            textFont = new Font(schriftart, ptTextFont * MmProZoll / 72, GraphicsUnit.World);
            textFontKlein = new Font(schriftart, (ptTextFont - 3) * MmProZoll / 72, GraphicsUnit.World);
            titelFont = new Font(schriftart, ptTitelFont * MmProZoll / 72, GraphicsUnit.World);
            titelFontFett = new Font(schriftart, ptTitelFont * MmProZoll / 72, FontStyle.Bold, GraphicsUnit.World);
            p = new Pen(lienen_farbe, linienbr);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            textFont.Dispose();
            textFontKlein.Dispose();
            titelFont.Dispose();
            titelFontFett.Dispose();
            p.Dispose();
        }
        #endregion
        #region Private Methoden

        /// <summary>
        /// Erzeugt Druckbild "Adresse" im Print Document
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        private void GenauDruckAdresse(Graphics g)
        {
            // UserInfo in eine Zeile schreiben
            string allUerInfo = string.Empty;
            StringFormat strformat = new StringFormat(StringFormatFlags.LineLimit);
            strformat.Alignment = StringAlignment.Near;

            int k;
            // User info is joined into one small line with " - " between items and no separator
            // after the last one.
            for (k = 0; k < GenData.UserInfo.Length; k++)
            {
                allUerInfo += GenData.UserInfo[k];
                if (k != GenData.UserInfo.Length - 1)
                    allUerInfo += " - ";
            }
            g.DrawString(allUerInfo, textFontKlein, Brushes.Black, x_UserInfo1, y_UserInfo1, strformat);

            // ClientInfo:
            float f = y_ClientInfo;
            foreach (string s in GenData.ClientInfo)
            {
                g.DrawString(s, textFont, Brushes.Black, x_ClientInfo, f, strformat);
                f += this.zeilenabstand;
            }

            // LogoName
            Image img;
            if (!string.IsNullOrEmpty(GenData.LogoName) && System.IO.File.Exists(GenData.LogoName))
            {
                img = Image.FromFile(GenData.LogoName);
                // Converting pixels to mm uses 25.4 / dpi. For example, 600x300 px at 96 dpi gives
                // about 159 x 79 mm.
                float hi = img.Height * MmProZoll / img.VerticalResolution;
                float wi = img.Width * MmProZoll / img.HorizontalResolution;
                float ratio = (float)img.Height / (float)img.Width;

                // The height is clamped first and then the width, keeping the aspect ratio. The
                // result fits 50 x 20 mm. In the example above the height becomes 20 and the width
                // 40, so no width clamp follows.
                if (hi > h_Logo)
                {
                    hi = h_Logo;
                    wi = h_Logo / ratio;
                }
                if (wi > w_Logo)
                {
                    hi = w_Logo * ratio;
                    wi = w_Logo;
                }

                RectangleF logoRect = new RectangleF(new PointF(x_Logo, y_Logo), new SizeF(wi, hi));
                g.DrawImage(img, logoRect);
                img.Dispose();
            }
            // UserInfo2:
            f = y_UserInfo2[0];
            foreach (string user in GenData.UserInfo)
            {
                g.DrawString(user, textFont, Brushes.Black, x_UserInfo2, f, strformat);
                f += this.zeilenabstand;
            }
            f = y_UserInfo2[1];
            foreach (string user in GenData.UserInfoExtra)
            {
                g.DrawString(user, textFont, Brushes.Black, x_UserInfo2, f, strformat);
                f += this.zeilenabstand;
            }

        }

        /// <summary>
        /// Erzeugt Druckbild "Systemubersicht" im Print Document
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        private void GenauDruckSystem(Graphics g)
        {
            // Zeile zur Ergebnisauswahl

            RectangleF r;
            StringFormat fmt;
            if (GenData.HinweisErgebnisTxt != null)
            {   
                // A notice moves the whole system block up by 8 mm. The notice itself is centred
                // 150 mm wide at y 129 + 42 = 171 mm, just above the results.
                y_System = new int[] { 80, 92, 129 };
                r = new RectangleF(x_System[1], y_System[2] + 42, 150f, 20F);
                fmt = new StringFormat();
                fmt.Alignment = StringAlignment.Center;
                g.DrawString(GenData.HinweisErgebnisTxt, this.titelFontFett, Brushes.Red, r, fmt);
            }
            else
                y_System = new int[] { 88, 100, 137 };

            // The header image for the system overview is drawn before its title, so the white
            // title text lands on top of it.
            GenauDruckImage(g, x_RandLinks, y_System[0], imgDruck[0]);
            if (imgDruck[1] != null)
                GenauDruckImage(g, x_System[1], y_System[1], imgDruck[1]);

            // The inverter picture is drawn 2 mm above the second image row.
            GenauDruckImage(g, x_System[3], y_System[1] - 2, GenData.WRBild);

            GenauDruckTitelFett(g, x_System[0], y_System[0] + (float)0.4, GenData.TitelSysUeb, Color.White);

            GenauDruckTextKlein(g, x_System[1] + 3, y_System[2] - 7, GenData.ModTemp);

            float x = x_System[2];
            float y = y_System[2];
            for (int i = 0; i < GenData.strSystemUebersicht.Length; i++)
            {
                if ((GenData.strSystemUebersicht[i] != null) && (GenData.strSystemUebersicht[i] != string.Empty))
                {
                    // Slots 0 and 5 are bold headings. The other slots can contain '\n' and take
                    // one 5 mm line per part. Empty or null slots take no space.
                    if (i == 0 || i == 5)
                    {
                        GenauDruckTitelFett(g, x, y, GenData.strSystemUebersicht[i]);
                        y = y + zeilenabstand_system;
                    }
                    else
                    {
                        string line = GenData.strSystemUebersicht[i];
                        string[] lines = line.Split('\n');
                        foreach (string s in lines)
                        {
                            GenauDruckText(g, x, y, s);
                            y = y + zeilenabstand_system;
                        }
                    }
                }

                // After slot 4 the second column starts at x 81, back at the top, whether or not
                // slot 4 held text.
                if (i == 4)
                {
                    x = x_System[4];
                    y = y_System[2];
                }
            }
        }

        /// <summary>
        /// Erzeugt Druckbild "Ergebnisse" im Print Document
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        private void GenauDruckErgebnisse(Graphics g)
        {
            string culture = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            //Ergebnistabelle in Mitte und links teilen
            int anzZeilenProTabelle = GenData.ErgebnisEntries.Length - GenData.ErgebnisEntries.Length / 2;

            //
            // Ergebnisüberschrift
            //
            GenauDruckImage(g, x_Ergebnisse[0], y_Ergebnisse[0], imgDruck[2]);
            GenauDruckTitelFett(g, x_Ergebnisse[0] + x_ErgLinkerRand, y_Ergebnisse[0] + (float)0.9, GenData.TitelTechDat, Color.White);

            int j = 1;
            int spalte = 0;//links oder rechts

            //
            // hier fangen die Ergebnisse an
            //
            float pixelProMm = 6F;
            // These defaults apply when the row or header strip is missing. They give 6.25 mm rows
            // whose top is at 188.45 mm.
            float ertr_y_max = (float)(6.25);
            float ertr_oben = 188.45F;
            if (imgDruck[3] != null && imgDruck[2] != null)
            {
                // The row height is the strip's pixel height converted to mm at its own
                // resolution. At 150 dpi that is 5.9 px/mm, so a 37 px strip gives rows of about
                // 6.27 mm.
                pixelProMm = imgDruck[3].HorizontalResolution / MmProZoll;
                ertr_y_max = imgDruck[3].Height / pixelProMm;
                // The first row starts where the header strip ends, minus one row height, because
                // ertr_y is advanced before each row is drawn.
                ertr_oben = y_Ergebnisse[0] + imgDruck[2].Height / pixelProMm - ertr_y_max;
            }
            float ertr_y = ertr_oben;

            float[] maxWidth = new float[2];
            int sp = 0;

            for (int i = 0; i < GenData.ErgebnisEntries.Length; ++i)
            {
                string strErgName = GenData.ErgebnisEntries[i].Name + " :";

                SizeF strSize = g.MeasureString(strErgName, textFont);
                if (strSize.Width * 0.97F > maxWidth[sp])
                {
                    // The stored width is 97 % of the measured width, so the value column starts
                    // slightly inside the widest "Name :" label.
                    maxWidth[sp] = strSize.Width * 0.97F;
                }
                // After the last left-column entry, the widths are collected for the right column.
                // With a single entry, everything stays in column 0.
                if (i == anzZeilenProTabelle - 1 && GenData.ErgebnisEntries.Length > 1)
                {
                    sp = 1;
                }
            }

            for (int i = 0; i < GenData.ErgebnisEntries.Length; ++i)
            {
                string strErg = GenData.ErgebnisEntries[i].Name + " : " + GenData.ErgebnisEntries[i].Value;
                string[] strErgString = strErg.Split('\n');

                // j counts the row backgrounds that have not yet been used. Each extra text line
                // of a multi-line entry gets one more strip below the current position, so the
                // background grows with the text.
                while (strErgString.Length > j)
                {
                    GenauDruckImage(g, x_Ergebnisse[spalte], ertr_y + j * ertr_y_max, imgDruck[3]);
                    j += 1;
                }

                foreach (string singleStrErg in strErgString)
                {
                    // For French, each split line is printed as it is. For other cultures, name
                    // and value are drawn once, on the entry's first line, in two aligned columns
                    // using maxWidth; the further lines of a value run on into the rows below.
                    if (culture == "fr")
                    {
                        GenauDruckText(g, x_Ergebnisse[spalte] + 1, ertr_y + (float)1.0, singleStrErg);
                    }
                    else if (ReferenceEquals(singleStrErg, strErgString[0]))
                    {
                        //
                        // nur Name und Value verwenden
                        //

                        GenauDruckText(g, x_Ergebnisse[spalte] + 1, ertr_y + (float)1.0, GenData.ErgebnisEntries[i].Name + " :");
                        GenauDruckText(g, x_Ergebnisse[spalte] + 1 + maxWidth[spalte], ertr_y + (float)1.0, GenData.ErgebnisEntries[i].Value);
                    }
                    j = j - 1;
                    ertr_y += ertr_y_max;
                }

                // This closes the left table with the footer image, draws the right header, and
                // restarts at the top row for column 1.
                if (i == anzZeilenProTabelle - 1 && GenData.ErgebnisEntries.Length > 1)
                {
                    GenauDruckImage(g, x_Ergebnisse[0], ertr_y, imgDruck[4]);
                    GenauDruckImage(g, x_Ergebnisse[1], y_Ergebnisse[0], imgDruck[2]);
                    j = 1;
                    spalte = 1;
                    ertr_y = ertr_oben;
                }
            }
            // This closes whichever column was filled last. With one entry, or with none, it is
            // column 0.
            GenauDruckImage(g, x_Ergebnisse[spalte], ertr_y, imgDruck[4]);
        }

        /// <summary>
        /// Erzeugt Druckbild "Kommentare" im Print Document
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        private void GenauDruckKommentare(Graphics g)
        {
            // keine Extrazeile, falls kein Kommentar eingegeben wurde
            if (GenData.Kommentar.Replace(" ", "") == "") return;

            // The check above returns early when the comment contains only spaces, so the notes
            // frame and title appear only for real text.
            GenauDruckImage(g, x_RandLinks, y_Comments[1], imgDruck[5]);

            // "Notizen"
            GenauDruckTitelFett(g, x_RandLinks, y_Comments[1] + (float)0.4, GenData.TitelNotizen);
            SizeF fSize = g.MeasureString(GenData.TitelNotizen, titelFontFett);

            StringFormat strformat = new StringFormat();
            strformat.Alignment = StringAlignment.Near;
            // DrawString(Text,Font,BrushForegroundColor,RectangleF,StringFormat)
            RectangleF r = new RectangleF(x_RandLinks + fSize.Width, (y_Comments[1] + (float)0.5), 163 - fSize.Width, 17);
            // The text starts right after the measured "Notizen" title. It is limited to 163 mm
            // minus that title width and 17 mm height, so longer comments are cut off at the
            // frame.
            g.DrawString(GenData.Kommentar, textFont, Brushes.Black, r, strformat);
        }

        /// <summary>
        /// Erzeugt Druckbild "Unterschrift" im Print Document
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        private void GenauDruckUnterschrift(Graphics g)
        {
            g.DrawLine(p, x_Signature, y_Signature, x_Signature + dx_Signature, y_Signature);
            GenauDruckTextKlein(g, x_Signature, y_Signature, GenData.TitelUnterschrift);
        }

        /// <summary>
        /// Erzeugt Druckbild "Nutzungshinweise" im Print Document
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        private void GenauDruckNutzungshinweise(Graphics g)
        {
            StringFormat strformat = new StringFormat();
            strformat.Alignment = StringAlignment.Near;

            //Rahmenbreite anpassen, um flattern zu verhindern
            hoeheNutzung = g.MeasureString(GenData.Nutzungshinweise, textFontKlein, laengeNutzung, strformat).Height;
            // The height is measured with the same 165 mm wrap width that is used for drawing. The
            // version line below is placed by this measured height, so it does not jump with the
            // text length.
            RectangleF r1 = new RectangleF(x_RandLinks, y_Nutzungshinweise, laengeNutzung, hoeheNutzung);

            g.DrawString(GenData.Nutzungshinweise, textFontKlein, Brushes.Black, r1, strformat);
        }

        private void GenauDruckVersionTxt(Graphics g)
        {
            int laenge = (int)g.MeasureString(GenauGlobal.m_sVersionString, textFont).Width;
            // The version text ends at x 20 + 165 = 185 mm, the right edge of the usage notes, and
            // is right-aligned there.
            int x = x_RandLinks + laengeNutzung - laenge;
            RectangleF r1 = new RectangleF(x, y_Nutzungshinweise + hoeheNutzung, laenge, hoeheNutzung);
            StringFormat strformat = new StringFormat();
            strformat.Alignment = StringAlignment.Far;

            g.DrawString(GenauGlobal.m_sVersionString, textFontKlein, Brushes.Black, r1, strformat);
        }
        #endregion
        #region Privated Hilfsmethoden

        /// <summary>
        /// Schreibt Text am linken Rand in eine festgelegte x-Koordinate
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        /// <param name="y">Position in Y-Richtung auf dem Ausdruck</param>
        /// <param name="txt">Schreibt den übergebenen Text</param>
        private void GenauDruckText(Graphics g, float y, string txt)
        {
            GenauDruckText(g, this.x_RandLinks, y, txt);
        }

        /// <summary>
        /// Schreibt einen String auf den Druck
        /// </summary>
        /// <param name="x">Koordinate in X-Richtung</param>
        /// <param name="y">Koordinate in Y-Richtung</param>
        /// <param name="txt">der zu schreibende Text</param>
        private void GenauDruckText(Graphics g, float x, float y, string txt)
        {
            StringFormat strformat = new StringFormat(StringFormatFlags.LineLimit);
            strformat.Alignment = StringAlignment.Near;
            g.DrawString(txt, textFont, Brushes.Black, x, y, strformat);
        }

        /// <summary>
        /// Schreibt einen String auf den Druck
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        /// <param name="x">Koordinate in X-Richtung</param>
        /// <param name="y">Koordinate in Y-Richtung</param>
        /// <param name="txt">der zu schreibende Text</param>
        private void GenauDruckTextKlein(Graphics g, float x, float y, string txt)
        {
            StringFormat strformat = new StringFormat(StringFormatFlags.LineLimit);
            strformat.Alignment = StringAlignment.Near;
            g.DrawString(txt, textFontKlein, Brushes.Black, x, y, strformat);
        }

        /// <summary>
        /// Schreibt den übergebenen, fettgedruckten Text an die ermittelten Koordinaten
        /// farbe ist standardmäßig schwarz
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        /// <param name="x">Koordinate in X-Richtung</param>
        /// <param name="y">Koordinate in Y-Richtung</param>
        /// <param name="txt">der zu schreibende Text</param>
        private void GenauDruckTitelFett(Graphics g, float x, float y, string txt)
        {
            GenauDruckTitelFett(g, x, y, txt, Color.Black);
        }
        /// <summary>
        /// Schreibt den übergebenen, fettgedruckten Text an die ermittelten Koordinaten
        /// in der gewünschten Farbe
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        /// <param name="x">Koordinate in X-Richtung</param>
        /// <param name="y">Koordinate in Y-Richtung</param>
        /// <param name="txt">der zu schreibende Text</param>
        /// <param name="c">Farbe in der der Text geschrieben wird</param>
        private void GenauDruckTitelFett(Graphics g, float x, float y, string txt, Color c)
        {
            StringFormat strformat = new StringFormat(StringFormatFlags.LineLimit);
            strformat.Alignment = StringAlignment.Near;
            SolidBrush b;
            b = new SolidBrush(c);
            g.DrawString(txt, titelFontFett, b, x, y, strformat);
            b.Dispose();
        }

        /// <summary>
        /// Zeichnet das übergebene Bild an die angegebenen Koordinaten
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        /// <param name="x_img">Position in der Horizontalen Ebene</param>
        /// <param name="y_img">Position in der Vertikalen Ebene</param>
        /// <param name="strImageName">Name des zu zeichnenden Bildes</param>
        private void GenauDruckImage(Graphics g, float x_img, float y_img, string strImageName)
        {
            Image ig = null;

            // A path string is drawn only when the file exists. An empty string or a missing file
            // draws nothing.
            if (strImageName != string.Empty)
                if (System.IO.File.Exists(strImageName))
                {
                    ig = Image.FromFile(strImageName);
                    GenauDruckImage(g, x_img, y_img, ig);
                }
        }

        /// <summary>
        /// Druckt das übergebene Image an die vorgesehene Position
        /// </summary>
        /// <param name="g">Grafikumgebung zum Zeichnen (GDI)</param>
        /// <param name="x_img">Position in der Horizontalen Ebene</param>
        /// <param name="y_img">Position in der Vertikalen Ebene</param>
        /// <param name="image">die zu druckende Grafik</param>
        private void GenauDruckImage(Graphics g, float x_img, float y_img, Image image)
        {
            // Drawn at its physical size, in mm.
            if (image != null)
                g.DrawImage(image, x_img, y_img, image.Width * MmProZoll / image.HorizontalResolution, image.Height * MmProZoll / image.VerticalResolution);
        }
        #endregion
    }
}
