-- PostgreSQL 15 schema of the reconciliation program (Abgleich): every table and column that the
-- code of ProFI/Fibuabgl, ProFI/Ap_instrw (dlgVersionen) and the startup in
-- ProFI/Basis read or write. Types follow the column prefixes: i_ integer, si_ smallint,
-- c_ varchar, dec_/eur_ numeric, d_ date, dt_ timestamp (d_gebucht holds the booking time: timestamp).
-- ROWID: the code selects ROWID, keeps it in a string variable and binds it back as a string
-- (WHERE ROWID = :sRowID). Tables it does that on carry a column rowid, filled from the shared
-- sequence rowid_seq as text, so that "SELECT ROWID ..." and "WHERE ROWID = :s" run unchanged.
-- Re-runnable: everything is dropped and created again (CI loads this file on every run).
SET client_min_messages = warning;

DROP TABLE IF EXISTS
  firm, fibu_benutzerrechte, fibu_firmenwerte, fibu_eurokurs, fibu_modul, fibu_buchungskreis,
  fibu_benutzer, fibu_systemdatum, fibu_version, dbo.versions, kw.versions,
  fibu_belegkopf, fibu_belegzeile, fibu_belegzusatz, fibu_anzahlung, fibu_konto,
  fibu_periodensaldo, fibu_periode, fibu_einstellung, fibu_stapel,
  fibu_archivkennzeichen, fibu_ewswaehrung,
  fibu_steuerart, fibu_steuertabelle, fibu_sopkopf, fibu_sopzeile,
  op_debitor, op_kreditor, op_vorgang_deb, op_vorgang_kred, op_wechseltransit,
  kr_beleg, kr_kostenstelle, kr_kostenart, kr_einstellung, kr_buchparam, kr_parsaldo,
  an19_einstellung, an19_stamm, an19_stamm_bk, an19_afaart, an19_beleg, an19_bewegart, an19_afastaffel, an19_stammhistorie
  CASCADE;
DROP SEQUENCE IF EXISTS rowid_seq;
CREATE SEQUENCE rowid_seq;
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS kw;

-- ---------------------------------------------------------------------------------------------
-- Startup tables (read by Basis.Int.GlobalStartup / GlobalFirmenwerteHolen; one row each is
-- needed before the program can start):
--   firm                 one row per firm (Mandant). i_firm_refid = the firm number of profi.ini
--                        (gnFirmRefID/gsFirmRefID); c_name = gsFirmaMandantenname;
--                        i_personen_refid = firm whose personal accounts (DE/KE) are used
--                        (gsFirmPersonenRefID, NULL = the firm itself); c_verzeichnis = firm
--                        directory (gsFirmaVerzeichnis); d_start = gdtFirmaStart;
--                        si_mit_kore / si_mit_anbu = gbFirmaMitKore / gbFirmaMitAnbu (0/1; a firm with
--                        cost accounting carries 257: the Kore jobs test nonzero, 1204 tests 257).
--   fibu_benutzerrechte  users of a firm: c_name = user name (gsFibuBenutzer), c_passwort,
--                        i_rechte1..3 = gnFibuRechte1..3 (bit masks; the program needs bit
--                        0x400000 = 4194304 of i_rechte3).
--   fibu_firmenwerte     the firm's current values: si_jahr = current fiscal year, d_jahr = its
--                        first day (gdtGeschäftsjahresbeginn), d_ineuro = euro changeover
--                        (gdtFirmaInEuro), c_waehrung = firm currency (gsFirmaWährung),
--                        d_letzter_abschluss (gdtFirmaLetzterAbschluß), d_periode_von/_bis and
--                        si_periode = current period (gdtFirmaAktuellePeriodeVon/Bis,
--                        gnFirmaAktuellePeriode), si_perioden_bestimmt (gbFirmaPeriodenBestimmt),
--                        d_bebuchbar_von (gdtBebuchbarePeriodeVon), i_kursverlustkonto /
--                        i_kursgewinnkonto (gnFirmaWährungsverlust-/gewinnkonto),
--                        d_kore_start (gdtKore_Start).
--   fibu_eurokurs        fixed euro rates: c_waehrung, dec_kurs (units per euro),
--                        si_teilnehmer (1 = EWS participant), d_ab, d_bis.
--   fibu_modul           module names: si_modulid, c_name.
--   fibu_buchungskreis   company codes of a firm: i_buchungskreis, c_name, si_fuehrend (leading,
--                        1/0), si_mit_anbu (1/0).
-- Minimal rows to start (not loaded here):
--   INSERT INTO firm (i_firm_refid, c_name, d_start) VALUES (1, 'Testfirma', DATE '2020-01-01');
--   INSERT INTO fibu_benutzerrechte (i_firm_refid, c_name, i_rechte1, i_rechte2, i_rechte3)
--     VALUES (1, 'abgleich', -1, -1, 4194304);
--   INSERT INTO fibu_firmenwerte (i_firm_refid, si_jahr, d_jahr, c_waehrung)
--     VALUES (1, 2024, DATE '2024-01-01', 'EUR');
-- ---------------------------------------------------------------------------------------------
CREATE TABLE firm (
  i_firm_refid integer PRIMARY KEY, c_name varchar, i_personen_refid integer, c_verzeichnis varchar,
  d_start date, si_mit_kore smallint DEFAULT 0, si_mit_anbu smallint DEFAULT 0);
CREATE TABLE fibu_benutzerrechte (
  i_firm_refid integer, c_name varchar, c_passwort varchar,
  i_rechte1 integer DEFAULT 0, i_rechte2 integer DEFAULT 0, i_rechte3 integer DEFAULT 0,
  PRIMARY KEY (i_firm_refid, c_name));
CREATE TABLE fibu_firmenwerte (
  i_firm_refid integer PRIMARY KEY, si_jahr smallint, d_jahr date, d_ineuro date, c_waehrung varchar,
  d_letzter_abschluss date, d_periode_von date, d_periode_bis date, si_periode smallint,
  si_perioden_bestimmt smallint DEFAULT 0, d_bebuchbar_von date,
  i_kursverlustkonto integer, i_kursgewinnkonto integer, d_kore_start date);
CREATE TABLE fibu_eurokurs (
  c_waehrung varchar PRIMARY KEY, dec_kurs numeric, si_teilnehmer smallint, d_ab date, d_bis date);
CREATE TABLE fibu_modul (si_modulid smallint PRIMARY KEY, c_name varchar);
CREATE TABLE fibu_buchungskreis (
  i_firm_refid integer, i_buchungskreis integer, c_name varchar,
  si_fuehrend smallint DEFAULT 1, si_mit_anbu smallint DEFAULT 0,
  PRIMARY KEY (i_firm_refid, i_buchungskreis));

-- logged-in users (single-user check, Anbu dummy entry)
CREATE TABLE fibu_benutzer (
  c_name varchar, c_programm varchar, dt_login timestamp, si_modul smallint, i_rechner integer,
  i_firm_refid integer);
CREATE TABLE fibu_systemdatum (i_firm_refid integer, c_parameter varchar, c_wert varchar);
CREATE TABLE fibu_einstellung (i_firm_refid integer, si_nr smallint, dec_wert numeric, c_wert varchar);
CREATE TABLE fibu_version (si_modulid smallint, i_build integer, dt_einsatz timestamp, c_manipulator varchar);
CREATE TABLE dbo.versions (id integer, modul varchar, version varchar);
CREATE TABLE kw.versions (id integer, modul varchar, version varchar);
-- db_name(): the database's name, as dlgVersionen's print reads it (SELECT db_name() INTO :sX)
CREATE OR REPLACE FUNCTION db_name() RETURNS varchar LANGUAGE sql AS 'SELECT current_database()::varchar';

-- vouchers
CREATE TABLE fibu_belegkopf (
  i_firm_refid integer, i_beleg_refid integer, si_jahr smallint, si_periode smallint,
  si_rel_periode smallint, si_belegart smallint, i_buchungskreis integer, i_stapel_refid integer,
  d_beleg date, d_gebucht timestamp, c_urbelegid varchar, c_buchtext varchar, c_kategorie varchar,
  c_waehrung varchar, c_benutzer varchar, dec_kurs numeric,
  dec_betrag numeric, dec_fremdbetrag numeric, eur_betrag numeric,
  PRIMARY KEY (i_firm_refid, i_beleg_refid));
CREATE TABLE fibu_belegzeile (
  i_firm_refid integer, i_beleg_refid integer, i_zeilen_refid integer, i_buchungskreis integer,
  i_konto integer, i_gegenkonto integer, i_steuerkonto integer, i_steuer_refid integer,
  si_jahr smallint, si_periode smallint, si_rel_periode smallint, si_belegart smallint,
  c_kennung varchar, c_sollhabenkz varchar, c_urbelegid varchar, c_buchtext varchar,
  c_waehrung varchar, c_abstimm_user varchar, c_kategorie varchar, d_beleg date, d_gebucht timestamp,
  dec_betrag numeric, dec_fremdbetrag numeric, dec_steuer numeric, dec_steuerbetrag numeric,
  dec_fremdsteuerbetrag numeric, eur_betrag numeric, eur_steuerbetrag numeric,
  PRIMARY KEY (i_firm_refid, i_beleg_refid, i_zeilen_refid));
CREATE TABLE fibu_belegzusatz (
  i_firm_refid integer, i_beleg_refid integer, i_zusatz integer, i_verweis_refid integer);
CREATE TABLE fibu_anzahlung (i_firm_refid integer, i_az_refid integer, dt_geloescht timestamp);
CREATE TABLE fibu_stapel (
  i_firm_refid integer, i_stapel_refid integer, i_lfdnr integer, si_zeilenr smallint,
  si_jahr smallint, si_autoart smallint DEFAULT 0, d_beleg date,
  dec_eigenbetrag numeric, dec_eigensteuer numeric,
  eur_betrag numeric, eur_steuerbetrag numeric);

-- accounts, balances, periods
CREATE TABLE fibu_konto (
  rowid varchar NOT NULL DEFAULT nextval('rowid_seq')::varchar,
  i_firm_refid integer, i_konto integer, i_kennung integer, i_koartnr integer, si_klasse smallint,
  c_kontoart varchar, c_name varchar, c_schablone varchar, c_waehrung varchar, c_archiv varchar,
  dec_sollsumme numeric, dec_habensumme numeric, dec_aktuellersaldo numeric, eur_aktuellersaldo numeric,
  PRIMARY KEY (i_firm_refid, i_konto));
-- period balances: dec_/eur_ soll_1..13 and haben_1..13 (period 13 = closing period), amounts default 0
DO $$
DECLARE c text := ', dec_eroeff numeric NOT NULL DEFAULT 0, dec_abschluss numeric NOT NULL DEFAULT 0'
  || ', eur_eroeff numeric NOT NULL DEFAULT 0, eur_abschluss numeric NOT NULL DEFAULT 0';
BEGIN
  FOR i IN 1..13 LOOP
    c := c || format(', dec_soll_%1$s numeric NOT NULL DEFAULT 0, dec_haben_%1$s numeric NOT NULL DEFAULT 0'
      || ', eur_soll_%1$s numeric NOT NULL DEFAULT 0, eur_haben_%1$s numeric NOT NULL DEFAULT 0', i);
  END LOOP;
  EXECUTE 'CREATE TABLE fibu_periodensaldo (i_firm_refid integer, i_konto integer, i_buchungskreis integer, '
    || 'si_jahr smallint' || c || ')';
END $$;
CREATE TABLE fibu_periode (i_firm_refid integer, si_jahr smallint);
CREATE TABLE fibu_archivkennzeichen (c_archivkennzeichen varchar PRIMARY KEY);
CREATE TABLE fibu_ewswaehrung (c_waehrung varchar, d_tag date, eur_kurs numeric);

-- taxes
CREATE TABLE fibu_steuerart (i_firm_refid integer, i_steuerart_refid integer, si_eg_erwerb smallint);
CREATE TABLE fibu_steuertabelle (
  i_firm_refid integer, i_steuer_refid integer, i_steuerart_refid integer, i_steuerkonto integer,
  i_nnf_steuerkonto integer, i_eg_gegenkonto integer, i_nnf_eg_konto integer);

-- open items of G/L accounts, bills of exchange in transit
CREATE TABLE fibu_sopkopf (i_firm_refid integer, i_beleg_refid integer, i_konto integer, dt_geloescht timestamp);
CREATE TABLE fibu_sopzeile (i_firm_refid integer, i_beleg_refid integer);
CREATE TABLE op_wechseltransit (i_firm_refid integer, i_transitkonto integer, c_typ varchar, dt_geloescht timestamp);

-- open items of debtors and creditors, and their transactions
CREATE TABLE op_debitor (
  i_firm_refid integer, i_op_refid integer, i_personenkonto integer, i_forderungskonto integer,
  c_waehrung varchar, c_urbelegid varchar, c_typ varchar, c_kostid varchar, d_rechnung date, d_valuta date,
  dt_geloescht timestamp,
  dec_eigenbrutto numeric, dec_eigenzahlung numeric, dec_ew_restbetrag numeric,
  dec_stpl_ew_betrag numeric, dec_stpl_ew_skonto numeric,
  dec_fremdbrutto numeric, dec_fremdzahlung numeric, dec_fw_restbetrag numeric,
  dec_stpl_fw_betrag numeric, dec_stpl_fw_skonto numeric,
  eur_bruttobetrag numeric, eur_zahlung numeric, eur_restbetrag numeric,
  eur_stpl_betrag numeric, eur_stpl_skonto numeric,
  PRIMARY KEY (i_firm_refid, i_op_refid));
CREATE TABLE op_kreditor (
  i_firm_refid integer, i_op_refid integer, i_personenkonto integer, i_verbindlichkonto integer,
  c_waehrung varchar, c_urbelegid varchar, c_typ varchar, c_kostid varchar, d_rechnung date, d_valuta date,
  dt_geloescht timestamp,
  dec_eigenbrutto numeric, dec_eigenzahlung numeric, dec_ew_restbetrag numeric,
  dec_stpl_ew_betrag numeric, dec_stpl_ew_skonto numeric,
  dec_fremdbrutto numeric, dec_fremdzahlung numeric, dec_fw_restbetrag numeric,
  dec_stpl_fw_betrag numeric, dec_stpl_fw_skonto numeric,
  eur_bruttobetrag numeric, eur_zahlung numeric, eur_restbetrag numeric,
  eur_stpl_betrag numeric, eur_stpl_skonto numeric,
  PRIMARY KEY (i_firm_refid, i_op_refid));
CREATE TABLE op_vorgang_deb (
  rowid varchar NOT NULL DEFAULT nextval('rowid_seq')::varchar,
  i_firm_refid integer, i_op_refid integer, i_beleg_refid integer, si_zeilen_refid smallint,
  i_personenkonto integer, i_steuerkonto integer, i_skontokonto integer, i_steuer_refid integer,
  si_jahr smallint, si_rel_periode smallint, d_beleg date, dt_datum timestamp,
  c_vorgang varchar, c_bemerkung varchar, c_benutzer varchar,
  dec_nettobetrag numeric, dec_steuerbetrag numeric, dec_fremdbetrag numeric, dec_steuerproz numeric,
  eur_nettobetrag numeric, eur_steuerbetrag numeric);
CREATE TABLE op_vorgang_kred (
  rowid varchar NOT NULL DEFAULT nextval('rowid_seq')::varchar,
  i_firm_refid integer, i_op_refid integer, i_beleg_refid integer, si_zeilen_refid smallint,
  i_personenkonto integer, i_steuerkonto integer, i_skontokonto integer, i_steuer_refid integer,
  i_eg_konto integer,
  si_jahr smallint, si_rel_periode smallint, d_beleg date, dt_datum timestamp,
  c_vorgang varchar, c_bemerkung varchar, c_benutzer varchar,
  dec_nettobetrag numeric, dec_steuerbetrag numeric, dec_fremdbetrag numeric, dec_steuerproz numeric,
  eur_nettobetrag numeric, eur_steuerbetrag numeric);

-- cost accounting (Kore)
CREATE TABLE kr_beleg (
  i_firmid integer, i_beleg_refid integer, si_zeilen_refid smallint, si_lfd_nr smallint,
  i_koartid integer, si_bewegart smallint, si_jahr smallint, si_periode smallint,
  si_rel_periode smallint, si_fix smallint, d_belegdat date, dt_gebucht timestamp,
  c_urbelegid varchar, c_buchtext varchar, c_kostid varchar, c_einheit varchar,
  c_kotr1 varchar, c_kotr2 varchar, c_kotr3 varchar, c_kotr4 varchar, c_kotr5 varchar,
  i_buchungskreis integer, dec_menge numeric, dec_betrag numeric, eur_betrag numeric);
CREATE TABLE kr_kostenstelle (i_firmid integer, c_kost_refid varchar);
CREATE TABLE kr_kostenart (i_firmid integer, i_koart_refid integer, si_art smallint, c_name varchar);
CREATE TABLE kr_einstellung (
  i_firmid integer PRIMARY KEY, d_letzte_kalk date, si_kategorie smallint, si_mit_beleg smallint,
  si_mit_text smallint, si_mit_menge smallint, si_mit_fix smallint, si_periode13 smallint);
CREATE TABLE kr_buchparam (
  i_firmid integer, si_nr smallint, c_bezeichnung varchar, c_spalte varchar, c_tabelle varchar,
  c_firmspalte varchar, PRIMARY KEY (i_firmid, si_nr));
CREATE TABLE kr_parsaldo (
  i_firmid integer NOT NULL, si_param smallint NOT NULL, c_param_refid varchar(40), i_koartid integer,
  si_jahr smallint NOT NULL, si_periode smallint, dec_betrag numeric(18,2), dec_menge numeric(18,4));

-- fixed assets (Anbu)
CREATE TABLE an19_einstellung (
  i_firmid integer PRIMARY KEY, d_beginn date, d_letzte_kalk date,
  si_afakalk_12 smallint, si_afatotal smallint, si_volledm smallint, si_bw_glatt smallint,
  si_wbupdate smallint, si_afabisabgang smallint, si_datum_ab smallint, si_datum_zu smallint,
  si_leasing smallint);
CREATE TABLE an19_stamm (
  rowid varchar NOT NULL DEFAULT nextval('rowid_seq')::varchar,
  i_firmid integer, i_inv_refid integer, c_inv_refid varchar, si_unternr smallint, si_status smallint,
  c_name varchar, i_kontoid integer, c_kostid varchar, si_invgrpid smallint, si_ortid smallint,
  si_standort smallint, c_seriennummer varchar, i_buchungskreis integer,
  si_afa smallint, si_afaid smallint, si_nutzdauer smallint, dec_afa_proz numeric,
  dec_ahk numeric, dec_buchwert numeric, dec_schrottwert numeric, dec_wbwert numeric,
  dec_afa_basis numeric, dec_afa_kum numeric, dec_afa_rest numeric, d_afa_beginn date, d_afa_ende date,
  si_sonderid smallint, d_sonder_beginn date, si_sonder_dauer smallint, dec_sonder_proz numeric,
  dec_sonder_betrag numeric, dec_sonder_kum numeric,
  dec_kalk_kum numeric, dec_kalk_rest numeric, d_kalk_beginn date, si_kalk_dauer smallint);
CREATE TABLE an19_stamm_bk (
  rowid varchar NOT NULL DEFAULT nextval('rowid_seq')::varchar,
  i_firmid integer, i_inv_refid integer, c_inv_refid varchar, si_unternr smallint,
  i_buchungskreis integer,
  si_afa smallint, si_afaid smallint, si_nutzdauer smallint, dec_afa_proz numeric,
  dec_ahk numeric, dec_buchwert numeric, dec_schrottwert numeric,
  dec_afa_basis numeric, dec_afa_kum numeric, dec_afa_rest numeric, d_afa_beginn date, d_afa_ende date,
  si_sonderid smallint, d_sonder_beginn date, si_sonder_dauer smallint, dec_sonder_proz numeric,
  dec_sonder_betrag numeric, dec_sonder_kum numeric);
-- depreciation methods: si_art 0 normal, 1 special, 2 excluded; si_methode the kind (1 linear, 2 declining, ... 13), rates as fractions
CREATE TABLE an19_afaart (i_firmid integer, si_afa_refid smallint, si_art smallint, c_name varchar, si_methode smallint,
  dec_afasatz numeric, dec_faktor numeric, dec_hoechstsatz numeric, d_gueltig_von date);
CREATE TABLE an19_afastaffel (i_firmid integer, si_afa_refid smallint, si_jahr_von smallint, si_jahr_bis smallint, dec_prozent numeric);
CREATE TABLE an19_stammhistorie (i_firmid integer, i_inv_refid integer, d_gueltig_ab date, c_feld varchar, c_alt varchar, c_neu varchar,
  dt_geaendert timestamp, c_benutzer varchar);
CREATE TABLE an19_beleg (
  i_firmid integer, i_beleg_refid integer, si_zeilen_refid smallint, i_bewegart integer,
  c_inventarid varchar, si_unternr smallint, i_sollkonto integer, i_habenkonto integer,
  si_jahr smallint, si_rel_periode smallint, c_kategorie varchar, dec_betrag numeric);
CREATE TABLE an19_bewegart (i_bewegart integer PRIMARY KEY, c_bezeichnung varchar, si_umbuchung smallint DEFAULT 0);
