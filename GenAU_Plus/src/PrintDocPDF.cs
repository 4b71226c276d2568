/*
 * Builds two kinds of A4 PDF pages with iTextSharp from one GenauPrintDaten object: a result page
 * and a checklist page, both written to the file named by the save folder and file name given to
 * the constructor. The constructor chooses the three base fonts once by the language code, and
 * every drawing method reuses them. PrintErgebnisPDF sets encryption and metadata, opens the
 * document, then calls the private helpers in a fixed sequence; each helper places text and images
 * at absolute coordinates held in the fields. PrintChecklistePDF draws its page inline, using
 * DrawMainFrame and PrintVersion. Both methods close the document and the file stream in a finally
 * block, and PrintSystemPDF may replace y_System for any later call on the same instance.
 */
using System;
using System.IO;

using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace GenAU_Plus
{
    /// <summary>
    /// All positions below are PDF points measured from the bottom-left corner of the page, so a
    /// larger y value sits higher on the page.
    /// </summary>
    public class PrintDocPDF
    {
        /// <summary>
        /// Regular, bold and bold-italic base fonts are chosen in the constructor and shared by
        /// every drawing method; for Korean and Chinese all three hold the same face, so weight and
        /// slant do not change in those languages.
        /// </summary>
        private BaseFont bf;
        private BaseFont bf_fett;
        private BaseFont bf_fett_kursiv;

        /// <summary>
        /// Source of every text, list and image path that is printed; the constructor stores it and
        /// both print methods read from it.
        /// </summary>
        private GenauPrintDaten GenData;

        public string strImagePfad;
        
        private string _imagePath;
        private string _speicherPfad;
        private string _dateiname;
        // iTextSharp.LGPLv2.Core flushes but does not close the file on doc.Close(), so it is closed here.
        private FileStream _pdfStream;
        
        public string m_sApplicationPath;
        
        // Zeilenabstände

        private int zeilenabstand = 13;
        private float zeilenabst_klein = 9;
        
        // Schriftgrössen

        private float FontSize_ueberschriften = 11;
        private float FontSize_gross = 10;
        private float FontSize_klein = 7;

        // Koordinaten der Angaben für den Installateur
        private readonly int x_UserInfo1 = 67;
        private readonly int y_UserInfo1 = 668;
        private readonly int x_Logo = 379;
        private readonly int y_Logo = 726;
        private readonly int w_Logo = 142;
        private readonly int h_Logo = 57;
        private readonly int x_UserInfo2 = 379;
        /// <summary>
        /// Two start heights for the right-hand block: UserInfo lines go down from 706 and
        /// UserInfoExtra lines from 649, 13 points apart, so five UserInfo lines (706 down to 654)
        /// stay above the second block.
        /// </summary>
        private readonly int[] y_UserInfo2 = { 706, 649 };

        // Koordinaten der Angaben für den Kunden
        private readonly int x_ClientInfo = 67;
        private readonly int y_ClientInfo = 648;

        // Koordinaten
        private readonly int[] x_System = { 65, 75, 106, 224, 238 };
        /// <summary>
        /// Not readonly, because PrintSystemPDF replaces it with values 20 points higher when a
        /// result hint is shown; the new array stays on the instance for later calls.
        /// </summary>
        private int[] y_System = { 323 , 426 , 454 , 464 , 566 };
        private readonly float zeilenabstand_system = (float)13.5;

        /// <summary>
        /// Left edges of the two result columns; PrintErgebnisse fills the first one and moves to
        /// the second after about half the entries.
        /// </summary>
        private readonly int[] x_Ergebnisse = { 65, 306 };
        private readonly int x_ErgLinkerRand = 10;
        private readonly int x_ErgLinkerRand_klein = 4;
        /// <summary>
        /// Index 0 is where the header image and the first result row sit; index 1 is the baseline
        /// of the header title, 23 points higher.
        /// </summary>
        private readonly int[] y_Ergebnisse = { 277, 300 };
        
        /// <summary>
        /// Index 0 places the comment image and index 1 is the baseline of the notes title above
        /// it.
        /// </summary>
        private readonly int[] y_Comments = { 103, 142 };

        private readonly int x_Signature = 338;
        private int y_Signature = 62;
        /// <summary>
        /// Length of the signature line, which runs from x 338 to 508.
        /// </summary>
        private readonly int dx_Signature = 170;

        private int y_Nutzungshinweise = 44;
        /// <summary>
        /// Width of the usage-notes table, starting at x 66.
        /// </summary>
        private readonly int laengeNutzung = 444;

        private System.Drawing.Image[] imgDruck = new System.Drawing.Image[6];

        // Initialisierung von iText und den Schriften
        
        public PrintDocPDF(string ImagePath, GenauPrintDaten gData, string pdfSpeicherPfad, string dateiname)
        {
            
            // The application's startup folder; here it is only used to locate the Asian font
            // resource for Korean and Chinese.
            m_sApplicationPath = Application.StartupPath;

            _imagePath = ImagePath;
            
            _speicherPfad = pdfSpeicherPfad;
            _dateiname = dateiname;

            GenData = gData;

            try
            {
                // Korean and Chinese use a CJK font from the iTextAsian resource with a Unicode
                // CMap encoding; every other language code goes to the Arial/Helvetica branch.
                if (GenData.Sprache == "ko")
                {
                    BaseFont.AddToResourceSearch(m_sApplicationPath + "\\iTextAsian.dll");
                    
                    const string FONT = "HYSMyeongJo-Medium";
                    const string ENCODING = "UniKS-UCS2-H";
                    
                    bf = BaseFont.CreateFont(FONT, ENCODING, BaseFont.EMBEDDED);
                    bf_fett = BaseFont.CreateFont(FONT, ENCODING, BaseFont.EMBEDDED);
                    bf_fett_kursiv = BaseFont.CreateFont(FONT, ENCODING, BaseFont.EMBEDDED);
                }
                else if (GenData.Sprache == "zh")
                {
                    BaseFont.AddToResourceSearch(m_sApplicationPath + "\\iTextAsian.dll");
                    
                    const string FONT = "STSong-Light";
                    const string ENCODING = "UniGB-UCS2-H";
                    
                    bf = BaseFont.CreateFont(FONT, ENCODING, BaseFont.EMBEDDED);
                    bf_fett = BaseFont.CreateFont(FONT, ENCODING, BaseFont.EMBEDDED);
                    bf_fett_kursiv = BaseFont.CreateFont(FONT, ENCODING, BaseFont.EMBEDDED);
                }
                else
                {
                    // Arial mit Identity-H eingebettet verwenden
                    // Aber nur verwenden wenn Schrift auf dem System zur Verfügung steht sonst gibt es eine Exception beim Speichern!

                    if (File.Exists("c:\\WINDOWS\\Fonts\\ARIAL.TTF"))
                    {
                        // Each of the three Arial files is checked on its own, so a system with
                        // only some of them ends up with a mix of embedded Arial (Identity-H, full
                        // Unicode) and built-in Helvetica.
                        bf = BaseFont.CreateFont("c:\\WINDOWS\\Fonts\\ARIAL.TTF", BaseFont.IDENTITY_H,
                            BaseFont.EMBEDDED);
                    }
                    else
                    {
                        // Fallback is a built-in PDF font, not embedded, with CP1252 encoding, so
                        // only characters of that code page are covered.
                        bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                    }

                    if (File.Exists("c:\\WINDOWS\\Fonts\\ARIALBD.TTF"))
                    {
                        bf_fett = BaseFont.CreateFont("c:\\WINDOWS\\Fonts\\ARIALBD.TTF", BaseFont.IDENTITY_H,
                            BaseFont.EMBEDDED);
                    }
                    else
                    {
                        bf_fett = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                    }

                    if (File.Exists("c:\\WINDOWS\\Fonts\\ARIALBI.TTF"))
                    {
                        bf_fett_kursiv = BaseFont.CreateFont("c:\\WINDOWS\\Fonts\\ARIALBI.TTF", BaseFont.IDENTITY_H,
                            BaseFont.EMBEDDED);
                    }
                    else
                    {
                        bf_fett_kursiv = BaseFont.CreateFont(BaseFont.HELVETICA_BOLDOBLIQUE, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);  
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from font loading above replaces all three fonts with the built-in
                // Helvetica set, including any that were already created.
                bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                bf_fett = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                bf_fett_kursiv = BaseFont.CreateFont(BaseFont.HELVETICA_BOLDOBLIQUE, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            }
        }
 
        /// <summary>
        /// Writes the result page: it creates the file, sets encryption and metadata, opens the
        /// document and draws address, usage notes, signature, system overview, results, comments
        /// and version. An existing file with the same name is overwritten.
        /// </summary>
        public void PrintErgebnisPDF()
        {
            // iTextSharp.text.Document für PDF - A4 Format - 595 x 842 points

            Document doc = new Document(PageSize.A4);

            if (doc == null)
            {   // Fehler !!
                throw new NullReferenceException("no PDF-document for "+_dateiname);
            }

            try
            {
                // FileMode.Create replaces an existing file; the stream is kept in _pdfStream so
                // the finally block can close it.
                PdfWriter writer =
                    PdfWriter.GetInstance(doc, _pdfStream = new FileStream(Path.Combine(_speicherPfad, _dateiname), FileMode.Create, FileAccess.Write));

                if (writer == null)
                {   // Fehler !!
                    throw new NullReferenceException("no PDF-writer for " + _dateiname); 
                }

                // Encryption has to be set before doc.Open(). The true argument selects 128-bit
                // strength, a null user password lets the file open without a password, and the
                // owner password restricts changes to printing, copying and annotation edits.
                writer.SetEncryption(true, null, GenauGlobal.strPDFpasswort, PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_COPY | PdfWriter.ALLOW_MODIFY_ANNOTATIONS);
                
                // Replace removes every '.pdf' in the name, so 'Result.pdf' becomes 'Result'; it
                // is case-sensitive, so '.PDF' stays in the title.
                doc.AddTitle(_dateiname.Replace(".pdf", ""));
                doc.AddSubject("PDF Druck aus Sunny Design");
                doc.AddCreator("Sunny Design " + GenauGlobal.m_sVersionString);
                doc.AddAuthor("Sunny Design, RENMENO Technologie AG");

                // Metadata and encryption must come before Open; all drawing calls must come after
                // it.
                doc.Open();

                // Produktname/Logo und Installateurs-Adresse
                PrintAdressePDF(writer, doc);

                // Layout der Nutzungshinweise
                PrintNutzungshinweisePDF(writer);

                // Layout der Unterschriften-Zeile
                PrintUnterschriftPDF(writer);

                // Layout der Systemübersicht
                PrintSystemPDF(writer, doc, _imagePath);
                
                // Ergebnisse Tabelle
                PrintErgebnisse(writer, doc, _imagePath);
          
                // Kommentar-Feld
                PrintKommentarePDF(writer, doc, _imagePath);

                // Format - Version
                PrintVersion(writer, 526, 20);
            }
            catch (DocumentException de)
            {
                // Only DocumentException and IOException are wrapped with the method name; other
                // exception types pass out unchanged, and the finally block runs in every case.
                Console.Error.WriteLine(de.Message);
                throw new Exception("PrintErgebnisPDF; DocumentExecption",de);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                throw new Exception("PrintErgebnisPDF; IOExecption",ioe);
            }
            finally
            {
                // Close writes the rest of the PDF and the encryption data. The file is only complete
                // after this call. After an error it still runs, so the file is not left open.
                doc.Close();
                _pdfStream?.Close();
            }

        }

        /// <summary>
        /// Writes the checklist page: a heading and the file name, a frame with site temperatures
        /// and module data per input, then a second frame with the check image, the help text and
        /// the check result rows.
        /// </summary>
        public void PrintChecklistePDF()
        {
            // iTextSharp.text.Document für PDF - A4 Format - 595 x 842 points
            Document doc = new Document(PageSize.A4);

            if (doc == null)
            {           // Fehler !!
                throw new NullReferenceException("no PDF-document for " + _dateiname);
            }

            try
            {
                PdfWriter writer =
                    PdfWriter.GetInstance(doc, _pdfStream = new FileStream(Path.Combine(_speicherPfad, _dateiname), FileMode.Create, FileAccess.Write));
                if (writer == null)
                {   // Fehler !!
                    throw new NullReferenceException("no PDF-writer for " + _dateiname); 
                }

                writer.SetEncryption(true, null, GenauGlobal.strPDFpasswort, PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_COPY | PdfWriter.ALLOW_MODIFY_ANNOTATIONS);

                doc.AddTitle(_dateiname.Replace(".pdf", ""));
                doc.AddSubject("PDF Druck aus Sunny Design");
                doc.AddCreator("Sunny Design " + GenauGlobal.m_sVersionString);
                doc.AddAuthor("Sunny Design, RENMENO Technologie AG");

                doc.Open();

                // Despite its name, this value is the left x of both header tables, 60 points from
                // the page edge; with a width of 485 each table ends at x 545.
                float height = 60f;

                #region Überschrift

                Phrase phrase = new Phrase(GenauGlobal.GetText("PrintChecklistText"), new Font(bf, 20, Font.BOLD));
                PdfPTable table = new PdfPTable(1);   // Tabelle Überschriften
                table.DefaultCell.Border = Rectangle.NO_BORDER;

                PdfPCell cell = new PdfPCell(phrase);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.Border = Rectangle.BOTTOM_BORDER;
                table.AddCell(cell);

                table.TotalWidth = 485f;
                // Rows 0 to -1 writes every row of the table, with its top edge at y 820.
                table.WriteSelectedRows(0, -1, height, 820f, writer.DirectContent);
        
                #endregion

                // Kommentare Filename
                phrase = new Phrase(GenData.FileName, new Font(bf, FontSize_gross));
                table = new PdfPTable(1);   // Tabelle Überschriften
                table.DefaultCell.Border = Rectangle.NO_BORDER;
                
                cell = new PdfPCell(phrase);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.Border = Rectangle.NO_BORDER;
                table.AddCell(cell);

                table.TotalWidth = 485f;
                table.WriteSelectedRows(0, -1, height, 790f, writer.DirectContent);

                // Kunden/Standort-Informationen

                int[] y_pos = {770, 690, 570};
                // x_pos holds the label column and three value columns; rows are counted from
                // y_pos[0] in steps of zeilenabstand (13).
                int[] x_pos = { 65, 260, 360, 460};

                PdfContentByte cb = writer.DirectContent;

                // Frame from x 60 and y 610 up to 755; it is drawn before the text so the text
                // lands on top of the filled box.
                DrawMainFrame(x_pos[0] - 5, y_pos[1] - 80, 485, 145, GenData.TitelSystem, writer);

                cb.BeginText();
                cb.SetFontAndSize(bf_fett, FontSize_gross);
                cb.SetColorFill(iTextSharp.text.BaseColor.Black);
                // 770 - 13*6 = 692 for the temperature heading; the minimum, design and maximum
                // temperatures follow at 679, 666 and 653.
                cb.ShowTextAligned(Element.ALIGN_LEFT, GenauGlobal.GetText("lblPVTemperaturText"), x_pos[0], y_pos[0] - (zeilenabstand * 6), 0f);
                cb.SetFontAndSize(bf, FontSize_klein);
                cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.TempMin,x_pos[0], y_pos[0] - (zeilenabstand * 7), 0f);
                cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.TempDesign, x_pos[0], y_pos[0] - (zeilenabstand * 8), 0f);
                cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.TempMax, x_pos[0], y_pos[0] - (zeilenabstand * 9), 0f);

                // The loops below expect AnzMultiEingaenge to be at most 3, matching these three
                // headings and the three value columns of x_pos.
                string[] szModuleMulti = 
                        {
                            GenauGlobal.GetText("systemTxt30") +":",
                            GenauGlobal.GetText("systemTxt31") +":",
                            GenauGlobal.GetText("systemTxt32") +":"
                            };

                // ************** Systemübersicht *****************************
                cb.SetFontAndSize(bf_fett, FontSize_gross);

                // strSystemUebersicht must hold at least six entries, since index 5 is read here;
                // the inverter line sits at 731 and the site line at 718.
                cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.strSystemUebersicht[5] + ": " + GenData.Wechselrichter, x_pos[0], y_pos[0] - (zeilenabstand * 3), 0f);
                cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.TitelStandort + GenData.TitelSysUebStandort, x_pos[0], y_pos[0] - (zeilenabstand * 4), 0f);

                cb.SetFontAndSize(bf_fett, FontSize_gross);

                cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.strSystemUebersicht[0], x_pos[1], y_pos[0] - (zeilenabstand * 6), 0f);

                // A single column without multiple inputs, otherwise one column per input.
                int eingaenge = 1;
                if (GenData.IsMulti)
                {
                    eingaenge = GenData.AnzMultiEingaenge;
                }
                for (int i = 0; i < eingaenge; i++)
                {
                    // Each column restarts at 679; with multiple inputs a bold-italic heading
                    // takes that row and the four values move one row down.
                    float y = y_pos[0] - (zeilenabstand * 7);
                    
                    if (GenData.IsMulti)
                    {
                        cb.SetFontAndSize(bf_fett_kursiv, FontSize_klein);
                        cb.ShowTextAligned(Element.ALIGN_LEFT, szModuleMulti[i], x_pos[i+1], y, 0f);
                        y = y - zeilenabstand;
                    }
                    
                    cb.SetFontAndSize(bf, FontSize_klein);
                    
                    // The rows are manufacturer, type, tilt and azimuth, 13 points apart, at x
                    // 260, 360 or 460 for inputs 0, 1 and 2.
                    cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.ModulHerstellerForCheckliste(i), x_pos[i+1], y, 0f);
                    y = y - zeilenabstand;

                    cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.ModultypForCheckliste(i), x_pos[i+1], y, 0f);
                    y = y - zeilenabstand;
                    
                    cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.NeigungsWinkel(i), x_pos[i+1], y, 0f);
                    y = y - zeilenabstand;

                    cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.AzimuthWinkel(i), x_pos[i+1], y, 0f);
                }
                // ****************** Ende Systemübersicht ********************

                // ************** Technische Daten Checkliste ********************
                string szHilfetxt = GenData.CheckHilfetxt;
                // The check image file name is the stored graphic name with a 'd' in front, inside
                // the image folder.
                string strCheckbild = Path.Combine(_imagePath, "d" + GenData.CheckGrafik);

                // The text block is closed before DrawMainFrame, which opens its own text block
                // for the frame title.
                cb.EndText();
                // Solar Info

                DrawMainFrame(x_System[0] - 5, 55, 485, 530, GenData.TitelTechDat, writer);


                // The image is optional: when the file is missing, only the frame and the text are
                // drawn.
                if (System.IO.File.Exists(strCheckbild))
                {
                    iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(strCheckbild);
                    // Scaled to 48 percent, with its lower-left corner at (110, 140).
                    img.ScalePercent(48f);
                    img.SetAbsolutePosition(110f, 140f);
                    cb.AddImage(img);
                }

                // Hilfetext: erste Zeile als Überschrift, Rest als Spaltentext
                cb.SetColorFill(iTextSharp.text.BaseColor.Black);
                // Example: 'Head\nA\n\nB' gives 'Head' as the heading and 'A\nB\n' as the body,
                // because empty lines are dropped; text without a newline gives only a heading and
                // an empty body. A null CheckHilfetxt throws here and is wrapped by the
                // NullReferenceException handler.
                string[] lines = szHilfetxt.Split('\n');
                string szErstinst = "";
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i] != string.Empty)
                    {
                        szErstinst += lines[i] + "\n";
                    }
                }
                cb.SetFontAndSize(bf_fett, FontSize_klein);
                //Weisse Schrift im Kasten als Überschrift
                cb.SetColorFill(iTextSharp.text.BaseColor.White);
                cb.BeginText();
                // The fill colour is white only for this heading at (112, 235) and is set back to
                // black right after.
                cb.ShowTextAligned(Element.ALIGN_LEFT, lines[0], 112, 235f, 0f);
                cb.EndText();

                cb.SetColorFill(iTextSharp.text.BaseColor.Black);
                ColumnText ct = new ColumnText(cb);
                int yPos = 250;
                phrase = new Phrase(szErstinst, new Font(bf, FontSize_klein));
                // The body column spans x 270 to 520 and y 50 to 250 with 13-point leading; any
                // text that does not fit is not drawn.
                ct.SetSimpleColumn(x_pos[0] + 205, yPos - 200, x_pos[0] + 455, yPos, zeilenabstand, Element.ALIGN_LEFT);
                ct.AddText(phrase);
                ct.Go();


                
         
                cb.BeginText();
                cb.SetColorFill(iTextSharp.text.BaseColor.Black);
                cb.SetFontAndSize(bf, FontSize_klein);
                // Result rows start at 690 - 140 = 550 and move down 13 for each named entry.
                float als_y = y_pos[1] - 140;
                // The name column is at 70, followed by value columns at 260, 360 and 460, so each
                // result can hold at most three values.
                int[] als_x = { x_pos[0] + 5, x_pos[0] + 195, x_pos[0] + 295, x_pos[0] + 395 };

                // After the entry with this index, an extra row of input headings is printed
                // before the next entry.
                int elemNo = 8;
                for (int i = 0; i < GenData.ChecklistenResults.Length; i++)
                {
                    // Entries with a null or empty name are skipped and take no row.
                    if (!string.IsNullOrEmpty(GenData.ChecklistenResults[i].name))
                    {
                        // gesammt Name
                        string name = GenData.ChecklistenResults[i].name;
                        cb.ShowTextAligned(Element.ALIGN_LEFT, name, als_x[0], als_y, 0f);

                        for (int j = 0; j < GenData.ChecklistenResults[i].wert.Length; j++)
                        {
                            string wert = GenData.ChecklistenResults[i].wert[j];
                            // The text form of the colour code picks the marker: -1 gives none, 0
                            // gives '(ok)', 1 gives '(!xx!)', and any other value gives '(x)'.
                            string farbe = GenData.ChecklistenResults[i].farbe[j].ToString();

                            if (farbe == "-1" || farbe == null)
                            {
                                farbe = "";
                            }
                            else if (farbe == "0")
                            {
                                farbe = "(ok)";
                            }
                            else if (farbe == "1")
                            {
                                farbe = "(!xx!)";
                            }
                            else
                            {
                                farbe = "(x)";
                            }

                            // A null value skips both the value and its marker, which leaves that
                            // column blank for the row.
                            if (wert != null)
                            {
                                // Wert in die Tabelle schreiben
                                cb.ShowTextAligned(Element.ALIGN_LEFT, wert, als_x[j + 1], als_y, 0f);
                                // The marker sits 35 points to the right of its value.
                                cb.ShowTextAligned(Element.ALIGN_LEFT, farbe, als_x[j + 1] + 35, als_y, 0f);
                            }
                        }

                        // Example: with rows from 550 and entries 0 to 8 all named, entry 8 is at
                        // 446, the headings at 433 and entry 9 at 420. The heading loop runs
                        // AnzMultiEingaenge times whether or not IsMulti is set.
                        if (i == elemNo)
                        {
                            als_y -= zeilenabstand;
                            cb.SetFontAndSize(bf_fett_kursiv, FontSize_klein);
                            for (int j = 0; j < GenData.AnzMultiEingaenge; j++)
                            {
                                cb.ShowTextAligned(Element.ALIGN_LEFT, szModuleMulti[j], als_x[j + 1], als_y, 0f);
                            }
                            cb.SetFontAndSize(bf, FontSize_klein);
                        }
                        als_y = als_y - zeilenabstand;
                    }
                }
                // ****************** Ende Technische Daten Checkliste ********************
                cb.EndText();

                // Drucke die Formatversion auf den Rand
                PrintVersion(writer, 540, 45);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
                throw new Exception("PrintChecklistePDF; DocumentExecption",de);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                throw new Exception("PrintChecklistePDF; IOExecption",ioe);
            }
            catch (NullReferenceException nre)
            {
                // Unlike PrintErgebnisPDF, this method also wraps a NullReferenceException from
                // missing data.
                throw new Exception("PrintChecklistePDF; NullReference",nre);
            }
            finally
            {
                // As in PrintErgebnisPDF, the file is closed after an error too.
                doc.Close();
                _pdfStream?.Close();
            }

        }

        /// <summary>
        /// Draws the optional logo and three text blocks: the user info joined on one line, the
        /// client lines, and the user info again line by line followed by its extra lines.
        /// </summary>
        private void PrintAdressePDF(PdfWriter writer, Document document)
        {
            // Logo gesondert drucken, falls vorhanden
            if (!string.IsNullOrEmpty(GenData.LogoName) && File.Exists(GenData.LogoName))
            {
                iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(GenData.LogoName);
                // Ist das Bild groesser als die vorgegebene Breite und hoehe des Bilds?
                // Wenn ja, dann Seitenverhältnis beibehalten!
                float new_height= img.Height;
                float new_width = img.Width;
                // ratio is height over width and keeps the aspect when either limit is reached.
                float ratio = img.Height/img.Width;

                // Example: a 300 x 150 logo (ratio 0.5) is cut to height 57 and width 114, which
                // fits the 142 limit. A 400 x 50 logo passes this check, then becomes 142 wide and
                // 17.75 high.
                if (new_height > h_Logo)
                {
                    new_height = h_Logo;
                    new_width = h_Logo/ratio;
                }
                // Width is checked after height, so a logo that is too large in both directions
                // still ends up within both limits; smaller logos are never enlarged.
                if (new_width > w_Logo)
                {
                    new_height = w_Logo*ratio;
                    new_width = w_Logo;
                }
                
                img.ScaleAbsoluteHeight(new_height);
                img.ScaleAbsoluteWidth(new_width);
                
                // wenn das Bild unter der vorgegebenen Hoehe liegt, wird es um die Differenz nach oben verschoben
                float deltah = h_Logo - new_height;
                // For the 400 x 50 example, deltah is 39.25, so the bottom edge moves to 765.25
                // and the top meets y 783, the top of the logo box.
                if (deltah > 0)
                {
                    img.SetAbsolutePosition(x_Logo, y_Logo + deltah);
                }
                else
                {
                    img.SetAbsolutePosition(x_Logo, y_Logo);
                }

                // Because an absolute position is set, Document.Add places the image at that spot
                // rather than in the text flow.
                document.Add(img);
            }

            string str = string.Empty;
            PdfContentByte cb = writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(bf, FontSize_klein);
            for (int i = 0; i < GenData.UserInfo.Length; i++)
            {
                // Example: ['A', 'B', 'C'] becomes 'A - B - C'; an empty array prints an empty
                // string.
                str += GenData.UserInfo[i];
                if (i != GenData.UserInfo.Length - 1)
                {
                    str += " - ";
                }
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, str, x_UserInfo1, y_UserInfo1, 0f);

            cb.SetFontAndSize(bf, FontSize_gross);
            // Client lines start at 648 and step 13 points down, with no lower limit.
            float yPos = y_ClientInfo;
            foreach (string aszClientInfo in GenData.ClientInfo)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, aszClientInfo, x_ClientInfo, yPos, 0f);
                yPos -= zeilenabstand;
            }
            // The same UserInfo entries are printed again, one per line at x 379 from 706
            // downward.
            yPos = y_UserInfo2[0];
            foreach (string aszUserInfo in GenData.UserInfo)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, aszUserInfo, x_UserInfo2, yPos, 0f);
                yPos -= zeilenabstand;
            }
            yPos = y_UserInfo2[1];
            foreach (string aszUserInfoEx in GenData.UserInfoExtra)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, aszUserInfoEx, x_UserInfo2, yPos, 0f);
                yPos -= zeilenabstand;
            }
            cb.EndText();
        }

        /// <summary>
        /// Draws the system overview: an optional red hint, two frame images, the inverter picture,
        /// the module temperature note, the title and two columns of overview text.
        /// </summary>
        private void PrintSystemPDF(PdfWriter writer, Document document, string pfad)
        {
           
            PdfContentByte cb = writer.DirectContent;

            if (GenData.HinweisErgebnisTxt != null)
            {
                // A hint moves every overview row 20 points up to make room for it; the new array
                // stays in the field.
                y_System = new[]{ 343, 446, 474, 484, 586};
                ColumnText ct = new ColumnText(cb);
                cb.SetFontAndSize(bf_fett, FontSize_gross);
                cb.SetColorFill(iTextSharp.text.BaseColor.Red);
                Phrase hint = new Phrase(GenData.HinweisErgebnisTxt, new Font(bf_fett, FontSize_gross));
                // The hint is centred between x 106 and 506, in the 30 points below y 343.
                ct.SetSimpleColumn(x_System[2], y_System[0] - 30, x_System[2] + 400, y_System[0], zeilenabstand, Element.ALIGN_CENTER);
                ct.AddText(hint);
                ct.Go();
            }

            #region Bilder drucken / Links

            // These image files are opened without checking that they exist, unlike the logo and
            // the check image.
            iTextSharp.text.Image d_r0 = iTextSharp.text.Image.GetInstance(Path.Combine(pfad, "dr0"));
            iTextSharp.text.Image d_r1 = iTextSharp.text.Image.GetInstance(Path.Combine(pfad, "dr1"));

            d_r0.ScalePercent(48f);
            d_r1.ScalePercent(48f);

            // With the default rows, dr0 sits at (65, 323) and dr1 at (106, 464).
            d_r0.SetAbsolutePosition(x_System[0], y_System[0]);
            d_r1.SetAbsolutePosition(x_System[2], y_System[3]);

            document.Add(d_r0);
            document.Add(d_r1);
            #endregion

            // Bild des WR drucken

            iTextSharp.text.Image bild = iTextSharp.text.Image.GetInstance(GenData.WRBild);
            // The inverter picture is scaled to 72 percent and placed at (224, 454) with the
            // default rows.
            bild.ScalePercent(72f);

            bild.SetAbsolutePosition(x_System[3],y_System[2]);
            document.Add(bild);
           
            cb.BeginText();
            cb.SetFontAndSize(bf, FontSize_klein);
            // CMYK with all four values at 255 is full black; all at 0, as used for the title
            // below, is white.
            cb.SetCmykColorFill(0xFF, 0xFF, 0xFF, 0xFF);
            // Module temperature note at x 115 and y 566 - 120 = 446 with the default rows.
            cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.ModTemp, x_System[1]+ 40, y_System[4] - 120, 0f);
            cb.EndText();

            // Überschriften Links
            cb.BeginText();
            cb.SetFontAndSize(bf_fett, FontSize_ueberschriften);
            cb.SetCmykColorFill(0x00, 0x00, 0x00, 0x00);
            cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.TitelSysUeb, x_System[1], y_System[4], 0f);
            cb.SetCmykColorFill(0xFF, 0xFF, 0xFF, 0xFF);

            cb.EndText();

            // ------------- Systemübersicht --------------
            
            float y = y_System[1];    // System Übersicht
            // Rows start at (75, 426) and step 13.5 points down.
            float x = x_System[1];    
            for (int i = 0; i < GenData.strSystemUebersicht.Length; i++)
            {
                cb.BeginText();
               if (GenData.strSystemUebersicht[i] != null && GenData.strSystemUebersicht[i] != String.Empty)
               {
                   // Entries 0 and 5 are headings in 11-point bold and take one row; the others
                   // may span several rows, one per '\n' part.
                   if (i == 0 || i == 5)
                   {
                       cb.SetFontAndSize(bf_fett, FontSize_ueberschriften);
                       cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.strSystemUebersicht[i], x, y, 0f);
                       y = y -  zeilenabstand_system;
                   }
                   else
                   {
                       cb.SetFontAndSize(bf, FontSize_gross);
                       string szAnzeige = GenData.strSystemUebersicht[i];
                       string[]  szArray = szAnzeige.Split('\n');
                       foreach (string szWert in szArray)
                       {
                           cb.ShowTextAligned(Element.ALIGN_LEFT, szWert, x, y, 0f);
                           y = y - zeilenabstand_system; 
                       }
                      
                   }
               }
               // After entry 4, even when it was empty, the cursor returns to row 426 in the right
               // column at x 238, so entries 0 to 4 go left and the rest go right.
               if (i == 4)
               {
                y = y_System[1];
                x = x_System[4];
               }

               cb.EndText();
            }
        }

        /// <summary>
        /// Draws the result table in two columns with header, row and footer images, and aligns the
        /// values at the widest name in each column.
        /// </summary>
        private void PrintErgebnisse(PdfWriter writer, Document document, string pfad)
        {
            // len is n - n/2, the left column's count rounded up: 7 entries give 4 left and 3
            // right, and 1 entry gives 1 with no split.
            int len = GenData.ErgebnisEntries.Length - GenData.ErgebnisEntries.Length/2;
            PdfContentByte cb = writer.DirectContent;
            
            // dr2 heads each column, dr3 sits behind every row after the first, and dr4 closes
            // each column.
            iTextSharp.text.Image d_r2 = iTextSharp.text.Image.GetInstance(Path.Combine(pfad, "dr2"));
            iTextSharp.text.Image d_r3 = iTextSharp.text.Image.GetInstance(Path.Combine(pfad, "dr3"));
            iTextSharp.text.Image d_r4 = iTextSharp.text.Image.GetInstance(Path.Combine(pfad, "dr4"));

            d_r2.ScalePercent(48f);
            d_r3.ScalePercent(48f);
            d_r4.ScalePercent(48f);

            d_r2.SetAbsolutePosition(x_Ergebnisse[0], y_Ergebnisse[0]);
            document.Add(d_r2);

            // Überschrift
            cb.BeginText();
            cb.SetFontAndSize(bf_fett, FontSize_ueberschriften);
            cb.SetCmykColorFill(0x00, 0x00, 0x00, 0x00);
            cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.TitelTechDat, x_Ergebnisse[0]+x_ErgLinkerRand, y_Ergebnisse[1], 0f);
            cb.SetCmykColorFill(0xFF, 0xFF, 0xFF, 0xFF);

            // ErsteZeile is 1 while the next row is the first one of its column.
            int ErsteZeile = 1;
            int iIndex = 0;
            cb.SetFontAndSize(bf, FontSize_gross);
            string name;
            // Row pitch; each text baseline sits 4 points above the matching dr3 image.
            float skipLen = (float)15.3;        // Zeilenabstand
            float yOff = 0;

            // Ermittlung der längsten Zeichenkette bis zum ':' links
            // Dann kann die Spalte rechts ausgerichtet werden (auch bei Schriften ohne feste Breite)

            float[] LenErg = { 0f, 0f };
            int Abschnitt = 0;
            for (int i = 0; i < GenData.ErgebnisEntries.Length; i++)
            {
                string Mark = GenData.ErgebnisEntries[i].Name + " : ";

                // Länge der Zeichenkette im aktuellen Schrifttyp
                float iLen = bf.GetWidthPoint(Mark, FontSize_gross);
               
                // Example: names 'Power' and 'Yield ratio' in the left column set LenErg[0] to the
                // width of 'Yield ratio : ' at 10 points in the regular font.
                if (iLen > LenErg[Abschnitt])
                {
                    LenErg[Abschnitt] = iLen;
                }

                // The switch to the second column happens after the same index as in the drawing
                // loop, so each width matches the rows of its own column.
                if (i == len - 1 && GenData.ErgebnisEntries.Length > 1)   // 2ter Ergebnisabschnitt rechts auf der Seite
                {
                    Abschnitt = 1;
                }
            }
            
            for (int i = 0; i < GenData.ErgebnisEntries.Length; i++)
            {
                // name is only printed for 'fr', where the name and value go out as one string and
                // the aligned value column is not used.
                name = GenData.ErgebnisEntries[i].Name + " : " + GenData.ErgebnisEntries[i].Value;
                if (ErsteZeile > 0)
                {
                    // Ergebniszeilen in die Tabelle schreiben
                    if (GenData.Sprache == "fr")
                        cb.ShowTextAligned(Element.ALIGN_LEFT, name, x_Ergebnisse[iIndex] + x_ErgLinkerRand_klein, y_Ergebnisse[0] - yOff + 4, 0f);
                    else
                    {
                        cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.ErgebnisEntries[i].Name + " :", x_Ergebnisse[iIndex] + x_ErgLinkerRand_klein, y_Ergebnisse[0] - yOff + 4, 0f);
                        // The value x is the column's left edge + 4 + the widest 'Name : ', so all
                        // values in a column start at the same x.
                        cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.ErgebnisEntries[i].Value, x_Ergebnisse[iIndex] + x_ErgLinkerRand_klein + LenErg[iIndex], y_Ergebnisse[0] - yOff + 4, 0f);        
                    }
                    
                    ErsteZeile--;
                    yOff += skipLen;
                }
                // weitere Zeilen mit Zwischenbild
                else
                {
                    // Every row after the first gets a dr3 image at that row's y, drawn before its
                    // text.
                    d_r3.SetAbsolutePosition(x_Ergebnisse[iIndex], y_Ergebnisse[0] - yOff);
                    document.Add(d_r3);
                    // Ergebniszeilen in die Tabelle schreiben
                    if (GenData.Sprache == "fr")
                        cb.ShowTextAligned(Element.ALIGN_LEFT, name, x_Ergebnisse[iIndex] + x_ErgLinkerRand_klein, y_Ergebnisse[0] - yOff + 4, 0f);
                    else
                    {
                        cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.ErgebnisEntries[i].Name + " :", x_Ergebnisse[iIndex] + x_ErgLinkerRand_klein, y_Ergebnisse[0] - yOff + 4, 0f);
                        cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.ErgebnisEntries[i].Value, x_Ergebnisse[iIndex] + x_ErgLinkerRand_klein + LenErg[iIndex], y_Ergebnisse[0] - yOff + 4, 0f);
                    }
                   
                    yOff += skipLen;
                }
                // Spalten für die Ergebnisse aufteilen
                if (i == len - 1 && GenData.ErgebnisEntries.Length > 1)   // 2ter Ergebnisabschnitt rechts auf der Seite
                {
                    // dr4 goes 5 points below the last left row, and the same dr2 image is added
                    // again at (306, 277) to head the right column.
                    d_r4.SetAbsolutePosition(x_Ergebnisse[0], y_Ergebnisse[0] - yOff - 5);
                    document.Add(d_r4);
                    d_r2.SetAbsolutePosition(x_Ergebnisse[1], y_Ergebnisse[0]);
                    document.Add(d_r2);
                    
                    iIndex = 1;
                    ErsteZeile = 1;
                    yOff = 0;
                }
            }
            // Drucke das Ende des Ergebnisabschnitts
            d_r4.SetAbsolutePosition(x_Ergebnisse[iIndex], y_Ergebnisse[0] - yOff - 5);
            document.Add(d_r4);

            cb.EndText();
        }
       
        /// <summary>
        /// Draws a 170-point line from (338, 62) and the signature caption 8 points below it, with
        /// " '" appended.
        /// </summary>
        private void PrintUnterschriftPDF(PdfWriter writer)
        {
            PdfContentByte cb = writer.DirectContent;
            // "Unterschrift: _____"
            cb.MoveTo(x_Signature, y_Signature);
            cb.LineTo(x_Signature + dx_Signature, y_Signature);
            cb.Stroke();

            cb.BeginText();
            cb.SetFontAndSize(bf, FontSize_klein);
            cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.TitelUnterschrift + " '", x_Signature, y_Signature - 8, 0f);
            cb.EndText();
        }

        private void PrintKommentarePDF(PdfWriter writer, Document document, string pfad)
        {
            // Only spaces are removed for the emptiness test, so a comment made only of spaces
            // prints nothing, not even the image; a null Kommentar throws here.
            string zKommentar = GenData.Kommentar.Replace(" ", "");

            if (zKommentar == "")
            {
                return;
            }

            iTextSharp.text.Image d_r5 = iTextSharp.text.Image.GetInstance(Path.Combine(pfad, "dr5"));

            d_r5.ScalePercent(48f);
            d_r5.SetAbsolutePosition(x_System[0], y_Comments[0]);
            document.Add(d_r5);
          
            PdfContentByte cb = writer.DirectContent;
            cb.BeginText();
            cb.SetColorFill(iTextSharp.text.BaseColor.Black);
            cb.SetFontAndSize(bf_fett, FontSize_ueberschriften);
            cb.ShowTextAligned(Element.ALIGN_LEFT, GenData.TitelNotizen, x_System[0]+3, y_Comments[1], 0f);
            // The notes column starts 3 points to the right of the title's measured width in
            // 11-point bold.
            float width = bf_fett.GetWidthPoint(GenData.TitelNotizen, FontSize_ueberschriften);
            width += 3f;
            cb.EndText();

            ColumnText ct = new ColumnText(cb);
            // The column spans from after the title to x 510, and from y 90 to 151 with 9-point
            // leading; text that does not fit is not drawn.
            ct.SetSimpleColumn(x_System[0] + 3 + width, y_Comments[1] - 52, x_System[0] + 445, y_Comments[1] + 9, 9f, Element.ALIGN_LEFT);
            Phrase phrase = new Phrase(GenData.Kommentar, new Font(bf, FontSize_gross));
            ct.AddText(phrase);
            ct.Go();

        }

        /// <summary>
        /// Writes the usage notes as a borderless one-cell table 444 points wide, with its top-left
        /// corner at (66, 44), so it extends downward from there.
        /// </summary>
        private void PrintNutzungshinweisePDF(PdfWriter writer)
        {
            Phrase phraseNutzung = new Phrase(GenauGlobal.GetText("lblErgNutzungText"), new Font(bf, FontSize_klein));
            PdfPTable tableNutzung = new PdfPTable(1);   //Tabelle Überschriften
            tableNutzung.DefaultCell.Border = Rectangle.NO_BORDER;
            tableNutzung.AddCell(phraseNutzung);
            tableNutzung.TotalWidth = laengeNutzung;
            tableNutzung.WriteSelectedRows(0, -1, 66, y_Nutzungshinweise, writer.DirectContent);

        }

        /// <summary>
        /// The version string is right-aligned, so it ends at x_pos.
        /// </summary>
        private void PrintVersion(PdfWriter writer, int x_pos, int y_pos)
        {
            PdfContentByte cb = writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(bf, FontSize_klein);
            cb.ShowTextAligned(Element.ALIGN_RIGHT, GenauGlobal.m_sVersionString, x_pos, y_pos, 0f);
            cb.EndText();
        }

        /// <summary>
        /// Draws a light grey box with 10-point rounded corners and a darker title bar across its
        /// top, and leaves the fill colour white for the caller to reset.
        /// </summary>
        private void DrawMainFrame( int x_pos, int y_pos, int width_rect, int height_rect, string titel, PdfWriter writer)
        {
            PdfContentByte cb = writer.DirectContent;
            cb.SetRgbColorFill(238, 238, 238);
            cb.SetRgbColorStroke(72, 87, 121);
            cb.RoundRectangle(x_pos, y_pos, width_rect, height_rect, 10);
            cb.FillStroke();

            cb.SetRgbColorFill(62, 91, 121);
            // The bar starts 10 points below the top edge and is 15 high, so it rises 5 above the
            // box; the title baseline is 5 points below the top.
            cb.Rectangle(x_pos, y_pos + height_rect - 10, width_rect, 15);
            cb.FillStroke();

            // Ueberschrift
            cb.SetColorFill(iTextSharp.text.BaseColor.White);
            cb.SetFontAndSize(bf_fett, FontSize_ueberschriften);
            cb.BeginText();
            cb.ShowTextAligned(Element.ALIGN_LEFT,titel, x_pos + 10, y_pos + height_rect - 5, 0f);
            cb.EndText();
        }

        /// <summary>
        /// Writes 'Testseite.pdf' into the current working folder with point rulers along both axes
        /// and a caption; errors are only written to the error console.
        /// </summary>
        private void PDF_Testseite()
        {
            // iTextSharp.text.Document für PDF - A4 Format - 595 x 842 points
            Document doc = new Document(PageSize.A4);

            try
            {
                PdfWriter writer =
                    PdfWriter.GetInstance(doc, new FileStream("Testseite.pdf", FileMode.Create));

                doc.AddTitle("Testseite");
                doc.AddCreator("Sunny Design " + GenauGlobal.m_sVersionString);
                doc.AddAuthor("Sunny Design, RENMENO Technologie AG");

                doc.Open();
                
                PdfContentByte cb = writer.DirectContent;
                cb.BeginText();
                cb.SetFontAndSize(bf, FontSize_klein); 
                
                // Seite in x-y-Richtung mit Einheiten versehen
                       
                for (int y = 1; y < 842; y++)
                {
                    // Vertical ruler at x 100: every second point gets a 20-point tick, every
                    // tenth a 30-point tick with its number, and every hundredth a 40-point tick
                    // with its number.
                    cb.MoveTo(100, y);
                    
                    String s = y.ToString();
                    if (y % 100 == 0)
                    {
                        cb.LineTo(140, y);
                        cb.Stroke(); 
                        cb.ShowTextAligned(Element.ALIGN_LEFT, s , 150, y, 0f);
                    }
                    else if (y % 10 == 0)
                    { 
                        cb.LineTo(130, y);
                        cb.Stroke(); 
                        cb.ShowTextAligned(Element.ALIGN_LEFT, s , 140, y, 0f);
                    }
                    else if (y % 2 == 0)
                    { 
                        cb.LineTo(120, y);
                        cb.Stroke();
                    }
                }

                for (int y = 1; y < 595; y++)
                {
                    // Horizontal ruler along y 700 with the same tick pattern; its numbers are
                    // rotated by 90 degrees.
                    cb.MoveTo(y, 700);

                    String s = y.ToString();
                    if (y % 100 == 0)
                    {
                        cb.LineTo(y, 730);
                        cb.Stroke(); 
                        cb.ShowTextAligned(Element.ALIGN_LEFT, s , y, 735, 90f);
                    }
                    else if (y % 10 == 0)
                    { 
                        
                        // medium line
                        cb.LineTo(y, 720);
                        cb.Stroke(); 
                        cb.ShowTextAligned(Element.ALIGN_LEFT, s , y, 725, 90f);
                    }
                    else if (y % 2 == 0)
                    { 
                        // short line
                        cb.LineTo(y, 710);
                        cb.Stroke();
                    }
                }
                cb.SetFontAndSize(bf_fett, FontSize_ueberschriften); 

                String szShow = "iTextSharp.dll DIN A4 Testseite 595x842 points!";
                // The caption starts at (250, 450), near the middle of the page.
                cb.ShowTextAligned(Element.ALIGN_LEFT, szShow, 250, 450, 0f);
                
                cb.EndText();
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            finally
            {
                doc.Close(); 
            }
        }
    }
}
