/*
 * Builds SQLite export tables from constant SQL fragments that compare a new and an earlier state
 * of RSS records and of each complementary file. Table_export_apres collects the new, modified and
 * deleted lines, each tagged with a TYPE and an ACTION. Table_export_avant holds the earlier lines
 * for the same keys. export_lamda lists the affected RSS numbers and keys under a SOURCE label.
 * Table_export_lamda_modif pairs each before line with its after line under a readable label. Many
 * fragments end on an alias, a keyword or an open parenthesis, so they only become valid SQL once
 * table names and the next fragments are appended. Each later table reads the ones built before
 * it.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences
{
    /// <summary>
    /// Morceaux de SQL et libellés que CreerTablesExport assemble pour construire les tables d'export
    /// (Table_export_apres, Table_export_avant, export_lamda, Table_export_lamda_modif) à partir des
    /// tables intermédiaires (TablesInter*, NOUVEAUX_/MODIFIES_/SUPPRIMES_*) et des vues VSejour et
    /// VSupplementBase que CreerTablesConsolidees crée. Chaque morceau n'a de sens que dans l'ordre
    /// où CreerTablesExport le concatène.
    /// </summary>
    internal class EtapesTXT
    {
        #region Communs

        /// <summary>
        /// Prefix of an SQLite connection string. The database path is appended directly after it.
        /// </summary>
        public const string Connexion = "Data Source=";
        public const string StatutEnCours = "En cours";
        /// <summary>
        /// Appended after a step label such as TablesExportAfter to form an error message, so it
        /// starts with a space and a colon.
        /// </summary>
        public const string MessageErreurCommun = " : une erreur est survenue lors de leur création.";
        /// <summary>
        /// Both spaces are needed: the clauses appended after it, such as WhereAttributDifferent,
        /// start without a keyword or a space.
        /// </summary>
        public const string Where = " WHERE ";

        #endregion

        #region Table d'export après (Table_export_apres) et table export_lamda

        public const string DropTableTable_export_apres = "DROP TABLE IF EXISTS Table_export_apres";
        /// <summary>
        /// The six columns, in this order, are the layout shared by every INSERT into this table.
        /// Table_export_apres_supprime also depends on this order.
        /// </summary>
        public const string CreateTable_export_apres_RSSModif = "CREATE TABLE IF NOT EXISTS Table_export_apres (TYPE TEXT, ACTION TEXT, RSSN TEXT, PMI_NUM TEXT, CLE TEXT, LIGNE TEXT); ";
        /// <summary>
        /// The three indexes match the filters used later: RSSN for the IN (SELECT RSSN …) tests,
        /// CLE for joins on the key, and (TYPE, ACTION) for filters like TYPE = 'RSS' AND ACTION =
        /// 'M'.
        /// </summary>
        public const string CreateTableExportIndex_export_apres = "CREATE INDEX IF NOT EXISTS IdxExportApres1 ON Table_export_apres (RSSN);";
        public const string CreateTableExportIndex_export_apres2 = "CREATE INDEX IF NOT EXISTS IdxExportApres2 ON Table_export_apres (CLE);";
        public const string CreateTableExportIndex_export_apres3 = "CREATE INDEX IF NOT EXISTS IdxExportApres3 ON Table_export_apres (TYPE, ACTION);";
        public const string CollateNocase = "PRAGMA case_sensitive_like = 0";
        public const string CreateTableExportApres_RSSModif = "INSERT INTO Table_export_apres (TYPE, ACTION, RSSN, PMI_NUM, CLE, LIGNE) ";
        public const string CreateTableExportApres = CreateTableExportApres_RSSModif;
        public const string JoinTableExportApres = " LEFT JOIN ";
        /// <summary>
        /// Ends on alias X. After it comes JoinTableExportApres, then a table name, then
        /// ModificationsDiag1ModifJoin1, which supplies alias S and the ON clause. RSSN_Num fills
        /// the CLE column.
        /// </summary>
        public const string ModificationsDiag1Modif = "SELECT 'RSS', 'M', X.RSSN, X.PMI_NUM, X.RSSN_Num, X.LIGNE FROM " + nameof(Etapes.Genrsa.TablesInterRssModifies) + " X";
        /// <summary>
        /// The leading space and the S alias attach this to the table name placed before it.
        /// Because it is a LEFT JOIN, an RSS row with no match in S is still inserted.
        /// </summary>
        public const string ModificationsDiag1ModifJoin1 = " S ON S.CLE = X.RSSN_Num";
        /// <summary>
        /// New RSS rows reuse the same join as modified ones (WhereTableExportApresRSSNouveau).
        /// Only the 'N' action and the source table differ.
        /// </summary>
        public const string InsertTableExportApresRSSNouveau = "SELECT 'RSS', 'N', X.RSSN, X.PMI_NUM, X.RSSN_Num, X.LIGNE FROM " + nameof(Etapes.Genrsa.TablesInterRssNouveaux) + " X";
        public const string WhereTableExportApresRSSNouveau = ModificationsDiag1ModifJoin1;
        /// <summary>
        /// Second join for the 'N' and 'S' selects of the complementary files. It supplies alias B,
        /// which their COALESCE calls read after S or before S.
        /// </summary>
        public const string WhereTableExportApresMEDNouveau2 = " B ON B.CLE = X.ID_LETTRE";
        /// <summary>
        /// Every complementary-file 'N' select needs both S and B joined. The RSSN priority is S,
        /// then B, then the line's own ID_LETTRE. Example: ID_LETTRE 'L7' with no match in S or B
        /// gives RSSN 'L7' and PMI_NUM NULL.
        /// </summary>
        public const string InsertTableExportApresMEDNouveau = "SELECT 'MED', 'N', COALESCE(S.RSSN, B.RSSN, X.ID_LETTRE), COALESCE(S.PMI_NUM, B.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_NOUVEAUX_RSSRSA + " X";
        /// <summary>
        /// 'M' selects read only alias S, so only the S join is needed. Without a match, RSSN falls
        /// back to ID_LETTRE and PMI_NUM stays NULL.
        /// </summary>
        public const string InsertTableExportApresMEDModifie = "SELECT 'MED', 'M', COALESCE(S.RSSN, X.ID_LETTRE), S.PMI_NUM, X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_MODIFIES_RSSRSA + " X";
        /// <summary>
        /// For deleted lines the priority is reversed: B is tried before S for both RSSN and
        /// PMI_NUM.
        /// </summary>
        public const string InsertTableExportApresMEDSupprime = "SELECT 'MED', 'S', COALESCE(B.RSSN, S.RSSN, X.ID_LETTRE), COALESCE(B.PMI_NUM, S.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_SUPPRIMES_RSSRSA + " X";
        /// <summary>
        /// This one join text is reused by every complementary file and action below (the Where*
        /// aliases). In every case, alias X is joined on its ID_LETTRE.
        /// </summary>
        public const string WhereTableExportApresMEDNouveau = " S ON S.CLE = X.ID_LETTRE";
        public const string WhereTableMedModifiedApres = WhereTableExportApresMEDNouveau;
        public const string WhereTableMedSuppressedApres = WhereTableExportApresMEDNouveau;
        /// <summary>
        /// The DMI, PO, PIE, DIAP, MEDATU, MEDTHROMBO and ORP selects repeat the MED pattern. Only
        /// the TYPE label and the source table differ.
        /// </summary>
        public const string InsertTableExportApresDMINouveau = "SELECT 'DMI', 'N', COALESCE(S.RSSN, B.RSSN, X.ID_LETTRE), COALESCE(S.PMI_NUM, B.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_NOUVEAUX_RESSOURCES + " X";
        public const string InsertTableExportApresDMIModifie = "SELECT 'DMI', 'M', COALESCE(S.RSSN, X.ID_LETTRE), S.PMI_NUM, X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_MODIFIES_RESSOURCES + " X";
        public const string InsertTableExportApresDMISupprime = "SELECT 'DMI', 'S', COALESCE(B.RSSN, S.RSSN, X.ID_LETTRE), COALESCE(B.PMI_NUM, S.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_SUPPRIMES_RESSOURCES + " X";
        public const string WhereTableExportApresDMINouveau = WhereTableExportApresMEDNouveau;
        public const string WhereTableDMIModifiedApres = WhereTableExportApresMEDNouveau;
        public const string WhereTableDMIListSuppApres = WhereTableExportApresMEDNouveau;
        public const string InsertTableExportApresPONouveau = "SELECT 'PO', 'N', COALESCE(S.RSSN, B.RSSN, X.ID_LETTRE), COALESCE(S.PMI_NUM, B.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_NOUVEAUX_ACTES + " X";
        public const string InsertTableExportApresPOModifie = "SELECT 'PO', 'M', COALESCE(S.RSSN, X.ID_LETTRE), S.PMI_NUM, X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_MODIFIES_ACTES + " X";
        public const string InsertTableExportApresPOSupprime = "SELECT 'PO', 'S', COALESCE(B.RSSN, S.RSSN, X.ID_LETTRE), COALESCE(B.PMI_NUM, S.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_SUPPRIMES_ACTES + " X";
        public const string WhereTableExportApresPONouveau = WhereTableExportApresMEDNouveau;
        public const string WhereTablePOModifiedApres = WhereTableExportApresMEDNouveau;
        public const string WhereTablePOListSuppApres = WhereTableExportApresMEDNouveau;
        public const string InsertTableExportApresPIENouveau = "SELECT 'PIE', 'N', COALESCE(S.RSSN, B.RSSN, X.ID_LETTRE), COALESCE(S.PMI_NUM, B.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_NOUVEAUX_ERREURS + " X";
        public const string InsertTableExportApresPIEModifie = "SELECT 'PIE', 'M', COALESCE(S.RSSN, X.ID_LETTRE), S.PMI_NUM, X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_MODIFIES_ERREURS + " X";
        public const string InsertTableExportApresPIESupprime = "SELECT 'PIE', 'S', COALESCE(B.RSSN, S.RSSN, X.ID_LETTRE), COALESCE(B.PMI_NUM, S.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_SUPPRIMES_ERREURS + " X";
        public const string WhereTableExportApresPIENouveau = WhereTableExportApresMEDNouveau;
        public const string WhereTablePIEModifiedApres = WhereTableExportApresMEDNouveau;
        public const string WhereTablePIESuppApres = WhereTableExportApresMEDNouveau;
        public const string InsertTableExportApresDIAPNouveau = "SELECT 'DIAP', 'N', COALESCE(S.RSSN, B.RSSN, X.ID_LETTRE), COALESCE(S.PMI_NUM, B.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_NOUVEAUX_DIAGNOSTICS + " X";
        public const string InsertTableExportApresDIAPModifie = "SELECT 'DIAP', 'M', COALESCE(S.RSSN, X.ID_LETTRE), S.PMI_NUM, X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_MODIFIES_DIAGNOSTICS + " X";
        public const string InsertTableExportApresDIAPSupprime = "SELECT 'DIAP', 'S', COALESCE(B.RSSN, S.RSSN, X.ID_LETTRE), COALESCE(B.PMI_NUM, S.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_SUPPRIMES_DIAGNOSTICS + " X";
        public const string WhereTableExportApresDIAPNouveau = WhereTableExportApresMEDNouveau;
        public const string WhereTableDIAPModifiedApres = WhereTableExportApresMEDNouveau;
        public const string WhereTableDIAPListSuppApres = WhereTableExportApresMEDNouveau;
        public const string InsertTableExportApresMedatuNouveau = "SELECT 'MEDATU', 'N', COALESCE(S.RSSN, B.RSSN, X.ID_LETTRE), COALESCE(S.PMI_NUM, B.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_NOUVEAUX_MEDATU + " X";
        public const string InsertTableExportApresMedatuModifie = "SELECT 'MEDATU', 'M', COALESCE(S.RSSN, X.ID_LETTRE), S.PMI_NUM, X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_MODIFIES_MEDATU + " X";
        public const string InsertTableExportApresMedatuSupprime = "SELECT 'MEDATU', 'S', COALESCE(B.RSSN, S.RSSN, X.ID_LETTRE), COALESCE(B.PMI_NUM, S.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_SUPPRIMES_MEDATU + " X";
        public const string WhereTableExportApresMedatuNouveau = WhereTableExportApresMEDNouveau;
        public const string WhereTableMedatuModifiedApres = WhereTableExportApresMEDNouveau;
        public const string WhereTableMedatuListSuppApres = WhereTableExportApresMEDNouveau;
        public const string InsertTableExportApresMedthromboNouveau = "SELECT 'MEDTHROMBO', 'N', COALESCE(S.RSSN, B.RSSN, X.ID_LETTRE), COALESCE(S.PMI_NUM, B.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_NOUVEAUX_MEDTHROMBO + " X";
        public const string InsertTableExportApresMedthromboModifie = "SELECT 'MEDTHROMBO', 'M', COALESCE(S.RSSN, X.ID_LETTRE), S.PMI_NUM, X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_MODIFIES_MEDTHROMBO + " X";
        public const string InsertTableExportApresMedthromboSupprime = "SELECT 'MEDTHROMBO', 'S', COALESCE(B.RSSN, S.RSSN, X.ID_LETTRE), COALESCE(B.PMI_NUM, S.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_SUPPRIMES_MEDTHROMBO + " X";
        public const string WhereTableExportApresMedthromboNouveau = WhereTableExportApresMEDNouveau;
        public const string WhereTableMedthromboModifiedApres = WhereTableExportApresMEDNouveau;
        public const string WhereTableMedthromboListSuppApres = WhereTableExportApresMEDNouveau;
        public const string InsertTableExportApresOrpNouveau = "SELECT 'ORP', 'N', COALESCE(S.RSSN, B.RSSN, X.ID_LETTRE), COALESCE(S.PMI_NUM, B.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_NOUVEAUX_ORP + " X";
        public const string InsertTableExportApresOrpModifie = "SELECT 'ORP', 'M', COALESCE(S.RSSN, X.ID_LETTRE), S.PMI_NUM, X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_MODIFIES_ORP + " X";
        public const string InsertTableExportApresOrpSupprime = "SELECT 'ORP', 'S', COALESCE(B.RSSN, S.RSSN, X.ID_LETTRE), COALESCE(B.PMI_NUM, S.PMI_NUM), X.ID_LETTRE, X.LIGNE FROM " + FichComp.BaseSQLite.TABLE_SUPPRIMES_ORP + " X";
        public const string WhereTableExportApresOrpNouveau = WhereTableExportApresMEDNouveau;
        public const string WhereTableOrpModifiedApres = WhereTableExportApresMEDNouveau;
        public const string WhereTableOrpListSuppApres = WhereTableExportApresMEDNouveau;
        /// <summary>
        /// Drops and recreates export_lamda in one string, so it needs an API call that can run
        /// several statements. GHM is left NULL here and filled later by CalculGhm.
        /// </summary>
        public const string CreateTableExportLamdaModif = "DROP TABLE IF EXISTS export_lamda; CREATE TABLE export_lamda (SOURCE TEXT, RSSN TEXT, CLE TEXT, TIRET TEXT, GHM TEXT);";
        public const string CreateTableExportIndex = "CREATE INDEX IF NOT EXISTS IdxExportLamda ON export_lamda (SOURCE, RSSN)";
        /// <summary>
        /// Ends with a comma. The fourth selected value, TIRET, is supplied by the fragment
        /// appended next, such as ExportLamdaModifFinMasque.
        /// </summary>
        public const string CreateTableExportLamdaModif2RSS = "INSERT INTO export_lamda (SOURCE, RSSN, CLE, TIRET) SELECT DISTINCT 'rss', RSSN, CLE, ";
        /// <summary>
        /// IFNULL is needed because in SQLite, || with a NULL operand gives NULL. Example: RSSN
        /// 'R1' and CLE NULL give 'R1-' rather than NULL.
        /// </summary>
        public const string ExportLamdaModifFinMasque = "RSSN || '-' || IFNULL(CLE, '') FROM Table_export_apres WHERE TYPE = 'RSS'";
        /// <summary>
        /// Statement separator, used when several fragments are sent as one command text.
        /// </summary>
        public const string ProcedureCallTiretIndex = ";";
        /// <summary>
        /// SUBSTR in SQLite counts from 1, so this takes characters 3 to 8 of the first matching
        /// RSS line. Example: 'ab123456cd' gives '123456'. GHM stays NULL when no RSS line with a
        /// non-NULL LIGNE has that RSSN.
        /// </summary>
        public const string CalculGhm = "UPDATE export_lamda SET GHM = (SELECT SUBSTR(X.LIGNE, 3, 6) FROM Table_export_apres X WHERE X.TYPE = 'RSS' AND X.RSSN = export_lamda.RSSN AND X.LIGNE IS NOT NULL LIMIT 1)";
        /// <summary>
        /// Opens the transaction that Export_lamda_rss_tarif_modif commits. In SQLite, that COMMIT
        /// fails if this BEGIN was not run before it on the same connection.
        /// </summary>
        public const string BeginTransaction = "BEGIN TRANSACTION; ";
        /// <summary>
        /// The source table is the deleted-RSS intermediate table, but rows are labelled 'rss' and
        /// PMI_NUM fills CLE. DISTINCT only removes duplicates within this one insert.
        /// </summary>
        public const string Export_lamda_rss = "INSERT INTO export_lamda (SOURCE, RSSN, CLE, TIRET) SELECT DISTINCT 'rss', RSSN, PMI_NUM, RSSN || '-' || IFNULL(PMI_NUM, '') FROM " + nameof(Etapes.Genrsa.TablesInterRssSupprimes) + "; ";
        /// <summary>
        /// Anomaly modifications are keyed by RSSN_Num, which fills both CLE and the second half of
        /// TIRET.
        /// </summary>
        public const string Export_lamda_anom_modif = "INSERT INTO export_lamda (SOURCE, RSSN, CLE, TIRET) SELECT DISTINCT 'anom_modif', RSSN, RSSN_Num, RSSN || '-' || IFNULL(RSSN_Num, '') FROM " + nameof(Etapes.Genrsa.TablesInterAnoModifies) + "; ";
        public const string Export_lamda_rss_anom_modif = "INSERT INTO export_lamda (SOURCE, RSSN, CLE, TIRET) SELECT DISTINCT 'rss_anom_modif', RSSN, RSSN_Num, RSSN || '-' || IFNULL(RSSN_Num, '') FROM " + nameof(Etapes.Genrsa.TablesInterRssAnoModifies) + "; ";
        /// <summary>
        /// For complementary-file rows, TIRET is built from TYPE rather than RSSN. Example: TYPE
        /// 'MED' and CLE 'L7' give 'MED-L7'.
        /// </summary>
        public const string Export_lamda_fich_comp = "INSERT INTO export_lamda (SOURCE, RSSN, CLE, TIRET) SELECT DISTINCT 'fich_comp', RSSN, CLE, TYPE || '-' || IFNULL(CLE, '') FROM Table_export_apres WHERE TYPE <> 'RSS'; ";
        /// <summary>
        /// Keeps only modified RSS lines whose characters 3 to 8 differ from the line with the same
        /// CLE in VSupplementBase. Here TIRET is RSSN plus those new characters. The trailing
        /// COMMIT ends the transaction.
        /// </summary>
        public const string Export_lamda_rss_tarif_modif = "INSERT INTO export_lamda (SOURCE, RSSN, CLE, TIRET) SELECT DISTINCT 'rss_tarif_modif', X.RSSN, X.CLE, X.RSSN || '-' || SUBSTR(X.LIGNE, 3, 6) FROM Table_export_apres X JOIN VSupplementBase B ON B.CLE = X.CLE WHERE X.TYPE = 'RSS' AND X.ACTION = 'M' AND SUBSTR(X.LIGNE, 3, 6) <> SUBSTR(B.LIGNE, 3, 6); COMMIT;";
        /// <summary>
        /// Reads rows that this table already holds, so it must run after both the
        /// 'rss_tarif_modif' and 'rss_anom_modif' inserts. Otherwise it inserts nothing.
        /// </summary>
        public const string Export_lamda_rss_tarif_anom_modif = "INSERT INTO export_lamda (SOURCE, RSSN, CLE, TIRET) SELECT DISTINCT 'rss_tarif_anom_modif', RSSN, CLE, TIRET FROM export_lamda WHERE SOURCE = 'rss_tarif_modif' AND RSSN IN (SELECT RSSN FROM export_lamda WHERE SOURCE = 'rss_anom_modif')";
        /// <summary>
        /// Trims outer spaces, then turns every inner space into '-'. Example: ' 12 A-3 ' becomes
        /// '12-A-3'.
        /// </summary>
        public const string CreateTableExportLamdaModifTiret = "UPDATE export_lamda SET TIRET = REPLACE(TRIM(TIRET), ' ', '-')";
        /// <summary>
        /// Followed by one of the quoted SOURCE literals below, such as "'rss'", to restrict a
        /// statement to one source.
        /// </summary>
        public const string ExportLamdaModifFin = " WHERE SOURCE = ";
        public const string DestinationGenrsaModifLamda = "'rss'";
        public const string DestinationGenrsaModifLamda2 = "'fich_comp'";
        /// <summary>
        /// Removes a row only when both RSSN and CLE are NULL. A row with just one of them NULL is
        /// kept.
        /// </summary>
        public const string FinalisationExportLamdaModif1 = "DELETE FROM export_lamda WHERE RSSN IS NULL AND CLE IS NULL";
        /// <summary>
        /// Keeps the earliest-inserted row for each (SOURCE, RSSN, CLE). GROUP BY puts NULLs in one
        /// group. Example: rowids 4 and 9 both holding 'rss', 'R1', NULL leave only rowid 4.
        /// </summary>
        public const string FinalisationExportLamdaModif2 = "DELETE FROM export_lamda WHERE rowid NOT IN (SELECT MIN(rowid) FROM export_lamda GROUP BY SOURCE, RSSN, CLE)";
        public const string FinalisationExportLamdaModif3 = "CREATE INDEX IF NOT EXISTS IdxExportLamda2 ON export_lamda (CLE)";
        public const string TablesExportAfter = "Tables d'export après modification";
        /// <summary>
        /// Title for the error shown when the after-modification step fails. TablesExportAfter is
        /// the matching step label.
        /// </summary>
        public const string ExportAfterErreurTitle = "Lamda - Création des tables d'export après modification";

        #endregion

        #region Table d'export avant (Table_export_avant)

        /// <summary>
        /// Table_export_avant is dropped, then rebuilt. The CREATE statement is not in these
        /// constants; SourceGenrsaModifLamda is the schema source.
        /// </summary>
        public const string DropTableTable_export_avant = "DROP TABLE IF EXISTS Table_export_avant";
        /// <summary>
        /// WHERE 0 is false for every row. A SELECT * over this text returns Table_export_apres's
        /// columns with no rows, giving the before table the same six columns.
        /// </summary>
        public const string SourceGenrsaModifLamda = "Table_export_apres WHERE 0";
        public const string CreateTableExportAvant_RSSModif_a = "INSERT INTO Table_export_avant (TYPE, ACTION, RSSN, PMI_NUM, CLE, LIGNE) ";
        public const string CreateTableExportAvant = CreateTableExportAvant_RSSModif_a;
        /// <summary>
        /// Takes RSSN, PMI_NUM and CLE from the joined table B, but LIGNE from the anomaly file A.
        /// The table name for B is appended after the trailing JOIN.
        /// </summary>
        public const string ModificationsDiag1_a_Modif = "SELECT 'RSS', 'M', B.RSSN, B.PMI_NUM, B.CLE, A.LIGNE FROM " + nameof(Etapes.Genrsa.TablesInterAnoFichier) + " A JOIN ";
        /// <summary>
        /// Restricts to RSS numbers present among the modified RSS. It ends inside an open IN
        /// (SELECT PMI_NUM FROM, so a table name must follow, then ModificationsDiag1_a_ModifJoin2.
        /// </summary>
        public const string ModificationsDiag1_a_ModifJoin1 = " B ON B.CLE = A.RSSN_Num WHERE A.RSSN_Num IN (SELECT RSSN_Num FROM " + nameof(Etapes.Genrsa.TablesInterRssModifies) + ") AND A.PMI_NUM IN (SELECT PMI_NUM FROM ";
        /// <summary>
        /// Closes the PMI_NUM subquery and opens an EXISTS subquery. The table named next must be
        /// followed by ModificationsDiag1_a_ModifJoin3, which gives it alias Z.
        /// </summary>
        public const string ModificationsDiag1_a_ModifJoin2 = ") AND EXISTS (SELECT 1 FROM ";
        /// <summary>
        /// Keeps a row only when some row of Z has the same key as B.
        /// </summary>
        public const string ModificationsDiag1_a_ModifJoin3 = " Z WHERE Z.CLE = B.CLE)";
        public const string ModificationsDiag1_a_ModifJoin4 = " ORDER BY B.CLE";
        /// <summary>
        /// Deleted RSS lines take every column from B. The name of B's table is appended after
        /// JOIN.
        /// </summary>
        public const string InsertTableExportAvantRSSSupprime = "SELECT 'RSS', 'S', B.RSSN, B.PMI_NUM, B.CLE, B.LIGNE FROM " + nameof(Etapes.Genrsa.TablesInterRssSupprimes) + " X JOIN ";
        /// <summary>
        /// Unlike the modified case, B is matched on RSSN, so every B line for a deleted RSS number
        /// is a candidate. The open IN must then be filled with a table name.
        /// </summary>
        public const string JoinTableExportAvant = " B ON B.RSSN = X.RSSN WHERE B.CLE IN (SELECT CLE FROM ";
        /// <summary>
        /// Closes the CLE subquery and opens one on PMI_NUM. A table name and a closing parenthesis
        /// must follow.
        /// </summary>
        public const string WhereTableExportAvantRSSSupprime2 = ") AND X.PMI_NUM IN (SELECT PMI_NUM FROM ";
        public const string WhereTableExportAvantRSSSupprime = ModificationsDiag1_a_ModifJoin2;
        public const string IndexTableExportAvant1 = "CREATE INDEX IF NOT EXISTS IdxExportAvant1 ON Table_export_avant (RSSN)";
        public const string IndexTableExportAvant2 = "CREATE INDEX IF NOT EXISTS IdxExportAvant2 ON Table_export_avant (CLE)";
        public const string IndexTableExportAvant3 = "CREATE INDEX IF NOT EXISTS IdxExportAvant3 ON Table_export_avant (TYPE, ACTION)";
        /// <summary>
        /// LIGNE is not in the grouping key. When two rows share TYPE, ACTION, RSSN and CLE but
        /// have different lines, only the earlier-inserted one is kept.
        /// </summary>
        public const string FinalisationTableExportAvant1 = "DELETE FROM Table_export_avant WHERE rowid NOT IN (SELECT MIN(rowid) FROM Table_export_avant GROUP BY TYPE, ACTION, RSSN, CLE)";
        /// <summary>
        /// Turns NULL lines into empty text, so that lines written into LIGNE_AVANT later hold ''
        /// rather than NULL.
        /// </summary>
        public const string FinalisationTableExportAvant2 = "UPDATE Table_export_avant SET LIGNE = '' WHERE LIGNE IS NULL";
        public const string FinalisationTableExportAvant3 = "UPDATE Table_export_avant SET PMI_NUM = '' WHERE PMI_NUM IS NULL";
        public const string TablesExportBefore = "Tables d'export avant modification";
        public const string ExportBeforeErreurTitle = "Lamda - Création des tables d'export avant modification";

        #endregion

        #region Table des modifications Lamda (Table_export_lamda_modif)

        public const string DropTableTable_export_lamda_modif = "DROP TABLE IF EXISTS Table_export_lamda_modif";
        /// <summary>
        /// SQLite's ALTER TABLE ADD COLUMN adds one column per statement. Each
        /// AjoutColonneExportLamdaModif value is appended to its own copy of this prefix, and IF
        /// NOT EXISTS makes the repeated CREATE harmless. Adding a column that already exists
        /// fails, which is why the drop runs first.
        /// </summary>
        public const string AlterTableExportLamdaModif = "CREATE TABLE IF NOT EXISTS Table_export_lamda_modif (RSSN TEXT); ALTER TABLE Table_export_lamda_modif ADD COLUMN ";
        /// <summary>
        /// The columns must be added from 1 to 7 in turn, so that the table matches the order
        /// listed in InsertTableExportLamdaModifDdeb.
        /// </summary>
        public const string AjoutColonneExportLamdaModif1 = "PMI_NUM TEXT";
        public const string AjoutColonneExportLamdaModif2 = "MODIFICATION TEXT";
        public const string AjoutColonneExportLamdaModif3 = "TYPE TEXT";
        public const string AjoutColonneExportLamdaModif4 = "CLE TEXT";
        public const string AjoutColonneExportLamdaModif5 = "LIGNE_AVANT TEXT";
        public const string AjoutColonneExportLamdaModif6 = "LIGNE_APRES TEXT";
        public const string AjoutColonneExportLamdaModif7 = "GHM TEXT";
        public const string IndexTableExportLamdaModif = "CREATE INDEX IF NOT EXISTS IdxExportLamdaModif ON Table_export_lamda_modif (RSSN)";
        public const string InsertTableExportLamdaModifDdeb = "INSERT INTO Table_export_lamda_modif (RSSN, PMI_NUM, MODIFICATION, TYPE, CLE, LIGNE_AVANT, LIGNE_APRES, GHM) ";
        /// <summary>
        /// New RSS lines get an empty LIGNE_AVANT. GHM is characters 3 to 8 of the new line.
        /// </summary>
        public const string SelectTableExportLamdaModifNouveau = "SELECT DISTINCT X.RSSN, X.PMI_NUM, 'Nouveau', X.TYPE, X.CLE, '', X.LIGNE, SUBSTR(X.LIGNE, 3, 6) FROM Table_export_apres X";
        public const string WhereExportLamdaModifNouveau = " WHERE X.TYPE = 'RSS' AND X.ACTION = 'N'";
        /// <summary>
        /// Deleted lines go into LIGNE_AVANT, with LIGNE_APRES and GHM left empty. The FROM clause
        /// is Table_export_apres_supprime.
        /// </summary>
        public const string SelectTableExportLamdaModifSupprime = "SELECT DISTINCT X.RSSN, X.PMI_NUM, 'Supprimé', X.TYPE, X.CLE, X.LIGNE, '', ''";
        /// <summary>
        /// SELECT * on both sides of UNION ALL needs both tables to have the same six columns in
        /// the same order. Only RSS rows are taken from the before table.
        /// </summary>
        public const string Table_export_apres_supprime = " FROM (SELECT * FROM Table_export_apres UNION ALL SELECT * FROM Table_export_avant WHERE TYPE = 'RSS') X";
        public const string WhereExportLamdaModifSupprime = " WHERE X.ACTION = 'S'";
        /// <summary>
        /// GHM is filled only for RSS rows. Other types get ''.
        /// </summary>
        public const string SelectTableExportLamdaModifModifie = "SELECT DISTINCT X.RSSN, X.PMI_NUM, 'Modifié', X.TYPE, X.CLE, A.LIGNE, X.LIGNE, CASE X.TYPE WHEN 'RSS' THEN SUBSTR(X.LIGNE, 3, 6) ELSE '' END";
        public const string Table_export_apres_modifie = " FROM Table_export_apres X";
        /// <summary>
        /// The LEFT JOIN keeps modified rows that have no before line. Their A.LIGNE is NULL.
        /// </summary>
        public const string Table_export_apres_Join = " LEFT JOIN Table_export_avant A ON A.TYPE = X.TYPE AND A.CLE = X.CLE AND A.ACTION = X.ACTION";
        /// <summary>
        /// IFNULL on both sides makes a missing line equal to ''. Example: A.LIGNE NULL and X.LIGNE
        /// 'abc' compare as '' &lt;&gt; 'abc', so the row is kept. With NULL and '', it is dropped.
        /// </summary>
        public const string WhereAttributDifferent = "X.ACTION = 'M' AND IFNULL(A.LIGNE, '') <> IFNULL(X.LIGNE, '')";
        public const string WhereAuthExportLamdaRss = " AND X.RSSN IN (SELECT RSSN FROM export_lamda WHERE SOURCE = 'rss')";
        /// <summary>
        /// Anomaly rows have the fixed type 'ANO', use RSSN_Num as the key, and have no lines or
        /// GHM.
        /// </summary>
        public const string SelectTableExportLamdaModifAno = "SELECT DISTINCT X.RSSN, X.PMI_NUM, 'Ano modifié', 'ANO', X.RSSN_Num, '', '', '' FROM " + nameof(Etapes.Genrsa.TablesInterAnoModifies) + " X";
        /// <summary>
        /// The inner join on RSSN keeps only RSS numbers present in export_lamda.
        /// WhereAuthExportLamdaRss_Join1 narrows this to the 'anom_modif' source.
        /// </summary>
        public const string Table_export_apres_Join1 = " JOIN export_lamda E ON E.RSSN = X.RSSN";
        public const string WhereAuthExportLamdaRss_Join1 = " AND E.SOURCE = 'anom_modif'";
        /// <summary>
        /// Needs a WHERE before it, such as the Where constant, since it has no keyword of its own.
        /// </summary>
        public const string WhereAttribut = "X.RSSN IS NOT NULL";
        /// <summary>
        /// The join used here, Table_export_apres_Join2, does not match on ACTION. A before line
        /// with the same TYPE and CLE pairs with the after line whatever its action.
        /// </summary>
        public const string SelectTableExportLamdaModifRssAno = "SELECT DISTINCT X.RSSN, X.PMI_NUM, 'RSS et Ano modifiés', X.TYPE, X.CLE, A.LIGNE, X.LIGNE, SUBSTR(X.LIGNE, 3, 6) FROM Table_export_apres X";
        public const string Table_export_apres_Join2 = " JOIN Table_export_avant A ON A.TYPE = X.TYPE AND A.CLE = X.CLE";
        public const string WhereAuthExportLamdaRss_Join2 = " AND X.RSSN IN (SELECT RSSN FROM export_lamda WHERE SOURCE = 'rss_anom_modif')";
        /// <summary>
        /// Any ACTION other than 'N' or 'M' is labelled 'Supprimé'. A deleted line goes into
        /// LIGNE_AVANT, and any other line into LIGNE_APRES.
        /// </summary>
        public const string SelectTableExportLamdaModifFichComp = "SELECT DISTINCT X.RSSN, X.PMI_NUM, CASE X.ACTION WHEN 'N' THEN 'Nouveau' WHEN 'M' THEN 'Modifié' ELSE 'Supprimé' END, X.TYPE, X.CLE, CASE X.ACTION WHEN 'S' THEN X.LIGNE ELSE '' END, CASE X.ACTION WHEN 'S' THEN '' ELSE X.LIGNE END, '' FROM Table_export_apres X";
        public const string Table_export_apres_Join3 = " JOIN export_lamda E ON E.CLE = X.CLE";
        public const string WhereAuthExportLamdaRss_Join3 = " AND E.SOURCE = 'fich_comp'";
        /// <summary>
        /// Ends with AND, so a condition must follow.
        /// </summary>
        public const string WhereAttributDifferentFuseau = " WHERE X.TYPE <> 'RSS' AND ";
        /// <summary>
        /// Limiting ACTION to these three values means the ELSE branches of the CASE expressions
        /// only ever see 'S'.
        /// </summary>
        public const string WhereAttribut2 = " AND X.ACTION IN ('N', 'M', 'S')";
        /// <summary>
        /// Has no FROM clause. Table_export_apres_modifie and Table_export_apres_Join4 supply the
        /// aliases X and A that it reads.
        /// </summary>
        public const string SelectTableExportLamdaModifTarif = "SELECT DISTINCT X.RSSN, X.PMI_NUM, 'Tarif GHS modifié', X.TYPE, X.CLE, A.LIGNE, X.LIGNE, SUBSTR(X.LIGNE, 3, 6)";
        public const string Table_export_apres_Join4 = Table_export_apres_Join2;
        /// <summary>
        /// Has no leading keyword, so Where or an AND must come before it.
        /// </summary>
        public const string WhereAuthExportLamdaRss_Join4 = "X.RSSN IN (SELECT RSSN FROM export_lamda WHERE SOURCE = 'rss_tarif_modif')";
        /// <summary>
        /// After Table_export_apres_Join2, WhereTableAvant adds the conditions that restrict this
        /// select.
        /// </summary>
        public const string SelectTableExportLamdaModifRssTarifAno = "SELECT DISTINCT X.RSSN, X.PMI_NUM, 'Tarif GHS et Ano modifiés', X.TYPE, X.CLE, A.LIGNE, X.LIGNE, SUBSTR(X.LIGNE, 3, 6) FROM Table_export_apres X";
        /// <summary>
        /// Requires the before line to be a modified one. It also restricts rows to RSS numbers
        /// under 'rss_tarif_anom_modif', which only appear after Export_lamda_rss_tarif_anom_modif
        /// has run.
        /// </summary>
        public const string WhereTableAvant = " AND A.ACTION = 'M' AND X.RSSN IN (SELECT RSSN FROM export_lamda WHERE SOURCE = 'rss_tarif_anom_modif')";
        public const string TableLamdaModif = "Table des modifications Lamda";
        public const string ExportLamdaModifErreurTitle = "Lamda - Création de la table des modifications Lamda";

        #endregion
    }
}
