/*
 * A transparent user control shows a picture above a centered caption. Callers set the picture by
 * file path, the caption and a shared ToolTip through write-only properties. Reset disposes and
 * clears the picture and empties the caption.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;


namespace GenAU_Plus
{
  public class Panel_WR_InfoAnzeige : UserControl
  {

    // Designer
    private Label txtWRAuswahl;
    private PictureBox pcbWRAuswahl;
    private ToolTip tp;
    private System.ComponentModel.Container components = null;


    // --------	EIGENSCHAFTEN	------------

    public string WR_Info_Bild
    {
      set
      {
        // A path that does not exist clears the picture instead of throwing. The previous
        // picture is disposed, which releases its file.
        Image alt = pcbWRAuswahl.Image;
        if (File.Exists(value))
          pcbWRAuswahl.Image = Image.FromFile(value);
        else 
          pcbWRAuswahl.Image = null;
        if (alt != null)
          alt.Dispose();
      }
    }
    public string WR_Info_Text
    {
      set
      {
        txtWRAuswahl.Text = value;
      }
    }
    public ToolTip PanelToolTip
    {
      set
      {
        tp = value;
        // RemoveAll clears every tip on the given ToolTip, not only those of this panel, before
        // the localized tips for this control tree are set again.
        tp.RemoveAll();
        GenauGlobal.SetToolTip(this, tp);
      }
    }

    public void Reset()
    {
      // Disposing the image releases the file that Image.FromFile holds. The constructor calls
      // this after InitializeComponent, so the panel starts empty.
      if (pcbWRAuswahl.Image != null)
        pcbWRAuswahl.Image.Dispose();
      pcbWRAuswahl.Image = null;
      txtWRAuswahl.Text = string.Empty;
    }

    //Konstruktor
    public Panel_WR_InfoAnzeige()
    {
      InitializeComponent();

      //Transparent Einstellungen
      this.SetStyle(ControlStyles.UserPaint, true);
      this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      this.BackColor = Color.Transparent;

      Reset();
    }
    //Konstruktor 2
    public Panel_WR_InfoAnzeige(string strImagePath, string strInfoTxt)
      : this()
    {
      // Unlike WR_Info_Bild, this path is not checked, so a missing file makes Image.FromFile
      // throw.
      pcbWRAuswahl.Image = Image.FromFile(strImagePath);
      txtWRAuswahl.Text = strInfoTxt;
    }

    // Destruktor
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    // [Designer] Komponenten initialisieren
    private void InitializeComponent()
    {
      this.txtWRAuswahl = new System.Windows.Forms.Label();
      this.pcbWRAuswahl = new System.Windows.Forms.PictureBox();
      this.SuspendLayout();
      // 
      // txtWRAuswahl
      // 
      this.txtWRAuswahl.BackColor = Color.Transparent;
      this.txtWRAuswahl.Location = new System.Drawing.Point(8, 155);
      this.txtWRAuswahl.Name = "txtWRAuswahl";
      this.txtWRAuswahl.Size = new System.Drawing.Size(280, 40);
      this.txtWRAuswahl.TabIndex = 123;
      this.txtWRAuswahl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // pcbWRAuswahl
      // 
      this.pcbWRAuswahl.BackColor = Color.Transparent;
      this.pcbWRAuswahl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.pcbWRAuswahl.Location = new System.Drawing.Point(56, 15);
      this.pcbWRAuswahl.Name = "pcbWRAuswahl";
      this.pcbWRAuswahl.Size = new System.Drawing.Size(190, 130);
      this.pcbWRAuswahl.SizeMode = PictureBoxSizeMode.CenterImage;
      this.pcbWRAuswahl.TabIndex = 122;
      this.pcbWRAuswahl.TabStop = false;

      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.txtWRAuswahl);
      this.Controls.Add(this.pcbWRAuswahl);
      this.Name = "Panel_WR_InfoAnzeige";
      this.Size = new System.Drawing.Size(298, 211);
      this.ResumeLayout(false);

    }
  }
}
