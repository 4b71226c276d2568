// The action ids that Panel_Modul_Eingabe hands to GenAuCalcMan.ModulManipulation:
// 0 adds, 1 changes, 2 deletes a user module.
namespace GenAU_Plus
{
  public enum Manipulation
  {
    Speichern,
    Aendern,
    Loeschen
  }
}
