/*
 * Compares, for each kind of input file flagged as present in MoteurGenrsa, an intermediate SQLite
 * table with its external counterpart and fills three result tables per kind: new, modified and
 * deleted rows. The entry method walks eight kinds in a fixed order (Med, Dmi, PO, PIE, Diap,
 * MedAtu, MedThrombo, Orp) and brackets each one with a pair of Suivi progress calls. On success
 * it sets the matching comparison flag in MoteurGenrsa. Each per-kind method calls its three fill
 * methods in order and stops at the first false. Every fill method opens its own connection,
 * empties its target table, runs one INSERT ... SELECT built from BaseSQLite and ParametresFIXES
 * constants, indexes ID, and shows any exception in a message box before returning false.
 */
#region

using System;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;

#endregion

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences.FichComp
{
    /// <summary>
    /// Builds, for each kind of input file that is present, the new, modified and deleted record
    /// tables by comparing each intermediate table with its external counterpart, and reports each
    /// step to Suivi.
    /// </summary>
    internal class CreerTablesIntermediairesFichComp
    {
        //**********************************************
        // Cadre principal à partir duquel les tables sont crées
        //
        //**********************************************
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean CreationTablesIntermedairesFichComp()
        {
            // ------ Créer la table de comparaison à partir de la table Intermédiaire 
            //        (fichier Med)                                        ------
            if (MoteurGenrsa.BooleenPresenceFichierMedInterface)
            {
                // The start time is reset before each file kind so that each progress step is
                // timed on its own.
                Suivi.DateHeureDebut = DateTime.Now;
                // Opens the Med progress step. The step id is the Etapes.Genrsa value converted to
                // int. The same id, label and BaseSQLite.DEBUT_TRAITEMENT constant are passed
                // again to Renseigne when the kind ends, so the two calls must be changed
                // together.
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompMED), Resource.TablesInterFichCompMED, BaseSQLite.DEBUT_TRAITEMENT);
                // On failure the error has already been shown to the user by the failing method,
                // so the step is left unreported here.
                if (CreationTablesIntermedairesFichMedComp() == false)
                {
                    // Returning here skips every later kind, even present ones, and leaves flags
                    // set for earlier kinds untouched. Med is first, so a failure here means no
                    // comparison flag is set by this call.
                    return false;
                }
                // The flag is set only after all three tables for this kind were filled, so later
                // steps can rely on it meaning the comparison tables are complete.
                MoteurGenrsa.BooleenTableMedComparaisonExiste = true;
                // Reached only on success, so a failed kind leaves its step opened by
                // RenseigneInit without this closing call.
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompMED), Resource.TablesInterFichCompMED, BaseSQLite.DEBUT_TRAITEMENT);

            }

            // ------ Créer la table de comparaison à partir de la table Intermédiaire
            //        (fichier Dmi)                                        ------
            if (MoteurGenrsa.BooleenPresenceFichierDmiInterface)
            {
                // Dmi is handled only after Med has succeeded or been skipped. An absent kind is
                // passed over without touching its comparison flag.
                Suivi.DateHeureDebut = DateTime.Now;
                // Same pairing as for Med, with the Dmi step id and label.
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompDMI), Resource.TablesInterFichCompDMI, BaseSQLite.DEBUT_TRAITEMENT);
                // The Dmi fill methods pick ids through SELECTIDDMIFROM and test with
                // LIGNE_DIFFERENT, so they do not share query text with the Med ones.
                if (CreationTablesIntermedairesFichDmiComp() == false)
                {
                    // Example: if Med succeeded and Dmi fails here,
                    // BooleenTableMedComparaisonExiste stays true, the Dmi flag is not set, and PO
                    // through Orp are never compared in this call.
                    return false;
                }
                // Set only after the new, modified and deleted Dmi tables have all been refilled.
                MoteurGenrsa.BooleenTableDMIComparaisonExiste = true;
                // Closes the Dmi step with the same id and label that opened it.
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompDMI), Resource.TablesInterFichCompDMI, BaseSQLite.DEBUT_TRAITEMENT);

            }

            // ------ Créer la table de comparaison à partir de la table Intermédiaire 
            //        (fichier PO)                                         ------
            if (MoteurGenrsa.BooleenPresenceFichierPOInterface)
            {
                // PO is the third kind. Resetting the start time here keeps the Med and Dmi work
                // out of its timing.
                Suivi.DateHeureDebut = DateTime.Now;
                // Opens the PO step; the matching Renseigne call below uses the same three
                // arguments.
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompPO), Resource.TablesInterFichCompPO, BaseSQLite.DEBUT_TRAITEMENT);
                // The PO fill methods pick ids through SELECTIDPOFROM and write to the
                // TABLE_*_ACTES tables.
                if (CreationTablesIntermedairesFichPOComp() == false)
                {
                    // Diap, MedAtu, MedThrombo and Orp are skipped after this return even when
                    // their presence flags are set.
                    return false;
                }
                // Set only when all three PO result tables have been filled in this call.
                MoteurGenrsa.BooleenTablePOComparaisonExiste = true;
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompPO), Resource.TablesInterFichCompPO, BaseSQLite.DEBUT_TRAITEMENT);

            }

            // ------ Créer la table de comparaison à partir de la table Intermédiaire 
            //        (fichier PIE)                                        ------
            if (MoteurGenrsa.BooleenPresenceFichierPIEInterface)
            {
                // PIE starts its own timing after PO, like each kind before it.
                Suivi.DateHeureDebut = DateTime.Now;
                // The step identifier is spelled PEI while the resource is spelled PIE; both are
                // used as they are declared.
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompPEI), Resource.TablesInterFichCompPIE, BaseSQLite.DEBUT_TRAITEMENT);
                // The PIE fill methods use the same id selector as Med, SELECTIDFROM, but test
                // with LIGNE_DIFFERENT, and they write to the TABLE_*_ERREURS tables.
                if (CreationTablesIntermedairesFichPIEComp() == false)
                {
                    // A PIE failure stops the run before Diap.
                    return false;
                }
                // Set only after the three PIE tables were refilled.
                MoteurGenrsa.BooleenTablePIEComparaisonExiste = true;
                // Repeats the PEI step id and the PIE resource exactly as RenseigneInit received
                // them.
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompPEI), Resource.TablesInterFichCompPIE, BaseSQLite.DEBUT_TRAITEMENT);

            }

            // ------ Créer la table de comparaison à partir de la table Intermédiaire 
            //        (fichier Diap)                             ------
            if (MoteurGenrsa.BooleenPresenceFichierDiapInterface)
            {
                // Diap is fifth in the fixed order.
                Suivi.DateHeureDebut = DateTime.Now;
                // Opens the Diap step; the closing call below must receive the same arguments.
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompDIAP), Resource.TablesInterFichCompDIAP, BaseSQLite.DEBUT_TRAITEMENT);
                // The Diap fill methods pick ids through SELECTIDFROMDIAG and write to the
                // TABLE_*_DIAGNOSTICS tables.
                if (CreationTablesIntermedairesFichDiapComp() == false)
                {
                    // Stops before MedAtu, MedThrombo and Orp.
                    return false;
                }
                // Set only once the three Diap tables are refilled.
                MoteurGenrsa.BooleenTableDiapComparaisonExiste = true;
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompDIAP), Resource.TablesInterFichCompDIAP, BaseSQLite.DEBUT_TRAITEMENT);

            }

            // ------ Créer la table de comparaison à partir de la table Intermédiaire 
            //        (fichier MEDATU)                                      ------
            if (MoteurGenrsa.BooleenPresenceFichierMedAtuInterface)
            {
                // MedAtu is sixth; its timing starts fresh here.
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompMEDATU), Resource.TablesInterFichCompMEDATU, BaseSQLite.DEBUT_TRAITEMENT);
                // The MedAtu fill methods use SELECTIDFROM with LIGNE_DIFFERENT and write to the
                // TABLE_*_MEDATU tables.
                if (CreationTablesIntermedairesFichMedAtuComp() == false)
                {
                    // A MedAtu failure leaves MedThrombo and Orp uncompared.
                    return false;
                }
                // Set only after the three MedAtu tables were refilled.
                MoteurGenrsa.BooleenTableMedAtuComparaisonExiste = true;
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompMEDATU), Resource.TablesInterFichCompMEDATU, BaseSQLite.DEBUT_TRAITEMENT);

            }

            // ------ Créer la table de comparaison à partir de la table Intermédiaire 
            //        (fichier MedThrombo)                                       ------
            if (MoteurGenrsa.BooleenPresenceFichierMedThromboInterface)
            {
                // MedThrombo is seventh in the fixed order.
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompMEDThrombo), Resource.TablesInterFichCompMEDThrombo, BaseSQLite.DEBUT_TRAITEMENT);
                // The MedThrombo fill methods use SELECTIDFROM with LIGNE_DIFFERENT and write to
                // the TABLE_*_MEDTHROMBO tables.
                if (CreationTablesIntermedairesFichMedThromboComp() == false)
                {
                    // Only Orp remains to be skipped after this return.
                    return false;
                }
                // Set only once the three MedThrombo tables are refilled.
                MoteurGenrsa.BooleenTableMedThromboComparaisonExiste = true;
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompMEDThrombo), Resource.TablesInterFichCompMEDThrombo, BaseSQLite.DEBUT_TRAITEMENT);

            }

            // ------ Créer la table de comparaison à partir de la table Intermédiaire 
            //        (fichier ORP)                                       ------
            if (MoteurGenrsa.BooleenPresenceFichierOrpInterface)
            {
                // Orp is the last kind handled.
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompORP), Resource.TablesInterFichCompORP, BaseSQLite.DEBUT_TRAITEMENT);
                // The Orp fill methods use SELECTIDFROM with LIGNE_DIFFERENT and write to the
                // TABLE_*_ORP tables.
                if (CreationTablesIntermedairesFichOrpComp() == false)
                {
                    // Nothing follows Orp, so this return only reports the failure to the caller.
                    return false;
                }
                // Set only after the three Orp tables were refilled.
                MoteurGenrsa.BooleenTableOrpComparaisonExiste = true;
                // Closes the last progress step; the method then returns true.
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterFichCompORP), Resource.TablesInterFichCompORP, BaseSQLite.DEBUT_TRAITEMENT);

            }

            // Reached only when every present file kind succeeded.
            return true;
        }

        //************ Créer et remplir les tables intermedaires
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean CreationTablesIntermedairesFichMedComp()
        {
            //-------------- 
            // Table Nouveaux 
            //--------------
            if (RenseignerTableMedNouveaux() == false)
            {
                // Stops before the modified and deleted Med tables are touched. Each fill method
                // empties its own table only when it runs, so those two keep whatever an earlier
                // run left in them.
                return false;
            }
            //-------------- 
            // Table Modifies 
            //--------------
            if (RenseignerTableMedModifies() == false)
            {
                // Reached only after TABLE_NOUVEAUX_RSSRSA was refilled. A failure here leaves
                // that table filled but the deleted table not yet rebuilt.
                return false;
            }
            //-------------- 
            // Table Supprimes 
            //--------------
            if (RenseignerTableMedSupprimes() == false)
            {
                // The new and modified Med tables are already refilled when this step fails.
                return false;
            }
            // True means all three Med result tables were emptied and refilled in this call, in
            // the order new, modified, deleted.
            return true;
        }
        /// <summary>
        /// Same sequence as for Med, applied to the Dmi tables; stops at the first failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean CreationTablesIntermedairesFichDmiComp()
        {
            //-------------- 
            // Table Nouveaux 
            //--------------
            if (RenseignerTableDmiNouveaux() == false)
            {
                // Failure of the new Dmi table leaves TABLE_MODIFIES_RESSOURCES and
                // TABLE_SUPPRIMES_RESSOURCES untouched.
                return false;
            }
            //-------------- 
            // Table Modifies 
            //--------------
            if (RenseignerTableDmiModifies() == false)
            {
                // TABLE_NOUVEAUX_RESSOURCES is already refilled if this step fails.
                return false;
            }
            //-------------- 
            // Table Supprimes 
            //--------------
            if (RenseignerTableDmiSupprimes() == false)
            {
                return false;
            }
            // The caller sets BooleenTableDMIComparaisonExiste only on this true.
            return true;
        }
        /// <summary>
        /// Same sequence applied to the PO tables; stops at the first failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean CreationTablesIntermedairesFichPOComp()
        {
            //-------------- 
            // Table Nouveaux 
            //--------------
            if (RenseignerTablePONouveaux() == false)
            {
                // Failure of the new PO table leaves the modified and deleted PO tables as they
                // were.
                return false;
            }
            //-------------- 
            // Table Modifies 
            //--------------
            if (RenseignerTablePOModifies() == false)
            {
                return false;
            }
            //-------------- 
            // Table Supprimes 
            //--------------
            if (RenseignerTablePOSupprimes() == false)
            {
                return false;
            }
            // The caller sets BooleenTablePOComparaisonExiste only on this true.
            return true;
        }
        /// <summary>
        /// Same sequence applied to the PIE tables; stops at the first failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean CreationTablesIntermedairesFichPIEComp()
        {
            //-------------- 
            // Table Nouveaux 
            //--------------
            if (RenseignerTablePIENouveaux() == false)
            {
                // Failure of the new PIE table leaves the modified and deleted PIE tables as they
                // were.
                return false;
            }
            //-------------- 
            // Table Modifies 
            //--------------
            if (RenseignerTablePIEModifies() == false)
            {
                return false;
            }
            //-------------- 
            // Table Supprimes 
            //--------------
            if (RenseignerTablePIESupprimes() == false)
            {
                return false;
            }
            // The caller sets BooleenTablePIEComparaisonExiste only on this true.
            return true;
        }
        /// <summary>
        /// Same sequence applied to the Diap tables; stops at the first failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean CreationTablesIntermedairesFichDiapComp()
        {
            //-------------- 
            // Table Nouveaux 
            //--------------
            if (RenseignerTableDiapNouveaux() == false)
            {
                // Failure of the new Diap table leaves the modified and deleted Diap tables as
                // they were.
                return false;
            }
            //-------------- 
            // Table Modifies 
            //--------------
            if (RenseignerTableDiapModifies() == false)
            {
                return false;
            }
            //-------------- 
            // Table Supprimes 
            //--------------
            if (RenseignerTableDiapSupprimes() == false)
            {
                return false;
            }
            // The caller sets BooleenTableDiapComparaisonExiste only on this true.
            return true;
        }
        /// <summary>
        /// Same sequence applied to the MedAtu tables; stops at the first failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean CreationTablesIntermedairesFichMedAtuComp()
        {
            //-------------- 
            //  Table Nouveaux 
            //--------------
            if (RenseignerTableMedAtuNouveaux() == false)
            {
                // Failure of the new MedAtu table leaves the modified and deleted MedAtu tables as
                // they were.
                return false;
            }

            //-------------- 
            // Table Modifies 
            //--------------
            if (RenseignerTableMedAtuModifies() == false)
            {
                return false;
            }

            //-------------- 
            // Table Supprimes 
            //--------------
            if (RenseignerTableMedAtuSupprimes() == false)
            {
                return false;
            }
            // The caller sets BooleenTableMedAtuComparaisonExiste only on this true.
            return true;
        }
        /// <summary>
        /// Same sequence applied to the MedThrombo tables; stops at the first failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean CreationTablesIntermedairesFichMedThromboComp()
        {
            //-------------- 
            //  Table Nouveaux 
            //--------------
            if (RenseignerTableMedThromboNouveaux() == false)
            {
                // Failure of the new MedThrombo table leaves the modified and deleted MedThrombo
                // tables as they were.
                return false;
            }

            //-------------- 
            // Table Modifies 
            //--------------
            if (RenseignerTableMedThromboModifies() == false)
            {
                return false;
            }

            //-------------- 
            // Table Supprimes 
            //--------------
            if (RenseignerTableMedThromboSupprimes() == false)
            {
                return false;
            }
            // The caller sets BooleenTableMedThromboComparaisonExiste only on this true.
            return true;
        }
        /// <summary>
        /// Same sequence applied to the ORP tables; stops at the first failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean CreationTablesIntermedairesFichOrpComp()
        {
            //-------------- 
            // Table Nouveaux 
            //--------------
            if (RenseignerTableOrpNouveaux() == false)
            {
                // Failure of the new Orp table leaves the modified and deleted Orp tables as they
                // were.
                return false;
            }
            //-------------- 
            // Table Modifies 
            //--------------
            if (RenseignerTableOrpModifies() == false)
            {
                return false;
            }
            //-------------- 
            // Table Supprimes 
            //--------------
            if (RenseignerTableOrpSupprimes() == false)
            {
                return false;
            }
            // The caller sets BooleenTableOrpComparaisonExiste only on this true.
            return true;
        }

        //************ Mettre à jour la table Nouveaux Med *************
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableMedNouveaux()
        {
            // Declared outside try so that finally can reach them. Both stay null if construction
            // throws, which the null checks in finally handle.
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Holds the INSERT text. Its first assignment below replaces the empty value instead
            // of appending to it.
            var VarTypeRssRsa = string.Empty;
            // Holds the same table name that the outer FROM reads directly from
            // ParametresFIXES.BaseMedInter. This copy is used only inside the id subquery.
            var VarTypeRssRsaInter = ParametresFIXES.BaseMedInter;
            var VarTypeRssRsaExterne = ParametresFIXES.BaseMedInterExterne;

            try
            {
                // Each method opens its own connection and closes it in finally, so no connection
                // outlives a single table refresh.
                VirSQLiteConnection = new SQLiteConnection(
                  BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                // Open can throw, for example when the database file cannot be reached. The catch
                // turns that into a message and false, and the command is still null in finally.
                VirSQLiteConnection.Open();
                // One command object is reused for the DELETE, the INSERT and the index by
                // changing CommandText between executions.
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //Recopier le contenu des tables externes non existantes dans les tables intermédiaires pour faire des comparaisons
                //-------------- 
                //  Table Nouveaux Rssrsa 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_NOUVEAUX_RSSRSA;
                // The target table is emptied first, so it only holds the rows selected by this
                // run and not those of a previous one.
                VirSQLiteCommand.ExecuteNonQuery();

                VarTypeRssRsa = "INSERT INTO " + BaseSQLite.TABLE_NOUVEAUX_RSSRSA + " SELECT *";
                // Only rows at or above the smallest ID_LETTRE of the external table are kept. If
                // the external table is empty, MIN returns NULL, the comparison is never true, and
                // no row is inserted.
                VarTypeRssRsa = VarTypeRssRsa + " FROM " + ParametresFIXES.BaseMedInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseMedInterExterne + " Y)) ";
                // The inner selection runs on the intermediate table and is compared against the
                // external table, which decides which IDs count as new.
                VarTypeRssRsa = VarTypeRssRsa + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeRssRsaInter + " WHERE " + BaseSQLite.NOMBRERUM_DIFFERENT + BaseSQLite.ENSO + VarTypeRssRsaExterne + ")";
                // Rows are inserted in the order given by the BaseSQLite.IDCROISSANT expression.
                VarTypeRssRsa = VarTypeRssRsa + " ORDER BY " + BaseSQLite.IDCROISSANT;
                // BaseSQLite.REQUETEINTERIEURELIMIT is appended after ORDER BY, so its text ends
                // the statement and applies to the sorted selection.
                VarTypeRssRsa = VarTypeRssRsa + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarTypeRssRsa;
                // Runs the whole INSERT ... SELECT inside SQLite, so no rows pass through .NET. No
                // transaction wraps it with the DELETE, so if it throws, TABLE_NOUVEAUX_RSSRSA
                // stays empty until the next successful run.
                VirSQLiteCommand.ExecuteNonQuery();

                // IF NOT EXISTS lets the method run again on the same database without failing on
                // an index that already exists.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_NOUVEAUX_RSSRSA + " ON " + BaseSQLite.TABLE_NOUVEAUX_RSSRSA + "(ID)";
                // Indexes ID, the column the insert filtered with X.ID IN. Because SELECT * copies
                // every column, the new table must already have an ID column.
                VirSQLiteCommand.ExecuteNonQuery();

                // Returning inside try still runs finally, so the command is disposed and the
                // connection closed before the caller sees true.
                return true;
            }
            catch (Exception VirException)
            {
                // The error is shown in a message box here, so callers only see false and must not
                // show it a second time.
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine +
                                VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                // Any exception from open, delete, insert or index creation ends here, so a false
                // result does not say which statement failed.
                return false;
            }
            finally
            {
                // Cleanup runs on both success and failure. The command is disposed before its
                // connection is closed.
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }
                if (VirSQLiteConnection != null)
                {
                    // Close runs even when Open threw. In that case the connection object exists
                    // but never opened.
                    VirSQLiteConnection.Close();
                }
            }
        }
        //----------------------------------------------------------------

        //**** Mettre à jour la table Modifies Med *********
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableMedModifies()
        {
            // Same null-start pattern as the new-rows method, so that finally can tell what was
            // created.
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Here the intermediate table name is held in VarTypeRssRsa itself, whereas in
            // RenseignerTableMedNouveaux that variable holds the query text.
            var VarTypeRssRsa = ParametresFIXES.BaseMedInter;
            var VarTypeRssRsaExterne = ParametresFIXES.BaseMedInterExterne;

            try
            {
                // Opens a connection separate from the one used for the new rows, which was
                // already closed when that method returned.
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Modifies Rssrsa 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_MODIFIES_RSSRSA;
                // The table is emptied before the insert, so rows from an earlier run never
                // remain.
                VirSQLiteCommand.ExecuteNonQuery();

                // Builds the same selection as RenseignerTableMedNouveaux, filling
                // TABLE_MODIFIES_RSSRSA instead. SELECT * means this table needs the intermediate
                // Med table's column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_MODIFIES_RSSRSA + " SELECT *";
                // Threshold example: if the external Med table holds ID_LETTRE values 5, 7 and 9,
                // MIN gives 5, and only intermediate rows whose ParametresFIXES.LongueurId
                // expression is 5 or more can be copied.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseMedInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseMedInterExterne + " Y)) ";
                // VarTypeRssRsa supplies the intermediate table for the id subquery, and
                // VarTypeRssRsaExterne supplies the table placed after BaseSQLite.ENSO.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeRssRsa + " WHERE " + BaseSQLite.NOMBRERUM_DIFFERENT + BaseSQLite.ENSO + VarTypeRssRsaExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // If this insert fails after the DELETE above, the modified table is left empty.
                VirSQLiteCommand.ExecuteNonQuery();

                // IF NOT EXISTS makes the index step a no-op on a second run against the same
                // database.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_MODIFIES_RSSRSA + " ON " + BaseSQLite.TABLE_MODIFIES_RSSRSA + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // Returning true hands control back to CreationTablesIntermedairesFichMedComp,
                // which then fills the deleted table.
                return true;
            }
            catch (Exception VirException)
            {
                // Shows a fixed literal heading instead of BaseSQLite.MS_PBACCESDB, so changing
                // that constant does not change this message.
                MessageBox.Show("Problème d'ouverture fichier DB :" + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The caller stops the Med sequence on this false, so the deleted table is not
                // rebuilt.
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    // The connection is closed after the command is disposed, on success and
                    // failure alike.
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** MAJ table Supprimes Med
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableMedSupprimes()
        {
            // Fills the deleted RSS/RSA table. The roles are reversed here: rows are taken from
            // the external Med table, and the threshold comes from the intermediate one.
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // The names are the same as in the other two Med methods. This method swaps which one
            // is the source and which one gives the threshold.
            var VarTypeRssRsa = ParametresFIXES.BaseMedInter;
            var VarTypeRssRsaExterne = ParametresFIXES.BaseMedInterExterne;

            try
            {
                // A fresh connection, independent of those used for the new and modified tables.
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Supprimes Rssrsa 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_SUPPRIMES_RSSRSA;
                // Emptied even when the intermediate table is empty, so a run with no intermediate
                // Med rows ends with no deleted rows.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * from the external table requires TABLE_SUPPRIMES_RSSRSA to match the
                // external table's column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_SUPPRIMES_RSSRSA + " SELECT *";
                // If the intermediate Med table is empty, MIN yields NULL and nothing is inserted.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseMedInterExterne + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseMedInter + " Y)) ";
                // The inner selection runs on the external table and is compared against the
                // intermediate table, the opposite direction from the new table.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeRssRsaExterne + " WHERE " + BaseSQLite.NOMBRERUM_DIFFERENT + BaseSQLite.ENSO + VarTypeRssRsa + ")";
                // Ordered by the same BaseSQLite.IDCROISSANT expression as the other two Med
                // tables.
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // Threshold example: if the intermediate Med table holds ID_LETTRE values 3 and 8,
                // MIN gives 3, and only external rows whose ParametresFIXES.LongueurId expression
                // is 3 or more can be copied.
                VirSQLiteCommand.ExecuteNonQuery();

                // Indexes ID on the deleted table, as for the new and modified tables.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_SUPPRIMES_RSSRSA + " ON " + BaseSQLite.TABLE_SUPPRIMES_RSSRSA + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // The last of the three Med tables. True here lets the caller set
                // BooleenTableMedComparaisonExiste.
                return true;
            }
            catch (Exception VirException)
            {
                // Uses the same literal heading as RenseignerTableMedModifies, not
                // BaseSQLite.MS_PBACCESDB.
                MessageBox.Show("Problème d'ouverture fichier DB :" + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    // Closing here leaves no open connection whichever branch ran.
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Nouveaux Dmi *************
        //
        // Table constitué des Nouveaux DMI
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableDmiNouveaux()
        {
            // Null until created, so that finally disposes only what exists.
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Names the intermediate Dmi table, used in the id subquery before
            // BaseSQLite.LIGNE_DIFFERENT.
            var VarTypeRessources = ParametresFIXES.BaseDmiInter;
            // Names the external Dmi table, placed after BaseSQLite.ENSO in the id subquery.
            var VarTypeRessourcesExterne = ParametresFIXES.BaseDmiInterExterne;

            try
            {
                // Each Dmi method opens and closes its own connection, like the Med ones.
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                // Récopier le contenu des tables externes non existantes dans les tables intermédiaires pour faire des comparaisons
                //-------------- 
                // Table Nouveaux 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_NOUVEAUX_RESSOURCES;
                // Clears the new Dmi table so that it holds only this run's selection.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * requires TABLE_NOUVEAUX_RESSOURCES to match the intermediate Dmi
                // table's column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_NOUVEAUX_RESSOURCES + " SELECT *";
                // The threshold is the smallest ID_LETTRE of the external Dmi table; an empty
                // external table gives NULL and no rows.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseDmiInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " FROM " + ParametresFIXES.BaseDmiInterExterne + " Y)) ";
                // Uses SELECTIDDMIFROM for the id list and LIGNE_DIFFERENT for the test, not the
                // Med pair SELECTIDFROM and NOMBRERUM_DIFFERENT.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDDMIFROM + VarTypeRessources + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeRessourcesExterne + ")";
                // Sorted by the same BaseSQLite.IDCROISSANT expression as every other table in
                // this class.
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // If this throws after the DELETE, TABLE_NOUVEAUX_RESSOURCES stays empty.
                VirSQLiteCommand.ExecuteNonQuery();

                // IF NOT EXISTS lets repeated runs reuse the index.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_NOUVEAUX_RESSOURCES + " ON " + BaseSQLite.TABLE_NOUVEAUX_RESSOURCES + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // Finally still runs before this value reaches
                // CreationTablesIntermedairesFichDmiComp.
                return true;
            }
            catch (Exception VirException)
            {
                // Uses BaseSQLite.MS_PBACCESDB as the first line of the message, followed by the
                // exception text.
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Modifies Dmi *************
        //
        // Table constitué des Modifies DMI
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableDmiModifies()
        {
            // Same null-start pattern as the other fill methods.
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Intermediate Dmi table name, used as the subject of the id subquery.
            var VarTypeRessources = ParametresFIXES.BaseDmiInter;
            var VarTypeRessourcesExterne = ParametresFIXES.BaseDmiInterExterne;

            try
            {
                // A new connection, separate from the one used for the new Dmi rows.
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Modifies 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_MODIFIES_RESSOURCES;
                // Empties the modified Dmi table before the insert.
                VirSQLiteCommand.ExecuteNonQuery();

                // Builds the same selection as RenseignerTableDmiNouveaux, filling
                // TABLE_MODIFIES_RESSOURCES instead.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_MODIFIES_RESSOURCES + " SELECT *";
                // Threshold is the smallest ID_LETTRE of the external Dmi table; if that table is
                // empty, MIN gives NULL and nothing is inserted.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseDmiInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " FROM " + ParametresFIXES.BaseDmiInterExterne + " Y)) ";
                // The id list comes from SELECTIDDMIFROM on the intermediate table, tested with
                // LIGNE_DIFFERENT against the external one.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDDMIFROM + VarTypeRessources + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeRessourcesExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // A failure here leaves the modified Dmi table empty, and the caller then skips
                // the deleted table.
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_MODIFIES_RESSOURCES + " ON " + BaseSQLite.TABLE_MODIFIES_RESSOURCES + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // Lets CreationTablesIntermedairesFichDmiComp go on to the deleted table.
                return true;
            }
            catch (Exception VirException)
            {
                // Shows the exception text under BaseSQLite.MS_PBACCESDB, then returns false.
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Supprimes Dmi *************
        //
        // Table constitué des Supprimes DMI
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableDmiSupprimes()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // The same two names as above, used in reverse roles below.
            var VarTypeRessources = ParametresFIXES.BaseDmiInter;
            var VarTypeRessourcesExterne = ParametresFIXES.BaseDmiInterExterne;

            try
            {
                // A fresh connection for the deleted Dmi table.
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Supprimes 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_SUPPRIMES_RESSOURCES;
                // Emptied first, so an empty intermediate Dmi table ends with no deleted rows.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * from the external Dmi table requires TABLE_SUPPRIMES_RESSOURCES to
                // match that table's column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_SUPPRIMES_RESSOURCES + " SELECT *";
                // Reversed: rows come from the external Dmi table and the threshold from the
                // intermediate one; an empty intermediate table gives NULL and inserts nothing.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseDmiInterExterne + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " FROM " + ParametresFIXES.BaseDmiInter + " Y)) ";
                // The subquery now lists ids of the external table, tested against the
                // intermediate table named after ENSO.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDDMIFROM + VarTypeRessourcesExterne + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeRessources + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                VirSQLiteCommand.ExecuteNonQuery();

                // Indexes ID on the deleted Dmi table, like its new and modified counterparts.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_SUPPRIMES_RESSOURCES + " ON " + BaseSQLite.TABLE_SUPPRIMES_RESSOURCES + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // The last Dmi step; true lets the caller set the Dmi comparison flag.
                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //************ Mettre à jour la table Nouveaux PO *************
        //
        //Table constitué des Nouveaux PO
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTablePONouveaux()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Intermediate PO table name, used as the subject of the id subquery.
            var VarTypeActes = ParametresFIXES.BasePOInter;
            // External PO table name, placed after BaseSQLite.ENSO.
            var VarTypeActesExterne = ParametresFIXES.BasePOInterExterne;

            try
            {
                // Each PO method uses its own short-lived connection.
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                // Récopier le contenu des tables externes non existantes dans les tables intermédiaires pour faire des comparaisons
                //-------------- 
                // Table Nouveaux 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_NOUVEAUX_ACTES;
                // Clears the new PO table before it is refilled.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * requires TABLE_NOUVEAUX_ACTES to match the intermediate PO table's
                // column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_NOUVEAUX_ACTES + " SELECT *";
                // Threshold example: external PO ID_LETTRE values 2 and 6 give MIN 2, so only
                // intermediate rows whose ParametresFIXES.LongueurId expression is 2 or more pass.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BasePOInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BasePOInterExterne + " Y)) ";
                // The id list comes from SELECTIDPOFROM, which is specific to PO, tested with
                // LIGNE_DIFFERENT.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDPOFROM + VarTypeActes + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeActesExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // If this throws after the DELETE, TABLE_NOUVEAUX_ACTES stays empty.
                VirSQLiteCommand.ExecuteNonQuery();

                // IF NOT EXISTS keeps a second run from failing on the index.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_NOUVEAUX_ACTES + " ON " + BaseSQLite.TABLE_NOUVEAUX_ACTES + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                // The exception text is shown under BaseSQLite.MS_PBACCESDB, and false stops the
                // PO sequence.
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Modifies PO *************
        //
        //Table constitué des Modifies PO
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTablePOModifies()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Intermediate PO table name for the id subquery.
            var VarTypeActes = ParametresFIXES.BasePOInter;
            var VarTypeActesExterne = ParametresFIXES.BasePOInterExterne;

            try
            {
                // A new connection, separate from the one used for the new PO rows.
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Modifies 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_MODIFIES_ACTES;
                // Empties the modified PO table before the insert.
                VirSQLiteCommand.ExecuteNonQuery();

                // Builds the same selection as RenseignerTablePONouveaux, filling
                // TABLE_MODIFIES_ACTES instead.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_MODIFIES_ACTES + " SELECT *";
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BasePOInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BasePOInterExterne + " Y)) ";
                // Same SELECTIDPOFROM and LIGNE_DIFFERENT pair as the new PO rows, with the
                // intermediate table first.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDPOFROM + VarTypeActes + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeActesExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // A failure here leaves the modified PO table empty and the deleted one not
                // rebuilt.
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_MODIFIES_ACTES + " ON " + BaseSQLite.TABLE_MODIFIES_ACTES + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // Lets the caller go on to the deleted PO table.
                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Supprimes PO *************
        //
        //Table constitué des Supprimes PO
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTablePOSupprimes()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // The same names as in the other PO methods, with source and threshold roles swapped
            // below.
            var VarTypeActes = ParametresFIXES.BasePOInter;
            var VarTypeActesExterne = ParametresFIXES.BasePOInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Supprimes 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_SUPPRIMES_ACTES;
                // Emptied first, so an empty intermediate PO table ends with no deleted rows.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * from the external PO table requires TABLE_SUPPRIMES_ACTES to match its
                // column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_SUPPRIMES_ACTES + " SELECT *";
                // Reversed: rows come from the external PO table and the threshold is the smallest
                // ID_LETTRE of the intermediate one.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BasePOInterExterne + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BasePOInter + " Y)) ";
                // The external table is now the subject of SELECTIDPOFROM, and the intermediate
                // one comes after ENSO.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDPOFROM + VarTypeActesExterne + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeActes + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                VirSQLiteCommand.ExecuteNonQuery();

                // Indexes ID on the deleted PO table.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_SUPPRIMES_ACTES + " ON " + BaseSQLite.TABLE_SUPPRIMES_ACTES + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // The last PO step; true lets the caller set BooleenTablePOComparaisonExiste.
                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //************ Mettre à jour la table Nouveaux PIE *************
        //
        //Table constitué des Nouveaux PIE
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTablePIENouveaux()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Intermediate PIE table name, used as the subject of the id subquery.
            var VarTypeErreurs = ParametresFIXES.BasePIEInter;
            // External PIE table name, placed after BaseSQLite.ENSO.
            var VarTypeErreursExterne = ParametresFIXES.BasePIEInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                // Récopier le contenu des tables externes non existantes dans les tables intermédiaires pour faire des comparaisons
                //-------------- 
                // Table Nouveaux 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_NOUVEAUX_ERREURS;
                // Clears the new PIE table so that it holds only this run's rows.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * requires TABLE_NOUVEAUX_ERREURS to match the intermediate PIE table's
                // column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_NOUVEAUX_ERREURS + " SELECT *";
                // The threshold is the smallest external ID_LETTRE; an empty external PIE table
                // gives NULL and no rows.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BasePIEInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BasePIEInterExterne + " Y)) ";
                // PIE shares SELECTIDFROM with Med but tests with LIGNE_DIFFERENT instead of
                // NOMBRERUM_DIFFERENT.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeErreurs + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeErreursExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // If this throws after the DELETE, TABLE_NOUVEAUX_ERREURS stays empty.
                VirSQLiteCommand.ExecuteNonQuery();

                // IF NOT EXISTS lets repeated runs reuse the index.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_NOUVEAUX_ERREURS + " ON " + BaseSQLite.TABLE_NOUVEAUX_ERREURS + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                // The error is shown here, and false stops the PIE sequence in the caller.
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Modifies PIE *************
        //
        //Table constitué des Modifies PIE
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTablePIEModifies()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            var VarTypeErreurs = ParametresFIXES.BasePIEInter;
            var VarTypeErreursExterne = ParametresFIXES.BasePIEInterExterne;

            try
            {
                // A separate connection for the modified PIE table.
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Modifies 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_MODIFIES_ERREURS;
                // Empties the modified PIE table before the insert.
                VirSQLiteCommand.ExecuteNonQuery();

                // Builds the same selection as RenseignerTablePIENouveaux, filling
                // TABLE_MODIFIES_ERREURS instead.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_MODIFIES_ERREURS + " SELECT *";
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BasePIEInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BasePIEInterExterne + " Y)) ";
                // Intermediate table first, then LIGNE_DIFFERENT and ENSO with the external table,
                // as for the new PIE rows.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeErreurs + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeErreursExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // A failure here leaves the modified PIE table empty.
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_MODIFIES_ERREURS + " ON " + BaseSQLite.TABLE_MODIFIES_ERREURS + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // Lets the caller go on to the deleted PIE table.
                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }
        //----------------------------------------------------------------

        //**** Mettre à jour la table Supprimes PIE *************
        //
        //Table constitué des Supprimes PIE
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTablePIESupprimes()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            var VarTypeErreurs = ParametresFIXES.BasePIEInter;
            var VarTypeErreursExterne = ParametresFIXES.BasePIEInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Supprimes 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_SUPPRIMES_ERREURS;
                // Emptied first, so an empty intermediate PIE table ends with no deleted rows.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * from the external PIE table requires TABLE_SUPPRIMES_ERREURS to match
                // its column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_SUPPRIMES_ERREURS + " SELECT *";
                // Reversed: threshold example, intermediate PIE ID_LETTRE values 4 and 10 give MIN
                // 4, so only external rows whose ParametresFIXES.LongueurId expression is 4 or
                // more pass.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BasePIEInterExterne + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BasePIEInter + " Y)) ";
                // The external table becomes the subject of SELECTIDFROM, and the intermediate one
                // comes after ENSO.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeErreursExterne + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeErreurs + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                VirSQLiteCommand.ExecuteNonQuery();

                // Indexes ID on the deleted PIE table.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_SUPPRIMES_ERREURS + " ON " + BaseSQLite.TABLE_SUPPRIMES_ERREURS + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // The last PIE step; true lets the caller set BooleenTablePIEComparaisonExiste.
                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //************ Mettre à jour la table Nouveaux Diap *************
        //
        // Table constitué des Nouveaux Diap
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableDiapNouveaux()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Intermediate Diap table name, used as the subject of the id subquery.
            var VarTypeDiagnostics = ParametresFIXES.BaseDiapInter;
            // External Diap table name, placed after BaseSQLite.ENSO.
            var VarTypeDiagnosticsExterne = ParametresFIXES.BaseDiapInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                // Récopier le contenu des tables externes non existantes dans les tables intermédiaires pour faire des comparaisons
                //-------------- 
                // Table Nouveaux 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_NOUVEAUX_DIAGNOSTICS;
                // Clears the new Diap table before it is refilled.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * requires TABLE_NOUVEAUX_DIAGNOSTICS to match the intermediate Diap
                // table's column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_NOUVEAUX_DIAGNOSTICS + " SELECT *";
                // The threshold is the smallest external ID_LETTRE; an empty external Diap table
                // gives NULL and no rows.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseDiapInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseDiapInterExterne + " Y)) ";
                // Diap alone uses SELECTIDFROMDIAG for the id list, tested with LIGNE_DIFFERENT.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROMDIAG + VarTypeDiagnostics + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeDiagnosticsExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // If this throws after the DELETE, TABLE_NOUVEAUX_DIAGNOSTICS stays empty.
                VirSQLiteCommand.ExecuteNonQuery();

                // IF NOT EXISTS keeps a second run from failing on the index.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_NOUVEAUX_DIAGNOSTICS + " ON " + BaseSQLite.TABLE_NOUVEAUX_DIAGNOSTICS + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                // Shows the error and returns false, which stops the Diap sequence.
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Modifies Diap *************
        //
        // Table constitué des Modifies Diap
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableDiapModifies()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            var VarTypeDiagnostics = ParametresFIXES.BaseDiapInter;
            var VarTypeDiagnosticsExterne = ParametresFIXES.BaseDiapInterExterne;

            try
            {
                // A separate connection for the modified Diap table.
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Modifies 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_MODIFIES_DIAGNOSTICS;
                // Empties the modified Diap table before the insert.
                VirSQLiteCommand.ExecuteNonQuery();

                // Builds the same selection as RenseignerTableDiapNouveaux, filling
                // TABLE_MODIFIES_DIAGNOSTICS instead.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_MODIFIES_DIAGNOSTICS + " SELECT *";
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseDiapInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseDiapInterExterne + " Y)) ";
                // Same SELECTIDFROMDIAG and LIGNE_DIFFERENT pair, with the intermediate table
                // first.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROMDIAG + VarTypeDiagnostics + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeDiagnosticsExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // A failure here leaves the modified Diap table empty and the deleted one not
                // rebuilt.
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_MODIFIES_DIAGNOSTICS + " ON " + BaseSQLite.TABLE_MODIFIES_DIAGNOSTICS + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Supprimes Diap *************
        //
        // Table constitué des Supprimes Diap
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableDiapSupprimes()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            var VarTypeDiagnostics = ParametresFIXES.BaseDiapInter;
            var VarTypeDiagnosticsExterne = ParametresFIXES.BaseDiapInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Supprimes 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_SUPPRIMES_DIAGNOSTICS;
                // Emptied first, so an empty intermediate Diap table ends with no deleted rows.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * from the external Diap table requires TABLE_SUPPRIMES_DIAGNOSTICS to
                // match its column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_SUPPRIMES_DIAGNOSTICS + " SELECT *";
                // Reversed: rows come from the external Diap table and the threshold from the
                // intermediate one.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseDiapInterExterne + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseDiapInter + " Y)) ";
                // The external table is the subject of SELECTIDFROMDIAG here, and the intermediate
                // one follows ENSO.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROMDIAG + VarTypeDiagnosticsExterne + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeDiagnostics + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_SUPPRIMES_DIAGNOSTICS + " ON " + BaseSQLite.TABLE_SUPPRIMES_DIAGNOSTICS + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // The last Diap step; true lets the caller set BooleenTableDiapComparaisonExiste.
                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //************ Mettre à jour la table Nouveaux MedAtu *************
        //
        // Table constitué des Nouveaux MedAtu
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableMedAtuNouveaux()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Holds the INSERT text, like VarTypeRssRsa in the new Med method.
            var VarType = string.Empty;
            // Intermediate MedAtu table name for the id subquery.
            var VarTypeMedAtu = ParametresFIXES.BaseMedAtuInter;
            var VarTypeMedAtuExterne = ParametresFIXES.BaseMedAtuInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //Récopier le contenu des tables externes non existantes dans les tables intermédiaires pour faire des comparaisons
                //-------------- 
                //Table Nouveaux 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_NOUVEAUX_MEDATU;
                // Clears the new MedAtu table before it is refilled.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * requires TABLE_NOUVEAUX_MEDATU to match the intermediate MedAtu table's
                // column count and order.
                VarType = "INSERT INTO " + BaseSQLite.TABLE_NOUVEAUX_MEDATU + " SELECT *";
                // Threshold example: external MedAtu ID_LETTRE values 1 and 4 give MIN 1, so
                // intermediate rows whose ParametresFIXES.LongueurId expression is 1 or more pass
                // this test.
                VarType = VarType + " FROM " + ParametresFIXES.BaseMedAtuInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseMedAtuInterExterne + " Y)) ";
                // Uses SELECTIDFROM with LIGNE_DIFFERENT, the intermediate table first and the
                // external one after ENSO.
                VarType = VarType + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeMedAtu + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeMedAtuExterne + ")";
                VarType = VarType + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarType = VarType + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarType;
                // If this throws after the DELETE, TABLE_NOUVEAUX_MEDATU stays empty.
                VirSQLiteCommand.ExecuteNonQuery();

                // IF NOT EXISTS lets repeated runs reuse the index.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_NOUVEAUX_MEDATU + " ON " + BaseSQLite.TABLE_NOUVEAUX_MEDATU + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Modifies MedAtu *************
        //
        // Table constitué des Modifies MedAtu
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableMedAtuModifies()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Here VarType holds the intermediate table name, whereas in
            // RenseignerTableMedAtuNouveaux the same name holds the query text.
            var VarType = ParametresFIXES.BaseMedAtuInter;
            var VarTypeExterne = ParametresFIXES.BaseMedAtuInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Modifies 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_MODIFIES_MEDATU;
                // Empties the modified MedAtu table before the insert.
                VirSQLiteCommand.ExecuteNonQuery();

                // Builds the same selection as RenseignerTableMedAtuNouveaux, filling
                // TABLE_MODIFIES_MEDATU instead.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_MODIFIES_MEDATU + " SELECT *";
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseMedAtuInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseMedAtuInterExterne + " Y)) ";
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarType + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // A failure here leaves the modified MedAtu table empty.
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_MODIFIES_MEDATU + " ON " + BaseSQLite.TABLE_MODIFIES_MEDATU + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Supprimes MedAtu *************
        //
        // Table constitué des Supprimes MedAtu
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableMedAtuSupprimes()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            var VarType = ParametresFIXES.BaseMedAtuInter;
            var VarTypeExterne = ParametresFIXES.BaseMedAtuInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Supprimes 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_SUPPRIMES_MEDATU;
                // Emptied first, so an empty intermediate MedAtu table ends with no deleted rows.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * from the external MedAtu table requires TABLE_SUPPRIMES_MEDATU to match
                // its column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_SUPPRIMES_MEDATU + " SELECT *";
                // Reversed: rows come from the external MedAtu table, and the threshold is the
                // smallest intermediate ID_LETTRE.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseMedAtuInterExterne + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseMedAtuInter + " Y)) ";
                // VarTypeExterne is the subject of SELECTIDFROM here, and VarType follows ENSO.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeExterne + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarType + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_SUPPRIMES_MEDATU + " ON " + BaseSQLite.TABLE_SUPPRIMES_MEDATU + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // The last MedAtu step; true lets the caller set
                // BooleenTableMedAtuComparaisonExiste.
                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //************ Mettre à jour la table Nouveaux MedThrombo *************
        //
        // Table constitué des Nouveaux MedThrombo
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableMedThromboNouveaux()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Holds the INSERT text; it is replaced, not appended to, on its first assignment.
            var VarType = string.Empty;
            var VarTypeMedThrombo = ParametresFIXES.BaseMedThromboInter;
            var VarTypeMedThromboExterne = ParametresFIXES.BaseMedThromboInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //Récopier le contenu des tables externes non existantes dans les tables intermédiaires pour faire des comparaisons
                //-------------- 
                //Table Nouveaux 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_NOUVEAUX_MEDTHROMBO;
                // Clears the new MedThrombo table before it is refilled.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * requires TABLE_NOUVEAUX_MEDTHROMBO to match the intermediate MedThrombo
                // table's column count and order.
                VarType = "INSERT INTO " + BaseSQLite.TABLE_NOUVEAUX_MEDTHROMBO + " SELECT *";
                // The threshold is the smallest external ID_LETTRE; an empty external MedThrombo
                // table gives NULL and no rows.
                VarType = VarType + " FROM " + ParametresFIXES.BaseMedThromboInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseMedThromboInterExterne + " Y)) ";
                // SELECTIDFROM with LIGNE_DIFFERENT, the intermediate table first, as for MedAtu.
                VarType = VarType + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeMedThrombo + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeMedThromboExterne + ")";
                VarType = VarType + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarType = VarType + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarType;
                // If this throws after the DELETE, TABLE_NOUVEAUX_MEDTHROMBO stays empty.
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_NOUVEAUX_MEDTHROMBO + " ON " + BaseSQLite.TABLE_NOUVEAUX_MEDTHROMBO + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Modifies MedThrombo *************
        //
        // Table constitué des Modifies MedThrombo
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableMedThromboModifies()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // VarType holds a table name here, not query text as in the new-rows method.
            var VarType = ParametresFIXES.BaseMedThromboInter;
            var VarTypeExterne = ParametresFIXES.BaseMedThromboInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Modifies 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_MODIFIES_MEDTHROMBO;
                // Empties the modified MedThrombo table before the insert.
                VirSQLiteCommand.ExecuteNonQuery();

                // Builds the same selection as RenseignerTableMedThromboNouveaux, filling
                // TABLE_MODIFIES_MEDTHROMBO instead.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_MODIFIES_MEDTHROMBO + " SELECT *";
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseMedThromboInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseMedThromboInterExterne + " Y)) ";
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarType + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // A failure here leaves the modified MedThrombo table empty and the deleted one
                // not rebuilt.
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_MODIFIES_MEDTHROMBO + " ON " + BaseSQLite.TABLE_MODIFIES_MEDTHROMBO + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Supprimes MedThrombo *************
        //
        // Table constitué des Supprimes MedThrombo
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableMedThromboSupprimes()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            String VarType = ParametresFIXES.BaseMedThromboInter;
            String VarTypeExterne = ParametresFIXES.BaseMedThromboInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Supprimes 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_SUPPRIMES_MEDTHROMBO;
                // Emptied first, so an empty intermediate MedThrombo table ends with no deleted
                // rows.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * from the external MedThrombo table requires TABLE_SUPPRIMES_MEDTHROMBO
                // to match its column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_SUPPRIMES_MEDTHROMBO + " SELECT *";
                // Reversed: threshold example, intermediate ID_LETTRE values 6 and 9 give MIN 6,
                // so only external rows whose ParametresFIXES.LongueurId expression is 6 or more
                // pass.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseMedThromboInterExterne + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseMedThromboInter + " Y)) ";
                // The external table is the subject of SELECTIDFROM, and the intermediate one
                // follows ENSO.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeExterne + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarType + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_SUPPRIMES_MEDTHROMBO + " ON " + BaseSQLite.TABLE_SUPPRIMES_MEDTHROMBO + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // The last MedThrombo step; true lets the caller set
                // BooleenTableMedThromboComparaisonExiste.
                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //************ Mettre à jour la table Nouveaux ORP *************
        //
        // Table constitué des Nouveaux ORP
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableOrpNouveaux()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            // Holds the INSERT text for the new Orp table.
            var VarType = string.Empty;
            var VarTypeOrp = ParametresFIXES.BaseOrpInter;
            var VarTypeOrpExterne = ParametresFIXES.BaseOrpInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //Récopier le contenu des tables externes non existantes dans les tables intermédiaires pour faire des comparaisons
                //-------------- 
                //Table Nouveaux 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_NOUVEAUX_ORP;
                // Clears the new Orp table before it is refilled.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * requires TABLE_NOUVEAUX_ORP to match the intermediate Orp table's
                // column count and order.
                VarType = "INSERT INTO " + BaseSQLite.TABLE_NOUVEAUX_ORP + " SELECT *";
                // The threshold is the smallest external ID_LETTRE; an empty external Orp table
                // gives NULL and no rows.
                VarType = VarType + " FROM " + ParametresFIXES.BaseOrpInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseOrpInterExterne + " Y)) ";
                // SELECTIDFROM with LIGNE_DIFFERENT, the intermediate Orp table first.
                VarType = VarType + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeOrp + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeOrpExterne + ")";
                VarType = VarType + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarType = VarType + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarType;
                // If this throws after the DELETE, TABLE_NOUVEAUX_ORP stays empty.
                VirSQLiteCommand.ExecuteNonQuery();

                // IF NOT EXISTS keeps a second run from failing on the index.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_NOUVEAUX_ORP + " ON " + BaseSQLite.TABLE_NOUVEAUX_ORP + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Modifies ORP *************
        //
        // Table constitué des Modifies ORP
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableOrpModifies()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            var VarType = ParametresFIXES.BaseOrpInter;
            var VarTypeExterne = ParametresFIXES.BaseOrpInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Modifies 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_MODIFIES_ORP;
                // Empties the modified Orp table before the insert.
                VirSQLiteCommand.ExecuteNonQuery();

                // Builds the same selection as RenseignerTableOrpNouveaux, filling
                // TABLE_MODIFIES_ORP instead.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_MODIFIES_ORP + " SELECT *";
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseOrpInter + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseOrpInterExterne + " Y)) ";
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarType + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarTypeExterne + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                // A failure here leaves the modified Orp table empty.
                VirSQLiteCommand.ExecuteNonQuery();

                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_MODIFIES_ORP + " ON " + BaseSQLite.TABLE_MODIFIES_ORP + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception VirException)
            {
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    VirSQLiteConnection.Close();
                }
            }
        }

        //**** Mettre à jour la table Supprimes ORP *************
        //
        // Table constitué des Supprimes ORP
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RenseignerTableOrpSupprimes()
        {
            SQLiteConnection VirSQLiteConnection = null;
            SQLiteCommand VirSQLiteCommand = null;

            var VarType = ParametresFIXES.BaseOrpInter;
            var VarTypeExterne = ParametresFIXES.BaseOrpInterExterne;

            try
            {
                VirSQLiteConnection = new SQLiteConnection(BaseSQLite.SQLITE_DB + paramSQLite.BaseSQLite + BaseSQLite.SQLITE_PW);
                VirSQLiteConnection.Open();
                VirSQLiteCommand = VirSQLiteConnection.CreateCommand();

                //-------------- 
                // Table Supprimes 
                //--------------
                VirSQLiteCommand.CommandText = BaseSQLite.DELETE_FROM + BaseSQLite.TABLE_SUPPRIMES_ORP;
                // Emptied first, so an empty intermediate Orp table ends with no deleted rows.
                VirSQLiteCommand.ExecuteNonQuery();

                // SELECT * from the external Orp table requires TABLE_SUPPRIMES_ORP to match its
                // column count and order.
                var VarRequete = "INSERT INTO " + BaseSQLite.TABLE_SUPPRIMES_ORP + " SELECT *";
                // Reversed: rows come from the external Orp table and the threshold is the
                // smallest intermediate ID_LETTRE.
                VarRequete = VarRequete + " FROM " + ParametresFIXES.BaseOrpInterExterne + " AS X" + " WHERE " + ParametresFIXES.LongueurId + " >= (SELECT MinOfLaId FROM  (SELECT MIN(Y.ID_LETTRE) AS MinOfLaId" + " from " + ParametresFIXES.BaseOrpInter + " Y)) ";
                // VarTypeExterne is the subject of SELECTIDFROM, and VarType follows ENSO.
                VarRequete = VarRequete + " AND X.ID IN (" + BaseSQLite.SELECTIDFROM + VarTypeExterne + " WHERE " + BaseSQLite.LIGNE_DIFFERENT + BaseSQLite.ENSO + VarType + ")";
                VarRequete = VarRequete + " ORDER BY " + BaseSQLite.IDCROISSANT;
                VarRequete = VarRequete + BaseSQLite.REQUETEINTERIEURELIMIT;

                VirSQLiteCommand.CommandText = VarRequete;
                VirSQLiteCommand.ExecuteNonQuery();

                // Indexes ID on the last table this class fills.
                VirSQLiteCommand.CommandText = "CREATE INDEX IF NOT EXISTS IDX_" + BaseSQLite.TABLE_SUPPRIMES_ORP + " ON " + BaseSQLite.TABLE_SUPPRIMES_ORP + "(ID)";
                VirSQLiteCommand.ExecuteNonQuery();

                // True here ends the Orp sequence, after which the entry method sets the Orp flag
                // and returns true.
                return true;
            }
            catch (Exception VirException)
            {
                // Shows the error under BaseSQLite.MS_PBACCESDB; the false result makes the entry
                // method return false for the whole run.
                MessageBox.Show(BaseSQLite.MS_PBACCESDB + Environment.NewLine + VirException.Message, BaseSQLite.LM_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (VirSQLiteCommand != null)
                {
                    VirSQLiteCommand.Dispose();
                }

                if (VirSQLiteConnection != null)
                {
                    // Closes the connection last, as in every fill method.
                    VirSQLiteConnection.Close();
                }
            }
        }
    }
}
