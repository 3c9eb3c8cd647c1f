/*
 * Builds a set of export comparison tables in a SQLite database by running fixed SQL text
 * assembled from EtapesTXT fragments. CreationTablesExport drives the work in this order: the
 * after-table builder with eight flags read from MoteurGenrsa, then the before-table builder, then
 * the modification-table builder, then ModificationRSS.ControleNbModificationsRss. It stops at the
 * first step that returns false. Each builder opens its own connection, sends every statement
 * through one command object, and around each stage sets Suivi.DateHeureDebut and reports through
 * Suivi.Renseigne. Any exception inside a builder is shown in a message box and becomes a false
 * return, and nothing here undoes statements that already ran.
 */
using System;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using System.Data.SQLite;
using System.Data.Common;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Controle;
using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences
{
    /// <summary>
    /// Holds only static builders and declares no fields, so state between calls lives in the
    /// database and in the static members of Suivi and MoteurGenrsa.
    /// </summary>
    class CreerTablesExport
    {
        /// <summary>
        /// NoInlining keeps each of these methods as its own call frame instead of letting the JIT
        /// merge its body into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreationTablesExport()
        {
            // The eight MoteurGenrsa flags are passed by position in the order med, dmi, po, pie,
            // diap, medatu, medthrombo, orp, so swapping two of them runs the wrong optional
            // blocks. A false result skips every later step.
            if(!GenererTableExportAfter(MoteurGenrsa.BooleenTableMedComparaisonExiste, MoteurGenrsa.BooleenTableDMIComparaisonExiste, MoteurGenrsa.BooleenTablePOComparaisonExiste, MoteurGenrsa.BooleenTablePIEComparaisonExiste, MoteurGenrsa.BooleenTableDiapComparaisonExiste, MoteurGenrsa.BooleenTableMedAtuComparaisonExiste, MoteurGenrsa.BooleenTableMedThromboComparaisonExiste, MoteurGenrsa.BooleenTableOrpComparaisonExiste))
                return false;

            // Each builder shows its own error message before returning false, so this method only
            // passes the failure on without adding a message of its own.
            if (!GenererTableExportBefore())
                return false;

            if (!GenereTableExportLamdaModif())
                return false;

            // Runs only when all three builders succeeded, and its result is passed through
            // unchanged as the result of the whole sequence.
            if (!ModificationRSS.ControleNbModificationsRss())
                return false;

            return true;
        }

        /// <summary>
        /// Rebuilds the after-side tables and then the modification export on one connection. The
        /// modified-RSS stage, the new-RSS stage and the final export part always run. Each true
        /// flag adds three stages for its category (new, modified, deleted), and each stage ends
        /// with its own progress report. With all eight flags false, only the RSS stages and the
        /// final part run. Returns true after the finalisation report, or false after showing the
        /// error from any failed statement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GenererTableExportAfter(bool med, bool dmi, bool po, bool pie, bool diap, bool medatu, bool medthrombo,bool orp)
        {
            // Both objects are declared outside the try so the finally block can release them.
            // They stay null if Open or CreateCommand throws before assignment, and the null
            // checks in finally cover that case.
            SQLiteConnection _SQLiteConnection = null;
            SQLiteCommand _sqLiteCommand = null;

            // View names are spliced between a join fragment and a condition fragment. Every
            // optional block uses these same two local names, and GenererTableExportBefore
            // declares the supplement view name again on its own.
            string vueSejour = "VSejour";
            string vueSupplement = "VSupplementBase";

            try
            {
                // Start time for the first stage. It is set again before each later stage, so each
                // Renseigne call comes after a fresh start time.
                Suivi.DateHeureDebut = DateTime.Now;
                // The connection string is the EtapesTXT.Connexion prefix with the configured
                // SQLite setting appended directly, with no separator added here.
                _SQLiteConnection = new SQLiteConnection(EtapesTXT.Connexion + paramSQLite.ConnectionSQLite);
                _SQLiteConnection.Open();
                _sqLiteCommand = _SQLiteConnection.CreateCommand();

                // TableExportAPres

                _sqLiteCommand.CommandText = EtapesTXT.DropTableTable_export_apres;
                // The drop statement runs alone before any creation batch. If it throws, the
                // method goes straight to the catch and nothing else runs.
                _sqLiteCommand.ExecuteNonQuery();

                // The same leading fragment is sent three times, each time followed by a different
                // index fragment, as three separate batches. An error in any batch ends the method
                // with the earlier batches already applied.
                string requete = EtapesTXT.CreateTable_export_apres_RSSModif;
                requete += EtapesTXT.CreateTableExportIndex_export_apres;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                requete = EtapesTXT.CreateTable_export_apres_RSSModif;
                requete += EtapesTXT.CreateTableExportIndex_export_apres2;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                requete = EtapesTXT.CreateTable_export_apres_RSSModif;
                requete += EtapesTXT.CreateTableExportIndex_export_apres3;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                // The collation statement runs by itself after the three index batches. It has
                // therefore already executed when the modified-RSS batch below runs.
                _sqLiteCommand.CommandText = EtapesTXT.CollateNocase;
                _sqLiteCommand.ExecuteNonQuery();

                // This first data stage uses the prefix CreateTableExportApres_RSSModif. All later
                // stages share CreateTableExportApres instead. It joins the stay view through
                // ModificationsDiag1ModifJoin1.
                requete = EtapesTXT.CreateTableExportApres_RSSModif;
                requete += EtapesTXT.ModificationsDiag1Modif;
                requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.ModificationsDiag1ModifJoin1;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                // The Etapes.Genrsa member is converted to its integer value and used as the step
                // id. The resource text is the label, and StatutEnCours is the status recorded for
                // this stage.
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterRSSModifies), Resource.TablesExportAfterRSSModifies, EtapesTXT.StatutEnCours);

                Suivi.DateHeureDebut = DateTime.Now;
                // New-RSS stage: the shared prefix, the new-RSS insert fragment, and one join to
                // the stay view with its own condition. It is not gated by any flag.
                requete = EtapesTXT.CreateTableExportApres;
                requete += EtapesTXT.InsertTableExportApresRSSNouveau;
                requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableExportApresRSSNouveau;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterRSSNouveaux), Resource.TablesExportAfterRSSNouveaux, EtapesTXT.StatutEnCours);


                // MED block. The new and deleted stages join both the stay view and the supplement
                // view, while the modified stage joins only the stay view. Every category block
                // below repeats this three-stage shape.
                if (med)
                {
                    // nouveaux MED

                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresMEDNouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableExportApresMEDNouveau;
                    // WhereTableExportApresMEDNouveau2 is the supplement-view condition reused by
                    // the new and deleted stages of every category, not only MED. Editing it
                    // changes all sixteen of those stages.
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterMEDNouveaux), Resource.TablesExportAfterMEDNouveaux, EtapesTXT.StatutEnCours);

                    // Modifies MED
                    Suivi.DateHeureDebut = DateTime.Now;
                    // The modified stage has no supplement-view join. Its only condition is the
                    // category's own modified fragment on the stay view.
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresMEDModifie;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableMedModifiedApres;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterMEDModifies), Resource.TablesExportAfterMEDModifies, EtapesTXT.StatutEnCours);

                    // Supprimés MED
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresMEDSupprime;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableMedSuppressedApres;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterMEDSupprimes), Resource.TablesExportAfterMEDSupprimes, EtapesTXT.StatutEnCours);
                }

                // Runs only when the DMI flag passed in is true. The fragments are DMI-specific,
                // except the shared supplement condition.
                if (dmi)
                {
                    // Nouveaux DMI
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresDMINouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableExportApresDMINouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterDMINouveaux), Resource.TablesExportAfterDMINouveaux, EtapesTXT.StatutEnCours);

                    // Modifies DMI
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresDMIModifie;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableDMIModifiedApres;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterDMIModifies), Resource.TablesExportAfterDMIModifies, EtapesTXT.StatutEnCours);

                    // Supprimés DMI
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresDMISupprime;
                    // Each category has its own deleted and modified condition fragments. Only the
                    // supplement condition after the second join is common to all of them.
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableDMIListSuppApres;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterDMISupprimes), Resource.TablesExportAfterDMISupprimes, EtapesTXT.StatutEnCours);
                }
                // PO block, gated by its flag, following the same new, modified and deleted order
                // as MED.
                if (po)
                {
                    // Nouveaux PO
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresPONouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableExportApresPONouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterPONouveaux), Resource.TablesExportAfterPONouveaux, EtapesTXT.StatutEnCours);

                    // Modifies PO
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresPOModifie;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTablePOModifiedApres;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterPOModifies), Resource.TablesExportAfterPOModifies, EtapesTXT.StatutEnCours);

                    // Supprimés PO
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresPOSupprime;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTablePOListSuppApres;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterPOSupprimes), Resource.TablesExportAfterPOSupprimes, EtapesTXT.StatutEnCours);
                }
                // PIE block, gated by its flag. Its deleted stage uses WhereTablePIESuppApres as
                // its condition.
                if (pie)
                {
                    // Nouveaux PIE
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresPIENouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableExportApresPIENouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterPIENouveaux), Resource.TablesExportAfterPIENouveaux, EtapesTXT.StatutEnCours);

                    // Modifies PIE
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresPIEModifie;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTablePIEModifiedApres;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterPIEModifies), Resource.TablesExportAfterPIEModifies, EtapesTXT.StatutEnCours);

                    // Supprimés PIE
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresPIESupprime;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTablePIESuppApres;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterPIESupprimes), Resource.TablesExportAfterPIESupprimes, EtapesTXT.StatutEnCours);
                }

                // DIAP block, gated by its flag. It follows the same three-stage shape, and each
                // stage sends one command and makes one progress report.
                if (diap)
                {
                    // Nouveaux DIAP
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresDIAPNouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableExportApresDIAPNouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;


                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterDIAPNouveaux), Resource.TablesExportAfterDIAPNouveaux, EtapesTXT.StatutEnCours);

                    // Modifies DIAP
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresDIAPModifie;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableDIAPModifiedApres;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterDIAPModifies), Resource.TablesExportAfterDIAPModifies, EtapesTXT.StatutEnCours);

                    // Supprimés DIAP
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresDIAPSupprime;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableDIAPListSuppApres;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;
                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterDIAPSupprimes), Resource.TablesExportAfterDIAPSupprimes, EtapesTXT.StatutEnCours);
                }

                // MEDATU block, gated by the medatu flag, which comes from the sixth MoteurGenrsa
                // argument.
                if (medatu)
                {

                    // Nouveaux MEDATU
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresMedatuNouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableExportApresMedatuNouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterMEDAtuNouveaux), Resource.TablesExportAfterMEDAtuNouveaux, EtapesTXT.StatutEnCours);

                    // Modifies MEDATU
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresMedatuModifie;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableMedatuModifiedApres;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterMEDAtuModifies), Resource.TablesExportAfterMEDAtuModifies, EtapesTXT.StatutEnCours);

                    // Supprimés MEDATU
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresMedatuSupprime;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableMedatuListSuppApres;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterMEDAtuSupprimes), Resource.TablesExportAfterMEDAtuSupprimes, EtapesTXT.StatutEnCours);

                }

                // MEDTHROMBO block, gated by the seventh flag, with the same shape and the shared
                // supplement condition on new and deleted rows.
                if (medthrombo)
                {
                    // Nouveaux MEDTHROMBO
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresMedthromboNouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableExportApresMedthromboNouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterMEDThromboNouveaux), Resource.TablesExportAfterMEDThromboNouveaux, EtapesTXT.StatutEnCours);

                    // Modifies MEDTHROMBO
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresMedthromboModifie;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableMedthromboModifiedApres;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterMEDThromboModifies), Resource.TablesExportAfterMEDThromboModifies, EtapesTXT.StatutEnCours);

                    // Supprimés MEDTHROMBO
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresMedthromboSupprime;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableMedthromboListSuppApres;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterMEDThromboSupprimes), Resource.TablesExportAfterMEDThromboSupprimes, EtapesTXT.StatutEnCours);

                }

                // ORP block, gated by the last flag. It is the final optional part before the
                // mandatory export steps.
                if(orp)
                {
                    // Nouveaux ORP
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresOrpNouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableExportApresOrpNouveau;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterORPNouveaux), Resource.TablesExportAfterORPNouveaux, EtapesTXT.StatutEnCours);

                    // Modifies ORP
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresOrpModifie;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableOrpModifiedApres;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterORPModifies), Resource.TablesExportAfterORPModifies, EtapesTXT.StatutEnCours);

                    // Supprimés ORP
                    Suivi.DateHeureDebut = DateTime.Now;
                    requete = EtapesTXT.CreateTableExportApres;
                    requete += EtapesTXT.InsertTableExportApresOrpSupprime;
                    requete += EtapesTXT.JoinTableExportApres + vueSejour + EtapesTXT.WhereTableOrpListSuppApres;
                    requete += EtapesTXT.JoinTableExportApres + vueSupplement + EtapesTXT.WhereTableExportApresMEDNouveau2;

                    _sqLiteCommand.CommandText = requete;
                    _sqLiteCommand.ExecuteNonQuery();

                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterORPSupprimes), Resource.TablesExportAfterORPSupprimes, EtapesTXT.StatutEnCours);
                }

                // The final export part runs whatever the flags are. The modification table and
                // its index are created as two separate statements before any batch fills them.
                Suivi.DateHeureDebut = DateTime.Now;
                _sqLiteCommand.CommandText = EtapesTXT.CreateTableExportLamdaModif;
                _sqLiteCommand.ExecuteNonQuery();
                _sqLiteCommand.CommandText = EtapesTXT.CreateTableExportIndex;
                _sqLiteCommand.ExecuteNonQuery();

                // This batch combines the RSS fill of the modification table with
                // ProcedureCallTiretIndex. The same trailing fragment also ends the two later
                // DestinationGenrsaModifLamda batches.
                requete = EtapesTXT.CreateTableExportLamdaModif2RSS;
                requete += EtapesTXT.ExportLamdaModifFinMasque;
                requete += EtapesTXT.ProcedureCallTiretIndex;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                // CalculGhm runs alone, after the RSS fill and before the export batch, so every
                // export fragment below executes after it.
                _sqLiteCommand.CommandText = EtapesTXT.CalculGhm;
                _sqLiteCommand.ExecuteNonQuery();

                // One command text carries the BeginTransaction fragment followed by five export
                // fragments. System.Data.SQLite executes the statements of a command text one
                // after another, and the first failing statement throws into the catch.
                requete = EtapesTXT.BeginTransaction;
                requete += EtapesTXT.Export_lamda_rss;
                requete += EtapesTXT.Export_lamda_anom_modif;
                requete += EtapesTXT.Export_lamda_rss_anom_modif;
                requete += EtapesTXT.Export_lamda_fich_comp;
                requete += EtapesTXT.Export_lamda_rss_tarif_modif;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                // Sent as its own command after the five-fragment batch rather than appended to
                // it.
                _sqLiteCommand.CommandText = EtapesTXT.Export_lamda_rss_tarif_anom_modif;
                _sqLiteCommand.ExecuteNonQuery();

                // Two batches that differ only in their destination fragment,
                // DestinationGenrsaModifLamda and then DestinationGenrsaModifLamda2. Both reuse
                // the same create, end and procedure fragments.
                requete = EtapesTXT.CreateTableExportLamdaModifTiret;
                requete += EtapesTXT.ExportLamdaModifFin;
                requete += EtapesTXT.DestinationGenrsaModifLamda;
                requete += EtapesTXT.ProcedureCallTiretIndex;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                requete = EtapesTXT.CreateTableExportLamdaModifTiret;
                requete += EtapesTXT.ExportLamdaModifFin;
                requete += EtapesTXT.DestinationGenrsaModifLamda2;
                requete += EtapesTXT.ProcedureCallTiretIndex;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                // Three finalisation statements run in this order as separate commands. The report
                // after them is the only progress report for the whole final part.
                _sqLiteCommand.CommandText = EtapesTXT.FinalisationExportLamdaModif1;
                _sqLiteCommand.ExecuteNonQuery();
                _sqLiteCommand.CommandText = EtapesTXT.FinalisationExportLamdaModif2;
                _sqLiteCommand.ExecuteNonQuery();
                _sqLiteCommand.CommandText = EtapesTXT.FinalisationExportLamdaModif3;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportAfterFinalisation), Resource.TablesExportAfterFinalisation, EtapesTXT.StatutEnCours);
                // Reached only when every statement above succeeded. Returning from inside the try
                // still runs the finally block.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from opening the connection to the last statement, is shown with
                // its message under the after-table title. The false result then makes
                // CreationTablesExport stop.
                MessageBox.Show(EtapesTXT.TablesExportAfter + EtapesTXT.MessageErreurCommun + Environment.NewLine + Environment.NewLine + ex.Message, EtapesTXT.ExportAfterErreurTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The command is disposed before the connection is closed. The checks skip objects
                // that were never created.
                if (_sqLiteCommand != null)
                    _sqLiteCommand.Dispose();
                if (_SQLiteConnection != null)
                    _SQLiteConnection.Close();
            }
        }

        /// <summary>
        /// Rebuilds the before-side table. It first creates it as a copy of a source table, then
        /// adds modified-RSS rows, three indexes and deleted-RSS rows, with one progress report per
        /// group. It joins only the supplement view, never the stay view. Returns true after the
        /// deleted-RSS report, or false after showing any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GenererTableExportBefore()
        {
            SQLiteConnection _SQLiteConnection = null;
            SQLiteCommand _sqLiteCommand = null;
            string requete = null;

            string vueSupplement = "VSupplementBase";

            try
            {
                Suivi.DateHeureDebut = DateTime.Now;
                _SQLiteConnection = new SQLiteConnection(EtapesTXT.Connexion + paramSQLite.ConnectionSQLite);
                _SQLiteConnection.Open();
                _sqLiteCommand = _SQLiteConnection.CreateCommand();

                // TableExportAvant
                _sqLiteCommand.CommandText = EtapesTXT.DropTableTable_export_avant;
                _sqLiteCommand.ExecuteNonQuery();

                // This is the only statement whose text is partly written here. The table is
                // created as a full copy of the table named by SourceGenrsaModifLamda, so its
                // columns follow that source.
                _sqLiteCommand.CommandText = "CREATE TABLE Table_export_avant AS select * from " + EtapesTXT.SourceGenrsaModifLamda;
                _sqLiteCommand.ExecuteNonQuery();

                // The supplement view name is spliced three times around the Diag1 fragments, so
                // those fragments expect a table or view name in exactly those places.
                requete = EtapesTXT.CreateTableExportAvant_RSSModif_a;
                requete += EtapesTXT.ModificationsDiag1_a_Modif + vueSupplement + EtapesTXT.ModificationsDiag1_a_ModifJoin1 + vueSupplement;
                requete += EtapesTXT.ModificationsDiag1_a_ModifJoin2 + vueSupplement + EtapesTXT.ModificationsDiag1_a_ModifJoin3;
                requete += EtapesTXT.ModificationsDiag1_a_ModifJoin4;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                // The three index statements run after the modified-RSS batch and before the
                // deleted-RSS batch. The first group is indexed as soon as it is filled.
                _sqLiteCommand.CommandText = EtapesTXT.IndexTableExportAvant1;
                _sqLiteCommand.ExecuteNonQuery();
                _sqLiteCommand.CommandText = EtapesTXT.IndexTableExportAvant2;
                _sqLiteCommand.ExecuteNonQuery();
                _sqLiteCommand.CommandText = EtapesTXT.IndexTableExportAvant3;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportBeforeRSSModifies), Resource.TablesExportBeforeRSSModifies, EtapesTXT.StatutEnCours);

                // supprimés
                Suivi.DateHeureDebut = DateTime.Now;
                // The deleted-RSS batch splices the supplement view four times and ends with
                // ModificationsDiag1_a_ModifJoin3, the fragment the modified batch also uses.
                // Editing that fragment affects both batches.
                requete = EtapesTXT.CreateTableExportAvant;
                requete += EtapesTXT.InsertTableExportAvantRSSSupprime + vueSupplement + EtapesTXT.JoinTableExportAvant + vueSupplement + EtapesTXT.WhereTableExportAvantRSSSupprime2 + vueSupplement;
                requete += EtapesTXT.WhereTableExportAvantRSSSupprime + vueSupplement + EtapesTXT.ModificationsDiag1_a_ModifJoin3;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                // Three finalisation statements run after both data batches, each sent on its own
                // and in this order.
                _sqLiteCommand.CommandText = EtapesTXT.FinalisationTableExportAvant1;
                _sqLiteCommand.ExecuteNonQuery();
                _sqLiteCommand.CommandText = EtapesTXT.FinalisationTableExportAvant2;
                _sqLiteCommand.ExecuteNonQuery();
                _sqLiteCommand.CommandText = EtapesTXT.FinalisationTableExportAvant3;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesExportBeforeRSSSupprimes), Resource.TablesExportBeforeRSSSupprimes, EtapesTXT.StatutEnCours);

                return true;
            }
            catch (Exception ex)
            {
                // Errors are reported under the before-table title, and the false result stops
                // CreationTablesExport before the modification table is built.
                MessageBox.Show(EtapesTXT.TablesExportBefore + EtapesTXT.MessageErreurCommun + Environment.NewLine + Environment.NewLine + ex.Message, EtapesTXT.ExportBeforeErreurTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (_sqLiteCommand != null)
                    _sqLiteCommand.Dispose();
                if (_SQLiteConnection != null)
                    _SQLiteConnection.Close();
            }
        }

        /// <summary>
        /// Builds the modification table rows. It runs a drop statement, seven column batches and
        /// an index, then seven insert groups, and reports each group separately. Every insert
        /// group starts with InsertTableExportLamdaModifDdeb and differs only in its select, join
        /// and condition fragments. CreationTablesExport calls it after both the after and before
        /// builders, whose tables its fragments are named after.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GenereTableExportLamdaModif()
        {
            SQLiteConnection _SQLiteConnection = null;
            SQLiteCommand _sqLiteCommand = null;
            string requete = null;
            
            try
            {
                // Timing for the first group starts before the connection opens, so connection and
                // column setup count toward the new-RSS stage.
                Suivi.DateHeureDebut = DateTime.Now;
                _SQLiteConnection = new SQLiteConnection(EtapesTXT.Connexion + paramSQLite.ConnectionSQLite);
                _SQLiteConnection.Open();
                _sqLiteCommand = _SQLiteConnection.CreateCommand();

                _sqLiteCommand.CommandText = EtapesTXT.DropTableTable_export_lamda_modif;
                _sqLiteCommand.ExecuteNonQuery();

                // Seven separate batches, each made of AlterTableExportLamdaModif plus one
                // numbered column fragment. An error in one batch ends the method with the earlier
                // columns already applied.
                requete = EtapesTXT.AlterTableExportLamdaModif;
                requete += EtapesTXT.AjoutColonneExportLamdaModif1;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                requete = EtapesTXT.AlterTableExportLamdaModif;
                requete += EtapesTXT.AjoutColonneExportLamdaModif2;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                requete = EtapesTXT.AlterTableExportLamdaModif;
                requete += EtapesTXT.AjoutColonneExportLamdaModif3;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                requete = EtapesTXT.AlterTableExportLamdaModif;
                requete += EtapesTXT.AjoutColonneExportLamdaModif4;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                requete = EtapesTXT.AlterTableExportLamdaModif;
                requete += EtapesTXT.AjoutColonneExportLamdaModif5;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                requete = EtapesTXT.AlterTableExportLamdaModif;
                requete += EtapesTXT.AjoutColonneExportLamdaModif6;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                requete = EtapesTXT.AlterTableExportLamdaModif;
                requete += EtapesTXT.AjoutColonneExportLamdaModif7;
                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                // The index statement runs only after all seven column batches have succeeded.
                _sqLiteCommand.CommandText = EtapesTXT.IndexTableExportLamdaModif;
                _sqLiteCommand.ExecuteNonQuery();

                // New-RSS insert: prefix, select and condition only, with no join fragment, unlike
                // every later group.
                requete = EtapesTXT.InsertTableExportLamdaModifDdeb;
                requete += EtapesTXT.SelectTableExportLamdaModifNouveau;
                requete += EtapesTXT.WhereExportLamdaModifNouveau;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TableExportLamdaModifRSSNouveaux), Resource.TableExportLamdaModifRSSNouveaux, EtapesTXT.StatutEnCours);


                Suivi.DateHeureDebut = DateTime.Now;
                // The deleted-RSS insert puts Table_export_apres_supprime between its select and
                // its condition.
                requete = EtapesTXT.InsertTableExportLamdaModifDdeb;
                requete += EtapesTXT.SelectTableExportLamdaModifSupprime;
                requete += EtapesTXT.Table_export_apres_supprime;
                requete += EtapesTXT.WhereExportLamdaModifSupprime;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TableExportLamdaModifRSSSupprimes), Resource.TableExportLamdaModifRSSSupprimes, EtapesTXT.StatutEnCours);

                Suivi.DateHeureDebut = DateTime.Now;
                // The modified-RSS insert appends the Where fragment followed by two conditions,
                // WhereAttributDifferent and then WhereAuthExportLamdaRss, in that order.
                requete = EtapesTXT.InsertTableExportLamdaModifDdeb;
                requete += EtapesTXT.SelectTableExportLamdaModifModifie;
                requete += EtapesTXT.Table_export_apres_modifie;
                requete += EtapesTXT.Table_export_apres_Join;
                requete += EtapesTXT.Where;
                requete += EtapesTXT.WhereAttributDifferent;
                requete += EtapesTXT.WhereAuthExportLamdaRss;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TableExportLamdaModifRSSModifies), Resource.TableExportLamdaModifRSSModifies, EtapesTXT.StatutEnCours);

                Suivi.DateHeureDebut = DateTime.Now;
                // Anomaly group: join 1 with its paired join-1 condition comes before Where, and
                // then WhereAttribut follows.
                requete = EtapesTXT.InsertTableExportLamdaModifDdeb;
                requete += EtapesTXT.SelectTableExportLamdaModifAno;
                requete += EtapesTXT.Table_export_apres_Join1;
                requete += EtapesTXT.WhereAuthExportLamdaRss_Join1;
                requete += EtapesTXT.Where;
                requete += EtapesTXT.WhereAttribut;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TableExportLamdaModifAnoModifies), Resource.TableExportLamdaModifAnoModifies, EtapesTXT.StatutEnCours);


                Suivi.DateHeureDebut = DateTime.Now;
                // RSS anomaly group: join 2 with its paired condition, then Where and
                // WhereAttributDifferent, the same trailing condition as the modified-RSS group.
                requete = EtapesTXT.InsertTableExportLamdaModifDdeb;
                requete += EtapesTXT.SelectTableExportLamdaModifRssAno;
                requete += EtapesTXT.Table_export_apres_Join2;
                requete += EtapesTXT.WhereAuthExportLamdaRss_Join2;
                requete += EtapesTXT.Where;
                requete += EtapesTXT.WhereAttributDifferent;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TableExportLamdaModifRssAnoModifies), Resource.TableExportLamdaModifRssAnoModifies, EtapesTXT.StatutEnCours);

                Suivi.DateHeureDebut = DateTime.Now;
                // FichComp group: no Where fragment is added. WhereAttributDifferentFuseau,
                // WhereAttribut and WhereAttribut2 follow the join-3 condition directly.
                requete = EtapesTXT.InsertTableExportLamdaModifDdeb;
                requete += EtapesTXT.SelectTableExportLamdaModifFichComp;
                requete += EtapesTXT.Table_export_apres_Join3;
                requete += EtapesTXT.WhereAuthExportLamdaRss_Join3;
                requete += EtapesTXT.WhereAttributDifferentFuseau;
                requete += EtapesTXT.WhereAttribut;
                requete += EtapesTXT.WhereAttribut2;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TableExportLamdaModifFichComp), Resource.TableExportLamdaModifFichComp, EtapesTXT.StatutEnCours);

                // Tarif GHS RSS modifie
                Suivi.DateHeureDebut = DateTime.Now;
                // Reuses Table_export_apres_modifie from the modified-RSS group and places Where
                // before the join-4 condition, followed by WhereAuthExportLamdaRss.
                requete = EtapesTXT.InsertTableExportLamdaModifDdeb;
                requete += EtapesTXT.SelectTableExportLamdaModifTarif;
                requete += EtapesTXT.Table_export_apres_modifie;
                requete += EtapesTXT.Table_export_apres_Join4;
                requete += EtapesTXT.Where;
                requete += EtapesTXT.WhereAuthExportLamdaRss_Join4;
                requete += EtapesTXT.WhereAuthExportLamdaRss;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TableExportLamdaModifRSSTarifModifies), Resource.TableExportLamdaModifRSSTarifModifies, EtapesTXT.StatutEnCours);


                Suivi.DateHeureDebut = DateTime.Now;
                // The last group pairs join 2 with the join-4 condition and puts WhereTableAvant
                // before Where. It is the only group that uses WhereTableAvant.
                requete = EtapesTXT.InsertTableExportLamdaModifDdeb;
                requete += EtapesTXT.SelectTableExportLamdaModifRssTarifAno;
                requete += EtapesTXT.Table_export_apres_Join2;
                requete += EtapesTXT.WhereTableAvant;
                requete += EtapesTXT.Where;
                requete += EtapesTXT.WhereAuthExportLamdaRss_Join4;

                _sqLiteCommand.CommandText = requete;
                _sqLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TableExportLamdaModifRssTarifAnoModifies), Resource.TableExportLamdaModifRssTarifAnoModifies, EtapesTXT.StatutEnCours);
                // Returns success only after all seven groups have run and reported.
                return true;
            }
            catch (Exception ex)
            {
                // Errors are reported under the modification-table title. By then the after and
                // before tables from the earlier steps remain as built.
                MessageBox.Show(EtapesTXT.TableLamdaModif + EtapesTXT.MessageErreurCommun + Environment.NewLine + Environment.NewLine + ex.Message, EtapesTXT.ExportLamdaModifErreurTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (_sqLiteCommand != null)
                    _sqLiteCommand.Dispose();
                if (_SQLiteConnection != null)
                    _SQLiteConnection.Close();
            }
        }
    }
}
