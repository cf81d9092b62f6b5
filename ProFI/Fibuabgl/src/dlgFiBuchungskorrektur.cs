using System;
using System.ComponentModel;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.ProFI.General;
using Pelsaria.ProFI.Basis;
using Pelsaria.PPJ.Runtime.Vis;
using Int = Pelsaria.ProFI.Basis.Int;

namespace Pelsaria.ProFI.Fibuabgl
{
	/// <summary>
	/// Modal dialog holding the three table windows as nested types, the scan state as public
	/// fields and one handler per window message; several fields are named inside SQL INTO and bind
	/// clauses, so renaming them breaks the SQL strings that refer to them.
	/// </summary>
	public class dlgFiBuchungskorrektur : clsGlobalDialog
	{
		/// <summary>
		/// Custom message sent to dfnLfdNr; its lParam carries the zero-based row of the BelegKopf
		/// result set to load.
		/// </summary>
		private const int PM_Hallo = 16686;
		/// <summary>
		/// Row index passed to InsertRow to add a row to the split area of a table, where the
		/// column totals are written.
		/// </summary>
		private const int TBL_MinSplitRow = -2147423630;
		/// <summary>
		/// Header table for the voucher currently shown; its columns are declared in the base
		/// class, and this type only names them and adds them as child controls, with their
		/// positions set in the dialog's InitializeComponent.
		/// </summary>
		public class ctBelegKopfTableWindow : clsFi_ctBelegkopf
		{
			/// <summary>
			/// Cached parent dialog, filled on first use of the property below.
			/// </summary>
			private dlgFiBuchungskorrektur _dlgFiBuchungskorrektur;
			public ctBelegKopfTableWindow()
			{
				this.InitializeComponent();
			}
			/// <summary>
			/// Resolves the owning form once through FindForm; the cast throws if the table sits on
			/// another form type, and a null result is not cached, so the lookup repeats until the
			/// table is on a form.
			/// </summary>
			private dlgFiBuchungskorrektur dlgFiBuchungskorrektur
			{
				get
				{
					if (this._dlgFiBuchungskorrektur == null)
					{
						this._dlgFiBuchungskorrektur = (dlgFiBuchungskorrektur)this.FindForm();
					}
					return this._dlgFiBuchungskorrektur;
				}
			}
			/// <summary>
			/// Typed wrapper over SalWindow.FromHandle that returns this table type for a window
			/// handle.
			/// </summary>
			public static new dlgFiBuchungskorrektur.ctBelegKopfTableWindow FromHandle(SalWindowHandle handle)
			{
				return (dlgFiBuchungskorrektur.ctBelegKopfTableWindow)SalWindow.FromHandle(handle, typeof(dlgFiBuchungskorrektur.ctBelegKopfTableWindow));
			}
			private void InitializeComponent()
			{
				this.SuspendLayout();
				this.cnBelegRefID.Name = "cnBelegRefID";
				this.cnJahr.Name = "cnJahr";
				this.cnPeriode.Name = "cnPeriode";
				this.cdtBeleg.Name = "cdtBeleg";
				this.csUrbelegID.Name = "csUrbelegID";
				this.csBuchText.Name = "csBuchText";
				this.cdtGebucht.Name = "cdtGebucht";
				this.csBenutzer.Name = "csBenutzer";
				this.cnBelegArt.Name = "cnBelegArt";
				this.cnEigenBetrag.Name = "cnEigenBetrag";
				this.cnEuroBetrag.Name = "cnEuroBetrag";
				this.cnFremdBetrag.Name = "cnFremdBetrag";
				this.csWährung.Name = "csWährung";
				this.cnEinheit.Name = "cnEinheit";
				this.cnKurs.Name = "cnKurs";
				this.cnAuftragID.Name = "cnAuftragID";
				this.csKategorie.Name = "csKategorie";
				this.cnZusatz.Name = "cnZusatz";
				this.cnBuchungskreis.Name = "cnBuchungskreis";
				this.Controls.Add(this.cnBelegRefID);
				this.Controls.Add(this.cnJahr);
				this.Controls.Add(this.cnPeriode);
				this.Controls.Add(this.cdtBeleg);
				this.Controls.Add(this.csUrbelegID);
				this.Controls.Add(this.csBuchText);
				this.Controls.Add(this.cdtGebucht);
				this.Controls.Add(this.csBenutzer);
				this.Controls.Add(this.cnBelegArt);
				this.Controls.Add(this.cnEigenBetrag);
				this.Controls.Add(this.cnEuroBetrag);
				this.Controls.Add(this.cnFremdBetrag);
				this.Controls.Add(this.csWährung);
				this.Controls.Add(this.cnEinheit);
				this.Controls.Add(this.cnKurs);
				this.Controls.Add(this.cnAuftragID);
				this.Controls.Add(this.csKategorie);
				this.Controls.Add(this.cnZusatz);
				this.Controls.Add(this.cnBuchungskreis);
				this.Name = "ctBelegKopf";
				this.ResumeLayout(false);
			}
		}
		/// <summary>
		/// Table of the debit lines (S) of the shown voucher, filled by ctSollseite_OnPM_Populate
		/// from ghSqlFibuAbgleich; unlike the header table it declares its own six columns.
		/// </summary>
		public class ctSollseiteTableWindow : clsGlobalChildTbl
		{
			private dlgFiBuchungskorrektur _dlgFiBuchungskorrektur;
			/// <summary>
			/// Line id bound to i_zeilen_refid; it is the key of the UPDATE in
			/// pbKorrigieren_OnSAM_DoubleClick and is not editable.
			/// </summary>
			public clsColSpr cnZeile;
			/// <summary>
			/// Account number; editable, so a correction can move a line to another account.
			/// </summary>
			public clsColSpr cnKonto;
			/// <summary>
			/// Line code from c_kennung, compared against DE, KE and DB in the fetch handlers.
			/// </summary>
			public clsColSpr csKennung;
			/// <summary>
			/// The amount columns hold own-currency, EUR and foreign-currency amounts; their titles
			/// are rewritten on every PM_POPULATE.
			/// </summary>
			public clsColSpr cnEigBetrag;
			public clsColSpr cnEurBetrag;
			public clsColSpr cnFreBetrag;
			public ctSollseiteTableWindow()
			{
				this.InitializeComponent();
			}
			private dlgFiBuchungskorrektur dlgFiBuchungskorrektur
			{
				get
				{
					if (this._dlgFiBuchungskorrektur == null)
					{
						this._dlgFiBuchungskorrektur = (dlgFiBuchungskorrektur)this.FindForm();
					}
					return this._dlgFiBuchungskorrektur;
				}
			}
			public static new dlgFiBuchungskorrektur.ctSollseiteTableWindow FromHandle(SalWindowHandle handle)
			{
				return (dlgFiBuchungskorrektur.ctSollseiteTableWindow)SalWindow.FromHandle(handle, typeof(dlgFiBuchungskorrektur.ctSollseiteTableWindow));
			}
			/// <summary>
			/// Forwards only PM_POPULATE, which the table's populate handler sends before every
			/// fill so the title matches the header now shown.
			/// </summary>
			private void cnEigBetrag_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Sys.PM_POPULATE)
				{
					this.cnEigBetrag_OnPM_Populate(sender, e);
				}
			}
			/// <summary>
			/// Replaces ##1 in the translated title with the company currency text from
			/// gsFirmaWährung.
			/// </summary>
			private void cnEigBetrag_OnPM_Populate(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				((SalTableColumn)this.cnEigBetrag).SetColumnTitle(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Betrag [##1]"), Basis.Var.Statics.gsFirmaWährung));
			}
			private void cnEurBetrag_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Sys.PM_POPULATE)
				{
					this.cnEurBetrag_OnPM_Populate(sender, e);
				}
			}
			/// <summary>
			/// The EUR column gets the fixed text EUR in place of ##1.
			/// </summary>
			private void cnEurBetrag_OnPM_Populate(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				((SalTableColumn)this.cnEurBetrag).SetColumnTitle(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Betrag [##1]"), "EUR"));
			}
			private void cnFreBetrag_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Sys.PM_POPULATE)
				{
					this.cnFreBetrag_OnPM_Populate(sender, e);
				}
			}
			/// <summary>
			/// Takes the currency from the header table's csWährung, so the title is only right if
			/// ctBelegKopf.Show ran before the fill, as it does in dfnLfdNr_OnPM_Hallo.
			/// </summary>
			private void cnFreBetrag_OnPM_Populate(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				((SalTableColumn)this.cnFreBetrag).SetColumnTitle(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Betrag [##1]"), (SalString)this.dlgFiBuchungskorrektur.ctBelegKopf.csWährung.Text));
			}
			/// <summary>
			/// Creates the six columns before SuspendLayout and hooks only the three amount columns
			/// to title handlers.
			/// </summary>
			private void InitializeComponent()
			{
				this.cnZeile = new clsColSpr();
				this.cnKonto = new clsColSpr();
				this.csKennung = new clsColSpr();
				this.cnEigBetrag = new clsColSpr();
				this.cnEurBetrag = new clsColSpr();
				this.cnFreBetrag = new clsColSpr();
				this.SuspendLayout();
				this.cnZeile.Name = "cnZeile";
				this.cnKonto.Name = "cnKonto";
				this.csKennung.Name = "csKennung";
				this.cnEigBetrag.Name = "cnEigBetrag";
				WindowActionsEventHandler value = new WindowActionsEventHandler(this.cnEigBetrag_WindowActions);
				this.cnEigBetrag.WindowActions += value;
				this.cnEurBetrag.Name = "cnEurBetrag";
				WindowActionsEventHandler value2 = new WindowActionsEventHandler(this.cnEurBetrag_WindowActions);
				this.cnEurBetrag.WindowActions += value2;
				this.cnFreBetrag.Name = "cnFreBetrag";
				WindowActionsEventHandler value3 = new WindowActionsEventHandler(this.cnFreBetrag_WindowActions);
				this.cnFreBetrag.WindowActions += value3;
				this.Controls.Add(this.cnZeile);
				this.Controls.Add(this.cnKonto);
				this.Controls.Add(this.csKennung);
				this.Controls.Add(this.cnEigBetrag);
				this.Controls.Add(this.cnEurBetrag);
				this.Controls.Add(this.cnFreBetrag);
				this.Name = "ctSollseite";
				this.ResumeLayout(false);
			}
		}
		/// <summary>
		/// Table of the credit lines (H), built like the debit table; its populate handler
		/// subtracts its totals where the debit handler adds them.
		/// </summary>
		public class ctHabenseiteTableWindow : clsGlobalChildTbl
		{
			private dlgFiBuchungskorrektur _dlgFiBuchungskorrektur;
			public clsColSpr cnZeile;
			public clsColSpr cnKonto;
			public clsColSpr csKennung;
			public clsColSpr cnEigBetrag;
			public clsColSpr cnEurBetrag;
			public clsColSpr cnFreBetrag;
			public ctHabenseiteTableWindow()
			{
				this.InitializeComponent();
			}
			private dlgFiBuchungskorrektur dlgFiBuchungskorrektur
			{
				get
				{
					if (this._dlgFiBuchungskorrektur == null)
					{
						this._dlgFiBuchungskorrektur = (dlgFiBuchungskorrektur)this.FindForm();
					}
					return this._dlgFiBuchungskorrektur;
				}
			}
			public static new dlgFiBuchungskorrektur.ctHabenseiteTableWindow FromHandle(SalWindowHandle handle)
			{
				return (dlgFiBuchungskorrektur.ctHabenseiteTableWindow)SalWindow.FromHandle(handle, typeof(dlgFiBuchungskorrektur.ctHabenseiteTableWindow));
			}
			private void cnEigBetrag_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Sys.PM_POPULATE)
				{
					this.cnEigBetrag_OnPM_Populate(sender, e);
				}
			}
			private void cnEigBetrag_OnPM_Populate(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				((SalTableColumn)this.cnEigBetrag).SetColumnTitle(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Betrag [##1]"), Basis.Var.Statics.gsFirmaWährung));
			}
			private void cnEurBetrag_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Sys.PM_POPULATE)
				{
					this.cnEurBetrag_OnPM_Populate(sender, e);
				}
			}
			private void cnEurBetrag_OnPM_Populate(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				((SalTableColumn)this.cnEurBetrag).SetColumnTitle(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Betrag [##1]"), "EUR"));
			}
			private void cnFreBetrag_WindowActions(object sender, WindowActionsEventArgs e)
			{
				if (e.ActionType == Sys.PM_POPULATE)
				{
					this.cnFreBetrag_OnPM_Populate(sender, e);
				}
			}
			/// <summary>
			/// As on the debit side, the foreign-currency title depends on the header being shown
			/// before the credit fill.
			/// </summary>
			private void cnFreBetrag_OnPM_Populate(object sender, WindowActionsEventArgs e)
			{
				e.Handled = true;
				((SalTableColumn)this.cnFreBetrag).SetColumnTitle(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Betrag [##1]"), (SalString)this.dlgFiBuchungskorrektur.ctBelegKopf.csWährung.Text));
			}
			private void InitializeComponent()
			{
				this.cnZeile = new clsColSpr();
				this.cnKonto = new clsColSpr();
				this.csKennung = new clsColSpr();
				this.cnEigBetrag = new clsColSpr();
				this.cnEurBetrag = new clsColSpr();
				this.cnFreBetrag = new clsColSpr();
				this.SuspendLayout();
				this.cnZeile.Name = "cnZeile";
				this.cnKonto.Name = "cnKonto";
				this.csKennung.Name = "csKennung";
				this.cnEigBetrag.Name = "cnEigBetrag";
				WindowActionsEventHandler value = new WindowActionsEventHandler(this.cnEigBetrag_WindowActions);
				this.cnEigBetrag.WindowActions += value;
				this.cnEurBetrag.Name = "cnEurBetrag";
				WindowActionsEventHandler value2 = new WindowActionsEventHandler(this.cnEurBetrag_WindowActions);
				this.cnEurBetrag.WindowActions += value2;
				this.cnFreBetrag.Name = "cnFreBetrag";
				WindowActionsEventHandler value3 = new WindowActionsEventHandler(this.cnFreBetrag_WindowActions);
				this.cnFreBetrag.WindowActions += value3;
				this.Controls.Add(this.cnZeile);
				this.Controls.Add(this.cnKonto);
				this.Controls.Add(this.csKennung);
				this.Controls.Add(this.cnEigBetrag);
				this.Controls.Add(this.cnEurBetrag);
				this.Controls.Add(this.cnFreBetrag);
				this.Name = "ctHabenseite";
				this.ResumeLayout(false);
			}
		}
		/// <summary>
		/// Scratch value for return codes; during the scan it holds the person company id as a
		/// number.
		/// </summary>
		public SalNumber nX = 0;
		/// <summary>
		/// Soll/Haben flag, both an INTO target of the scan and the bind value :cSollHabenKz of
		/// ghSqlFibuAbgleich, set to S or H just before each table fill.
		/// </summary>
		public SalString cSollHabenKz = "";
		/// <summary>
		/// Voucher id: filled by the scan, then by the header shown, and bound into the line query,
		/// the deletes and the updates. The delete and correct buttons act only while it is
		/// nonzero.
		/// </summary>
		public SalNumber nAktuelleBelegRefID = 0;
		/// <summary>
		/// Voucher id of the previous scanned line; a difference to nAktuelleBelegRefID marks a
		/// voucher change, and MerkeBuchung files errors under this id.
		/// </summary>
		public SalNumber nVorigeBelegRefID = 0;
		/// <summary>
		/// Line id of the scanned line; the value 999 skips the DB account check.
		/// </summary>
		public SalNumber nZeilenRefID = 0;
		/// <summary>
		/// Line code of the scanned line, such as DE, KE or DB.
		/// </summary>
		public SalString sBuchungKennung = "";
		/// <summary>
		/// Debit minus credit per currency for the non-DB lines of one voucher; any nonzero total
		/// means the voucher does not balance.
		/// </summary>
		public SalNumber nEigBuchSum = 0;
		public SalNumber nEurBuchSum = 0;
		public SalNumber nFreBuchSum = 0;
		/// <summary>
		/// Transit sums: DE/KE lines enter with their booking sign and DB lines with the opposite
		/// sign, so a DB line that mirrors its DE/KE line brings the sum back to 0.
		/// </summary>
		public SalNumber nEigPkSum = 0;
		public SalNumber nEurPkSum = 0;
		public SalNumber nFrePkSum = 0;
		/// <summary>
		/// Amounts of the scanned line, INTO targets of the scan.
		/// </summary>
		public SalNumber nEigBetrag = 0;
		public SalNumber nEurBetrag = 0;
		public SalNumber nFreBetrag = 0;
		/// <summary>
		/// Account lookup statement; it binds :nKonto and, when the person company differs from the
		/// company, :nFirmRefID, and writes into sKontoArt and nKontoKennung.
		/// </summary>
		public SalSqlHandle hSqlKonto = SalSqlHandle.Null;
		/// <summary>
		/// Account type read by the lookup; DE and KE lines need the same value, and DB lines need
		/// KO.
		/// </summary>
		public SalString sKontoArt = "";
		/// <summary>
		/// Account code read by the lookup; DB lines are checked for 512 or 16384.
		/// </summary>
		public SalNumber nKontoKennung = 0;
		/// <summary>
		/// Account of the line to check; INTO target of the scan and bind value of the lookup.
		/// </summary>
		public SalNumber nKonto = 0;
		/// <summary>
		/// Serves three roles in turn: the date clause while pbOk_OnSAM_Click builds the scan, the
		/// comma-led list of faulty voucher ids during the scan, and the WHERE clause of the
		/// delete.
		/// </summary>
		public SalString sFalscheBuchungen = "";
		/// <summary>
		/// Nonzero while a scan runs; pbEsc clears it to stop the loop and otherwise closes the
		/// dialog. cmbGeschäftsjahr_OnSAM_Create also stores AddListItem results here, and
		/// CreateComplete sets it to 0.
		/// </summary>
		public SalNumber bSucheFortsetzen = 0;
		/// <summary>
		/// Connection for the delete and update statements; commit and rollback on it happen in the
		/// click handlers.
		/// </summary>
		public SalSqlHandle hSqlKorrektur = SalSqlHandle.Null;
		/// <summary>
		/// The four check flags are set from lbAuswahl items 2, 3, 0 and 1 in the order of these
		/// fields: accounts, debit/credit balance, DB amounts, DB accounts.
		/// </summary>
		public SalNumber bKontrolleKonto = 0;
		public SalNumber bKontrolleBeträge = 0;
		public SalNumber bKontrolleDBBeträge = 0;
		public SalNumber bKontrolleDBKonto = 0;
		/// <summary>
		/// Last voucher id passed to MerkeBuchung; reset to Null at the start of a scan.
		/// </summary>
		public SalNumber nLetzterFehler = 0;
		/// <summary>
		/// Line code of the previously handled line or row, used to judge a following DB line.
		/// </summary>
		public SalString sLetzteKontoKennung = "";
		/// <summary>
		/// Company id bound as :nFirmRefID: the company for ordinary lines, the person company for
		/// DE/KE lines.
		/// </summary>
		public SalNumber nFirmRefID = 0;
		/// <summary>
		/// Header data object; it is prepared with the faulty ids after a scan and then read row by
		/// row through FetchRow.
		/// </summary>
		public fcFi_tBelegkopf BelegKopf = new fcFi_tBelegkopf();
		public SalDateTime dtDatum = SalDateTime.Null;
		/// <summary>
		/// Colour option 24, applied to the line id and code columns of both tables.
		/// </summary>
		public SalNumber nNEBSFarbe = 0;
		/// <summary>
		/// Found flag written by Int.SqlFind in the year count.
		/// </summary>
		public SalNumber w_bOk = 0;
		/// <summary>
		/// Whether the scan statement executed; 0 keeps the fetch loop from running.
		/// </summary>
		public SalNumber w_bResultset = 0;
		public clsGlobalAktion mlAktion;
		protected clsGlobalGroup groupBox1;
		protected clsGlobalMussfeld label1;
		public clsGlobalCombo cmbGeschäftsjahr;
		public clsGlobalAnzNumber dfnAnzahlBuchungenProGeschäftsjahr;
		public clsGlobalCombo cmbDatum;
		protected clsGlobalLabel label2;
		public clsGlobalEditDate dfdBuchungVon;
		protected clsGlobalLabel label3;
		public clsGlobalEditDate dfdBuchungBis;
		public clsGlobalListBox lbAuswahl;
		public dlgFiBuchungskorrektur.ctBelegKopfTableWindow ctBelegKopf;
		public dlgFiBuchungskorrektur.ctSollseiteTableWindow ctSollseite;
		public dlgFiBuchungskorrektur.ctHabenseiteTableWindow ctHabenseite;
		public clsGlobalAnzNumber dfnGesamtanzahl;
		public clsGlobalAnzNumber dfnFehlerhafteBuchungen;
		public clsGlobalAnzNumber dfnFehler;
		public clsGlobalListBox lbFehler;
		public clsGlobalAnzNumber dfnLfdNr;
		public Pelsaria.PPJ.Runtime.Windows.SalPushbutton pbVorhergehende;
		public Pelsaria.PPJ.Runtime.Windows.SalPushbutton pbNachfolgende;
		public clsGlobalPushbutton pbLöschen;
		public clsGlobalPushbutton pbKorrigieren;
		private IContainer components;
		/// <summary>
		/// Registers this instance in App.Statics before the controls exist, and Dispose removes
		/// it; filtering and grouping are turned off on all three tables after creation.
		/// </summary>
		public dlgFiBuchungskorrektur()
		{
			App.Statics.dlgFiBuchungskorrektur = this;
			this.InitializeComponent();
			this.InitializeComponentEx();
			this.ctBelegKopf.AllowFiltering = false;
			this.ctSollseite.AllowFiltering = false;
			this.ctHabenseite.AllowFiltering = false;
			this.ctBelegKopf.PelsariaAllowGrouping = false;
			this.ctSollseite.PelsariaAllowGrouping = false;
			this.ctHabenseite.PelsariaAllowGrouping = false;
		}
		/// <summary>
		/// Creates a new dialog on each call and shows it modally over owner.
		/// </summary>
		public static SalNumber ModalDialog(System.Windows.Forms.Control owner)
		{
			return new dlgFiBuchungskorrektur().ShowDialog(owner);
		}
		public static new dlgFiBuchungskorrektur FromHandle(SalWindowHandle handle)
		{
			return (dlgFiBuchungskorrektur)SalWindow.FromHandle(handle, typeof(dlgFiBuchungskorrektur));
		}
		/// <summary>
		/// Counts each error in dfnFehler, but adds a voucher to dfnFehlerhafteBuchungen and to the
		/// comma-led id list only once in a row. It relies on errors of one voucher arriving one
		/// after another, which the ORDER BY of the scan ensures.
		/// </summary>
		public SalNumber MerkeBuchung()
		{
			using (new SalContext(this))
			{
				this.dfnFehler.Number += 1;
				// Example: errors on vouchers 7, 7 and 9 in that order leave dfnFehler at 3,
				// dfnFehlerhafteBuchungen at 2 and the list as ",7,9".
				if (this.nLetzterFehler != this.nVorigeBelegRefID)
				{
					this.dfnFehlerhafteBuchungen.Number += 1;
					this.sFalscheBuchungen += ",";
					this.sFalscheBuchungen += this.nVorigeBelegRefID.ToString(0);
					this.nLetzterFehler = this.nVorigeBelegRefID;
				}
			}
			return 0;
		}
		/// <summary>
		/// Clears the shown voucher, both line tables and the message list, and resets both voucher
		/// ids; it is called before a scan and when the scan finds nothing.
		/// </summary>
		public SalNumber BuchungLeeren()
		{
			using (new SalContext(this))
			{
				this.nAktuelleBelegRefID = SalNumber.Null;
				this.nVorigeBelegRefID = SalNumber.Null;
				this.ctBelegKopf.Clear();
				this.ctSollseite.ResetTable();
				this.ctHabenseite.ResetTable();
				Sal.ListClear(this.lbFehler);
			}
			return 0;
		}
		/// <summary>
		/// Routes the four dialog messages; all others fall through to the default handling.
		/// </summary>
		private void dlgFiBuchungskorrektur_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.UMSG_CREATE:
				this.dlgFiBuchungskorrektur_OnUMSG_Create(sender, e);
				return;
			case Sys.SAM_CreateComplete:
				this.dlgFiBuchungskorrektur_OnSAM_CreateComplete(sender, e);
				return;
			case Sys.SAM_Close:
				this.dlgFiBuchungskorrektur_OnSAM_Close(sender, e);
				return;
			case Sys.UMSG_DESTROY:
				this.dlgFiBuchungskorrektur_OnUMSG_Destroy(sender, e);
				return;
			}
		}
		/// <summary>
		/// Turns the wait cursor on; CreateComplete turns it off after the children are set up.
		/// </summary>
		private void dlgFiBuchungskorrektur_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			SalNumber waitCursor = Sal.WaitCursor(true);
			this.CenterWindow();
			this.mlAktion.Text = Int.NLSTranslate("Sie können die Buchungen für ein Geschäftsjahr kontrollieren und fehlerhafte Buchungen löschen bzw. korrigieren.");
			// Each of the two handles keeps its own cursor because the account lookup runs during
			// other statements; both are closed in UMSG_Destroy.
			Int.SqlConnectAndPreserve(ref this.hSqlKorrektur, Basis.Var.Statics.gnDatabaseBrand == 8);
			Int.SqlConnectAndPreserve(ref this.hSqlKonto, Basis.Var.Statics.gnDatabaseBrand == 8);
		}
		private void dlgFiBuchungskorrektur_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Preselects the current month, so unless the user clears these fields, a scan adds a
			// date clause on the chosen date column.
			this.dfdBuchungVon.DateTime = SalDateTime.Current.MonthBegin();
			this.dfdBuchungBis.DateTime = SalDateTime.Current;
			// Preselects only the debit/credit comparison.
			this.lbAuswahl.SetListSelectedItems(3, true);
			// Sets up the header table, then connects the BelegKopf data object, which is
			// disconnected again on destroy.
			this.ctBelegKopf.Init("Finanzbuchhaltung", "Abgleich Belegkopf");
			this.BelegKopf.Connect();
			this.bSucheFortsetzen = 0;
			// Reads the colour used later by both fetch handlers.
			this.nNEBSFarbe = Basis.Var.Statics.GlobalOption.GetNumber(24);
			SalNumber waitCursor = Sal.WaitCursor(false);
		}
		private void dlgFiBuchungskorrektur_OnSAM_Close(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Saves the header table's column layout when the dialog closes.
			this.ctBelegKopf.SaveSpaltenLayout();
		}
		private void dlgFiBuchungskorrektur_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Releases both dialog connections and the data object.
			this.hSqlKorrektur.Disconnect();
			this.hSqlKonto.Disconnect();
			this.BelegKopf.Disconnect();
			SalNumber waitCursor = Sal.WaitCursor(false);
		}
		private void cmbGeschäftsjahr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.SAM_Create:
				this.cmbGeschäftsjahr_OnSAM_Create(sender, e);
				return;
			case Sys.SAM_Click:
				this.cmbGeschäftsjahr_OnSAM_Click(sender, e);
				return;
			}
		}
		private void cmbGeschäftsjahr_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Starts at the company start without archived years.
			this.dtDatum = Basis.Prop.FirmaStartOhneArchivjahre;
			// Adds one entry per year from the first non-archived company start up to the current
			// fiscal year start. The step is 365 days plus one in leap years, then snapped to the
			// month start so day drift cannot skip a year.
			while (this.dtDatum <= Basis.Var.Statics.gdtGeschäftsjahresbeginn)
			{
				this.bSucheFortsetzen = this.cmbGeschäftsjahr.AddListItem(this.dtDatum.Year().ToString(0));
				// Example: from 1 January 2019 the step adds 365 days (not a leap year) to reach 1
				// January 2020, then 366 days to reach 1 January 2021.
				this.dtDatum = (this.dtDatum + 365 + Int.DateLeapYear(this.dtDatum.Year())).MonthBegin();
			}
			// Selects the earlier of the fiscal year start and today, then fires the click handler
			// so the booking count is shown immediately.
			this.cmbGeschäftsjahr.Text = Int.DateTimeMin(Basis.Var.Statics.gdtGeschäftsjahresbeginn, SalDateTime.Current).Year().ToString(0);
			// If a year text was set, the click handler fires; otherwise the first entry is
			// selected without a count.
			if (this.cmbGeschäftsjahr.Text != "")
			{
				this.cmbGeschäftsjahr.SendMessage(Sys.SAM_Click, 0, 0);
				return;
			}
			this.cmbGeschäftsjahr.SetListSelectedIndex(0);
		}
		private void cmbGeschäftsjahr_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The wait cursor covers the count query.
			SalNumber waitCursor = Sal.WaitCursor(true);
			// The INTO target names this dialog's field, so the count is written straight into
			// dfnAnzahlBuchungenProGeschäftsjahr.
			Int.SqlFind("SELECT COUNT(*) FROM fibu_belegkopf WHERE i_firm_refid=" + Basis.Var.Statics.gsFirmRefID + " AND si_jahr=" + ((SalString)this.cmbGeschäftsjahr.Text).ToNumber().ToString(0) + "\r\n" + "INTO :dlgFiBuchungskorrektur.dfnAnzahlBuchungenProGeschäftsjahr", ref this.w_bOk);
			// Commits on the shared find handle after the count.
			Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlFind);
			waitCursor = Sal.WaitCursor(false);
		}
		private void cmbDatum_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Create)
			{
				this.cmbDatum_OnSAM_Create(sender, e);
			}
		}
		private void cmbDatum_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Entry 0 makes the date clause use d_beleg and entry 1 d_gebucht; any other selection
			// makes pbOk beep and stop.
			this.cmbDatum.ClearList();
			this.cmbDatum.InsertListItem(0, Int.NLSTranslate("Belegdatum"));
			this.cmbDatum.InsertListItem(1, Int.NLSTranslate("Buchungsdatum"));
			this.cmbDatum.SetListSelectedIndex(0);
		}
		private void lbAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Create)
			{
				this.lbAuswahl_OnSAM_Create(sender, e);
			}
		}
		/// <summary>
		/// The item order defines the check flags in pbOk_OnSAM_Click: 0 DB amounts, 1 DB accounts,
		/// 2 accounts, 3 debit/credit balance.
		/// </summary>
		private void lbAuswahl_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			this.lbAuswahl.ClearList();
			this.nX = this.lbAuswahl.InsertListItem(0, Int.NLSTranslate("Durchbuchungs-Beträge überprüfen"));
			this.nX = this.lbAuswahl.InsertListItem(1, Int.NLSTranslate("Durchbuchungs-Konten überprüfen"));
			this.nX = this.lbAuswahl.InsertListItem(2, Int.NLSTranslate("Konten überprüfen"));
			this.nX = this.lbAuswahl.InsertListItem(3, Int.NLSTranslate("Vergleich Soll- und Habenbeträge"));
		}
		/// <summary>
		/// Routes populate, fetch-row and key-up messages; only the debit table handles keys.
		/// </summary>
		private void ctSollseite_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.PM_POPULATE:
				this.ctSollseite_OnPM_Populate(sender, e);
				return;
			case Sys.SAM_FetchRowDone:
				this.ctSollseite_OnSAM_FetchRowDone(sender, e);
				return;
			case Sys.WM_KEYUP:
				this.ctSollseite_OnWM_KEYUP(sender, e);
				return;
			}
		}
		private void ctSollseite_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Insert (45) adds an editable row and focuses its account cell; Delete (46) toggles
			// flag 32 on the context row.
			if (Sys.wParam == 45)
			{
				// The row number returned by InsertRow becomes the context row and gets the focus.
				this.nX = this.ctSollseite.InsertRow(0);
				this.ctSollseite.SetContextRow(this.nX);
				this.ctSollseite.SetFocusCell(this.nX, this.ctSollseite.cnKonto, 0, -1);
				e.Return = 0;
				return;
			}
			if (Sys.wParam == 46)
			{
				this.nX = this.ctSollseite.GetContextRow();
				// Reads the current state of flag 32 and sets the opposite.
				this.ctSollseite.SetRowFlags(this.nX, 32, !this.ctSollseite.GetRowFlags(this.nX, 32));
				e.Return = 0;
				return;
			}
		}
		private void ctSollseite_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Refreshes the three amount titles first, so the foreign-currency title follows the
			// header now shown.
			this.ctSollseite.cnEigBetrag.SendMessage(Sys.PM_POPULATE, 0, 0);
			this.ctSollseite.cnEurBetrag.SendMessage(Sys.PM_POPULATE, 0, 0);
			this.ctSollseite.cnFreBetrag.SendMessage(Sys.PM_POPULATE, 0, 0);
			// Selects the debit lines; it must be set before Populate executes the bound
			// statement.
			this.cSollHabenKz = "S";
			// Binds the statement's variables in this dialog's context before the table fills.
			this.nX = Var.Statics.ghSqlFibuAbgleich.VarSetup(this);
			// Each fetched row raises SAM_FetchRowDone, so the transit sums and lbFehler are
			// updated during this call.
			this.nX = this.ctSollseite.Populate(Var.Statics.ghSqlFibuAbgleich, "", 1);
			this.ctSollseite.DefineSplitWindow(1, false);
			// A split-window row holds the column totals. ColumnSum uses flag 256 so that DB rows,
			// which carry that flag, are left out of the sum.
			this.ctSollseite.SetContextRow(this.ctSollseite.InsertRow(TBL_MinSplitRow));
			this.ctSollseite.cnEigBetrag.Number = this.ctSollseite.ColumnSum(this.ctSollseite.cnEigBetrag.GetColumnID(), 0, 256);
			this.ctSollseite.cnEurBetrag.Number = this.ctSollseite.ColumnSum(this.ctSollseite.cnEurBetrag.GetColumnID(), 0, 256);
			this.ctSollseite.cnFreBetrag.Number = this.ctSollseite.ColumnSum(this.ctSollseite.cnFreBetrag.GetColumnID(), 0, 256);
			// The debit total goes into the balance sums, and the credit table later subtracts its
			// own. Example: debit 100 and credit 100 leave nEigBuchSum at 0.
			this.nEigBuchSum += this.ctSollseite.cnEigBetrag.Number;
			this.nEurBuchSum += this.ctSollseite.cnEurBetrag.Number;
			this.nFreBuchSum += this.ctSollseite.cnFreBetrag.Number;
			// Labels the totals row in the account column.
			this.ctSollseite.SetColumnText(this.ctSollseite.cnKonto.GetColumnID(), Int.NLSTranslate("Sollsumme"));
		}
		private void ctSollseite_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// DB rows are drawn in a separate colour and excluded from the total, and they go into
			// the transit sum with a negated sign, as in the scan loop.
			if (this.ctSollseite.csKennung.Text == "DB")
			{
				this.ctSollseite.SetRowFlags(Sys.lParam, 256, true);
				Vis.TblSetRowColor(this.ctSollseite, Sys.lParam, 16711680);
				this.nEigPkSum -= this.ctSollseite.cnEigBetrag.Number;
				this.nFrePkSum -= this.ctSollseite.cnFreBetrag.Number;
				this.nEurPkSum -= this.ctSollseite.cnEurBetrag.Number;
				// Same DB account check as the scan, applied to the row shown; a missing account
				// is reported here only when the general account check is off, because otherwise
				// the check further down reports it.
				if (this.bKontrolleDBKonto != 0 && this.nZeilenRefID != 999)
				{
					// DB accounts are looked up under the company itself.
					this.nFirmRefID = Basis.Var.Statics.gnFirmRefID;
					this.nKonto = this.ctSollseite.cnKonto.Number;
					if (this.hSqlKonto.Execute() && this.hSqlKonto.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
					{
						// sLetzteKontoKennung holds the code of the row above and is empty for the
						// first row of each table, so a first-row DB line meets neither branch.
						if (this.sLetzteKontoKennung == "DE" && this.nKontoKennung != 512)
						{
							this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("DB-Konto ##1 kein FordKto"), Int.SqlFormatNumber(this.nKonto, 0)));
						}
						else if (this.sLetzteKontoKennung == "KE" && this.nKontoKennung != 16384)
						{
							this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("DB-Konto ##1 kein VerbKto"), Int.SqlFormatNumber(this.nKonto, 0)));
						}
					}
					else if (this.bKontrolleKonto == 0)
					{
						this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("DB-Konto ##1 existiert nicht"), Int.SqlFormatNumber(this.nKonto, 0)));
					}
				}
			}
			// DE/KE debit rows add to the transit sum, opposite to DB debit rows.
			if (this.ctSollseite.csKennung.Text == "DE" || this.ctSollseite.csKennung.Text == "KE")
			{
				this.nEigPkSum += this.ctSollseite.cnEigBetrag.Number;
				this.nFrePkSum += this.ctSollseite.cnFreBetrag.Number;
				this.nEurPkSum += this.ctSollseite.cnEurBetrag.Number;
			}
			// A zero or negative account is reported whether or not the account check is selected.
			if (this.ctSollseite.cnKonto.Number <= 0)
			{
				this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Konto ##1 exist. nicht"), Int.SqlFormatNumber(this.ctSollseite.cnKonto.Number, 0)));
			}
			else if (this.bKontrolleKonto != 0)
			{
				if (this.ctSollseite.csKennung.Text == "DE" || this.ctSollseite.csKennung.Text == "KE")
				{
					// Customer and supplier lines are looked up under the person company; this
					// matters only when the lookup binds :nFirmRefID.
					this.nFirmRefID = Basis.Var.Statics.gsFirmPersonenRefID.ToNumber();
				}
				else
				{
					this.nFirmRefID = Basis.Var.Statics.gnFirmRefID;
				}
				this.nKonto = this.ctSollseite.cnKonto.Number;
				if (this.hSqlKonto.Execute() && this.hSqlKonto.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
				{
					// Checks that DE lines post to a DE account and KE lines to a KE account.
					if (this.ctSollseite.csKennung.Text == "DE" && this.sKontoArt != "DE")
					{
						this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Konto ##1 ist kein Debitor"), Int.SqlFormatNumber(this.nKonto, 0)));
					}
					else if (this.ctSollseite.csKennung.Text == "KE" && this.sKontoArt != "KE")
					{
						this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Konto ##1 ist kein Kreditor"), Int.SqlFormatNumber(this.nKonto, 0)));
					}
				}
				else
				{
					this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Konto ##1 existiert nicht"), Int.SqlFormatNumber(this.nKonto, 0)));
				}
			}
			// Keeps this row's code for the next row's DB check.
			this.sLetzteKontoKennung = this.ctSollseite.csKennung.Text;
			// A colour setting of 0 or the special value 805306368 means no custom colour.
			if (this.nNEBSFarbe != 0 && this.nNEBSFarbe != 805306368)
			{
				this.ctSollseite.cnZeile.SetWindowColor(100, this.nNEBSFarbe);
				this.ctSollseite.csKennung.SetWindowColor(100, this.nNEBSFarbe);
			}
		}
		/// <summary>
		/// Same routing as the debit table, without the key handling.
		/// </summary>
		private void ctHabenseite_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.PM_POPULATE:
				this.ctHabenseite_OnPM_Populate(sender, e);
				return;
			case Sys.SAM_FetchRowDone:
				this.ctHabenseite_OnSAM_FetchRowDone(sender, e);
				return;
			default:
				return;
			}
		}
		private void ctHabenseite_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			this.ctHabenseite.cnEigBetrag.SendMessage(Sys.PM_POPULATE, 0, 0);
			this.ctHabenseite.cnEurBetrag.SendMessage(Sys.PM_POPULATE, 0, 0);
			this.ctHabenseite.cnFreBetrag.SendMessage(Sys.PM_POPULATE, 0, 0);
			// Selects the credit lines for the shared bound statement.
			this.cSollHabenKz = "H";
			this.nX = Var.Statics.ghSqlFibuAbgleich.VarSetup(this);
			this.nX = this.ctHabenseite.Populate(Var.Statics.ghSqlFibuAbgleich, "", 1);
			this.ctHabenseite.DefineSplitWindow(1, false);
			this.ctHabenseite.SetContextRow(this.ctHabenseite.InsertRow(TBL_MinSplitRow));
			this.ctHabenseite.cnEigBetrag.Number = this.ctHabenseite.ColumnSum(this.ctHabenseite.cnEigBetrag.GetColumnID(), 0, 256);
			this.ctHabenseite.cnEurBetrag.Number = this.ctHabenseite.ColumnSum(this.ctHabenseite.cnEurBetrag.GetColumnID(), 0, 256);
			this.ctHabenseite.cnFreBetrag.Number = this.ctHabenseite.ColumnSum(this.ctHabenseite.cnFreBetrag.GetColumnID(), 0, 256);
			// Subtracts the credit totals, so after both fills the sums hold debit minus credit.
			// Example: debit 100 and credit 60 give 40.
			this.nEigBuchSum -= this.ctHabenseite.cnEigBetrag.Number;
			this.nEurBuchSum -= this.ctHabenseite.cnEurBetrag.Number;
			this.nFreBuchSum -= this.ctHabenseite.cnFreBetrag.Number;
			this.ctHabenseite.SetColumnText(this.ctHabenseite.cnKonto.GetColumnID(), Int.NLSTranslate("Habensumme"));
		}
		private void ctHabenseite_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (this.ctHabenseite.csKennung.Text == "DB")
			{
				// DB credit rows get the same flag and colour as on the debit side but add to the
				// transit sum, mirroring the scan loop.
				this.ctHabenseite.SetRowFlags(Sys.lParam, 256, true);
				Vis.TblSetRowColor(this.ctHabenseite, Sys.lParam, 16711680);
				this.nEigPkSum += this.ctHabenseite.cnEigBetrag.Number;
				this.nFrePkSum += this.ctHabenseite.cnFreBetrag.Number;
				this.nEurPkSum += this.ctHabenseite.cnEurBetrag.Number;
				if (this.bKontrolleDBKonto != 0 && this.nZeilenRefID != 999)
				{
					this.nFirmRefID = Basis.Var.Statics.gnFirmRefID;
					this.nKonto = this.ctHabenseite.cnKonto.Number;
					if (this.hSqlKonto.Execute() && this.hSqlKonto.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
					{
						if (this.sLetzteKontoKennung == "DE" && this.nKontoKennung != 512)
						{
							this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("DB-Konto ##1 kein FordKto"), Int.SqlFormatNumber(this.nKonto, 0)));
						}
						else if (this.sLetzteKontoKennung == "KE" && this.nKontoKennung != 16384)
						{
							this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("DB-Konto ##1 kein VerbKto"), Int.SqlFormatNumber(this.nKonto, 0)));
						}
					}
					else if (this.bKontrolleKonto == 0)
					{
						this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("DB-Konto ##1 existiert nicht"), Int.SqlFormatNumber(this.nKonto, 0)));
					}
				}
			}
			// DE/KE credit rows subtract from the transit sum.
			if (this.ctHabenseite.csKennung.Text == "DE" || this.ctHabenseite.csKennung.Text == "KE")
			{
				this.nEigPkSum -= this.ctHabenseite.cnEigBetrag.Number;
				this.nFrePkSum -= this.ctHabenseite.cnFreBetrag.Number;
				this.nEurPkSum -= this.ctHabenseite.cnEurBetrag.Number;
			}
			if (this.ctHabenseite.cnKonto.Number <= 0)
			{
				// Shows this row's account, as the debit side does (not nKonto, left over from the last lookup).
				this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Konto ##1 existiert nicht"), Int.SqlFormatNumber(this.ctHabenseite.cnKonto.Number, 0)));
			}
			else if (this.bKontrolleKonto != 0)
			{
				if (this.ctHabenseite.csKennung.Text == "DE" || this.ctHabenseite.csKennung.Text == "KE")
				{
					this.nFirmRefID = Basis.Var.Statics.gsFirmPersonenRefID.ToNumber();
				}
				else
				{
					this.nFirmRefID = Basis.Var.Statics.gnFirmRefID;
				}
				this.nKonto = this.ctHabenseite.cnKonto.Number;
				// Unlike the debit side, a failed execute and an empty fetch give different
				// messages, marked (E) and (F).
				if (this.hSqlKonto.Execute())
				{
					if (this.hSqlKonto.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
					{
						if (this.ctHabenseite.csKennung.Text == "DE" && this.sKontoArt != "DE")
						{
							this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Konto ##1 ist kein Debitor"), Int.SqlFormatNumber(this.nKonto, 0)));
						}
						else if (this.ctHabenseite.csKennung.Text == "KE" && this.sKontoArt != "KE")
						{
							this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Konto ##1 ist kein Kreditor"), Int.SqlFormatNumber(this.nKonto, 0)));
						}
					}
					else
					{
						this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Konto ##1 existiert nicht (F)"), Int.SqlFormatNumber(this.nKonto, 0)));
					}
				}
				else
				{
					this.lbFehler.AddListItem(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Konto ##1,  existiert nicht (E)"), Int.SqlFormatNumber(this.ctHabenseite.cnKonto.Number, 0)));
				}
			}
			// Keeps this row's code for the next row's DB check, as on the debit side.
			this.sLetzteKontoKennung = this.ctHabenseite.csKennung.Text;
			// Applies the configured colour only when one is set.
			if (this.nNEBSFarbe != 0 && this.nNEBSFarbe != 805306368)
			{
				this.ctHabenseite.cnZeile.SetWindowColor(100, this.nNEBSFarbe);
				this.ctHabenseite.csKennung.SetWindowColor(100, this.nNEBSFarbe);
			}
		}
		private void dfnLfdNr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// Dispatches only the custom PM_Hallo message.
			if (e.ActionType == PM_Hallo)
			{
				this.dfnLfdNr_OnPM_Hallo(sender, e);
			}
		}
		/// <summary>
		/// lParam is the zero-based row of the BelegKopf result set; dfnLfdNr shows it one-based.
		/// Example: lParam 0 displays 1.
		/// </summary>
		private void dfnLfdNr_OnPM_Hallo(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			SalNumber waitCursor = Sal.WaitCursor(true);
			this.dfnLfdNr.Number = Sys.lParam + 1;
			// The sums are rebuilt from scratch by the two populate calls below, the debit side
			// adding and the credit side subtracting.
			this.nEigBuchSum = 0.0m;
			this.nFreBuchSum = 0.0m;
			this.nEurBuchSum = 0.0m;
			this.nEigPkSum = 0.0m;
			this.nFrePkSum = 0.0m;
			this.nEurPkSum = 0.0m;
			// Old messages and the old header are cleared before the new voucher is loaded.
			this.lbFehler.ClearList();
			this.ctBelegKopf.Clear();
			// FetchRow fails when the row lies outside the BelegKopf result set; then no header is
			// shown and the checks below are skipped.
			if (this.BelegKopf.FetchRow(Sys.lParam))
			{
				this.ctBelegKopf.Show(this.BelegKopf);
				// From here on, the line query and the buttons work on the voucher shown in the
				// header.
				this.nAktuelleBelegRefID = this.ctBelegKopf.cnBelegRefID.Number;
				// Reset before each side so a DB line at the top of a table is not checked against
				// the last code of the other table.
				this.sLetzteKontoKennung = "";
				this.ctSollseite.SendMessage(Sys.PM_POPULATE, 0, 0);
				this.sLetzteKontoKennung = "";
				this.ctHabenseite.SendMessage(Sys.PM_POPULATE, 0, 0);
				// Per currency, a nonzero difference adds one message. Example: debit 100 and
				// credit 60 in own currency add only the Eigen message.
				if (this.bKontrolleBeträge != 0)
				{
					if (this.nEigBuchSum != 0)
					{
						this.lbFehler.AddListItem(Int.NLSTranslate("Sollbeträge ungleich Habenbeträge (Eigen)"));
					}
					if (this.nEurBuchSum != 0)
					{
						this.lbFehler.AddListItem(Int.NLSTranslate("Sollbeträge ungleich Habenbeträge (Euro)"));
					}
					if (this.nFreBuchSum != 0)
					{
						this.lbFehler.AddListItem(Int.NLSTranslate("Sollbeträge ungleich Habenbeträge (Fremd)"));
					}
				}
				// Nonzero transit sums after both fills report the DB amount errors per currency.
				if (this.bKontrolleDBBeträge != 0)
				{
					if (this.nEigPkSum != 0)
					{
						this.lbFehler.AddListItem(Int.NLSTranslate("Fehlerhafter DB-Betrag (Eigen)"));
					}
					if (this.nEurPkSum != 0)
					{
						this.lbFehler.AddListItem(Int.NLSTranslate("Fehlerhafter DB-Betrag (Euro)"));
					}
					if (this.nFrePkSum != 0)
					{
						this.lbFehler.AddListItem(Int.NLSTranslate("Fehlerhafter DB-Betrag (Fremd)"));
					}
				}
			}
			waitCursor = Sal.WaitCursor(false);
		}
		private void pbVorhergehende_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				this.pbVorhergehende_OnSAM_Click(sender, e);
			}
		}
		private void pbVorhergehende_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Works only after a scan found errors and when not already on the first voucher;
			// otherwise it beeps.
			if (this.dfnFehler.Number != 0 && this.dfnLfdNr.Number > 1)
			{
				// dfnLfdNr is one-based and PM_Hallo takes a zero-based row, so the previous
				// voucher is row Number - 2. Example: showing 3 loads row 1.
				this.dfnLfdNr.SendMessage(PM_Hallo, 0, this.dfnLfdNr.Number - 2);
				return;
			}
			Sal.MessageBeep(0);
		}
		private void pbNachfolgende_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				this.pbNachfolgende_OnSAM_Click(sender, e);
			}
		}
		private void pbNachfolgende_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// dfnFehlerhafteBuchungen holds the number of headers found, so the last voucher is
			// the limit.
			if (this.dfnLfdNr.Number < this.dfnFehlerhafteBuchungen.Number)
			{
				// The next voucher is zero-based row Number. Example: showing 3 loads row 3, shown
				// as 4.
				this.dfnLfdNr.SendMessage(PM_Hallo, 0, this.dfnLfdNr.Number);
				return;
			}
			Sal.MessageBeep(0);
		}
		private void pbLöschen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.SAM_Click:
				this.pbLöschen_OnSAM_Click(sender, e);
				return;
			case Sys.SAM_DoubleClick:
				this.pbLöschen_OnSAM_DoubleClick(sender, e);
				return;
			default:
				return;
			}
		}
		private void pbLöschen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			SalNumber waitCursor = Sal.WaitCursor(true);
			// Without a voucher shown, the button only beeps.
			if (this.nAktuelleBelegRefID != 0)
			{
				// SAM_DoubleClick does the deletes and returns success; commit or rollback happens
				// here, so the two deletes stand or fall together.
				if (this.pbLöschen.SendMessage(Sys.SAM_DoubleClick, Sys.wParam, 0))
				{
					// Commits both deletes on the dialog's correction connection.
					Int.GlobalSqlCommit(this.hSqlKorrektur);
					// Reloads the same row position. The statement was not re-executed, so the row
					// may still show the deleted voucher.
					this.dfnLfdNr.SendMessage(PM_Hallo, 0, this.dfnLfdNr.Number - 1);
				}
				else
				{
					Int.GlobalSqlRollback(this.hSqlKorrektur);
					Sal.MessageBeep(0);
				}
			}
			else
			{
				Sal.MessageBeep(0);
			}
			waitCursor = Sal.WaitCursor(false);
		}
		private void pbLöschen_OnSAM_DoubleClick(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// sFalscheBuchungen is used here as a scratch WHERE clause, which wipes the id list.
			// This is harmless only after BelegKopf has already been executed with that list.
			this.sFalscheBuchungen = "WHERE i_firm_refid=" + Basis.Var.Statics.gsFirmRefID + "\r\n" + "\tAND si_jahr=" + ((SalString)this.cmbGeschäftsjahr.Text).ToNumber().ToString(0) + "\r\n" + "\tAND i_beleg_refid=" + this.nAktuelleBelegRefID.ToString(0);
			// Lines are deleted before the header; if either prepare fails, the handler returns
			// false and the click handler rolls back.
			if (this.hSqlKorrektur.Prepare("DELETE FROM fibu_belegzeile " + this.sFalscheBuchungen))
			{
				this.hSqlKorrektur.Execute();
				// The count shown is first the number of deleted lines, then it is replaced by the
				// number of deleted headers.
				this.dfnGesamtanzahl.SetFormat("#,##0 'Belegzeilen gelöscht'");
				this.dfnGesamtanzahl.Number = this.hSqlKorrektur.GetModifiedRows();
			}
			else
			{
				e.Return = false;
				return;
			}
			if (this.hSqlKorrektur.Prepare("DELETE FROM fibu_belegkopf " + this.sFalscheBuchungen))
			{
				this.hSqlKorrektur.Execute();
				this.dfnGesamtanzahl.SetFormat("#,##0 'Belegkopf gelöscht'");
				this.dfnGesamtanzahl.Number = this.hSqlKorrektur.GetModifiedRows();
				// Exactly one header per voucher is expected; any other count is reported but
				// still committed by the caller.
				if (this.dfnGesamtanzahl.Number != 1)
				{
					General.Int.FiBeep(Int.NLSStrReplaceX((SalString)Int.NLSTranslate("Diese Buchung hatte ##1 Belegköpfe!"), this.dfnGesamtanzahl.Number.ToString(0)));
				}
			}
			else
			{
				e.Return = false;
				return;
			}
			e.Return = true;
		}
		private void pbKorrigieren_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.SAM_Click:
				this.pbKorrigieren_OnSAM_Click(sender, e);
				return;
			case Sys.SAM_DoubleClick:
				this.pbKorrigieren_OnSAM_DoubleClick(sender, e);
				return;
			default:
				return;
			}
		}
		private void pbKorrigieren_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			SalNumber waitCursor = Sal.WaitCursor(true);
			// Follows the same commit/rollback pattern as the delete button.
			if (this.nAktuelleBelegRefID != 0)
			{
				if (this.pbKorrigieren.SendMessage(Sys.SAM_DoubleClick, Sys.wParam, 0))
				{
					Int.GlobalSqlCommit(this.hSqlKorrektur);
					// Reloads the same voucher, so the tables are refilled from the database and
					// their checks rerun on the corrected lines.
					this.dfnLfdNr.SendMessage(PM_Hallo, 0, this.dfnLfdNr.Number - 1);
				}
				else
				{
					Int.GlobalSqlRollback(this.hSqlKorrektur);
					Sal.MessageBeep(0);
				}
			}
			else
			{
				Sal.MessageBeep(0);
			}
			waitCursor = Sal.WaitCursor(false);
		}
		private void pbKorrigieren_OnSAM_DoubleClick(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Only rows flagged as changed (flag 4) are written back, each row matched by its line
			// id from cnZeile.
			if (this.ctSollseite.AnyRows(4, 0))
			{
				// Debit rows are written first; any failed prepare or update returns false, so the
				// click handler rolls back both sides.
				if (this.hSqlKorrektur.Prepare("UPDATE fibu_belegzeile\r\nSET \ti_konto = :ctSollseite.cnKonto,\r\n\tdec_betrag = :ctSollseite.cnEigBetrag, \r\n\teur_betrag = :ctSollseite.cnEurBetrag, \r\n\tdec_fremdbetrag = :ctSollseite.cnFreBetrag\r\nWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " \r\n" + "\tAND \ti_beleg_refid = " + this.nAktuelleBelegRefID.ToString(0) + "\r\n" + "\tAND \ti_zeilen_refid = " + Int.SqlConvertToInteger(":ctSollseite.cnZeile")))
				{
					if (!this.ctSollseite.DoUpdates(this.hSqlKorrektur, true))
					{
						e.Return = false;
						return;
					}
				}
				else
				{
					e.Return = false;
					return;
				}
			}
			// Credit rows follow with their own statement, bound to the credit table's columns.
			if (this.ctHabenseite.AnyRows(4, 0))
			{
				if (this.hSqlKorrektur.Prepare("UPDATE fibu_belegzeile\r\nSET \ti_konto = :ctHabenseite.cnKonto, \r\n\tdec_betrag = :ctHabenseite.cnEigBetrag, \r\n\teur_betrag = :ctHabenseite.cnEurBetrag,\r\n\tdec_fremdbetrag = :ctHabenseite.cnFreBetrag\r\nWHERE \ti_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" + "\tAND \ti_beleg_refid = " + this.nAktuelleBelegRefID.ToString(0) + "\r\n" + "\tAND \ti_zeilen_refid = " + Int.SqlConvertToInteger(":ctHabenseite.cnZeile")))
				{
					if (!this.ctHabenseite.DoUpdates(this.hSqlKorrektur, true))
					{
						e.Return = false;
						return;
					}
				}
				else
				{
					e.Return = false;
					return;
				}
			}
			e.Return = true;
		}
		/// <summary>
		/// pbOk is inherited; its click prepares the scan and its double click runs it.
		/// </summary>
		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
			case Sys.SAM_Click:
				this.pbOk_OnSAM_Click(sender, e);
				return;
			case Sys.SAM_DoubleClick:
				this.pbOk_OnSAM_DoubleClick(sender, e);
				return;
			default:
				return;
			}
		}
		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Without any selected check, the scan does not start and the focus returns to the
			// list.
			if (this.lbAuswahl.GetListSelectedItemsCount() == 0)
			{
				General.Int.FiBeep(Int.NLSTranslate("Bitte wählen Sie eine oder mehrere durchzuführende Aktionen aus."));
				this.lbAuswahl.SetFocus();
				e.Return = false;
				return;
			}
			SalNumber waitCursor = Sal.WaitCursor(true);
			// Clears the previous result before scanning.
			this.BuchungLeeren();
			// Repaints, so the cleared state is visible during the long scan.
			base.UpdateWindow();
			// Marks the scan as running, so pbEsc now asks before cancelling.
			this.bSucheFortsetzen = 1;
			// The date fields act as booleans: an empty date counts as false, so only filled
			// bounds add a condition.
			if (this.dfdBuchungVon.DateTime || this.dfdBuchungBis.DateTime)
			{
				// Example: entry 0 with both dates gives " AND d_beleg>=" plus the from date, then
				// " AND d_beleg<=" plus the to date.
				switch ((int)this.cmbDatum.GetListSelectedIndex())
				{
				case 0:
					this.sFalscheBuchungen = " AND d_beleg";
					break;
				case 1:
					this.sFalscheBuchungen = " AND d_gebucht";
					break;
				default:
					Sal.MessageBeep(0);
					e.Return = false;
					return;
				}
				if (this.dfdBuchungVon.DateTime)
				{
					if (this.dfdBuchungBis.DateTime)
					{
						// The prefix " AND d_..." is doubled on purpose so that both bounds form
						// two AND conditions. The upper bound is formatted as a datetime so that
						// the whole end day is included.
						this.sFalscheBuchungen = this.sFalscheBuchungen + ">=" + Int.SqlFormatDate(this.dfdBuchungVon.DateTime) + this.sFalscheBuchungen + "<=" + Int.SqlFormatDateAsDateTimeX(this.dfdBuchungBis.DateTime, 0);
					}
					else
					{
						// Only the lower bound: " AND d_...>=" plus the date.
						this.sFalscheBuchungen += ">=";
						this.sFalscheBuchungen += Int.SqlFormatDate(this.dfdBuchungVon.DateTime);
					}
				}
				else
				{
					// Only the upper bound, again formatted as a datetime.
					this.sFalscheBuchungen += "<=";
					this.sFalscheBuchungen += Int.SqlFormatDateAsDateTimeX(this.dfdBuchungBis.DateTime, 0);
				}
			}
			else
			{
				// With no date filled, the scan covers the whole year.
				this.sFalscheBuchungen = "";
			}
			// Maps each list item to its check flag.
			if (this.lbAuswahl.GetListItemState(0))
			{
				this.bKontrolleDBBeträge = 1;
			}
			else
			{
				this.bKontrolleDBBeträge = 0;
			}
			if (this.lbAuswahl.GetListItemState(1))
			{
				this.bKontrolleDBKonto = 1;
			}
			else
			{
				this.bKontrolleDBKonto = 0;
			}
			if (this.lbAuswahl.GetListItemState(2))
			{
				this.bKontrolleKonto = 1;
			}
			else
			{
				this.bKontrolleKonto = 0;
			}
			if (this.lbAuswahl.GetListItemState(3))
			{
				this.bKontrolleBeträge = 1;
			}
			else
			{
				this.bKontrolleBeträge = 0;
			}
			// The account lookup is needed only when one of the account checks is selected.
			if (this.bKontrolleKonto != 0 || this.bKontrolleDBKonto != 0)
			{
				// When the person company differs from the company, the account query binds
				// nFirmRefID so DE/KE lines can be looked up under the person company.
				if (Basis.Var.Statics.gsFirmPersonenRefID == Basis.Var.Statics.gsFirmRefID)
				{
					Basis.Var.Statics.gsSqlString = "SELECT \tc_kontoart, i_kennung \r\nFROM \tfibu_konto \r\nWHERE \ti_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " \r\n" + "\tAND\ti_konto = " + Int.SqlConvertToInteger(":nKonto") + "\r\n" + "INTO\t:sKontoArt, :nKontoKennung";
				}
				else
				{
					Basis.Var.Statics.gsSqlString = "SELECT \tc_kontoart, i_kennung \r\nFROM \tfibu_konto \r\nWHERE \ti_firm_refid = " + Int.SqlConvertToInteger(":nFirmRefID") + "\r\n" + "\tAND\ti_konto = " + Int.SqlConvertToInteger(":nKonto") + "\r\n" + "INTO\t:sKontoArt, :nKontoKennung";
				}
				this.dfnGesamtanzahl.SetText(Int.NLSTranslate("SQL-Suchkommando vorbereiten"));
				// Prepared once here and executed per line with the current nKonto and nFirmRefID.
				this.hSqlKonto.Prepare(Basis.Var.Statics.gsSqlString);
				// Default company id for the bind; the scan switches it per line.
				this.nFirmRefID = Basis.Var.Statics.gsFirmRefID.ToNumber();
			}
			this.pbEsc.SetFocus();
			this.pbEsc.SetText(Int.NLSTranslate("abbr&echen"));
			// Runs the scan synchronously. pbEsc gets focus and the label "abbrechen" so it can
			// cancel during the Yield calls; the label is restored afterwards.
			this.pbOk.SendMessage(Sys.SAM_DoubleClick, 0, 0);
			// Reached only after the scan has ended, whether finished or cancelled.
			this.pbEsc.SetText(Int.NLSTranslate("Schli&eßen"));
			this.bSucheFortsetzen = 0;
			waitCursor = Sal.WaitCursor(false);
		}
		private void pbOk_OnSAM_DoubleClick(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Yield lets a click on pbEsc run before each step, and the flag is checked after each
			// Yield.
			Int.Yield(this.pbEsc);
			if (this.bSucheFortsetzen != 0)
			{
				this.dfnGesamtanzahl.SetText(Int.NLSTranslate("SQL-Suchkommando ausführen"));
				// Scans every posted line of the selected year (plus the optional date clause)
				// ordered by voucher and line id; the ordering is what lets the loop detect a
				// voucher change by comparing nAktuelleBelegRefID with nVorigeBelegRefID.
				Basis.Var.Statics.gsSqlString = "SELECT i_beleg_refid, c_sollhabenkz, i_konto, dec_betrag, dec_fremdbetrag, eur_betrag, c_kennung, i_zeilen_refid\r\nFROM fibu_belegzeile\r\nWHERE i_firm_refid=" + Basis.Var.Statics.gsFirmRefID + " AND si_jahr=" + ((SalString)this.cmbGeschäftsjahr.Text).ToNumber().ToString(0) + this.sFalscheBuchungen + "\r\n" + "ORDER BY i_beleg_refid, i_zeilen_refid\r\n" + "INTO :nAktuelleBelegRefID, :cSollHabenKz, :nKonto, :nEigBetrag, :nFreBetrag, :nEurBetrag, :sBuchungKennung, :nZeilenRefID";
				// SQL errors are swallowed here so a failing scan only sets w_bResultset to 0 and
				// the loop below does nothing.
				WhenSqlErrorHandler errorHandler = (SalSqlHandle hSql) => false;
				// Executes on the global handle; its open result set is what the loop below
				// fetches from.
				if (Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString, errorHandler))
				{
					this.w_bResultset = 1;
				}
				else
				{
					this.w_bResultset = 0;
				}
			}
			else
			{
				// Cancelled before the query ran.
				e.Return = false;
				return;
			}
			Int.Yield(this.pbEsc);
			if (this.bSucheFortsetzen != 0)
			{
				this.dfnGesamtanzahl.SetText(Int.NLSTranslate("Anzahl berechnen"));
				if (this.w_bResultset != 0)
				{
					// Total number of lines to check, shown with a trailing text.
					this.dfnGesamtanzahl.Number = Basis.Var.Statics.ghSqlGlobal.GetResultSetCount();
				}
				this.dfnGesamtanzahl.SetFormat(Basis.Var.Statics.gsNumberFormat + "' " + Int.NLSTranslate("Belegzeilen überprüfen") + "'");
			}
			else
			{
				e.Return = false;
				return;
			}
			// Resets counters and sums before the loop, so each scan starts from zero; dfnLfdNr
			// counts the fetched lines.
			this.dfnFehlerhafteBuchungen.Number = Sys.NUMBER_Null;
			this.nEigBuchSum = 0.0m;
			this.nEurBuchSum = 0.0m;
			this.nFreBuchSum = 0.0m;
			this.nEigPkSum = 0.0m;
			this.nEurPkSum = 0.0m;
			this.nFrePkSum = 0.0m;
			// The date clause is already inside the scan statement, so from here the field
			// collects the faulty voucher ids.
			this.sFalscheBuchungen = "";
			this.dfnLfdNr.Number = Sys.NUMBER_Null;
			this.nLetzterFehler = SalNumber.Null;
			this.dfnFehler.Number = Sys.NUMBER_Null;
			this.sLetzteKontoKennung = "";
			// Converts the person company id once, for use on every DE/KE line.
			this.nX = Basis.Var.Statics.gsFirmPersonenRefID.ToNumber();
			Int.Yield(this.pbEsc);
			// The loop ends when rows run out, the statement failed, or the user confirmed
			// cancelling via pbEsc, which clears bSucheFortsetzen during the Yield calls.
			while (this.w_bResultset != 0 && this.bSucheFortsetzen != 0 && Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
			{
				// Counts the fetched lines; after the scan, PM_Hallo reuses the field as the
				// voucher position.
				this.dfnLfdNr.Number += 1;
				// The sums of the previous voucher are judged only when the next voucher starts;
				// the last voucher is judged after the loop. Both checks may call MerkeBuchung for
				// the same voucher, which counts two errors but lists it once.
				if (this.nAktuelleBelegRefID != this.nVorigeBelegRefID)
				{
					if (this.bKontrolleBeträge != 0)
					{
						if (this.nEigBuchSum != 0 || this.nEurBuchSum != 0 || this.nFreBuchSum != 0)
						{
							this.MerkeBuchung();
						}
					}
					if (this.bKontrolleDBBeträge != 0)
					{
						if (this.nEigPkSum != 0 || this.nEurPkSum != 0 || this.nFrePkSum != 0)
						{
							this.MerkeBuchung();
						}
					}
					// Sums are reset per voucher, so an imbalance never carries over. Example: S
					// 100 and H 60 leave nEigBuchSum at 40, so the voucher is marked when the next
					// one begins.
					this.nEigBuchSum = 0.0m;
					this.nEurBuchSum = 0.0m;
					this.nFreBuchSum = 0.0m;
					this.nEigPkSum = 0.0m;
					this.nEurPkSum = 0.0m;
					this.nFrePkSum = 0.0m;
					// Until this line nVorigeBelegRefID still names the previous voucher, so any
					// MerkeBuchung above is booked against that voucher and not the one just
					// fetched.
					this.nVorigeBelegRefID = this.nAktuelleBelegRefID;
				}
				// Errors found on the current line are booked against nVorigeBelegRefID, which was
				// just set to the current voucher.
				if (this.nKonto <= 0)
				{
					this.MerkeBuchung();
				}
				else if (this.bKontrolleKonto != 0)
				{
					// Customer and supplier lines use the person company, all others the company.
					if (this.sBuchungKennung == "DE" || this.sBuchungKennung == "KE")
					{
						this.nFirmRefID = this.nX;
					}
					else
					{
						this.nFirmRefID = Basis.Var.Statics.gnFirmRefID;
					}
					// A DE line needs account type DE and a KE line KE; a DB line needs type KO
					// with code 512 or 16384.
					if (this.hSqlKonto.Execute() && this.hSqlKonto.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
					{
						if (this.sBuchungKennung == "DE" && this.sKontoArt != "DE")
						{
							this.MerkeBuchung();
						}
						else if (this.sBuchungKennung == "KE" && this.sKontoArt != "KE")
						{
							this.MerkeBuchung();
						}
						else if (this.sBuchungKennung == "DB")
						{
							if (this.sKontoArt != "KO")
							{
								this.MerkeBuchung();
							}
							else if (this.nKontoKennung != 512 && this.nKontoKennung != 16384)
							{
								this.MerkeBuchung();
							}
						}
					}
					else
					{
						// The lookup failed or found no account.
						this.MerkeBuchung();
					}
				}
				// DB lines enter the transit sum with the opposite sign of DE/KE lines, and they
				// are left out of the debit/credit sum. Example: DE debit 50 and DB credit 50 give
				// +50 and -50, so nEigPkSum ends at 0.
				if (this.sBuchungKennung == "DB")
				{
					if (this.cSollHabenKz == "S")
					{
						this.nEigPkSum -= this.nEigBetrag;
						this.nEurPkSum -= this.nEurBetrag;
						this.nFrePkSum -= this.nFreBetrag;
					}
					else if (this.cSollHabenKz == "H")
					{
						this.nEigPkSum += this.nEigBetrag;
						this.nEurPkSum += this.nEurBetrag;
						this.nFrePkSum += this.nFreBetrag;
					}
					// Line id 999 is exempt from the DB account check.
					if (this.bKontrolleDBKonto != 0 && this.nZeilenRefID != 999)
					{
						// When the account check is off, the account has not been read yet for
						// this line, so it is read here; otherwise the read in the branch above is
						// reused.
						if (this.bKontrolleKonto == 0)
						{
							this.nFirmRefID = Basis.Var.Statics.gnFirmRefID;
							if (!this.hSqlKonto.Execute() || !this.hSqlKonto.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
							{
								this.MerkeBuchung();
							}
						}
						// A DB line is checked against the code of the line fetched just before
						// it: after DE it needs i_kennung 512, after KE it needs 16384.
						if (this.sLetzteKontoKennung == "DE" && this.nKontoKennung != 512)
						{
							this.MerkeBuchung();
						}
						else if (this.sLetzteKontoKennung == "KE" && this.nKontoKennung != 16384)
						{
							this.MerkeBuchung();
						}
					}
				}
				else if (this.cSollHabenKz == "S")
				{
					// Debit lines add to the balance sums, and DE/KE debit lines also to the
					// transit sums.
					this.nEigBuchSum += this.nEigBetrag;
					this.nEurBuchSum += this.nEurBetrag;
					this.nFreBuchSum += this.nFreBetrag;
					if (this.sBuchungKennung == "DE" || this.sBuchungKennung == "KE")
					{
						this.nEigPkSum += this.nEigBetrag;
						this.nEurPkSum += this.nEurBetrag;
						this.nFrePkSum += this.nFreBetrag;
					}
				}
				else if (this.cSollHabenKz == "H")
				{
					// Credit lines subtract from the balance sums, and DE/KE credit lines also
					// from the transit sums.
					this.nEigBuchSum -= this.nEigBetrag;
					this.nEurBuchSum -= this.nEurBetrag;
					this.nFreBuchSum -= this.nFreBetrag;
					if (this.sBuchungKennung == "DE" || this.sBuchungKennung == "KE")
					{
						this.nEigPkSum -= this.nEigBetrag;
						this.nEurPkSum -= this.nEurBetrag;
						this.nFrePkSum -= this.nFreBetrag;
					}
				}
				else
				{
					// A Soll/Haben flag other than S or H cannot be summed, so the line itself
					// counts as an error.
					Sal.MessageBeep(0);
					this.MerkeBuchung();
				}
				// Kept so the next DB line can be checked against this line's code; after a DB
				// line itself it becomes "DB" and neither DE nor KE applies.
				this.sLetzteKontoKennung = this.sBuchungKennung;
				// Yield after every line keeps the dialog responsive and lets a cancel take
				// effect.
				Int.Yield(this.pbEsc);
			}
			// Judges the last voucher, which no following voucher change covers.
			if (this.bKontrolleBeträge != 0)
			{
				if (this.nEigBuchSum != 0 || this.nEurBuchSum != 0 || this.nFreBuchSum != 0)
				{
					this.MerkeBuchung();
				}
			}
			if (this.bKontrolleDBBeträge != 0)
			{
				if (this.nEigPkSum != 0 || this.nEurPkSum != 0 || this.nFrePkSum != 0)
				{
					this.MerkeBuchung();
				}
			}
			// A nonzero count means at least one faulty voucher.
			if (this.dfnFehlerhafteBuchungen.Number)
			{
				// Removes the leading comma that MerkeBuchung puts before every id, so the list is
				// valid inside IN (...).
				Sal.StrLop(ref sFalscheBuchungen);
				this.BelegKopf.Prepare(" FROM fibu_belegkopf\r\nWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " AND i_beleg_refid IN (" + this.sFalscheBuchungen + ")\r\n" + "ORDER BY i_beleg_refid");
				// Runs the header query; its rows come in ascending voucher id.
				this.BelegKopf.Execute(0);
				// The counter is replaced by the number of headers actually found, so it also
				// bounds pbNachfolgende.
				this.dfnFehlerhafteBuchungen.Number = this.BelegKopf.hSql.GetResultSetCount();
				// ghSqlFibuAbgleich is prepared once and bound through nAktuelleBelegRefID and
				// cSollHabenKz; each table populate sets cSollHabenKz to S or H before executing
				// it.
				Basis.Var.Statics.gsSqlString = "SELECT i_konto, c_kennung, dec_betrag, eur_betrag, dec_fremdbetrag, i_zeilen_refid\r\nINTO :cnKonto, :csKennung, :cnEigBetrag, :cnEurBetrag, :cnFreBetrag, :cnZeile\r\nFROM fibu_belegzeile\r\nWHERE i_firm_refid=" + Basis.Var.Statics.gsFirmRefID + " \r\n" + "\tAND si_jahr=" + ((SalString)this.cmbGeschäftsjahr.Text).ToNumber().ToString(0) + " \r\n" + "\tAND i_beleg_refid=" + Int.SqlConvertToInteger(":nAktuelleBelegRefID") + "\r\n" + "\tAND c_sollhabenkz=:cSollHabenKz\r\n" + "ORDER BY i_zeilen_refid";
				// Prepares the per-side line query once; each table fill then executes it with the
				// current bind values.
				Var.Statics.ghSqlFibuAbgleich.Prepare(Basis.Var.Statics.gsSqlString);
				// The same lookup text as before the scan is prepared again for the row checks in
				// the table fetch handlers.
				if (this.bKontrolleKonto != 0 || this.bKontrolleDBKonto != 0)
				{
					if (Basis.Var.Statics.gsFirmPersonenRefID == Basis.Var.Statics.gsFirmRefID)
					{
						Basis.Var.Statics.gsSqlString = "SELECT \tc_kontoart, i_kennung \r\nFROM \tfibu_konto \r\nWHERE \ti_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " \r\n" + "\tAND\ti_konto = " + Int.SqlConvertToInteger(":nKonto") + "\r\n" + "INTO\t:sKontoArt, :nKontoKennung";
					}
					else
					{
						Basis.Var.Statics.gsSqlString = "SELECT \tc_kontoart, i_kennung \r\nFROM \tfibu_konto \r\nWHERE \ti_firm_refid = " + Int.SqlConvertToInteger(":nFirmRefID") + "\r\n" + "\tAND\ti_konto = " + Int.SqlConvertToInteger(":nKonto") + "\r\n" + "INTO\t:sKontoArt, :nKontoKennung";
					}
					this.hSqlKonto.Prepare(Basis.Var.Statics.gsSqlString);
				}
				// Shows the first faulty voucher (result set row 0).
				this.dfnLfdNr.SendMessage(PM_Hallo, Sys.wParam, 0);
				return;
			}
			// No faulty voucher: beeps, shows the message and clears the display.
			Sal.MessageBeep(0);
			this.dfnFehlerhafteBuchungen.SetText(Int.NLSTranslate("KEINE falsche Buchung gefunden"));
			this.BuchungLeeren();
		}
		private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				this.pbEsc_OnSAM_Click(sender, e);
			}
		}
		private void pbEsc_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// While a scan is running this only asks to cancel. The scan loop sees the cleared
			// flag at its next Yield, and the dialog stays open.
			if (this.bSucheFortsetzen != 0)
			{
				// Asks before cancelling; a yes clears the flag for the loop.
				if (Int.GlobalFrage(Int.NLSTranslate("Soll die Suche nach zwielichtigen Buchungen abgebrochen werden?")))
				{
					this.bSucheFortsetzen = 0;
					return;
				}
				// When the user keeps the scan going, the wait cursor is restored before returning
				// to it.
				SalNumber waitCursor = Sal.WaitCursor(true);
				return;
			}
			else
			{
				// With no scan running, the button closes the dialog.
				base.SendMessage(Sys.SAM_Close, 0, 0);
			}
		}
		/// <summary>
		/// Creates and lays out the controls and attaches the message handlers; pbOk, pbEsc,
		/// frame1, ClientArea and dfsAktion are not created here but are inherited and only
		/// configured.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new clsGlobalGroup();
			this.lbAuswahl = new clsGlobalListBox();
			this.dfdBuchungBis = new clsGlobalEditDate();
			this.dfdBuchungVon = new clsGlobalEditDate();
			this.cmbDatum = new clsGlobalCombo();
			this.dfnAnzahlBuchungenProGeschäftsjahr = new clsGlobalAnzNumber();
			this.cmbGeschäftsjahr = new clsGlobalCombo();
			this.label3 = new clsGlobalLabel();
			this.label2 = new clsGlobalLabel();
			this.label1 = new clsGlobalMussfeld();
			this.ctBelegKopf = (dlgFiBuchungskorrektur.ctBelegKopfTableWindow)base.CreateTableWindow(typeof(dlgFiBuchungskorrektur.ctBelegKopfTableWindow));
			this.ctSollseite = (dlgFiBuchungskorrektur.ctSollseiteTableWindow)base.CreateTableWindow(typeof(dlgFiBuchungskorrektur.ctSollseiteTableWindow));
			this.ctHabenseite = (dlgFiBuchungskorrektur.ctHabenseiteTableWindow)base.CreateTableWindow(typeof(dlgFiBuchungskorrektur.ctHabenseiteTableWindow));
			this.dfnGesamtanzahl = new clsGlobalAnzNumber();
			this.dfnFehlerhafteBuchungen = new clsGlobalAnzNumber();
			this.dfnFehler = new clsGlobalAnzNumber();
			this.lbFehler = new clsGlobalListBox();
			this.dfnLfdNr = new clsGlobalAnzNumber();
			this.pbVorhergehende = new Pelsaria.PPJ.Runtime.Windows.SalPushbutton();
			this.pbNachfolgende = new Pelsaria.PPJ.Runtime.Windows.SalPushbutton();
			this.pbLöschen = new clsGlobalPushbutton();
			this.pbKorrigieren = new clsGlobalPushbutton();
			this.frame1.SuspendLayout();
			this.ClientArea.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.ctBelegKopf.SuspendLayout();
			this.ctSollseite.SuspendLayout();
			this.ctHabenseite.SuspendLayout();
			this.SuspendLayout();
			this.frame1.Controls.Add(this.pbOk);
			this.frame1.Controls.Add(this.pbKorrigieren);
			this.frame1.Controls.Add(this.pbLöschen);
			this.frame1.Controls.Add(this.pbNachfolgende);
			this.frame1.Controls.Add(this.pbVorhergehende);
			this.frame1.Controls.Add(this.dfnLfdNr);
			this.frame1.Controls.Add(this.lbFehler);
			this.frame1.Controls.Add(this.dfnFehler);
			this.frame1.Controls.Add(this.dfnFehlerhafteBuchungen);
			this.frame1.Controls.Add(this.dfnGesamtanzahl);
			this.frame1.Controls.Add(this.ctHabenseite);
			this.frame1.Controls.Add(this.ctSollseite);
			this.frame1.Controls.Add(this.ctBelegKopf);
			this.frame1.Controls.Add(this.groupBox1);
			this.frame1.Size = new System.Drawing.Size(759, 475);
			this.frame1.Controls.SetChildIndex(this.groupBox1, 0);
			this.frame1.Controls.SetChildIndex(this.dfsAktion, 0);
			this.frame1.Controls.SetChildIndex(this.ctBelegKopf, 0);
			this.frame1.Controls.SetChildIndex(this.ctSollseite, 0);
			this.frame1.Controls.SetChildIndex(this.ctHabenseite, 0);
			this.frame1.Controls.SetChildIndex(this.dfnGesamtanzahl, 0);
			this.frame1.Controls.SetChildIndex(this.dfnFehlerhafteBuchungen, 0);
			this.frame1.Controls.SetChildIndex(this.dfnFehler, 0);
			this.frame1.Controls.SetChildIndex(this.lbFehler, 0);
			this.frame1.Controls.SetChildIndex(this.dfnLfdNr, 0);
			this.frame1.Controls.SetChildIndex(this.pbVorhergehende, 0);
			this.frame1.Controls.SetChildIndex(this.pbNachfolgende, 0);
			this.frame1.Controls.SetChildIndex(this.pbLöschen, 0);
			this.frame1.Controls.SetChildIndex(this.pbKorrigieren, 0);
			this.frame1.Controls.SetChildIndex(this.pbOk, 0);
			this.dfsAktion.Size = new System.Drawing.Size(737, 33);
			this.pbOk.Size = new System.Drawing.Size(125, 25);
			this.pbOk.TabIndex = 13;
			this.pbOk.Text = "Buchungen &suchen";
			this.pbOk.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			this.pbOk.Location = new System.Drawing.Point(10, 433);
			WindowActionsEventHandler value = new WindowActionsEventHandler(this.pbOk_WindowActions);
			this.pbOk.WindowActions += value;
			this.pbEsc.Location = new System.Drawing.Point(667, 490);
			this.pbEsc.TabIndex = 14;
			WindowActionsEventHandler value2 = new WindowActionsEventHandler(this.pbEsc_WindowActions);
			this.pbEsc.WindowActions += value2;
			this.ClientArea.Size = new System.Drawing.Size(759, 527);
			this.groupBox1.Controls.Add(this.lbAuswahl);
			this.groupBox1.Controls.Add(this.dfdBuchungBis);
			this.groupBox1.Controls.Add(this.dfdBuchungVon);
			this.groupBox1.Controls.Add(this.cmbDatum);
			this.groupBox1.Controls.Add(this.dfnAnzahlBuchungenProGeschäftsjahr);
			this.groupBox1.Controls.Add(this.cmbGeschäftsjahr);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(9, 50);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(738, 80);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Auswahl und Einschränkung";
			this.lbAuswahl.ItemHeight = 14;
			this.lbAuswahl.Location = new System.Drawing.Point(366, 12);
			this.lbAuswahl.Name = "lbAuswahl";
			this.lbAuswahl.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lbAuswahl.Size = new System.Drawing.Size(366, 60);
			this.lbAuswahl.Sorted = false;
			this.lbAuswahl.TabIndex = 8;
			this.lbAuswahl.UseCustomTabOffsets = true;
			WindowActionsEventHandler value3 = new WindowActionsEventHandler(this.lbAuswahl_WindowActions);
			this.lbAuswahl.WindowActions += value3;
			this.dfdBuchungBis.Location = new System.Drawing.Point(288, 49);
			this.dfdBuchungBis.Name = "dfdBuchungBis";
			this.dfdBuchungBis.Size = new System.Drawing.Size(72, 22);
			this.dfdBuchungBis.TabIndex = 7;
			this.dfdBuchungVon.Location = new System.Drawing.Point(174, 49);
			this.dfdBuchungVon.Name = "dfdBuchungVon";
			this.dfdBuchungVon.Size = new System.Drawing.Size(72, 22);
			this.dfdBuchungVon.TabIndex = 5;
			this.cmbDatum.DropDownHeight = 472;
			this.cmbDatum.Location = new System.Drawing.Point(5, 49);
			this.cmbDatum.Name = "cmbDatum";
			this.cmbDatum.Size = new System.Drawing.Size(129, 22);
			this.cmbDatum.TabIndex = 3;
			WindowActionsEventHandler value4 = new WindowActionsEventHandler(this.cmbDatum_WindowActions);
			this.cmbDatum.WindowActions += value4;
			this.dfnAnzahlBuchungenProGeschäftsjahr.Location = new System.Drawing.Point(249, 26);
			this.dfnAnzahlBuchungenProGeschäftsjahr.Name = "dfnAnzahlBuchungenProGeschäftsjahr";
			this.dfnAnzahlBuchungenProGeschäftsjahr.Size = new System.Drawing.Size(111, 17);
			this.dfnAnzahlBuchungenProGeschäftsjahr.TabIndex = 2;
			this.dfnAnzahlBuchungenProGeschäftsjahr.Format = "#,##0 'Buchungen'";
			this.cmbGeschäftsjahr.DropDownHeight = 472;
			this.cmbGeschäftsjahr.Location = new System.Drawing.Point(174, 21);
			this.cmbGeschäftsjahr.Name = "cmbGeschäftsjahr";
			this.cmbGeschäftsjahr.Size = new System.Drawing.Size(72, 22);
			this.cmbGeschäftsjahr.TabIndex = 1;
			WindowActionsEventHandler value5 = new WindowActionsEventHandler(this.cmbGeschäftsjahr_WindowActions);
			this.cmbGeschäftsjahr.WindowActions += value5;
			this.label3.Location = new System.Drawing.Point(255, 53);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(30, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "&bis:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.label2.Location = new System.Drawing.Point(135, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 19);
			this.label2.TabIndex = 4;
			this.label2.Text = "&von:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.label1.Location = new System.Drawing.Point(5, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(170, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "Zu überprüfendes Geschäfts&jahr:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ctBelegKopf.cdtBeleg.Name = "cdtBeleg";
			this.ctBelegKopf.cdtBeleg.Position = 4;
			this.ctBelegKopf.cdtGebucht.Name = "cdtGebucht";
			this.ctBelegKopf.cdtGebucht.Position = 7;
			this.ctBelegKopf.cnAuftragID.Name = "cnAuftragID";
			this.ctBelegKopf.cnAuftragID.Position = 16;
			this.ctBelegKopf.cnBelegArt.Name = "cnBelegArt";
			this.ctBelegKopf.cnBelegArt.Position = 9;
			this.ctBelegKopf.cnBelegRefID.Name = "cnBelegRefID";
			this.ctBelegKopf.cnBelegRefID.Position = 1;
			this.ctBelegKopf.cnBuchungskreis.Name = "cnBuchungskreis";
			this.ctBelegKopf.cnBuchungskreis.Position = 19;
			this.ctBelegKopf.cnEigenBetrag.Name = "cnEigenBetrag";
			this.ctBelegKopf.cnEigenBetrag.Position = 10;
			this.ctBelegKopf.cnEinheit.Name = "cnEinheit";
			this.ctBelegKopf.cnEinheit.Position = 14;
			this.ctBelegKopf.cnEuroBetrag.Name = "cnEuroBetrag";
			this.ctBelegKopf.cnEuroBetrag.Position = 11;
			this.ctBelegKopf.cnFremdBetrag.Name = "cnFremdBetrag";
			this.ctBelegKopf.cnFremdBetrag.Position = 12;
			this.ctBelegKopf.cnJahr.Name = "cnJahr";
			this.ctBelegKopf.cnJahr.Position = 2;
			this.ctBelegKopf.cnKurs.Name = "cnKurs";
			this.ctBelegKopf.cnKurs.Position = 15;
			this.ctBelegKopf.cnPeriode.Name = "cnPeriode";
			this.ctBelegKopf.cnPeriode.Position = 3;
			this.ctBelegKopf.cnZusatz.Name = "cnZusatz";
			this.ctBelegKopf.cnZusatz.Position = 18;
			this.ctBelegKopf.csBenutzer.Name = "csBenutzer";
			this.ctBelegKopf.csBenutzer.Position = 8;
			this.ctBelegKopf.csBuchText.Name = "csBuchText";
			this.ctBelegKopf.csBuchText.Position = 6;
			this.ctBelegKopf.csKategorie.Name = "csKategorie";
			this.ctBelegKopf.csKategorie.Position = 17;
			this.ctBelegKopf.csUrbelegID.Name = "csUrbelegID";
			this.ctBelegKopf.csUrbelegID.Position = 5;
			this.ctBelegKopf.csWährung.Name = "csWährung";
			this.ctBelegKopf.csWährung.Position = 13;
			this.ctBelegKopf.Location = new System.Drawing.Point(9, 140);
			this.ctBelegKopf.Name = "ctBelegKopf";
			this.ctBelegKopf.Size = new System.Drawing.Size(738, 62);
			this.ctBelegKopf.TabIndex = 1;
			this.ctSollseite.BackColor = System.Drawing.SystemColors.Window;
			this.ctSollseite.cnEigBetrag.DataType = DataType.Number;
			this.ctSollseite.cnEigBetrag.Format = "#,##0.00";
			this.ctSollseite.cnEigBetrag.Name = "cnEigBetrag";
			this.ctSollseite.cnEigBetrag.Position = 4;
			this.ctSollseite.cnEigBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctSollseite.cnEigBetrag.Title = "Betrag";
			this.ctSollseite.cnEigBetrag.Width = 78;
			this.ctSollseite.cnEurBetrag.DataType = DataType.Number;
			this.ctSollseite.cnEurBetrag.Format = "#,##0.00";
			this.ctSollseite.cnEurBetrag.Name = "cnEurBetrag";
			this.ctSollseite.cnEurBetrag.Position = 5;
			this.ctSollseite.cnEurBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctSollseite.cnEurBetrag.Title = "Betrag EUR";
			this.ctSollseite.cnEurBetrag.Width = 78;
			this.ctSollseite.cnFreBetrag.DataType = DataType.Number;
			this.ctSollseite.cnFreBetrag.Format = "#,##0.00";
			this.ctSollseite.cnFreBetrag.Name = "cnFreBetrag";
			this.ctSollseite.cnFreBetrag.Position = 6;
			this.ctSollseite.cnFreBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctSollseite.cnFreBetrag.Title = "Betrag FW";
			this.ctSollseite.cnFreBetrag.Width = 78;
			this.ctSollseite.cnKonto.DataType = DataType.Number;
			this.ctSollseite.cnKonto.EditMask = "999999999";
			this.ctSollseite.cnKonto.MaxLength = 9;
			this.ctSollseite.cnKonto.Name = "cnKonto";
			this.ctSollseite.cnKonto.Position = 2;
			this.ctSollseite.cnKonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctSollseite.cnKonto.Title = "Konto";
			this.ctSollseite.cnKonto.Width = 48;
			this.ctSollseite.cnZeile.DataType = DataType.Number;
			this.ctSollseite.cnZeile.EditMask = "999999999";
			this.ctSollseite.cnZeile.Enabled = false;
			this.ctSollseite.cnZeile.MaxLength = 9;
			this.ctSollseite.cnZeile.Name = "cnZeile";
			this.ctSollseite.cnZeile.Position = 1;
			this.ctSollseite.cnZeile.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctSollseite.cnZeile.Title = "S";
			this.ctSollseite.cnZeile.Width = 24;
			this.ctSollseite.csKennung.Enabled = false;
			this.ctSollseite.csKennung.Name = "csKennung";
			this.ctSollseite.csKennung.Position = 3;
			this.ctSollseite.csKennung.Title = "Kg.";
			this.ctSollseite.csKennung.Width = 24;
			this.ctSollseite.Location = new System.Drawing.Point(9, 212);
			this.ctSollseite.Name = "ctSollseite";
			this.ctSollseite.Size = new System.Drawing.Size(366, 126);
			this.ctSollseite.TabIndex = 2;
			WindowActionsEventHandler value6 = new WindowActionsEventHandler(this.ctSollseite_WindowActions);
			this.ctSollseite.WindowActions += value6;
			this.ctHabenseite.BackColor = System.Drawing.SystemColors.Window;
			this.ctHabenseite.cnEigBetrag.DataType = DataType.Number;
			this.ctHabenseite.cnEigBetrag.Format = "#,##0.00";
			this.ctHabenseite.cnEigBetrag.Name = "cnEigBetrag";
			this.ctHabenseite.cnEigBetrag.Position = 4;
			this.ctHabenseite.cnEigBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctHabenseite.cnEigBetrag.Title = "Betrag";
			this.ctHabenseite.cnEigBetrag.Width = 78;
			this.ctHabenseite.cnEurBetrag.DataType = DataType.Number;
			this.ctHabenseite.cnEurBetrag.Format = "#,##0.00";
			this.ctHabenseite.cnEurBetrag.Name = "cnEurBetrag";
			this.ctHabenseite.cnEurBetrag.Position = 5;
			this.ctHabenseite.cnEurBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctHabenseite.cnEurBetrag.Title = "Betrag EUR";
			this.ctHabenseite.cnEurBetrag.Width = 78;
			this.ctHabenseite.cnFreBetrag.DataType = DataType.Number;
			this.ctHabenseite.cnFreBetrag.Format = "#,##0.00";
			this.ctHabenseite.cnFreBetrag.Name = "cnFreBetrag";
			this.ctHabenseite.cnFreBetrag.Position = 6;
			this.ctHabenseite.cnFreBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctHabenseite.cnFreBetrag.Title = "Betrag FW";
			this.ctHabenseite.cnFreBetrag.Width = 78;
			this.ctHabenseite.cnKonto.DataType = DataType.Number;
			this.ctHabenseite.cnKonto.EditMask = "999999999";
			this.ctHabenseite.cnKonto.MaxLength = 9;
			this.ctHabenseite.cnKonto.Name = "cnKonto";
			this.ctHabenseite.cnKonto.Position = 2;
			this.ctHabenseite.cnKonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctHabenseite.cnKonto.Title = "Konto";
			this.ctHabenseite.cnKonto.Width = 48;
			this.ctHabenseite.cnZeile.DataType = DataType.Number;
			this.ctHabenseite.cnZeile.EditMask = "999999999";
			this.ctHabenseite.cnZeile.Enabled = false;
			this.ctHabenseite.cnZeile.MaxLength = 9;
			this.ctHabenseite.cnZeile.Name = "cnZeile";
			this.ctHabenseite.cnZeile.Position = 1;
			this.ctHabenseite.cnZeile.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ctHabenseite.cnZeile.Title = "H";
			this.ctHabenseite.cnZeile.Width = 24;
			this.ctHabenseite.csKennung.Enabled = false;
			this.ctHabenseite.csKennung.Name = "csKennung";
			this.ctHabenseite.csKennung.Position = 3;
			this.ctHabenseite.csKennung.Title = "Kg.";
			this.ctHabenseite.csKennung.Width = 24;
			this.ctHabenseite.Location = new System.Drawing.Point(381, 212);
			this.ctHabenseite.Name = "ctHabenseite";
			this.ctHabenseite.Size = new System.Drawing.Size(366, 126);
			this.ctHabenseite.TabIndex = 3;
			WindowActionsEventHandler value7 = new WindowActionsEventHandler(this.ctHabenseite_WindowActions);
			this.ctHabenseite.WindowActions += value7;
			this.dfnGesamtanzahl.Location = new System.Drawing.Point(146, 438);
			this.dfnGesamtanzahl.Name = "dfnGesamtanzahl";
			this.dfnGesamtanzahl.Size = new System.Drawing.Size(228, 15);
			this.dfnGesamtanzahl.TabIndex = 4;
			this.dfnGesamtanzahl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.dfnFehlerhafteBuchungen.Location = new System.Drawing.Point(381, 429);
			this.dfnFehlerhafteBuchungen.Name = "dfnFehlerhafteBuchungen";
			this.dfnFehlerhafteBuchungen.Size = new System.Drawing.Size(228, 15);
			this.dfnFehlerhafteBuchungen.TabIndex = 5;
			this.dfnFehlerhafteBuchungen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.dfnFehlerhafteBuchungen.Format = "#,##0' fehlerhafte Buchungen gefunden'";
			this.dfnFehler.Location = new System.Drawing.Point(381, 446);
			this.dfnFehler.Name = "dfnFehler";
			this.dfnFehler.Size = new System.Drawing.Size(228, 15);
			this.dfnFehler.TabIndex = 6;
			this.dfnFehler.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.dfnFehler.Format = "'mit insgesamt '#,##0' Fehlern'";
			this.lbFehler.ItemHeight = 14;
			this.lbFehler.Location = new System.Drawing.Point(381, 348);
			this.lbFehler.Name = "lbFehler";
			this.lbFehler.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbFehler.Size = new System.Drawing.Size(366, 60);
			this.lbFehler.Sorted = false;
			this.lbFehler.TabIndex = 7;
			this.lbFehler.UseCustomTabOffsets = true;
			this.dfnLfdNr.Location = new System.Drawing.Point(141, 352);
			this.dfnLfdNr.Name = "dfnLfdNr";
			this.dfnLfdNr.Size = new System.Drawing.Size(108, 17);
			this.dfnLfdNr.TabIndex = 8;
			this.dfnLfdNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			WindowActionsEventHandler value8 = new WindowActionsEventHandler(this.dfnLfdNr_WindowActions);
			this.dfnLfdNr.WindowActions += value8;
			this.pbVorhergehende.Location = new System.Drawing.Point(9, 348);
			this.pbVorhergehende.Name = "pbVorhergehende";
			this.pbVorhergehende.Size = new System.Drawing.Size(125, 25);
			this.pbVorhergehende.TabIndex = 9;
			this.pbVorhergehende.Text = "<&<<";
			this.pbVorhergehende.WindowActions += new WindowActionsEventHandler(this.pbVorhergehende_WindowActions);
			this.pbNachfolgende.Location = new System.Drawing.Point(249, 348);
			this.pbNachfolgende.Name = "pbNachfolgende";
			this.pbNachfolgende.Size = new System.Drawing.Size(125, 25);
			this.pbNachfolgende.TabIndex = 10;
			this.pbNachfolgende.Text = ">&>>";
			this.pbNachfolgende.WindowActions += new WindowActionsEventHandler(this.pbNachfolgende_WindowActions);
			this.pbLöschen.Location = new System.Drawing.Point(9, 383);
			this.pbLöschen.Name = "pbLöschen";
			this.pbLöschen.Size = new System.Drawing.Size(125, 25);
			this.pbLöschen.TabIndex = 11;
			this.pbLöschen.Text = "Buchung l&öschen";
			WindowActionsEventHandler value9 = new WindowActionsEventHandler(this.pbLöschen_WindowActions);
			this.pbLöschen.WindowActions += value9;
			this.pbKorrigieren.Location = new System.Drawing.Point(249, 383);
			this.pbKorrigieren.Name = "pbKorrigieren";
			this.pbKorrigieren.Size = new System.Drawing.Size(125, 25);
			this.pbKorrigieren.TabIndex = 12;
			this.pbKorrigieren.Text = "Buchung &korrigieren";
			WindowActionsEventHandler value10 = new WindowActionsEventHandler(this.pbKorrigieren_WindowActions);
			this.pbKorrigieren.WindowActions += value10;
			base.ClientSize = new System.Drawing.Size(759, 527);
			base.Name = "dlgFiBuchungskorrektur";
			this.Text = "Buchungskorrektur";
			WindowActionsEventHandler value11 = new WindowActionsEventHandler(this.dlgFiBuchungskorrektur_WindowActions);
			base.WindowActions += value11;
			this.frame1.ResumeLayout(false);
			this.frame1.PerformLayout();
			this.ClientArea.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ctBelegKopf.ResumeLayout(false);
			this.ctSollseite.ResumeLayout(false);
			this.ctHabenseite.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Points mlAktion at the inherited dfsAktion, so the description text set at create
		/// appears there.
		/// </summary>
		private void InitializeComponentEx()
		{
			this.mlAktion = this.dfsAktion;
			this.mlAktion.Name = "mlAktion";
		}
		/// <summary>
		/// Disposes the component container only when disposing and when it exists.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// Clears the global reference only if it still points to this instance, so a newer
			// dialog is not unregistered.
			if (App.Statics.dlgFiBuchungskorrektur == this)
			{
				App.Statics.dlgFiBuchungskorrektur = null;
			}
			base.Dispose(disposing);
		}
	}
}
