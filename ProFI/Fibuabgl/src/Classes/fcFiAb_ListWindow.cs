/*
 * Registers the financial-reconciliation menu actions (ids 1201 through 1228) and configures their
 * entries in the shared static Window table. The constructor fills a dictionary that maps each
 * action id to a delegate, and each delegate calls one static method on FibuabglOpenAction. _Init
 * first lets the base class set up its entries, then writes a rights check, a translated name, a
 * help number, a report flag and an image into each Window entry this class handles. _IsAktion and
 * _Open look up an incoming id in the dictionary before falling back to the base class. _Open
 * always ends by calling base._Open, so a matched id runs its own delegate first and then the base
 * handling.
 */
using System;
using Pelsaria.ProFI;
using System.Collections.Generic;


namespace Pelsaria.ProFI.Fibuabgl.Classes
{
    /// <summary>
    /// REGEL: Protected Override Sub _Open ruft auch die Basis-Funktion auf (Siehe Scripting-Tutorial -> ListWindows -> Open -> Aktionen verbinden)
    /// ACHTUNG: Sollten sie in diesem Skript einen Fehler finden, melden sie ihn bitte an das ProFI-Team.
    /// Listenfenster-Klasse - fcFiAb_ListWindow
    /// </summary>
    public class fcFiAb_ListWindow : Pelsaria.ProFI.General.fcFi_ListWindow
    {      
        /// <summary>
        /// Maps an action number to the code that opens it. Each delegate returns the SalNumber of
        /// its FibuabglOpenAction method. The key set here decides which ids _IsAktion claims and
        /// which ids _Open runs before calling the base.
        /// </summary>
        private Dictionary<int, Func<Pelsaria.PPJ.Runtime.SalNumber>> aktionen = new Dictionary<int, Func<Pelsaria.PPJ.Runtime.SalNumber>>();

        /// <summary>
        /// Fills the map at construction, so _IsAktion and _Open can find the ids from their first
        /// call. Without this step, every id would go straight to the base class.
        /// </summary>
        public fcFiAb_ListWindow()
        {
            // Runs once per instance. A second call on the same instance would throw, because
            // Dictionary.Add rejects a key that is already present.
            FillAktionen();
        }

        /// <summary>
        /// Adds all 28 ids from 1201 through 1228, each exactly once. The order of the Add calls
        /// does not matter for lookup. Keep each key unique, because a duplicate Add throws
        /// ArgumentException and stops construction of the window.
        /// </summary>
        private void FillAktionen()
        {
            // The anonymous delegate only wraps the call. No menu action runs while the map is
            // filled; it runs only when _Open invokes the entry.
            aktionen.Add(1201, delegate() { return FibuabglOpenAction.menuItem_Buchungskorrektur_MenuActions(); });
            aktionen.Add(1202, delegate() { return FibuabglOpenAction.menuItem__Saldenabgleich_MenuActions(); });
            aktionen.Add(1203, delegate() { return FibuabglOpenAction.menuItem__Buchungsabgleich_MenuActions(); });
            aktionen.Add(1204, delegate() { return FibuabglOpenAction.menuItem__Fehlende_MenuActions(); });
            aktionen.Add(1205, delegate() { return FibuabglOpenAction.menuItem_Steuerinfos_MenuActions(); });
            aktionen.Add(1206, delegate() { return FibuabglOpenAction.menuItem__NettoSkonti_MenuActions(); });
            aktionen.Add(1207, delegate() { return FibuabglOpenAction.menuItem__Unbebuchte_MenuActions(); });
            aktionen.Add(1208, delegate() { return FibuabglOpenAction.menuItem_EWZahlungen_MenuActions(); });
            aktionen.Add(1209, delegate() { return FibuabglOpenAction.menuItem_ArchivFlags_MenuActions(); });
            // 1227 and 1228 are added between 1209 and 1210. Dictionary lookup does not depend on
            // insertion order, so this placement has no effect.
            aktionen.Add(1227, delegate() { return FibuabglOpenAction.menuItem_VerwaisteOPSaKo_MenuActions(); });
            aktionen.Add(1228, delegate() { return FibuabglOpenAction.menuItem__AZFaelleOhneFWSteuerbetrag_MenuActions(); });
            aktionen.Add(1210, delegate() { return FibuabglOpenAction.menuItem__SaldenDebKred_MenuActions(); });
            aktionen.Add(1211, delegate() { return FibuabglOpenAction.menuItem__Saldenabgleich_1_MenuActions(); });
            aktionen.Add(1212, delegate() { return FibuabglOpenAction.menuItem__Buchungsabgleich_1_MenuActions(); });
            aktionen.Add(1213, delegate() { return FibuabglOpenAction.menuItem__Fehlende_1_MenuActions(); });
            // 1214 targets menuItem_Fehlende_MenuActions, a different method from the
            // menuItem__Fehlende_MenuActions used for 1204. The two names differ only in the
            // underscore.
            aktionen.Add(1214, delegate() { return FibuabglOpenAction.menuItem_Fehlende_MenuActions(); });
            aktionen.Add(1215, delegate() { return FibuabglOpenAction.menuItem__Abstimmung_MenuActions(); });
            aktionen.Add(1216, delegate() { return FibuabglOpenAction.menuItem_AfAMethoden_MenuActions(); });
            aktionen.Add(1217, delegate() { return FibuabglOpenAction.menuItem__Kalkulatorische_MenuActions(); });
            // 1218, 1221 and 1222 open the selection dialogs (Fibu, Kore, Euro).
            aktionen.Add(1218, delegate() { return FibuabglOpenAction.menuItem_AuswahlFibu_MenuActions(); });
            aktionen.Add(1221, delegate() { return FibuabglOpenAction.menuItem_AuswahlKore_MenuActions(); });
            aktionen.Add(1222, delegate() { return FibuabglOpenAction.menuItem_AuswahlEuro_MenuActions(); });
            // 1219 and 1220 are added after the selection ids. Their Window entries in _Init
            // depend on MitAnbuRecht.
            aktionen.Add(1219, delegate() { return FibuabglOpenAction.menuItem__Buchungsabgleich_2_MenuActions(); });
            aktionen.Add(1220, delegate() { return FibuabglOpenAction.menuItem__Abstimmung_1_MenuActions(); });
            aktionen.Add(1223, delegate() { return FibuabglOpenAction.menuItem__Fehlende_2_MenuActions(); });
            aktionen.Add(1224, delegate() { return FibuabglOpenAction.menuItem_EuroRundungsdifferenzen_MenuActions(); });
            aktionen.Add(1225, delegate() { return FibuabglOpenAction.menuItem__Periodensalden_MenuActions(); });
            aktionen.Add(1226, delegate() { return FibuabglOpenAction.menuItem__Währung_MenuActions(); });
        }

        /// <summary>
        /// Decides the rights check for 1216, 1217, 1219 and 1220. The result is read again each
        /// time one of those CheckRecht delegates runs, so it follows the current flag on the MDI
        /// frame.
        /// </summary>
        private bool MitAnbuRecht()
        {
            // The && short-circuits, so when the MDI handle is null the result is false and no
            // cast is attempted. A non-null handle must refer to an mdiMain, otherwise the
            // downcast throws InvalidCastException. The SalBoolean-style bMitAnbu value is then
            // converted to bool.
            return !Pelsaria.PPJ.Runtime.Sys.hWndMDI.IsNull && (bool)((Pelsaria.ProFI.Fibuabgl.Forms.mdiMain)(System.Windows.Forms.Control)Pelsaria.PPJ.Runtime.Sys.hWndMDI).bMitAnbu;
        }

        /// <summary>
        /// Mit dieser Funktion werden die Fenster, deren Recht-Überprüfung und Icons eingestellt
        /// </summary>
        protected override void _Init()
        {
            // The base entries are set up first, and the assignments below run afterwards. For any
            // id that both touch, the values written here are the ones that stay in the shared
            // Window table.
            base._Init();            
            #region Buchungskorrektur
            // CheckRecht stores a delegate, not a result. A condition inside it is therefore
            // evaluated each time the right is checked, not once during _Init. Entries that return
            // true are always allowed.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1201].CheckRecht = delegate() { return true; };
            // NLSTranslate turns the key text into the display name. For most entries the key is
            // the same as the region title.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1201].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Buchungskorrektur");
            // Every entry that sets nHilfe and bReport in this method sets both to 0.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1201].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1201].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            // The integer is cast to the PIC_ID enum. Several entries share the same value, so
            // they show the same image.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1201].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(59);
            #endregion
            #region Saldenabgleich
            // 1202 and 1211 both use the name key "Saldenabgleich". They stay separate because
            // they are different Window indexes with different rights checks.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1202].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1202].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Saldenabgleich");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1202].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1202].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1202].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(105);
            #endregion
            #region Buchungsabgleich
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1203].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1203].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Buchungsabgleich");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1203].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1203].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1203].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(255);
            #endregion
            #region fehlende Kategorien nachtragen
            // 1204 is allowed only when parameter number 2 of FiEinPara, converted from SalNumber
            // to bool, is true. The value is read anew on each check.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1204].CheckRecht = delegate() { return (bool)Pelsaria.ProFI.General.Var.Statics.FiEinPara.GetNumber((Pelsaria.PPJ.Runtime.SalNumber)(2)); };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1204].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("fehlende Kategorien nachtragen");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1204].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1204].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1204].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(76);
            #endregion
            #region Steuerinfos in OP-Vorgänge
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1205].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1205].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Steuerinfos in OP-Vorgänge");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1205].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1205].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1205].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(59);
            #endregion
            #region Netto-Skonti
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1206].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1206].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Netto-Skonti");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1206].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1206].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1206].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(59);
            #endregion
            #region unbebuchte GeschJahre schließen
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1207].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1207].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("unbebuchte GeschJahre schließen");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1207].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1207].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1207].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(1);
            #endregion
            #region EW-Zahlungen auf EUR-OPs
            // 1208 needs both conditions. The company currency string must differ from "EUR", and
            // FiFirmaIsEWSTeilnehmer must return false. For example, currency "CHF" with a false
            // participant result allows the action. Currency "EUR" blocks it whatever the second
            // call returns. The string comparison is ordinal and case-sensitive.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1208].CheckRecht = delegate() { return (Pelsaria.ProFI.Basis.Var.Statics.gsFirmaWährung != "EUR" && !Pelsaria.ProFI.General.Int.FiFirmaIsEWSTeilnehmer()); };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1208].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("EW-Zahlungen auf EUR-OPs");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1208].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1208].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1208].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(255);
            #endregion
            #region Archiv-Flags
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1209].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1209].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Archiv-Flags");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1209].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1209].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1209].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(76);
            #endregion
            #region verwaiste OPs Sachkonten
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1227].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1227].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("verwaiste OPs Sachkonten");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1227].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1227].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1227].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(59);
            #endregion
            #region AZ-Fälle ohne FW-Steuerbetrag
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1228].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1228].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("AZ-Fälle ohne FW-Steuerbetrag");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1228].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1228].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1228].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(59);
            #endregion
            #region Saldenabgleich Ford./Verb. aus  Deb./Kred.
            // 1210 queries the "PeriodensaldoDK" system value through the ghSqlFind handle each
            // time the right is checked. Any returned string other than exactly "0" allows the
            // action, so "1" allows it and "0" blocks it.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1210].CheckRecht = delegate() { return Pelsaria.ProFI.General.Int.FiHoleSystemdatum(Pelsaria.ProFI.Basis.Var.Statics.ghSqlFind, "PeriodensaldoDK") != "0"; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1210].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Saldenabgleich Ford./Verb. aus  Deb./Kred.");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1210].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1210].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1210].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(105);
            #endregion
            #region Saldenabgleich
            // gbFirmaMitKore is converted to bool and gates 1211, 1212, 1213, 1215, 1223 and the
            // 1221 selection.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1211].CheckRecht = delegate() { return (bool)Pelsaria.ProFI.Basis.Var.Statics.gbFirmaMitKore; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1211].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Saldenabgleich");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1211].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1211].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1211].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(105);
            #endregion
            #region Buchungsabgleich
            // 1203, 1212 and 1219 share the name key "Buchungsabgleich" but have different rights
            // checks. 1203 is always allowed, 1212 depends on gbFirmaMitKore, and 1219 depends on
            // MitAnbuRecht.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1212].CheckRecht = delegate() { return (bool)Pelsaria.ProFI.Basis.Var.Statics.gbFirmaMitKore; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1212].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Buchungsabgleich");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1212].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1212].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1212].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(76);
            #endregion
            #region fehlende Kostenbuchungen
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1213].CheckRecht = delegate() { return (bool)Pelsaria.ProFI.Basis.Var.Statics.gbFirmaMitKore; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1213].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("fehlende Kostenbuchungen");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1213].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1213].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1213].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(37);
            #endregion
            #region 
            // 1214, 1224, 1225 and 1226 are the only entries that also assign sNameRibbonButton.
            // They pass the same key to NLSTranslate for both names. The other entries do not
            // touch sNameRibbonButton in this method.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1214].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1214].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1214].sNameRibbonButton = Pelsaria.ProFI.Basis.Int.NLSTranslate("");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1214].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1214].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1214].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(37);
            #endregion
            #region Abstimmung GuV-Konten
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1215].CheckRecht = delegate() { return (bool)Pelsaria.ProFI.Basis.Var.Statics.gbFirmaMitKore; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1215].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Abstimmung GuV-Konten");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1215].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1215].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1215].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(40);
            #endregion
            #region AfA-Methoden ändern
            // The delegate calls MitAnbuRecht at check time, so the right follows the MDI frame's
            // current flag and not its value during _Init.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1216].CheckRecht = delegate() { return MitAnbuRecht(); };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1216].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("AfA-Methoden ändern");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1216].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1216].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1216].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(102);
            #endregion
            #region kalkulatorische AfA
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1217].CheckRecht = delegate() { return MitAnbuRecht(); };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1217].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("kalkulatorische AfA");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1217].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1217].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1217].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(102);
            #endregion
            #region Buchungsabgleich
            // 1219 is the only one of the three "Buchungsabgleich" entries that depends on the MDI
            // frame.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1219].CheckRecht = delegate() { return MitAnbuRecht(); };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1219].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Buchungsabgleich");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1219].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1219].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1219].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(76);
            #endregion
            #region Abstimmung Anlagenkonto
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1220].CheckRecht = delegate() { return MitAnbuRecht(); };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1220].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Abstimmung Anlagenkonto");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1220].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1220].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1220].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(40);
            #endregion
            #region fehlende Kostenbuchungen nach Kontoart
            // 1223 is gated like 1213, but it opens a different method through the aktionen map.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1223].CheckRecht = delegate() { return (bool)Pelsaria.ProFI.Basis.Var.Statics.gbFirmaMitKore; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1223].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("fehlende Kostenbuchungen nach Kontoart");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1223].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1223].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1223].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(37);
            #endregion
            #region 
            // Image value 95 appears only on 1224 in this method.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1224].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1224].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1224].sNameRibbonButton = Pelsaria.ProFI.Basis.Int.NLSTranslate("");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1224].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1224].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1224].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(95);
            #endregion
            #region 
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1225].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1225].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1225].sNameRibbonButton = Pelsaria.ProFI.Basis.Int.NLSTranslate("");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1225].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1225].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1225].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(59);
            #endregion
            #region 
            // Image value 263 appears only on 1226 in this method.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1226].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1226].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1226].sNameRibbonButton = Pelsaria.ProFI.Basis.Int.NLSTranslate("");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1226].nHilfe = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1226].bReport = (Pelsaria.PPJ.Runtime.SalNumber)(0);
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1226].ImageId = (Pelsaria.ProFI.Basis.Enums.PIC_ID)(263);
            #endregion            
            #region Auswahl Fibu, Kore, Euro
            // These three selection entries set only CheckRecht and sName. Their help number,
            // report flag and image keep whatever values they already had in the shared table.
            // Only 1221 is restricted, by gbFirmaMitKore; 1218 and 1222 are always allowed.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1218].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1218].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Auswahl Fibu-Abgleich");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1221].CheckRecht = delegate() { return (bool)Pelsaria.ProFI.Basis.Var.Statics.gbFirmaMitKore; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1221].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Auswahl Kore-Abgleich");
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1222].CheckRecht = delegate() { return true; };
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1222].sName = Pelsaria.ProFI.Basis.Int.NLSTranslate("Auswahl Euro-Abgleich");
            #endregion
            #region Später einsetzbar

            #region 
            // Window entries 2 and 1 get an always-true rights check. Neither id is in the
            // aktionen map, so _IsAktion and _Open hand both ids to the base class.
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[2].CheckRecht = delegate() { return true; };
            #endregion
            #region 
            Pelsaria.ProFI.Basis.fcGlobal_ListWindow.Window[1].CheckRecht = delegate() { return true; };
            #endregion
            #endregion
        }

        /// <summary>
        /// Überprüft, ob die übergebene Aktion im Fibuabgl-Projekt existiert, ansonsten rufe Basierend
        /// überprüfe Aktion auf. Muss zwinged implementiert werden, da ansonsten das Basis-Projekt benutzt wird.
        /// Die jeweiligen Prüfungen zum Recht wurden weiter oben für die einzelnen Fenster zugeordnet.
        /// </summary>
        /// <param name="pnAktion"></param>
        /// <returns></returns>
        protected override bool _IsAktion(Pelsaria.PPJ.Runtime.SalNumber pnAktion)
        {
            // Claims only the ids present in the aktionen map. Rights are not checked here; they
            // come from the CheckRecht delegates set in _Init. Any other id returns whatever the
            // base class decides.
            if(aktionen.ContainsKey((int)pnAktion))
            {
                // Inside this branch the key is known to exist, so the repeated lookup always
                // returns true.
                return aktionen.ContainsKey((int)pnAktion);
            }
            return base._IsAktion(pnAktion);
        }

        /// <summary>
        /// Opening an id runs up to two steps. A registered id first runs its mapped
        /// FibuabglOpenAction method and then the base _Open with the same arguments. An
        /// unregistered id runs only the base _Open.
        /// </summary>
        protected override void _Open(Pelsaria.PPJ.Runtime.SalNumber pnAktion, Pelsaria.PPJ.Runtime.SalWindowHandle phWndOwner,
                                      Pelsaria.PPJ.Runtime.SalNumber pnlParam)
        {
            // The ContainsKey guard keeps the indexer below from throwing KeyNotFoundException for
            // ids this class does not register, such as 1 or 2.
            if (aktionen.ContainsKey((int)pnAktion))
            {
                // The delegate receives neither phWndOwner nor pnlParam; it calls its static
                // method with no arguments. The SalNumber it returns is not used here. An
                // exception thrown by the menu action leaves this method before base._Open runs.
                // Example: pnAktion 1203 runs menuItem__Buchungsabgleich_MenuActions and then
                // reaches the base call.
                aktionen[(int)pnAktion].Invoke();
            }

            // This call runs for every id, matched or not, and it comes after the mapped action.
            // Moving it inside an else branch would skip the base handling for ids 1201 through
            // 1228.
            base._Open(pnAktion, phWndOwner, pnlParam);
        }
    }
}
