/*
 * A modal dialog edits the print choices the main form keeps: two lists move result-row indices
 * between the other rows and the rows to print, and the order of the print list is the print
 * order. The list boxes are rebuilt by Fuelle after each change, so a list box position i always
 * matches ziel[i] or quelle[i]. The preview, print, OK and PDF buttons first write the choices
 * back through Uebernehmen; closing the window any other way keeps the main form's earlier
 * choices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SunnyD_GUI_Strc;

namespace GenAU_Plus
{
  /// <summary>
  /// The print assistant: which result rows are printed and in which order, the client address,
  /// letterhead, comment and logo; then preview, print, or a PDF of the result or the checklist.
  /// The choices go back to the main form (ergebnisTexte, userSetting), which keeps them with the
  /// project.
  /// </summary>
  public class FormPrintAssistant : Form
  {
    FormMain main;
    string[] zeilen;                      // texts of the result panel's rows
    List<int> ziel = new List<int>();     // the rows to print, in their order
    List<int> quelle = new List<int>();   // the other rows
    /// <summary>
    /// Path of the last logo that loaded; it is written back only while the checkbox is checked.
    /// </summary>
    string logo;
    ToolTip tp = new ToolTip();

    ListBox lsbQuelle, lsbZielDruck;
    TextBox txtAdresse, txtBriefkopf, txtBriefkopfExtra, txtKommentar;
    CheckBox chbLogo;
    PictureBox pcbLogo;

    public FormPrintAssistant(FormMain main)
    {
      this.main = main;
      Name = "FormPrintAssistant";
      ClientSize = new Size(780, 480);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = MinimizeBox = false;
      StartPosition = FormStartPosition.CenterParent;

      Control grb = Neu<GroupBox>(this, "grbWerte", 10, 10, 440, 320);
      lsbQuelle = Neu<ListBox>(grb, "lsbQuelle", 10, 40, 180, 240);
      // Appends the selected row to the end of the print list; ">>" appends all remaining rows in
      // the panel's order.
      Knopf(grb, "btnEinsZiel", ">", 197, 80, 40, delegate { if (lsbQuelle.SelectedIndex >= 0) ziel.Add(quelle[lsbQuelle.SelectedIndex]); Fuelle(); });
      Knopf(grb, "btnAlleZiel", ">>", 197, 110, 40, delegate { ziel.AddRange(quelle); Fuelle(); });
      // The removed row goes back to the other list at its position in the panel's order.
      Knopf(grb, "btnEinsQuelle", "<", 197, 160, 40, delegate { if (lsbZielDruck.SelectedIndex >= 0) ziel.RemoveAt(lsbZielDruck.SelectedIndex); Fuelle(); });
      Knopf(grb, "btnAlleQuelle", "<<", 197, 190, 40, delegate { ziel.Clear(); Fuelle(); });
      Neu<Label>(grb, "lblWerteDruck", 244, 20, 186, 18);
      lsbZielDruck = Neu<ListBox>(grb, "lsbZielDruck", 244, 40, 186, 240);
      Knopf(grb, "btnEintragOben", "^", 244, 285, 90, delegate { Tausche(-1); });
      Knopf(grb, "btnEintragUnten", "v", 340, 285, 90, delegate { Tausche(1); });

      StructGUI_DruckOutput u = main.userSetting;
      grb = Neu<GroupBox>(this, "grbAdressInfo", 10, 340, 215, 130);
      // The saved address lines or, if none are saved, the default text; the comment below falls
      // back the same way.
      txtAdresse = Feld(grb, "txtAdresse", 10, 20, 195, 100, Vorgabe(u.ClientInfo, "AdresseDefText"));
      grb = Neu<GroupBox>(this, "grbKommentar", 235, 340, 215, 130);
      txtKommentar = Feld(grb, "txtKommentar", 10, 20, 195, 100, u.Kommentar ?? GenauGlobal.GetText("KommentarDefText"));

      grb = Neu<GroupBox>(this, "grbAbsenderInfo", 460, 10, 310, 320);
      Neu<Label>(grb, "lblBriefkopf", 10, 20, 290, 18);
      txtBriefkopf = Feld(grb, "txtBriefkopf", 10, 40, 140, 90, Vorgabe(u.UserInfo, "BriefkopfDefText"));
      txtBriefkopfExtra = Feld(grb, "txtBriefkopfExtra", 160, 40, 140, 90, Vorgabe(u.UserInfoExtra, "BriefkopfExtraDefText"));
      Knopf(grb, "btnLogo", "", 10, 140, 100, delegate { WaehleLogo(); });
      chbLogo = Neu<CheckBox>(grb, "chbLogo", 120, 142, 180, 20);
      pcbLogo = Neu<PictureBox>(grb, "pcbLogo", 10, 170, 290, 140);
      pcbLogo.SizeMode = PictureBoxSizeMode.Zoom;
      pcbLogo.BorderStyle = BorderStyle.FixedSingle;
      ZeigeLogo(u.Logo);
      chbLogo.Checked = !string.IsNullOrEmpty(u.Logo);

      Knopf(this, "btnVorschau", "", 460, 340, 98, delegate { Uebernehmen(); main.Vorschau(); });
      Knopf(this, "btnDruck", "", 566, 340, 98, delegate { Uebernehmen(); main.Drucken(); });
      Knopf(this, "btnOK", "", 672, 340, 98, delegate { Uebernehmen(); Close(); });
      Knopf(this, "btnPDF1", "", 460, 372, 150, delegate { Pdf(false); });
      Knopf(this, "btnPDF2", "", 620, 372, 150, delegate { Pdf(true); });
      TextBox info = Feld(this, "tbPDFInfo", 460, 405, 310, 65, "");
      info.ReadOnly = true;
      info.BorderStyle = BorderStyle.None;
      info.BackColor = BackColor;

      // Without a saved choice every row is printed in the panel's order; otherwise the saved
      // in-range indices are used in their saved order.
      Struct_GUI_ErgebnisLayout[] alle = main.pnlErg.ErgListPanelInfo;
      zeilen = new string[alle.Length];
      for (int i = 0; i < alle.Length; i++)
      {
        zeilen[i] = GenauGlobal.GetErgListTexte(i);
        if (main.ergebnisTexte == null) ziel.Add(i);
      }
      if (main.ergebnisTexte != null)
        ziel.AddRange(Array.FindAll(main.ergebnisTexte, i => i >= 0 && i < alle.Length));
      Fuelle();

      GenauGlobal.SetControlText(this);
      GenauGlobal.SetToolTip(this, tp);
    }

    static T Neu<T>(Control parent, string name, int x, int y, int w, int h) where T : Control, new()
    {
      T c = new T();
      c.Name = name;
      c.Bounds = new Rectangle(x, y, w, h);
      parent.Controls.Add(c);
      return c;
    }

    /// <summary>
    /// Buttons are 25 pixels high.
    /// </summary>
    static void Knopf(Control parent, string name, string text, int x, int y, int w, EventHandler click)
    {
      Button b = Neu<Button>(parent, name, x, y, w, 25);
      b.Text = text;
      b.Click += click;
    }

    static TextBox Feld(Control parent, string name, int x, int y, int w, int h, string text)
    {
      TextBox t = Neu<TextBox>(parent, name, x, y, w, h);
      t.Multiline = true;
      t.Text = text;
      return t;
    }

    // The stored lines, or the default text of the key.
    static string Vorgabe(string[] zeilen, string key)
    {
      // The default text is split on '\n' and joined with Environment.NewLine so that the
      // multiline box shows separate lines: "A\nB" becomes "A\r\nB" on Windows.
      return string.Join(Environment.NewLine, zeilen ?? GenauGlobal.GetText(key).Split('\n'));
    }

    // Lists the chosen rows in their order, and the others in the result panel's order.
    void Fuelle()
    {
      quelle.Clear();
      for (int i = 0; i < zeilen.Length; i++)
        if (!ziel.Contains(i)) quelle.Add(i);
      lsbQuelle.Items.Clear();
      lsbZielDruck.Items.Clear();
      foreach (int i in quelle) lsbQuelle.Items.Add(zeilen[i]);
      foreach (int i in ziel) lsbZielDruck.Items.Add(zeilen[i]);
    }

    void Tausche(int richtung)
    {
      // Example: with row 2 selected, direction -1 swaps rows 2 and 1 and the selection follows to
      // 1; the top row cannot move up nor the last row down.
      int i = lsbZielDruck.SelectedIndex, j = i + richtung;
      if (i < 0 || j < 0 || j >= ziel.Count) return;
      int zeile = ziel[i];
      ziel[i] = ziel[j];
      ziel[j] = zeile;
      Fuelle();
      lsbZielDruck.SelectedIndex = j;
    }

    void WaehleLogo()
    {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.Filter = "*.png;*.jpg;*.jpeg;*.gif;*.bmp|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
      if (dlg.ShowDialog(this) != DialogResult.OK) return;
      ZeigeLogo(dlg.FileName);
      // If the chosen file does not load, the previous logo and its path stay.
      chbLogo.Checked = pcbLogo.Image != null;
    }

    void ZeigeLogo(string datei)
    {
      Image img = GenauGlobal.SetzeGrafik(datei);
      if (img == null) return;
      logo = datei;
      // The box shows a copy of the image, and the loaded image is disposed at once.
      pcbLogo.Image = new Bitmap(img);
      img.Dispose();
    }

    /// <summary>
    /// Hands the chosen rows and the printout's texts and logo to the main form.
    /// </summary>
    void Uebernehmen()
    {
      // An empty print list becomes an empty array, so ResultLayout then prints no rows rather
      // than all of them.
      main.ergebnisTexte = ziel.ToArray();
      StructGUI_DruckOutput u = main.userSetting;
      u.ClientInfo = txtAdresse.Lines;
      u.UserInfo = txtBriefkopf.Lines;
      u.UserInfoExtra = txtBriefkopfExtra.Lines;
      u.Kommentar = txtKommentar.Text;
      u.Logo = chbLogo.Checked ? logo : null;
      main.userSetting = u;
    }

    void Pdf(bool checkliste)
    {
      Uebernehmen();
      SaveFileDialog dlg = new SaveFileDialog();
      dlg.Filter = "*.pdf|*.pdf";
      // The suggested file name is the localized title of the checklist or of the results.
      dlg.FileName = GenauGlobal.GetText(checkliste ? "PrintChecklistText" : "lblErgPanelText") + ".pdf";
      if (dlg.ShowDialog(this) == DialogResult.OK)
        main.PdfSchreiben(dlg.FileName, checkliste);
    }
  }
}
