/*
 * Creates, in the SQLite database named by ParametrageComp.serveurSQLite plus
 * paramSQLite.ConnectionSQLite, the tables and views used to find differences between imported
 * files. CreationTablesConsolidees opens one connection and sends every statement through a single
 * command, using CreerTableConsolidee for each consolidated table with its three sources and
 * CreerTablesFichComp for each complementary file whose MoteurGenrsa flag is set. The index
 * methods go through CreerIndex, which opens a separate connection for each index. Consolidated
 * tables, sources and views use IF NOT EXISTS, so they are kept across runs, while
 * complementary-file tables are dropped and rebuilt on every call. Errors are shown in a message
 * box and reported as false rather than thrown.
 */
using System;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences.FichComp;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Consolidation
{
    /// <summary>
    /// Crée les tables provisoires de la recherche des différences, entre l'import des fichiers et
    /// leur comparaison : les tables consolidées (Interfacage*) que MajTablesConsolidees remplit depuis
    /// leurs sources archive, interface et sauvegarde consolidée en cours (Consol*), les fichiers RSS
    /// et anonyme que CreerTablesIntermediaires compare avec leurs vues par séjour (VSejour,
    /// VSupplementBase), et, pour chaque fichier complémentaire présent, les tables intermédiaires
    /// (ParametresFIXES) tirées des tables de comparaison importées, avec leurs tables de nouveaux,
    /// modifiés et supprimés.
    /// </summary>
    public class CreerTablesConsolidees
    {
        #region Colonnes des tables consolidées

        // Colonnes des tables sources ; la table consolidée les reprend précédées de Origine, et
        // nomme Dms la colonne Dmsj du RSA.
        private const string ColonnesRsa = "annee,Ie,Tid,Adm,Mois,Igs2,Gestion,Ghm,Dp,Duree,Ngap,Nombre_Ghs,Prix_Ghs,Forfait,Sejhmd,Exb_Exh,Medic,Anap,Anas,Hmlsm,Hmlsmtot,Ghmbase,Dmsj,Dmh,Borneminhospi,Borneseuilhaut,Top_Sejhm,Ghss,Nbjsoins,Nb_Ghs_Normal,Tarif_Ghs_Normal,Forfait_Normal,Borneseuilbas,Dmsbase,Top_Dmst,Gravite,Depgenplav,Banconatifs,Molecules,Stentsactifs,Unitelmhaut,Unitelmbas,Unitelmtot,Ghj,Supmedrhs24,Supinterm24,Minohos24,Minohosj1_j2,Minopsyhos,Minorepriiv,Supscissile24,Minoscissile24,Hmldee,Hmlpsy,Hmlcoef,Hmlmed,Hmlsupmedj,Dmstransfert,Coefri_Dms,Coefri_Dmh";
        /// <summary>
        /// Apart from Origine at the front and Dms in place of Dmsj, this matches ColonnesRsa
        /// column for column; SQLite ignores case in column names, so annee and Annee are the same
        /// column.
        /// </summary>
        private const string ColonnesConsolideesRsa = "Origine,Annee,Ie,Tid,Adm,Mois,Igs2,Gestion,Ghm,Dp,Duree,Ngap,Nombre_Ghs,Prix_Ghs,Forfait,Sejhmd,Exb_Exh,Medic,Anap,Anas,Hmlsm,Hmlsmtot,Ghmbase,Dms,Dmh,Borneminhospi,Borneseuilhaut,Top_Sejhm,Ghss,Nbjsoins,Nb_Ghs_Normal,Tarif_Ghs_Normal,Forfait_Normal,Borneseuilbas,Dmsbase,Top_Dmst,Gravite,Depgenplav,Banconatifs,Molecules,Stentsactifs,Unitelmhaut,Unitelmbas,Unitelmtot,Ghj,Supmedrhs24,Supinterm24,Minohos24,Minohosj1_j2,Minopsyhos,Minorepriiv,Supscissile24,Minoscissile24,Hmldee,Hmlpsy,Hmlcoef,Hmlmed,Hmlsupmedj,Dmstransfert,Coefri_Dms,Coefri_Dmh";
        /// <summary>
        /// The other consolidated tables are created as "Origine," followed by their source list,
        /// so each one has exactly its source's columns after Origine. No column has a declared
        /// type, so SQLite stores values with no type affinity.
        /// </summary>
        private const string ColonnesTra = "annee,Ie,Tid,Adm,Mois,Gestion,Ghm,Duree,Ngap,Prixcmd,Nombre_Ghs,Prix_Ghs,Forfait,Sejhmd,Exb_Exh,Medic,Anap,Anas,Hmlsm,Ghmbase,Top_Sejhm,Ghss,Nbjsoins,Nb_Ghs_Normal,Tarif_Ghs_Normal,Forfait_Normal,Gravite,Depgenplav,Banconatifs,Molecules,Stentsactifs,Ghj,Nbseancesdial,Hmldee,Hmlpsy,Supmedrhs24,Supinterm24,Minoscissile24,Supscissile24,Minohos24,Minohosj1_j2,Minopsyhos,Minorepriiv,Hmlcoef,Ghmsg,Hmlmed,Hmlsupmedj,Messptour,Forfait_Mtn,Abttrans,Coeftr,Forfattr,Supscissile12,Minoscissile12,Coefri_Dms,Coefri_Dmh";
        private const string ColonnesSta = "annee,Ie,Tid,Adm,Mois,Gestion,Ghm,Duree,Age,Posp,Agegestationnel,Ngap,Argument";
        private const string ColonnesLegAno = "annee,Ie,Tid,Adm,Mois,Gestion,Ghm,Duree,Ngap,Argument";
        private const string ColonnesRss = "annee,Ie,Tid,Adm,Mois,Gestion,Version,Ghm,Typehosp,Dureereas,Argument";

        #endregion

        #region Vues par séjour

        // Une ligne par séjour (RSSN_Num) : numéro de RSS, PMI_NUM et ligne du premier enregistrement.
        private const string VueParSejour = " AS SELECT RSSN_Num AS CLE, MIN(SUBSTR(PMI_NUM, 1, 12)) AS RSSN, MIN(PMI_NUM) AS PMI_NUM, MIN(LIGNE) AS LIGNE FROM ";

        #endregion

        /// <summary>
        /// There is no transaction: if a statement fails, the tables created before it remain. A
        /// second run is harmless, because creation uses IF NOT EXISTS and the complementary tables
        /// are dropped first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreationTablesConsolidees()
        {
            SQLiteConnection cn = null;
            SQLiteCommand cmd = null;

            try
            {
                // The same connection string is built in CreerIndex; both must point to the same
                // database.
                cn = new SQLiteConnection(ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite);
                cn.Open();
                cmd = cn.CreateCommand();

                // Tables consolidées et leurs sources archive, interface et sauvegarde en cours
                CreerTableConsolidee(cmd, "InterfacageArs", ColonnesConsolideesRsa, "Rsa", ColonnesRsa);
                // For example, type "Tra" creates InterfacageArseqtra plus ConsolTraArchivees,
                // ConsolTraInterface and ConsolEnCoursSauvTra, all four with the TRA columns, the
                // first also with Origine.
                CreerTableConsolidee(cmd, "InterfacageArseqtra", "Origine," + ColonnesTra, "Tra", ColonnesTra);
                CreerTableConsolidee(cmd, "InterfacageArsStatut", "Origine," + ColonnesSta, "Sta", ColonnesSta);
                CreerTableConsolidee(cmd, "InterfacageArslegeres", "Origine," + ColonnesLegAno, "Leg", ColonnesLegAno);
                CreerTableConsolidee(cmd, "InterfacageArsareas", "Origine," + ColonnesLegAno, "Ano", ColonnesLegAno);
                CreerTableConsolidee(cmd, "InterfacageArsreas", "Origine," + ColonnesRss, "Rss", ColonnesRss);

                // Fichiers RSS et anonyme comparés par CreerTablesIntermediaires
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS " + Etapes.Genrsa.TablesInterRssFichier + " (PMI_NUM TEXT, RSS_N TEXT, RSSN_Num TEXT, RCPAM56 TEXT, PMI_NUM_VALIDE TEXT, LIGNE TEXT)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS " + Etapes.Genrsa.TablesInterAnoFichier + " (PMI_NUM TEXT, RSSN_Num TEXT, LIGNE TEXT)";
                cmd.ExecuteNonQuery();
                // The views group rows by RSSN_Num, giving one row per séjour. LIGNE is TEXT, so
                // MIN compares text: '10' comes before '9'. RSSN is the first 12 characters of the
                // smallest PMI_NUM. A view that already exists keeps its first definition.
                cmd.CommandText = "CREATE VIEW IF NOT EXISTS VSejour" + VueParSejour + Etapes.Genrsa.TablesInterRssFichier + " GROUP BY RSSN_Num";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE VIEW IF NOT EXISTS VSupplementBase" + VueParSejour + Etapes.Genrsa.TablesInterAnoFichier + " GROUP BY RSSN_Num";
                cmd.ExecuteNonQuery();

                // Tables intermédiaires des fichiers complémentaires présents
                if (MoteurGenrsa.BooleenPresenceFichierMedInterface)
                    CreerTablesFichComp(cmd, Resource.TableFicCompMedInt, Resource.TableFicCompMedArc, ParametresFIXES.BaseMedInter, ParametresFIXES.BaseMedInterExterne, BaseSQLite.TABLE_NOUVEAUX_RSSRSA, BaseSQLite.TABLE_MODIFIES_RSSRSA, BaseSQLite.TABLE_SUPPRIMES_RSSRSA);
                // Each flag is tested on its own. When a flag is false, nothing is created for
                // that file, and its tables from an earlier run are neither dropped nor emptied.
                if (MoteurGenrsa.BooleenPresenceFichierDmiInterface)
                    CreerTablesFichComp(cmd, Resource.TableFicCompDmiInt, Resource.TableFicCompDmiArc, ParametresFIXES.BaseDmiInter, ParametresFIXES.BaseDmiInterExterne, BaseSQLite.TABLE_NOUVEAUX_RESSOURCES, BaseSQLite.TABLE_MODIFIES_RESSOURCES, BaseSQLite.TABLE_SUPPRIMES_RESSOURCES);
                if (MoteurGenrsa.BooleenPresenceFichierPOInterface)
                    CreerTablesFichComp(cmd, Resource.TableFicCompPorgInt, Resource.TableFicCompPorgArc, ParametresFIXES.BasePOInter, ParametresFIXES.BasePOInterExterne, BaseSQLite.TABLE_NOUVEAUX_ACTES, BaseSQLite.TABLE_MODIFIES_ACTES, BaseSQLite.TABLE_SUPPRIMES_ACTES);
                if (MoteurGenrsa.BooleenPresenceFichierPIEInterface)
                    CreerTablesFichComp(cmd, Resource.TableFicCompPIEInt, Resource.TableFicCompPIEArc, ParametresFIXES.BasePIEInter, ParametresFIXES.BasePIEInterExterne, BaseSQLite.TABLE_NOUVEAUX_ERREURS, BaseSQLite.TABLE_MODIFIES_ERREURS, BaseSQLite.TABLE_SUPPRIMES_ERREURS);
                if (MoteurGenrsa.BooleenPresenceFichierDiapInterface)
                    CreerTablesFichComp(cmd, Resource.TableFicCompDiapInt, Resource.TableFicCompDiapArc, ParametresFIXES.BaseDiapInter, ParametresFIXES.BaseDiapInterExterne, BaseSQLite.TABLE_NOUVEAUX_DIAGNOSTICS, BaseSQLite.TABLE_MODIFIES_DIAGNOSTICS, BaseSQLite.TABLE_SUPPRIMES_DIAGNOSTICS);
                if (MoteurGenrsa.BooleenPresenceFichierMedAtuInterface)
                    CreerTablesFichComp(cmd, Resource.TableFicCompMedAtuInt, Resource.TableFicCompMedAtuArc, ParametresFIXES.BaseMedAtuInter, ParametresFIXES.BaseMedAtuInterExterne, BaseSQLite.TABLE_NOUVEAUX_MEDATU, BaseSQLite.TABLE_MODIFIES_MEDATU, BaseSQLite.TABLE_SUPPRIMES_MEDATU);
                if (MoteurGenrsa.BooleenPresenceFichierMedThromboInterface)
                    CreerTablesFichComp(cmd, Resource.TableFicCompMedThromboInt, Resource.TableFicCompMedThromboArc, ParametresFIXES.BaseMedThromboInter, ParametresFIXES.BaseMedThromboInterExterne, BaseSQLite.TABLE_NOUVEAUX_MEDTHROMBO, BaseSQLite.TABLE_MODIFIES_MEDTHROMBO, BaseSQLite.TABLE_SUPPRIMES_MEDTHROMBO);
                if (MoteurGenrsa.BooleenPresenceFichierOrpInterface)
                    CreerTablesFichComp(cmd, Resource.TableFicCompOrpInt, Resource.TableFicCompOrpArc, ParametresFIXES.BaseOrpInter, ParametresFIXES.BaseOrpInterExterne, BaseSQLite.TABLE_NOUVEAUX_ORP, BaseSQLite.TABLE_MODIFIES_ORP, BaseSQLite.TABLE_SUPPRIMES_ORP);

                // true is returned only after every statement has run; the finally block still
                // runs after this return.
                return true;
            }
            catch (Exception ex)
            {
                // With an exception message m, the text is "Erreur création tables", a line break,
                // m, a space and a line break.
                string nouveauMessage = string.Format("Erreur création tables{0}{1} {0}", Environment.NewLine, ex.Message);
                MessageBox.Show(nouveauMessage, "Création des tables consolidées provisoires", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The command is disposed before the connection is closed; both may still be null
                // if the connection could not be built or opened.
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
        }

        /// <summary>
        /// Index des tables consolidées, sur la période et sur le séjour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreationIndexTablesConsolidees()
        {
            // These are the six consolidated tables created in CreationTablesConsolidees. For
            // example, InterfacageArs gets Idx1InterfacageArs on (Origine, Annee, Mois) and
            // Idx2InterfacageArs on (Ie, Tid, Adm). The first failure stops the loop: because of
            // the ||, Idx2 is not tried when Idx1 fails, and indexes already built are kept.
            foreach (string table in new string[] { "InterfacageArs", "InterfacageArseqtra", "InterfacageArsStatut", "InterfacageArslegeres", "InterfacageArsareas", "InterfacageArsreas" })
            {
                if (!CreerIndex(table, "Idx1" + table, "Origine, Annee, Mois") || !CreerIndex(table, "Idx2" + table, "Ie, Tid, Adm"))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Index de la table RSA d'une source, sur la clé que MajTablesConsolidees cherche pour
        /// chaque ligne TRA, STA, LEG et RSS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreerIndexTableRsaConsolidee(string nomTable)
        {
            // For example, "ConsolRsaArchivees" gets the index "IdxConsolRsaArchivees". nomTable
            // is placed directly in the SQL text, so it must be a plain table name.
            return CreerIndex(nomTable, "Idx" + nomTable, "Ie, Tid, Adm, Mois, Annee");
        }

        /// <summary>
        /// If the consolidated table or a source table already exists, it is left as it is, even if
        /// its columns differ from the list given here.
        /// </summary>
        private static void CreerTableConsolidee(SQLiteCommand cmd, string table, string colonnes, string type, string colonnesSource)
        {
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS " + table + " (" + colonnes + ")";
            cmd.ExecuteNonQuery();
            foreach (string source in new string[] { "Consol" + type + "Archivees", "Consol" + type + "Interface", "ConsolEnCoursSauv" + type })
            {
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS " + source + " (" + colonnesSource + ")";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Les tables de comparaison importées ont deux colonnes : l'identifiant (finess_geo) et la
        /// suite de l'enregistrement (num_Rsa). La table intermédiaire numérote leurs lignes (ID),
        /// garde l'identifiant (ID_LETTRE) et l'enregistrement entier (LIGNE) ; les tables des
        /// nouveaux, modifiés et supprimés ont ses colonnes.
        /// </summary>
        private static void CreerTablesFichComp(SQLiteCommand cmd, string tableInterface, string tableArchive, string inter, string interExterne, string nouveaux, string modifies, string supprimes)
        {
            // Row 0 builds the interface intermediate table from tableInterface, and row 1 builds
            // the external one from tableArchive; each pair is read as { target, source }.
            string[,] sources = { { inter, tableInterface }, { interExterne, tableArchive } };
            for (int i = 0; i < 2; i++)
            {
                cmd.CommandText = "DROP TABLE IF EXISTS " + sources[i, 0];
                cmd.ExecuteNonQuery();
                // ID takes the rowid of the imported table. LIGNE joins the two columns, so 'A'
                // and 'B' give 'AB'; if either column is NULL, SQLite's || yields NULL.
                cmd.CommandText = "CREATE TABLE " + sources[i, 0] + " AS SELECT rowid AS ID, finess_geo AS ID_LETTRE, finess_geo || num_Rsa AS LIGNE FROM " + sources[i, 1];
                cmd.ExecuteNonQuery();
            }
            foreach (string table in new string[] { nouveaux, modifies, supprimes })
            {
                cmd.CommandText = "DROP TABLE IF EXISTS " + table;
                cmd.ExecuteNonQuery();
                // WHERE 0 copies the columns of the interface intermediate table without any rows,
                // so this loop needs the loop above to have built that table first.
                cmd.CommandText = "CREATE TABLE " + table + " AS SELECT * FROM " + inter + " WHERE 0";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Opens and closes its own connection for each index. On failure, the message box uses the
        /// table name as its caption and the method returns false.
        /// </summary>
        private static bool CreerIndex(string table, string index, string colonnes)
        {
            SQLiteConnection cn = null;
            SQLiteCommand cmd = null;

            try
            {
                cn = new SQLiteConnection(ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite);
                cn.Open();
                cmd = cn.CreateCommand();
                cmd.CommandText = "CREATE INDEX IF NOT EXISTS " + index + " ON " + table + " (" + colonnes + ")";
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                string nouveauMessage = string.Format("Erreur création index{0}{1} {0}", Environment.NewLine, ex.Message);
                MessageBox.Show(nouveauMessage, table, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
        }
    }
}
