/*
 * Handles the OK click of a dialog that changes the depreciation (AfA) method of asset master
 * records listed in tblAuswahl. In collective mode one method, percentage and useful life from the
 * dialog fields are applied to every flagged row; otherwise each row keeps the method already
 * edited into its own columns. After two confirmations and a single-user check, each row is
 * updated, its old and new values are written to the master-data history, and it is committed one
 * by one. Failed rows are rolled back and flagged, and a regex guard validates the table name that
 * is concatenated into the UPDATE.
 */
#region Imports
using System;
using System.Text.RegularExpressions;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.Basis;
using Pelsaria.ProFI.General;
using C1.Win.C1Ribbon;
using System.Windows.Forms;
#endregion



namespace Pelsaria.ProFI.Fibuabgl
{
// ############################################################################

public partial class dlgAnbuAfAWechsel : clsGlobalDialog
{
  // ===========================================================================

  private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
  {
    // Marked handled up front, so every early return below still suppresses default processing.
    e.Handled = true;

    // Prüfung  #########################################################################
    if (tblAuswahl.AnyRows(0, 0))
    {
      // The checkbox picks the mode: rows flagged 2 in collective mode, rows flagged 4 otherwise.
      // The chosen flag is kept in nRowFlag for the update loop.
      if (cbSammelUpdate.Checked)
      {
        if (!tblAuswahl.AnyRows(2, 0))
        {
          e.Return = Int.MessageCancel(Int.NLSTranslate("Bitte selektieren Sie zuerst diejenigen Stammsätze, deren AfA-Methode geändert werden soll."));
          return;
        }

        if (cmbAfAMethode.IsEmpty())
        {
          Int.MessageCancel(Int.NLSTranslate("Bitte geben Sie die AfA-Methode an, die Sie für die selektierten Stammsätze verwenden möchten."));
          cmbAfAMethode.SetFocus();
          e.Return = 0;
          return;
        }

        // The method ID is the text before the first " - " in the combo entry, so "3 - Degressiv"
        // gives "3" and nAfARefID 3.
        sAfAID = cmbAfAMethode.Text.Left(cmbAfAMethode.Text.Scan(" - "));
        nAfARefID = sAfAID.ToNumber();

        // Methods of these two kinds cannot work without a percentage, so an empty percentage
        // field stops the run here.
        if (NormalAfA[nAfARefID].ProzStamm() || NormalAfA[nAfARefID].Leistung())
        {
          if (dfnAfAProz.IsEmpty())
          {
            Int.MessageCancel(Int.NLSTranslate("Bitte geben Sie den %-Satz für die AfA-Methode an, die Sie für die selektierten Stammsätze verwenden möchten."));
            dfnAfAProz.SetFocus();
            e.Return = 0;
            return;
          }
        }
        nRowFlag = 2;
      }
      else
      {
        if (!tblAuswahl.AnyRows(4, 0))
        {
          e.Return = Int.MessageCancel(Int.NLSTranslate("Sie haben bisher keine Änderungen an den angezeigten Stammsätzen vorgenommen."));
          return;
        }
        nRowFlag = 4;
      }

      // Two confirmations are needed, and both default to the second button (No). A No on the
      // first simply ends the handler, while a No on the second shows the cancellation message.
      if (Int.MessageAsk(Int.NLSTranslate("Sind Sie sich über die Konsequenzen der Änderung bewusst und möchten Sie die Änderung der AfA-Methode(n) jetzt durchführen?"), Sys.MB_YesNo | Sys.MB_DefButton2) == Sys.IDYES)
      {
        if (Int.MessageAsk(Int.NLSTranslate("Sind Sie wirklich sicher, dass Sie die Änderung jetzt durchführen wollen?"), Sys.MB_YesNo | Sys.MB_DefButton2) == Sys.IDYES)
        {
          Sal.WaitCursor(true);
          // The update runs only if no other user is active. Otherwise the message names the firm
          // ID and client name.
          if (Int.GlobalCheckSingleUser(Var.Statics.ghSqlFind, Int.NLSTranslate("Wechsel der AfA-Methode(n)"), 1021))
          {
            SalDateTime dtAenderungGeringsterWert = SalDateTime.Null;
            bOk = 1;
            // FindNextRow advances nRow by reference from this start value to each next row
            // carrying nRowFlag.
            nRow = -2147423632;
            while (tblAuswahl.FindNextRow(ref nRow, nRowFlag, 0))
            {
              tblAuswahl.SetContextRow(nRow);
              if (cbSammelUpdate.Checked)
              {
                // Method 0 is refused for rows whose depreciation has already begun. The
                // MessageCancel result becomes bOk, which decides below whether the row is rolled
                // back and flagged.
                if (nAfARefID == 0)
                {
                  if (tblAuswahl.cnAfABegonnen.Number)
                  {
                    bOk = Int.MessageCancel(Int.NLSTranslate("Einem Anlagegut, das bisher abgeschrieben wurde, kann nicht mehr die Methode '0 - Keine AfA' zugewiesen werden."));
                  }
                }
                else
                {
                  // A non-zero useful life from the dialog overrides the row's value before the
                  // percentage check, because CheckFaktor uses the row's useful life.
                  if (dfnNutzdauer.Number)
                  {
                    tblAuswahl.cnNutzdauer.Number = dfnNutzdauer.Number;
                  }
                  if (dfnAfAProz.Number)
                  {
                    // CheckFaktor returns the highest allowed rate in nDummy. The message shows
                    // the method's factor and that rate times 100 with two decimals. Accepting
                    // stores the capped rate; declining fails the row.
                    if (!NormalAfA[nAfARefID].CheckFaktor(tblAuswahl.cnNutzdauer.Number, dfnAfAProz.Number, ref nDummy))
                    {
                      if (Int.MessageAsk(Int.NLSStrReplaceX(Int.NLSTranslate("Der Prozentsatz der gewählten AfA-Methode darf das ##1-fache des linearen Satzes (=##2%) nicht überschreiten.\r\nMöchten Sie den Prozentsatz übernehmen?"), NormalAfA[nAfARefID].nFaktor.ToString(0) + "~" + (nDummy * 100).ToString(2)), Sys.MB_YesNo) == Sys.IDYES)
                      {
                        tblAuswahl.cnAfAProz.Number = nDummy;
                      }
                      else
                      {
                        bOk = 0;
                      }
                    }
                    else
                    {
                      tblAuswahl.cnAfAProz.Number = dfnAfAProz.Number;
                    }
                  }
                  else
                  {
                    // Without a percentage, the rate is 12 divided by the useful life, with values
                    // under 12 treated as 12. A life of 60 gives 0.2, and a life of 6 gives 1.0,
                    // rounded to four places.
                    tblAuswahl.cnAfAProz.Number = Int.NumberRound(1 / SalNumber.Max(tblAuswahl.cnNutzdauer.Number, 12) * 12, 4);
                  }
                }
              }
              else
              {
                // In individual mode the method ID comes from the row's own method column, split
                // at " - " in the same way.
                sAfAID = tblAuswahl.csAfAMethode.Text.Left(tblAuswahl.csAfAMethode.Text.Scan(" - "));
                nAfARefID = sAfAID.ToNumber();
              }

              if (bOk)
              {
                // Old values are read before the UPDATE and new values after it, so
                // InsertDifferenz can record what changed, dated at the row's AfA start.
                AnbuStammHistorie.AnbuStammdatenUeberwachung objAlteWerte = new AnbuStammHistorie.AnbuStammdatenUeberwachung(tblAuswahl.cnInventarRefID.Number, AnbuStammHistorie.AnbuStammdatenUeberwachung.Datenquelle.eFreigegeben);
                objAlteWerte.GetAlteWerte(Var.Statics.ghSqlFibuAbgleich);

                Var.Statics.gsSqlString =
                  "UPDATE " + cmbTabelle.Text + "\r\n" +
                  "SET si_afaid = :sAfAID,\r\n" +
                  "	dec_afa_proz = :tblAuswahl.cnAfAProz,\r\n" +
                  "	si_nutzdauer = :tblAuswahl.cnNutzdauer\r\n" +
                  "WHERE ROWID = " + Int.SqlBindRowID(":tblAuswahl.csRowID")
                  ;

                // The table name is concatenated into the SQL, so it is checked first. An invalid
                // name short-circuits into the error branch without executing.
                if (IstGueltigerTabellenname(cmbTabelle.Text) && Var.Statics.ghSqlFibuAbgleich.PrepareAndExecute(Var.Statics.gsSqlString, (SalSqlHandle hSql) => (SalBoolean)Int.SqlCheckError(Var.Statics.ghSqlFibuAbgleich, SalWindowHandle.Null, SalString.Null, 0)))
                {
                  SalDateTime dtNeu = tblAuswahl.cdAfABeginn.DateTime;
                  // Tracks the earliest AfA start date among the updated rows. The null start
                  // value is replaced by the first row.
                  if ((!dtAenderungGeringsterWert || dtNeu < dtAenderungGeringsterWert))
                  {
                    dtAenderungGeringsterWert = dtNeu;
                  }
                  objAlteWerte.GetNeueWerte(Var.Statics.ghSqlFibuAbgleich);
                  // The history entry is tagged as an update in collective mode and as a change
                  // otherwise.
                  if (objAlteWerte.InsertDifferenz(Var.Statics.ghSqlFibuAbgleich, dtNeu, cbSammelUpdate.Checked ? AnbuStammHistorie.AnbuStammdatenHistorie.MeldungenAnzeigen.eAktualisierung : AnbuStammHistorie.AnbuStammdatenHistorie.MeldungenAnzeigen.eAenderung, AnbuStammHistorie.AnbuStammdatenHistorie.MeldungDetails.eMassigeArt))
                  {
                    // committed per record, so that the rollback of a later failed record keeps it
                    bOk = Int.GlobalSqlCommit(Var.Statics.ghSqlFibuAbgleich);
                  }
                  else
                  {
                    bOk = 0;
                  }
                }
                else
                {
                  bOk = Int.MessageCancel(Int.NLSTranslate("Fehler beim Aktualisieren des Anlagenstammsatzes.\r\nDie Änderung der AfA-Methode kann nicht durchgeführt werden."));
                }
              }
              // A failed row is rolled back, flagged 32 (the X in its row header) and bOk is
              // reset, so the loop goes on with the next row.
              if (!bOk)
              {
                Int.GlobalSqlRollback(Var.Statics.ghSqlFibuAbgleich);
                tblAuswahl.SetRowFlags(nRow, 32, true);
                bOk = 1;
              }
            }
            // The cost-reset hint appears only if at least one row was updated, and it uses the
            // earliest start date found.
            if (dtAenderungGeringsterWert)
            {
              AnbuStammHistorie.AnbuStammdatenHistorie.HinweisMeldungFallsKalkKostenZurueckgesetztWerdenSollten(true, dtAenderungGeringsterWert);
            }
            // If any row carries flag 32, the table is left as it is so the failed rows stay
            // visible. Only after full success is pbFüllen clicked.
            if (tblAuswahl.AnyRows(32, 0))
            {
              Int.MessageInfo(Int.NLSTranslate("Es konnten nicht alle Änderungen durchgeführt werden.\r\nDie fehlerhaften Stammsätze sind am Zeilenkopf mit einem X gekennzeichnet."));
            }
            else
            {
              pbFüllen.SendMessage(Sys.SAM_Click, 1, 0);
              Int.MessageInfo(Int.NLSTranslate("Die Änderung der AfA-Methode(n) wurde durchgeführt."));
            }
          }
          else
          {
            Int.MessageCancel(Int.NLSStrReplaceX(Int.NLSTranslate("Während des Abgleichs der Anlagenstammsätze darf kein weiterer Benutzer in der Anlagenbuchhaltung aktiv sein.\r\nBitte sorgen Sie dafür, dass die übrigen Benutzer die Datenbankverbindung zu dem Mandanten \" ##1  -  ##2 \" beenden."), Var.Statics.gsFirmRefID + "~" + Var.Statics.gsFirmaMandantenname));
          }
        }
        else
        {
          Int.MessageInfo(Int.NLSTranslate("Die Änderung der AfA-Methode(n) wurde abgebrochen."));
          return;
        }
      }
    }
  }

  // ===========================================================================

  private static bool IstGueltigerTabellenname(string sName)
  {
    // Accepts one identifier, or two joined by one dot. Each starts with a letter or underscore
    // and continues with letters, digits, _, $ or #. So "SYSADM.ANLAGE" passes, while "A;B", "1X"
    // and "" fail.
    return !string.IsNullOrEmpty(sName) && Regex.IsMatch(sName, @"^[A-Za-z_][A-Za-z0-9_$#]*(\.[A-Za-z_][A-Za-z0-9_$#]*)?$");
  }
}


// ############################################################################
} // Fibuabgl
