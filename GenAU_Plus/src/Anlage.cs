using System;
using CalriNix;
using System.Windows.Forms;

/*********************Benennungsregeln*****************************
 * Funktionsnamen beginnen mit einem Großbuchstaben,darin befindliche Wörter mit einem Großbuchstaben
 * 
 * Klassenvariablen beginnen mit einem Kleinbuchstaben, danach ein weiterer Großbuchstabe der den Objekttyp vorgibt
 * Danach darin befindliche Wörter mit einem Großbuchstaben
 * z.B.: strName
 *          bBool
 *          arStrName
 *          objClass
 *          oArObjClass
 * -
 * Lokale Variablen beginnen mit einem Großbuchstaben,danach ein weiterer Großbuchstabe der den Objekttyp vorgibt
 * Danach darin befindliche Wörter mit einem Großbuchstaben
 * z.B.: StrName
 *          BBool
 *          ArStrName
 *          ObjClass
 * -
 * Funktionsnamen beginnen mit Großbuchstaben,danach ein weiterer Großbuchstabe der den Objekttyp vorgibt
 * Danach darin befindliche Wörter mit einem Großbuchstaben
 * z.B.: IUpdStrCtrl
 *          UiUpdIControl
 * ----
 * Struct variablen beginnen immer mit str
 * z.B. : strLeistungsmanagementWerte;
 * ----
 * Es sollte genutzt werden:
 * z.B.:    arStrWert - 1-dimensionales Array mit string-Werten
 *          oArObjWert - 2-dimesionales Array mit objekt-Werten
 *          iWert/fWert/bWert - int/float/bool wert
 * 
 * ---------- Beispiele ---------------------------------
 * 
 * Klassenvariablen:
 * string strVarName;
 * string[] arStrVarName;
 * string[][] oArStrVarName;
 * OVar objOVarName;
 * OVar[] oArOVarName;
 * OVar[][] oAroAOVarName;
 * 
 * 
 * public void TestFunktion1(string strWert,int iIBereichXAchse){}
 * public int test2(int iWert){}
 * public void EinanderTauschen(int INr1,int INr2){}
 * public static int UiUpdIControl(string strNameID, int iWert, uint uiWert1, uint uiWert2, bool bAddNew){}
 * 
 */
namespace GenAU_Plus
{
    public delegate object[] CallBackCmbBox(string strWert);
    public delegate object[] CallBackCmbI2UiBox(string strWert, int iWert, uint uiWert1, uint uiWert2);
    public delegate object[] CallBackCmbIBox(string strWert, int iWert);
    public delegate object[] CallBackCmbIUiBox(string strWert, int iWert, uint uiWert);
    public delegate object[] CallBackWerte();
    public delegate object[] CallBackObjectWerte(object[] werte);
    /// <summary>
    /// The struct arrives boxed as object, so changes the callee makes to it do not reach the
    /// caller's copy.
    /// </summary>
    public delegate void CallBackStruct(object structWert);

    /// <summary>
    /// As a struct it is copied on assignment, but farbe and wert are arrays, so copies still share
    /// their elements; both stay null until assigned.
    /// </summary>
    public struct ChecklistResult
    {
        public string name;
        public int[] farbe;
        public string[] wert;
    }

    /// <summary>
    /// One printed result row: its description and its value with unit.
    /// </summary>
    public struct GenauPrintEntry
    {
        public string Name;
        public string Value;
    }

    internal enum ImageFarbe
    {
        Aktiv,
        /// <summary>
        /// Aliases share the value before them, so AktivGrau equals Aktiv (0) and InAktivGrau
        /// equals InAktiv (3); a switch cannot have case labels for both names of one pair.
        /// </summary>
        AktivGrau = Aktiv,
        AktivRot,
        AktivGruen,
        InAktiv,
        InAktivGrau = InAktiv,
        InAktivRot,
        InAktivGruen
    }  

	public enum LED_Farbe
	{

		Gruen,
		Rot,
		Gelb,
		/// <summary>
		/// Values are set explicitly: 3 is skipped, so Stern_groesser is 4 and Stern_kleiner 5;
		/// casting 3 to LED_Farbe gives an unnamed value.
		/// </summary>
		Stern_groesser=4,
        Stern_kleiner=5,
        /// <summary>
        /// keine is -1, so a default-initialised LED_Farbe is Gruen (0), not keine.
        /// </summary>
        keine=-1


	}
}
