/*
 * Checks RSF records that carry control code 6 in four stages run one after another, each opening
 * its own SQLite connection. Preprocess creates tables and seeds test labels. Process fills the
 * temp tables RSFPreface and EXI from temp.ControleFact01 and deletes matching rows of
 * main.eRSFPMSI_09. PostProcess copies temp.ControleFact02 rows into ControleFact02, and CreateLog
 * writes a summary file and a detail file. ApplyRules runs the stages in that order and stops at
 * the first one that returns false. Each stage shows its own warning box and returns false on
 * error instead of throwing, and Process reports its progress step by step through Suivi.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.IO;
using System.Data.SQLite;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;

namespace Quatevia.Pmsi.Lamda.Metier.Preface.Traitement
{
    /// <summary>
    /// classe ControleRSFModif
    /// </summary>
    class ControleRSFModif
    {
        #region Méthodes

        /// <summary>
        /// fonction pour appliquer contrôle RSF
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ApplyRules()
        {
            // The stages share no in-memory state. They pass data only through the database that
            // each opens with the same connection string, so their order matters: later stages
            // read tables that earlier ones create or fill.
            try
            {
                // A stage returns false only from its catch block, after it has already shown its
                // own message, so nothing more is reported here and the remaining stages are
                // skipped.
                if (!Preprocess())
                    return false;

                if (!Process())
                    return false;

                if (!PostProcess())
                    return false;

                if (!CreateLog())
                    return false;

                return true;

            }
            catch (Exception ex)
            {
                // Each stage catches its own exceptions, so this handler sees only those raised
                // outside their try blocks, for example by the Close or Dispose calls in their
                // finally blocks.
                MessageBox.Show(Ressources.MessageInfoPreface.TRAITERRSFMODIF + Ressources.MessageInfoPreface.MERCI +
                    Environment.NewLine + Environment.NewLine + ex.Message, Ressources.MessageInfoPreface.IDENTIFICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Fonction preprocess
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Preprocess()
        {
            // Creates the persistent tables if they are missing, then seeds the test labels.
            // CREATE TABLE IF NOT EXISTS leaves an existing table and its rows untouched, so a
            // repeated run neither fails nor resets data here. The connection is closed in finally
            // whether or not a step fails.
            SQLiteConnection maConnexion = null;
            SQLiteCommand cmmt = null;
            string req = string.Empty;
            try
            {
                // The connection string is the provider prefix, the database path and the version
                // suffix joined together; every stage builds it the same way.
                maConnexion = new SQLiteConnection(Constantes.PROVIDER + paramSQLite.BaseSQLite + Constantes.VERSION);
                maConnexion.Open();

                cmmt = maConnexion.CreateCommand();

                // A CREATE TABLE with no schema prefix goes to the main database, so this table
                // outlives the connection, unlike the temp tables used later. Columns come in
                // Avant/Apres pairs, one for before and one for after the control, including 25
                // eCA pairs.
                cmmt.CommandText = "CREATE TABLE IF NOT EXISTS ControleFact02 "
                                    + "(Finess TEXT, AnneeMois INTEGER, FINESS_AGREG TEXT, "
                                        + "FINESS_BUD_ANNEXE TEXT, "
                                        + "Segment INTEGER, Etape INTEGER, CodeContr INTEGER, "
                                        + "IDRSFAvant TEXT, IDRSFApres TEXT, NumRSFAvant INTEGER, NumRSFApres INTEGER, "
                                        + "CBAvant TEXT, CBApres TEXT, NATAvant INTEGER, NATApres INTEGER, "
                                        + "CONAvant TEXT, CONApres TEXT, DIMAvant INTEGER, DIMApres INTEGER, "
                                        + "eCA01Avant TEXT, eCA01Apres TEXT, eCA02Avant TEXT, eCA02Apres TEXT, "
                                        + "eCA03Avant TEXT, eCA03Apres TEXT, eCA04Avant TEXT, eCA04Apres TEXT, "
                                        + "eCA05Avant TEXT, eCA05Apres TEXT, eCA06Avant TEXT, eCA06Apres TEXT, "
                                        + "eCA07Avant TEXT, eCA07Apres TEXT, eCA08Avant TEXT, eCA08Apres TEXT, "
                                        + "eCA09Avant TEXT, eCA09Apres TEXT, eCA10Avant TEXT, eCA10Apres TEXT, "
                                        + "eCA11Avant TEXT, eCA11Apres TEXT, eCA12Avant TEXT, eCA12Apres TEXT, "
                                        + "eCA13Avant TEXT, eCA13Apres TEXT, eCA14Avant TEXT, eCA14Apres TEXT, "
                                        + "eCA15Avant TEXT, eCA15Apres TEXT, "
                                        + "eCA16Avant TEXT, eCA16Apres TEXT, eCA17Avant TEXT, eCA17Apres TEXT, "
                                        + "eCA18Avant TEXT, eCA18Apres TEXT, eCA19Avant TEXT, eCA19Apres TEXT, "
                                        + "eCA20Avant TEXT, eCA20Apres TEXT, eCA21Avant TEXT, eCA21Apres TEXT, "
                                        + "eCA22Avant TEXT, eCA22Apres TEXT, eCA23Avant TEXT, eCA23Apres TEXT, "
                                        + "eCA24Avant TEXT, eCA24Apres TEXT, eCA25Avant TEXT, eCA25Apres TEXT)";
                cmmt.ExecuteNonQuery();

                // table contenant tous les actes EXIXIS avt et apres contrôle
                cmmt.CommandText = "CREATE TABLE IF NOT EXISTS EXI "
                                    + "(Finess TEXT, AnneeMois INTEGER, Finess_agreg TEXT, "
                                    + "Finess_bud_annexe TEXT, Segment INTEGER, "
                                    + "Etape INTEGER, CodeContr INTEGER, "
                                    + "IDRSF_Av TEXT, IDRSF_Ap TEXT, NumRSF_Av INTEGER, NumRSF_Ap INTEGER, NATProv INTEGER, "
                                    + "ACTE TEXT, ACTN TEXT, EXSN TEXT, EXTN TEXT)";
                cmmt.ExecuteNonQuery();

                // creation table arbo
                cmmt.CommandText = "CREATE TABLE IF NOT EXISTS ArboPRC "
                                    + "(PRCN TEXT, "
                                        + "ACTN TEXT, EXSN TEXT, NIVN INTEGER, ST1N TEXT, "
                                        + "ST2N TEXT, ST3N TEXT, ST4N TEXT, ST5N TEXT, ST6N TEXT, NIV3N INTEGER)";
                cmmt.ExecuteNonQuery();

                // table des libellés de résultats de test
                RenseignerLibellesTests(maConnexion);

                // RenseignerLibellesTests closes the connection it is given, so nothing after that
                // call can use maConnexion. A failure inside it shows its own message box, but
                // Preprocess still returns true and the run continues.
                return true;

            }
            catch (Exception ex)
            {
                // The box text is the stage message, the shared MERCI text, a blank line and the
                // exception message; returning false stops ApplyRules before Process.
                MessageBox.Show(Ressources.MessageInfoPreface.TRAITERRSFMODIFPRE + Ressources.MessageInfoPreface.MERCI +
                    Environment.NewLine + Environment.NewLine + ex.Message, Ressources.MessageInfoPreface.IDENTIFICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmmt != null)
                    cmmt.Dispose();
                // RenseignerLibellesTests may already have closed the connection by this point;
                // this Close runs either way.
                if (maConnexion != null)
                    maConnexion.Close();
            }
        }

        /// <summary>
        /// Writes four label rows into temp.ControleFact006 on the caller's connection. The rows
        /// differ only in their label text and share the numeric values 11, 1, 0, 0, 0 and 0.
        /// INSERT OR REPLACE replaces a conflicting row instead of failing, so whether all four
        /// rows stay side by side depends on that table's uniqueness constraints. Returns true on
        /// success, or shows a warning and returns false. Its finally block closes the connection
        /// it was given, not only its command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool RenseignerLibellesTests(SQLiteConnection maConnexion)
        {
            SQLiteCommand cmmt = null;
            string req = null;
            try
            {
                cmmt = maConnexion.CreateCommand();

                // intro des libellés de résultats de tests
                req = "INSERT OR REPLACE INTO temp.ControleFact006 ";
                // The doubled quote in l''individu is SQL's escape for one apostrophe inside a
                // string literal.
                req += "VALUES (11,1,0,0,0,'Contrôle de l''individu',0)";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();

                req = "INSERT OR REPLACE INTO temp.ControleFact006 ";
                req += "VALUES (11,1,0,0,0,'contrôle individu, présence de CB/Alertes inhibées/Avertissements',0)";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();

                req = "INSERT OR REPLACE INTO temp.ControleFact006 ";
                req += "VALUES (11,1,0,0,0,'controle individu, alertes et avertissements inhibés',0)";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();

                req = "INSERT OR REPLACE INTO temp.ControleFact006 ";
                req += "VALUES (11,1,0,0,0,'contrôle individu avec alertes, avertissements et CB',0)";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();

                return true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(Ressources.MessageInfoPreface.TRAITERRSFMODIFLIBTEST + Ressources.MessageInfoPreface.MERCI +
                    Environment.NewLine + Environment.NewLine + ex.Message, Ressources.MessageInfoPreface.IDENTIFICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmmt != null)
                    cmmt.Dispose();
                if (maConnexion != null)
                    maConnexion.Close();
            }
        }

        /// <summary>
        /// Fonction process
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Process()
        {
            // Runs twelve numbered steps on one connection. Each step is bracketed by setting
            // Suivi.DateHeureDebut, calling RenseigneInit and calling Renseigne with its own
            // Etapes value and title, so progress is reported even for steps 6 and 8, which run no
            // query. No explicit transaction is opened, so each statement commits on its own, and
            // an error midway leaves the earlier steps applied.
            SQLiteConnection maConnexion = null;
            SQLiteCommand cmmt = null;
            string req = null;
            try
            {
                maConnexion = new SQLiteConnection(Constantes.PROVIDER + paramSQLite.BaseSQLite + Constantes.VERSION);
                maConnexion.Open();

                cmmt = maConnexion.CreateCommand();

                // début 1ere requete
                Suivi.DateHeureDebut = DateTime.Now;
                // The start time is set just before RenseigneInit, and the matching Renseigne
                // after the queries repeats the same step id and title; every step below follows
                // this pattern.
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif01),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_RSF_MODIF_PREFACE,
                    Ressources.LibellesAffichage.DEBUT);
                // Both working tables are emptied first, so this run does not inherit rows from an
                // earlier one.
                req = "delete from temp.RSFPreface;";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                req = "delete from temp.ControleFact02;";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                IndexationRSF.CreationIndexTempCtl(maConnexion);
                // Copies, for control code 6, one row per distinct combination of the selected
                // columns of temp.ControleFact01. The left outer join with the IS NULL tests keeps
                // only keys (Finess, AnneeMois, before-identifier) not already present in
                // RSFPreface. Identifiers equal to '0=' are left out, because LIKE without
                // wildcards compares the whole string, ignoring ASCII case.
                req = "insert into temp.RSFPreface(Finess, AnneeMois, FINESS_AGREG, FINESS_BUD_ANNEXE, Segment, Etape, CodeContr, IDRSFAvant) ";
                req += "select distinct cf.Finess,cf.AnneeMois,cf.FINESS_AGREG,cf.FINESS_BUD_ANNEXE,cf.Segment,cf.Etape, cf.CodeContr, cf.IdentifiantRSFAvant ";
                req += "from temp.ControleFact01 cf left outer join temp.RSFPreface r ";
                req += "on cf.Finess = r.Finess ";
                req += "and cf.AnneeMois = r.AnneeMois ";
                req += "and cf.IdentifiantRSFAvant = r.IDRSFAvant ";
                req += "where r.Finess is null and r.AnneeMois is null and r.IDRSFAvant is null and cf.CodeContr = 6 and cf.IdentifiantRSFAvant not like '0='";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif01),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_RSF_MODIF_PREFACE,
                    Ressources.LibellesAffichage.DEBUT);

                // début 2eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif02),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_RSF_CREA_PREFACE,
                    Ressources.LibellesAffichage.DEBUT);
                // Adds the code 6 rows of temp.ControleFact01 whose key now matches a row in
                // RSFPreface, such as those step 1 just inserted, and this time without the '0='
                // filter. DISTINCT collapses the join's fan-out, so each distinct source row is
                // added once more and a key can then occur twice in RSFPreface.
                req = "insert into temp.RSFPreface(Finess, AnneeMois, FINESS_AGREG, FINESS_BUD_ANNEXE, Segment, Etape, CodeContr, IDRSFAvant) ";
                req += "select distinct cf.Finess,cf.AnneeMois,cf.FINESS_AGREG,cf.FINESS_BUD_ANNEXE,cf.Segment,cf.Etape, cf.CodeContr, cf.IdentifiantRSFAvant ";
                req += "from temp.ControleFact01 cf inner join temp.RSFPreface r "
                    + "on r.Finess = cf.Finess "
                    + "and r.AnneeMois = cf.AnneeMois "
                    + "and r.IDRSFAvant = cf.IdentifiantRSFAvant "
                    + "where cf.CodeContr = 6 ";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif02),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_RSF_CREA_PREFACE,
                    Ressources.LibellesAffichage.DEBUT);

                // début 3eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif03),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_CD_PREFACE,
                    Ressources.LibellesAffichage.DEBUT);
                // Deletes RSFPreface rows whose IdentifiantRSFAvant is null; steps 7, 9 and 11 run
                // this same delete again.
                req = "delete from temp.RSFPreface where IdentifiantRSFAvant is null";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif03),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_CD_PREFACE,
                    Ressources.LibellesAffichage.DEBUT);

                // The index is dropped and then created, so it is always built afresh over the
                // rows now in RSFPreface. It covers (Finess, AnneeMois), the leading columns of
                // the correlated lookups into RSFPreface in step 4.
                req = "drop index if exists temp.Indrsf02";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                // creation index
                req = "create index if not exists temp.Indrsf02 on RSFPreface(Finess, AnneeMois)";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();

                // début 4eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif04),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_CD,
                    Ressources.LibellesAffichage.DEBUT);
                // Copies the before-identifier from RSFPreface into temp.ControleFact02 for rows
                // with the same Finess, AnneeMois and before-number. The EXISTS clause limits the
                // update to rows that have a match; without it, unmatched rows would be set to
                // null, because a scalar subquery that finds no row yields null. When several rows
                // match, the subquery takes whichever row SQLite returns first.
                req = "update temp.ControleFact02 set IDRSFAvant = ("
                    + "select c.IdentifiantRSFAvant from temp.RSFPreface c where c.Finess = temp.ControleFact02.Finess "
                    + "and c.AnneeMois = temp.ControleFact02.AnneeMois "
                    + "and c.NumRSFAvant = temp.ControleFact02.NumRSFAvant) "
                    + "where exists("
                    + "select c.IdentifiantRSFAvant from temp.RSFPreface c where c.Finess = temp.ControleFact02.Finess "
                    + "and c.AnneeMois = temp.ControleFact02.AnneeMois "
                    + "and c.NumRSFAvant = temp.ControleFact02.NumRSFAvant) ";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();

                // Same lookup for the after-identifier, keyed on the after-number. The two updates
                // are independent, so a row can receive one value, both or neither.
                req = "update temp.ControleFact02 set IDRSFApres = ("
                    + "select c.IdentifiantRSFApres from temp.RSFPreface c where c.Finess = temp.ControleFact02.Finess ";
                req += "and c.AnneeMois = temp.ControleFact02.AnneeMois "
                    + "and c.NumRSFApres = temp.ControleFact02.NumRSFApres) ";
                req += "where exists("
                    + "select c.IdentifiantRSFApres from temp.RSFPreface c where c.Finess = temp.ControleFact02.Finess ";
                req += "and c.AnneeMois = temp.ControleFact02.AnneeMois "
                    + "and c.NumRSFApres = temp.ControleFact02.NumRSFApres) ";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif04),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_CD,
                    Ressources.LibellesAffichage.DEBUT);

                // début 5eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif05),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_RSF_MAJ_BASE_PREF,
                    Ressources.LibellesAffichage.DEBUT);
                // Fills CBAvant from the CBN field of the temp.eRSFPMSI_01 record with the same
                // identifier, Finess and AnneeMois. The EXISTS guard keeps the current value where
                // no record matches. SQLite resolves the unqualified RSFPreface by looking in temp
                // before main.
                req = "update RSFPreface set CBAvant = (";
                req += "select cb.CBN from temp.eRSFPMSI_01 cb ";
                req += "where cb.IDRSF=RSFPreface.IDRSFAvant and cb.FINESS = RSFPreface.Finess "
                    + "and cb.ANNEEMOIS = RSFPreface.AnneeMois) ";
                req += "where exists(select cb.CBN from temp.eRSFPMSI_01 cb ";
                req += "where cb.IDRSF=RSFPreface.IDRSFAvant and cb.FINESS = RSFPreface.Finess "
                    + "and cb.ANNEEMOIS = RSFPreface.AnneeMois) ";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                // nettoyager champs cb && autres à nothing
                req = "update RSFPreface set CBAvant = null where CBAvant='|' or CBAvant='BlocBUM vide|'";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif05),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_RSF_MAJ_BASE_PREF,
                    Ressources.LibellesAffichage.DEBUT);

                // début 6eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                // Steps 6 and 8 only record their start and end in Suivi; no query runs between
                // the two calls.
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif06),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_RSF_MAJ_BASE_PREF_TEMP,
                    Ressources.LibellesAffichage.DEBUT);
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif06),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_CONTROLE_RSF_MAJ_BASE_PREF_TEMP,
                    Ressources.LibellesAffichage.DEBUT);

                // début 7eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif07),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_ARBO,
                    Ressources.LibellesAffichage.DEBUT);
                req = "delete from temp.RSFPreface where IdentifiantRSFAvant is null";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif07),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_ARBO,
                    Ressources.LibellesAffichage.DEBUT);

                // début 8eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif08),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_ARBO_EXIXIS,
                    Ressources.LibellesAffichage.DEBUT);
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif08),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_ARBO_EXIXIS,
                    Ressources.LibellesAffichage.DEBUT);

                // début 9eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif09),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_EXIXIS,
                    Ressources.LibellesAffichage.DEBUT);
                req = "delete from temp.RSFPreface where IdentifiantRSFAvant is null";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif09),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_EXIXIS,
                    Ressources.LibellesAffichage.DEBUT);

                // début 10eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif10),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_COMPARE,
                    Ressources.LibellesAffichage.DEBUT);
                // Adds one EXI row per distinct result for each code 6 row of temp.ControleFact01,
                // looking up the before and after codes in main.bdna_cdtarif by exact match on
                // CDN. ACTE and ACTN drop the code's second character and keep at most the nine
                // characters after it. For a CDN of 'X1234567890', substr(...,1,1) gives 'X' and
                // substr(...,3,9) gives '234567890', so the result is 'X234567890'.
                req = "insert into EXI (Finess, AnneeMois, Finess_agreg, Finess_bud_annexe, "
                    + "Segment, Etape, CodeContr, IDRSF_Av, IDRSF_Ap, NumRSF_Av, NumRSF_Ap, NATProv, "
                    + "ACTE, ACTN, EXSN, EXTN) select distinct ";
                // EXTN keeps the full after code, and NATProv and EXSN are written as null.
                // Because of the left joins, an unmatched code gives null in ACTE, ACTN and EXTN,
                // since concatenating null yields null. The unqualified EXI resolves to temp.EXI
                // if that table exists, otherwise to main.
                req += "c.Finess, c.AnneeMois, c.Finess_agreg, c.Finess_bud_annexe, "
                    + "c.Segment, c.Etape, c.CodeContr, c.IDRSF_Av, c.IDRSF_Ap, c.NumRSF_Av, c.NumRSF_Ap, null as NAT, "
                    + "substr(a.CDN,1,1)||substr(a.CDN,3,9) as ACTE, "
                    + "substr(b.CDN,1,1)||substr(b.CDN,3,9) as ACTN,"
                    + "null as EXSN, b.CDN as EXTN ";
                req += "from temp.ControleFact01 c "
                    + "left join main.bdna_cdtarif a on c.CBAvant = a.CDN "
                    + "left join main.bdna_cdtarif b on c.CBApres = b.CDN "
                    + "where CodeContr = 6";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif10),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_COMPARE,
                    Ressources.LibellesAffichage.DEBUT);

                // début 11eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif11),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_ECA,
                    Ressources.LibellesAffichage.DEBUT);
                req = "delete from temp.RSFPreface where IdentifiantRSFAvant is null";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif11),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_ECA,
                    Ressources.LibellesAffichage.DEBUT);

                // début 12eme requete
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif12),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_MAJ,
                    Ressources.LibellesAffichage.DEBUT);
                // Deletes rows of main.eRSFPMSI_09 that have an EXI entry with the same
                // before-number, AnneeMois, Finess, ACTN and EXTN, limited to control codes 15 to
                // 17 inclusive. Only the existence of a matching row counts; the text selected in
                // the subquery is never used. A row whose ACTN or EXTN is null on either side is
                // never deleted, because null never compares equal.
                cmmt.CommandText = "delete from main.eRSFPMSI_09 where exists("
                    + "select 'CodeActEx='||ctl.ACTN||'/EXSN='||ctl.EXSN from temp.EXI ctl "
                    + "where ctl.NumRSF_Av = eRSFPMSI_09.NumRSFAv "
                    + "and ctl.AnneeMois = eRSFPMSI_09.ANNEEMOIS "
                    + "and ctl.FINESS = eRSFPMSI_09.FINESS "
                    + "and ctl.ACTN = eRSFPMSI_09.ACTN "
                    + "and ctl.EXTN = eRSFPMSI_09.EXTN "
                    + "and ctl.CodeContr between 15 and 17)";
                cmmt.ExecuteNonQuery();

                // Second pass with the same match, but comparing EXI's after-number to the same
                // NumRSFAv column, so a row goes if either number of an EXI entry points at it.
                // The rows added in step 10 all carry code 6, so neither pass matches them.
                req = "delete from main.eRSFPMSI_09 where exists("
                    + "select 'CodeActEx='||ctl.ACTN||'/EXSN='||ctl.EXSN from temp.EXI ctl "
                    + "where ctl.NumRSF_Ap = eRSFPMSI_09.NumRSFAv "
                    + "and ctl.AnneeMois = eRSFPMSI_09.ANNEEMOIS ";
                req += "and ctl.FINESS = eRSFPMSI_09.FINESS "
                    + "and ctl.ACTN = eRSFPMSI_09.ACTN "
                    + "and ctl.EXTN = eRSFPMSI_09.EXTN "
                    + "and ctl.CodeContr between 15 and 17)";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementControleRSFModif12),
                    Ressources.LibellesAffichage.TITRE_TRAITEMENT_PREFACE_MAJ,
                    Ressources.LibellesAffichage.DEBUT);

                return true;

            }
            catch (Exception ex)
            {
                // After this failure, PostProcess and CreateLog do not run, while the statements
                // that already ran in Process stay committed.
                MessageBox.Show(Ressources.MessageInfoPreface.TRAITERRSFMODIFTRAI + Ressources.MessageInfoPreface.MERCI +
                    Environment.NewLine + Environment.NewLine + ex.Message, Ressources.MessageInfoPreface.IDENTIFICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmmt != null)
                    cmmt.Dispose();
                if (maConnexion != null)
                    maConnexion.Close();
            }
        }

        /// <summary>
        /// fonction PostProcess
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PostProcess()
        {
            // Copies every distinct row of temp.ControleFact02 into ControleFact02 on a fresh
            // connection. The INSERT has no column list, so the selected columns are matched to
            // the target's columns by position only. The listed order matches the CREATE TABLE in
            // Preprocess, and adding or reordering a column there requires the same change here.
            // DISTINCT drops rows that are identical in every column, treating nulls as equal for
            // this purpose.
            SQLiteConnection maConnexion = null;
            SQLiteCommand cmmt = null;
            string req = null;
            try
            {
                maConnexion = new SQLiteConnection(Constantes.PROVIDER + paramSQLite.BaseSQLite + Constantes.VERSION);
                maConnexion.Open();

                cmmt = maConnexion.CreateCommand();

                req = "insert into ControleFact02 select distinct Finess,AnneeMois,FINESS_AGREG,FINESS_BUD_ANNEXE,";
                req += "Segment,Etape,CodeContr,IDRSFAvant,IDRSFApres,NumRSFAvant,NumRSFApres,"
                            + "CBAvant,CBApres,NATAvant,NATApres,CONAvant,CONApres,DIMAvant,DIMApres,"
                            + "eCA01Avant,eCA01Apres,eCA02Avant,eCA02Apres,eCA03Avant,eCA03Apres,"
                            + "eCA04Avant,eCA04Apres,eCA05Avant,eCA05Apres,eCA06Avant,eCA06Apres,"
                            + "eCA07Avant,eCA07Apres,eCA08Avant,eCA08Apres,eCA09Avant,eCA09Apres,"
                            + "eCA10Avant,eCA10Apres,eCA11Avant,eCA11Apres,eCA12Avant,eCA12Apres,"
                            + "eCA13Avant,eCA13Apres,eCA14Avant,eCA14Apres,eCA15Avant,eCA15Apres,"
                            + "eCA16Avant,eCA16Apres,eCA17Avant,eCA17Apres,eCA18Avant,eCA18Apres,"
                            + "eCA19Avant,eCA19Apres,eCA20Avant,eCA20Apres,eCA21Avant,eCA21Apres,"
                            + "eCA22Avant,eCA22Apres,eCA23Avant,eCA23Apres,eCA24Avant,eCA24Apres,"
                            + "eCA25Avant,eCA25Apres ";
                req += "from temp.ControleFact02";
                cmmt.CommandText = req;
                cmmt.ExecuteNonQuery();

                return true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(Ressources.MessageInfoPreface.TRAITERRSFMODIFPOST + Ressources.MessageInfoPreface.MERCI +
                    Environment.NewLine + Environment.NewLine + ex.Message, Ressources.MessageInfoPreface.IDENTIFICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmmt != null)
                    cmmt.Dispose();
                if (maConnexion != null)
                    maConnexion.Close();
            }
        }

        /// <summary>
        /// Writes two text files. The summary counts temp.ControleFact02 rows per label of category
        /// 11 in main.ControleCode. The detail lists before and after identifiers from RSFPreface
        /// whose numbers have matching FLCod 59 records in main.eRSFPMSI_09 and main.eRSFPMSI_30.
        /// Both files are deleted and recreated on each run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CreateLog()
        {
            SQLiteConnection maConnexion = null;
            SQLiteCommand cmmt = null;
            string req = null;
            SQLiteDataReader rdr = null;
            StreamWriter SWUn = null;
            StreamWriter SWDix = null;
            try
            {
                maConnexion = new SQLiteConnection(Constantes.PROVIDER + paramSQLite.BaseSQLite + Constantes.VERSION);
                maConnexion.Open();

                cmmt = maConnexion.CreateCommand();

                // ecriture de la synthese
                File.Delete(MoteurPreface.FicCtlFactModifSynt);
                File.Delete(MoteurPreface.FicCtlFactModifDetail);

                // Encoding.Default is the platform's default encoding, so the bytes written for
                // accented labels depend on the runtime and machine.
                SWUn = new StreamWriter(MoteurPreface.FicCtlFactModifSynt, false, Encoding.Default);
                SWDix = new StreamWriter(MoteurPreface.FicCtlFactModifDetail, false, Encoding.Default);

                // The inner join keeps only rows whose CodeContr has a ControleCode entry of
                // category 11; rows with any other code are not counted. Each label gives one row
                // with its count.
                req = "select distinct cActe.LIBELLE, count(*) from temp.ControleFact02 c ";
                req += "inner join main.ControleCode cActe on c.CodeContr = cActe.CODE ";
                req += "where cActe.CATEGORIE = 11 ";
                req += "group by cActe.LIBELLE";
                cmmt.CommandText = req;
                rdr = cmmt.ExecuteReader();
                SWUn.WriteLine("***************************************************");
                SWUn.WriteLine("*** Synthèse du contrôle DES REGROUPEMENTS GHA ***");
                SWUn.WriteLine("***************************************************");
                // Each group writes a line with the label and its count, a fixed line, then a
                // blank line; with no matching rows, only the three header lines are written.
                while (rdr.Read())
                {
                    SWUn.WriteLine("- {0}\t\t : {1}", rdr[0].ToString(), rdr[1].ToString());
                    SWUn.WriteLine("\t\t     Il va être réajusté", rdr[1].ToString());
                    SWUn.WriteLine();
                }
                // The reader is closed before the same command runs the detail query. The summary
                // writer is closed here, so the summary is complete even if that query fails; the
                // second Close in finally then has nothing left to do.
                rdr.Close();
                SWUn.Close();

                // ecriture détail
                req = "select RSFPreface.IDRSFavant, RSFPreface.IDRSFApres, RSFPreface.CodeContr "
                    + "from main.eRSFPMSI_09, main.eRSFPMSI_30, RSFPreface ";
                req += "where eRSFPMSI_09.FLCod like '59' AND "
                    + "eRSFPMSI_30.FLCod like '59' AND "
                    + "eRSFPMSI_09.NumRSFAv = RSFPreface.NumRSFAvant AND "
                    + "eRSFPMSI_30.NumRSFAv = RSFPreface.NumRSFApres AND "
                    + "(eRSFPMSI_09.CON = eRSFPMSI_30.CON) AND "
                    + "(eRSFPMSI_09.FINESS = RSFPreface.Finess AND eRSFPMSI_09.FINESS = eRSFPMSI_30.FINESS) AND "
                    + "(eRSFPMSI_09.ANNEEMOIS=RSFPreface.AnneeMois AND eRSFPMSI_30.ANNEEMOIS=RSFPreface.AnneeMois) AND ";
                req += "RSFPreface.NumRSFAvant <> RSFPreface.NumRSFApres AND RSFPreface.NumRSFAvant <> '' AND "
                    + "RSFPreface.NumRSFApres <> ''";
                cmmt.CommandText = req;
                rdr = cmmt.ExecuteReader();
                SWDix.WriteLine("*** Details du contrôle DES REGROUPEMENTS GHS(RGHS)***");
                while (rdr.Read())
                {
                    // Each matching row gives one line naming the before identifier and then the
                    // after identifier.
                    SWDix.WriteLine("- {0} va passer à {1}", rdr[0].ToString(), rdr[1].ToString(), rdr[2].ToString());
                }
                // Returning from inside try still runs finally, which closes SWDix and so flushes
                // the detail lines to the file.
                return true;

            }
            catch (Exception ex)
            {
                // On failure the files may be left empty or partly written, because they were
                // deleted and reopened before the queries ran.
                MessageBox.Show(Ressources.MessageInfoPreface.TRAITERRSFMODIFLOG + Ressources.MessageInfoPreface.MERCI +
                    Environment.NewLine + Environment.NewLine + ex.Message, Ressources.MessageInfoPreface.IDENTIFICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The writers are closed before the reader, command and connection; SWUn may
                // already be closed by this point, and closing it again has no effect.
                if (SWUn != null)
                    SWUn.Close();
                if (SWDix != null)
                    SWDix.Close();
                if (rdr != null)
                    rdr.Close();
                if (cmmt != null)
                    cmmt.Dispose();
                if (maConnexion != null)
                    maConnexion.Close();
            }
        }

        #endregion
    }
}
