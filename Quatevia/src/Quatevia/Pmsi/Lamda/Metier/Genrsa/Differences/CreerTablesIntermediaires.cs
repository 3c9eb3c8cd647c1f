/*
 * Builds five intermediate SQLite tables that compare the RSS file table with the anonymised file
 * table. Each table is dropped and rebuilt with CREATE TABLE AS SELECT, then indexed and in some
 * cases updated. CreationTablesIntermedaires runs the builders in a fixed order: new RSS, modified
 * RSS, modified anonymised rows, RSS of modified anonymised rows, and deleted rows. It calls Suivi
 * before and after each step and stops at the first failure. Every builder opens its own
 * connection to paramSQLite.BaseSQLite and reads the two source tables named in Etapes.Genrsa, so
 * those tables must already be filled. Two builders also store a row count in Compteurs.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences
{
    /// <summary>
    /// Holds only static methods. They share no fields, only the database path and the table names
    /// taken from Etapes.Genrsa.
    /// </summary>
    internal class CreerTablesIntermediaires
    {
        /// <summary>
        /// Cette fonction remplit les tables intermediaires de comparaison
        /// entre le fichier RSS et le fichier anonyme
        /// </summary>
        public static bool CreationTablesIntermedaires()
        {
            // The start time is reset before each step's RenseigneInit call, so every step is
            // tracked from its own start rather than from the first step.
            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterRssNouveaux),
                                                Resource.TablesInterRssNouveaux, "");
            // On failure the method returns at once. Later tables are not rebuilt, and Renseigne
            // is not called for the failed step. Tables rebuilt by earlier steps stay in the
            // database.
            if (!RenseignerTableRssNouveaux())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterRssNouveaux),
                                                Resource.TablesInterRssNouveaux, "");

            //************************** Rss Modifiés ******************************
            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterRssModifies),
                                                Resource.TablesInterRssModifies, "");
            if (!RenseignerTableRssModifies())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterRssModifies),
                                                Resource.TablesInterRssModifies, "");

            //************************** Ano Modifiés ******************************

            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterAnoModifies),
                                                Resource.TablesInterAnoModifies, "");
            if (!RenseignerTableAnoModifies())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterAnoModifies),
                                                Resource.TablesInterAnoModifies, "");

            //************************** Rss des Ano Modifiés ******************************

            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterRssAnoModifies),
                                                Resource.TablesInterRssAnoModifies, "");
            if (!RenseignerRssAnoModifies())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterRssAnoModifies),
                                                Resource.TablesInterRssAnoModifies, "");

            //************************** Rss Supprimes ******************************

            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.TablesInterRssSupprimes),
                                                Resource.TablesInterRssSupprimes, "");
            if (!RenseignerTableRssSupprimes())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.TablesInterRssSupprimes),
                                                Resource.TablesInterRssSupprimes, "");

            // Reached only when all five builders have returned true.
            return true;
        }

        /// <summary>
        /// New stays are rows of the RSS file whose full PMI_NUM and whose RSSN_Num are both absent
        /// from the anonymised file. RSSN holds the first 12 characters of PMI_NUM and ANOP holds the literal '#'.
        /// </summary>
        public static bool RenseignerTableRssNouveaux()
        {
            SQLiteConnection cn = null;
            SQLiteCommand cmd = null;
            string PmiNum = "PMI_NUM";
            // The value includes its SQL quotes, so it is pasted straight into the SELECT list as
            // a constant column.
            string ChrStrGen = "'#'";

            try
            {
                // With FailIfMissing=false, a missing database file is created empty. The source
                // tables are then absent, the CREATE below throws, and the catch block returns
                // false.
                cn = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Pooling=true;FailIfMissing=false");
                cn.Open();
                cmd = cn.CreateCommand();

                // CREATE TABLE AS fails if the table already exists, so the drop lets each run
                // replace the previous result. Dropping the table also removes its index, so the
                // fixed index name below does not collide on a rerun.
                cmd.CommandText = "DROP TABLE IF EXISTS " + Etapes.Genrsa.TablesInterRssNouveaux;

                cmd.ExecuteNonQuery();

                string sSQLRssN;
                sSQLRssN = "CREATE TABLE " + Etapes.Genrsa.TablesInterRssNouveaux + " AS";
                // PMI_NUM is listed explicitly and then again through *, so the new table starts
                // with PMI_NUM, RSSN and ANOP, followed by every source column.
                sSQLRssN += " SELECT  " + PmiNum + ", SUBSTR(" + PmiNum + ",1,12) AS RSSN, " + ChrStrGen + " AS ANOP,";
                // A row is kept only if both tests pass. No anonymised row may have the same
                // PMI_NUM, and no anonymised row may share its RSSN_Num. Example: an RSS row whose
                // PMI_NUM is new but whose RSSN_Num already appears in the anonymised table is
                // excluded here and handled by RenseignerTableRssModifies instead. Under SQL
                // rules, a NULL PMI_NUM in the anonymised table makes NOT IN match no rows.
                sSQLRssN += " * FROM " + Etapes.Genrsa.TablesInterRssFichier + " WHERE " + PmiNum + " NOT IN";
                sSQLRssN += "(SELECT " + PmiNum + " FROM " + Etapes.Genrsa.TablesInterAnoFichier + ")";
                sSQLRssN += " AND NOT EXISTS (SELECT 1 FROM " + Etapes.Genrsa.TablesInterAnoFichier + " Z";
                sSQLRssN += " WHERE Z.RSSN_Num = " + Etapes.Genrsa.TablesInterRssFichier + ".RSSN_Num)";

                cmd.CommandText = sSQLRssN;

                cmd.ExecuteNonQuery();

                cmd.CommandText = "CREATE INDEX idx1NouNum ON " + Etapes.Genrsa.TablesInterRssNouveaux + "(PMI_NUM)";

                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Erreur : {0}{1}", Environment.NewLine, ex.Message),
                    Resource.LibTitleBox, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
        }

        //=============================================================================
        public static bool RenseignerTableRssModifies()
        {
            SQLiteConnection cn = null;
            SQLiteCommand cmd = null;
            SQLiteDataReader dr = null;
            string ChrStrGen = "'#'";
            string PmiNum = "PMI_NUM";
            // Names the extra column G0000. It is created empty in the SELECT and filled by the
            // CASE update below.
            string Tag = "G0000";

            try
            {
                // suppression et creation de la table des RSS modifies
                cn = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Pooling=true;FailIfMissing=false");
                cn.Open();
                cmd = cn.CreateCommand();

                cmd.CommandText = "DROP TABLE IF EXISTS " + Etapes.Genrsa.TablesInterRssModifies;

                cmd.ExecuteNonQuery();

                string sSQLRssM = "CREATE TABLE " + Etapes.Genrsa.TablesInterRssModifies + " AS";
                // RSSN is copied from the source column RSS_N here, not cut from PMI_NUM as in
                // RenseignerTableRssNouveaux.
                sSQLRssM += " SELECT A." + PmiNum + ", A.RSS_N as RSSN, " + ChrStrGen + " as ANOP,";
                sSQLRssM += " '' AS " + Tag + ",";
                sSQLRssM += " A.*";
                sSQLRssM += " FROM " + Etapes.Genrsa.TablesInterRssFichier + " A,";
                // Subquery B groups the RSS file rows by the first 12 characters of PMI_NUM.
                // HAVING MAX(Vno) keeps only groups whose largest characters 23-25 read as a
                // nonzero number: '002' is kept, while '000' or an empty string drops the group.
                // Because B has one row per RSSN, the join does not repeat rows of A.
                sSQLRssM += " (SELECT RSSN FROM (SELECT *,SUBSTR(" + PmiNum + ",1,12) as RSSN,SUBSTR(" + PmiNum + ",23,3) AS Vno";
                sSQLRssM += " FROM " + Etapes.Genrsa.TablesInterRssFichier + ")Y GROUP BY RSSN HAVING MAX(Vno))B";
                sSQLRssM += " WHERE A.RSS_N=B.RSSN";
                // Keeps rows whose exact PMI_NUM is unknown to the anonymised table but whose
                // RSSN_Num is known there, meaning the same stay with a different full number.
                sSQLRssM += " AND A." + PmiNum + " NOT IN";
                sSQLRssM += " (SELECT " + PmiNum + " FROM " + Etapes.Genrsa.TablesInterAnoFichier + ")";
                sSQLRssM += " AND A.RSSN_Num IN";
                sSQLRssM += " (SELECT RSSN_Num FROM " + Etapes.Genrsa.TablesInterAnoFichier + ")";

                cmd.CommandText = sSQLRssM;

                cmd.ExecuteNonQuery();

                //...table temporaire avec les indexes
                string SqlIndexe1 = "CREATE INDEX idx1Mod" + Etapes.Genrsa.TablesInterRssModifies;
                SqlIndexe1 += " ON " + Etapes.Genrsa.TablesInterRssModifies + "(";
                SqlIndexe1 = SqlIndexe1 + PmiNum + " ASC)";

                cmd.CommandText = SqlIndexe1;

                cmd.ExecuteNonQuery();

                //============================================================

                string sChrMaj = "UPDATE " + Etapes.Genrsa.TablesInterRssModifies;
                // Every row is updated because there is no WHERE clause. Example: RCPAM56 = '1'
                // with PMI_NUM ending in 'X' gives 'A'. The same row with PMI_NUM ending in 'K',
                // or any RCPAM56 other than '1', gives '#'.
                sChrMaj = sChrMaj + " SET " + Tag;
                sChrMaj += "= CASE ";
                sChrMaj += " WHEN RCPAM56 = '1'";
                sChrMaj += " AND " + PmiNum + " not like '%K' ";
                sChrMaj += " THEN 'A' ";
                sChrMaj = sChrMaj + " ELSE " + ChrStrGen;
                sChrMaj += " END";

                cmd.CommandText = sChrMaj;
                cmd.ExecuteNonQuery();

                //... remplir le nb de modifies
                cmd.CommandText = "SELECT COUNT(*) FROM " + Etapes.Genrsa.TablesInterRssModifies;

                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    Compteurs.NbRssModifiesFicherRss = Convert.ToInt32(dr[0]);
                }
                else
                {
                    Compteurs.NbRssModifiesFicherRss = 0.0;
                }
                // The reader is closed here so the same command object can run the updates that
                // follow.
                dr.Close();

                string sChrSqlSup = "UPDATE " + Etapes.Genrsa.TablesInterRssModifies;
                // RSS_N is reset from PMI_NUM before PMI_NUM itself is rewritten below. Reversing
                // these two updates would cut RSS_N from the rewritten number.
                sChrSqlSup += " SET RSS_N=SUBSTR(PMI_NUM,1,12)";
                cmd.CommandText = sChrSqlSup;

                cmd.ExecuteNonQuery();

                //============================================================
                //..creer un nouveau PMI_NUM valide
                string sChrMajPmiNumValide = "UPDATE " + Etapes.Genrsa.TablesInterRssModifies;
                sChrMajPmiNumValide += " SET  PMI_NUM_VALIDE ='1'";
                sChrMajPmiNumValide += " WHERE RSSN_Num IN(SELECT RSSN_Num";
                sChrMajPmiNumValide += " FROM(SELECT RSSN_Num,PMI_NUM,substr(PMI_NUM,1,12) as RSSN,SUBSTR(PMI_NUM,23,3) as Vno";
                sChrMajPmiNumValide += " FROM     " + Etapes.Genrsa.TablesInterRssModifies + ")Y";
                sChrMajPmiNumValide += " GROUP BY RSSN_Num";
                sChrMajPmiNumValide += " having max(vno))";
                cmd.CommandText = sChrMajPmiNumValide;
                cmd.ExecuteNonQuery();

                // Only rows left unflagged are renumbered. The new value is characters 1-3, 11-12,
                // 23-25, 7-10, then 6, 5, 4, then 13-22. Example: ABCDEFGHIJKLMNOPQRSTUVWXY
                // becomes ABCKLWXYGHIJFEDMNOPQRSTUV, so a 25-character number keeps its length. A
                // shorter number loses the parts that fall past its end.
                string sChrSqlMaj = "UPDATE " + Etapes.Genrsa.TablesInterRssModifies;
                sChrSqlMaj = sChrSqlMaj + " SET PMI_NUM =";
                sChrSqlMaj = sChrSqlMaj + " (";
                sChrSqlMaj = sChrSqlMaj + " SUBSTR(PMI_NUM,1,3)";
                sChrSqlMaj = sChrSqlMaj + " ||";
                sChrSqlMaj = sChrSqlMaj + " SUBSTR(PMI_NUM,11,2) ";
                sChrSqlMaj = sChrSqlMaj + " ||";
                sChrSqlMaj = sChrSqlMaj + " SUBSTR(PMI_NUM,23,3)";
                sChrSqlMaj = sChrSqlMaj + " ||";
                sChrSqlMaj = sChrSqlMaj + " SUBSTR(PMI_NUM,7,4)";
                sChrSqlMaj = sChrSqlMaj + " ||";
                sChrSqlMaj = sChrSqlMaj + " SUBSTR(PMI_NUM,6,1)";
                sChrSqlMaj = sChrSqlMaj + " ||";
                sChrSqlMaj = sChrSqlMaj + " SUBSTR(PMI_NUM,5,1)";
                sChrSqlMaj = sChrSqlMaj + " ||";
                sChrSqlMaj = sChrSqlMaj + " SUBSTR(PMI_NUM,4,1)";
                sChrSqlMaj = sChrSqlMaj + " ||";
                sChrSqlMaj = sChrSqlMaj + " SUBSTR(PMI_NUM,13,10))";
                sChrSqlMaj = sChrSqlMaj + " WHERE PMI_NUM_VALIDE IS NULL";
                cmd.CommandText = sChrSqlMaj;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                // The message has two line breaks before the error text. The other builders use
                // one.
                MessageBox.Show(String.Concat("Erreur : " + Environment.NewLine +
                                              Environment.NewLine, ex.Message),
                                              Resource.LibTitleBox, MessageBoxButtons.OK,
                                              MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Closing the reader in finally covers an exception thrown between ExecuteReader
                // and the explicit Close above.
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
        }

        //-----------------------------------------------------------


        public static bool RenseignerTableRssSupprimes()
        {
            SQLiteConnection cn = null;
            SQLiteCommand cmd = null;

            string ChrStrGen = "'#'";
            // RSSN is only a column alias. It holds the 12-character prefix cut from PMI_NUM in
            // the inner query.
            string RSSN = "RSSN";

            try
            {
                cn = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Pooling=true;FailIfMissing=false");
                cn.Open();
                cmd = cn.CreateCommand();

                cmd.CommandText = "DROP TABLE IF EXISTS " + Etapes.Genrsa.TablesInterRssSupprimes;
                cmd.ExecuteNonQuery();

                // Lists the anonymised rows whose 12-character prefix matches the start of no
                // PMI_NUM in the RSS file, meaning stays present only on the anonymised side.
                // DISTINCT collapses identical rows, since only RSSN, PMI_NUM and the constant
                // ACTION are kept.
                string sSQL = "CREATE TABLE " + Etapes.Genrsa.TablesInterRssSupprimes + " AS";
                sSQL += " SELECT DISTINCT " + RSSN + ",PMI_NUM,ACTION FROM";
                sSQL += " (SELECT substr(PMI_NUM,1,12) as " + RSSN + ",PMI_NUM," + ChrStrGen + " as ACTION FROM " + Etapes.Genrsa.TablesInterAnoFichier;
                // A PMI_NUM of 22 characters or fewer gives an empty substring and is skipped. A
                // NULL PMI_NUM also fails this test, so such rows never reach the result.
                sSQL += " WHERE Substr(PMI_NUM,23,3)  != '')X";
                sSQL += " WHERE " + RSSN + " NOT IN";
                sSQL += " (SELECT DISTINCT substr(PMI_NUM,1,12) FROM " + Etapes.Genrsa.TablesInterRssFichier + ")";

                cmd.CommandText = sSQL;
                cmd.ExecuteNonQuery();

                cmd.CommandText = "CREATE INDEX idx1Sup" + Etapes.Genrsa.TablesInterRssSupprimes + " ON " + Etapes.Genrsa.TablesInterRssSupprimes + "(PMI_NUM ASC)";
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Erreur : {0}{1}", Environment.NewLine, ex.Message), Resource.LibTitleBox, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
        }

        //-----------------------------------------------------------

        public static bool RenseignerTableAnoModifies()
        {
            SQLiteConnection cn = null;
            SQLiteCommand cmd = null;
            String ChrStrGen = "'#'";
            String PmiNum = "PMI_NUM";
            // Used for both the alias created in the inner query and the column selected from it.
            String RSSN = "RSSN";

            try
            {
                cn = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Pooling=true;FailIfMissing=false");
                cn.Open();
                cmd = cn.CreateCommand();

                cmd.CommandText = "DROP TABLE IF EXISTS " + Etapes.Genrsa.TablesInterAnoModifies;

                cmd.ExecuteNonQuery();

                // Mirrors RenseignerTableRssModifies from the anonymised side. It keeps anonymised
                // rows that have characters 23-25, whose full PMI_NUM is absent from the RSS file,
                // and whose RSSN_Num exists there. RSSN appears twice in the result, once by name
                // and once through *.
                String SqlSql1 = "CREATE TABLE " + Etapes.Genrsa.TablesInterAnoModifies + " AS";

                SqlSql1 += " SELECT " + RSSN + "," + ChrStrGen + " as ACTION,";

                SqlSql1 += " '' AS G0000,";

                SqlSql1 += " * ";

                SqlSql1 += " FROM ";

                SqlSql1 += " (select substr(" + PmiNum + ",1,12) as " + RSSN + ",*";

                SqlSql1 += " FROM " + Etapes.Genrsa.TablesInterAnoFichier + "";

                SqlSql1 += " WHERE Substr(" + PmiNum + ",23,3)  != ''";

                SqlSql1 += " AND PMI_NUM NOT IN";

                SqlSql1 += " (SELECT PMI_NUM FROM " + Etapes.Genrsa.TablesInterRssFichier + ")";

                SqlSql1 += " AND RSSN_Num IN";

                SqlSql1 += " (SELECT RSSN_Num FROM " + Etapes.Genrsa.TablesInterRssFichier + ")  ) as X";

                cmd.CommandText = SqlSql1;

                cmd.ExecuteNonQuery();

                string SqlIndexe1 = "CREATE INDEX idx1Mod" + Etapes.Genrsa.TablesInterAnoModifies + " ON " + Etapes.Genrsa.TablesInterAnoModifies + "(";
                SqlIndexe1 = SqlIndexe1 + "PMI_NUM ASC";
                SqlIndexe1 = SqlIndexe1 + ")";

                cmd.CommandText = SqlIndexe1;

                cmd.ExecuteNonQuery();

                // A second index on RSSN_Num, besides PMI_NUM. This is the only builder that
                // indexes RSSN_Num.
                cmd.CommandText = "CREATE INDEX idx2Mod" + Etapes.Genrsa.TablesInterAnoModifies + " ON " + Etapes.Genrsa.TablesInterAnoModifies + "(RSSN_Num ASC)";

                cmd.ExecuteNonQuery();

                // Sets ACTION to '#' only for rows whose 12-character prefix matches the start of
                // some PMI_NUM in the RSS file.
                SqlSql1 = "UPDATE " + Etapes.Genrsa.TablesInterAnoModifies;
                SqlSql1 += " SET ACTION = '#'";
                SqlSql1 = SqlSql1 + " WHERE " + RSSN + " IN";
                SqlSql1 += " (SELECT SUBSTR(PMI_NUM,1,12) FROM " + Etapes.Genrsa.TablesInterRssFichier + ")";

                cmd.CommandText = SqlSql1;

                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Erreur : {0}{1}", Environment.NewLine, ex.Message), Resource.LibTitleBox, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
        }



        //-----------------------------------------------------------

        public static bool RenseignerRssAnoModifies()
        {
            SQLiteConnection cn = null;
            SQLiteCommand cmd = null;
            SQLiteDataReader dr = null;

            string ChrStrGen = "'#'";

            try
            {
                cn = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Pooling=true;FailIfMissing=false");
                cn.Open();
                cmd = cn.CreateCommand();

                // suppression et creation de la table des RSS des ano modifies
                cmd.CommandText = "DROP TABLE IF EXISTS " + Etapes.Genrsa.TablesInterRssAnoModifies;
                cmd.ExecuteNonQuery();

                // Uses the same selection as RenseignerTableRssModifies: RSS rows in a group whose
                // largest characters 23-25 read as nonzero, whose PMI_NUM is unknown to the
                // anonymised table, and whose RSSN_Num is known there. Here the columns are RSSN,
                // ACTION, G0000 and the source columns, with no leading PMI_NUM and with G0000
                // left empty.
                string SqlSql1 = "CREATE TABLE " + Etapes.Genrsa.TablesInterRssAnoModifies + " AS";
                SqlSql1 = SqlSql1 + " SELECT A.RSS_N as RSSN," + ChrStrGen + " as ACTION,";
                SqlSql1 = SqlSql1 + " '' AS G0000,";
                SqlSql1 = SqlSql1 + " A.*";
                SqlSql1 = SqlSql1 + " FROM " + Etapes.Genrsa.TablesInterRssFichier + " A,";
                SqlSql1 = SqlSql1 + " (select RSSN";
                SqlSql1 = SqlSql1 + " from (select *,substr(PMI_NUM,1,12) as RSSN,substr(PMI_NUM,23,3) as Vno";
                SqlSql1 = SqlSql1 + " from " + Etapes.Genrsa.TablesInterRssFichier + ")Y GROUP BY RSSN having max(vno))B";
                SqlSql1 = SqlSql1 + " WHERE A.RSS_N=B.RSSN";
                SqlSql1 = SqlSql1 + " AND A.PMI_NUM NOT IN";
                SqlSql1 = SqlSql1 + " (SELECT PMI_NUM FROM " + Etapes.Genrsa.TablesInterAnoFichier + ")";
                SqlSql1 = SqlSql1 + " AND A.RSSN_Num IN";
                SqlSql1 = SqlSql1 + " (SELECT RSSN_Num FROM " + Etapes.Genrsa.TablesInterAnoFichier + ")";

                cmd.CommandText = SqlSql1;

                cmd.ExecuteNonQuery();

                string SqlIndexe1 = "CREATE INDEX idx1Mod" + Etapes.Genrsa.TablesInterRssAnoModifies + "";
                SqlIndexe1 = SqlIndexe1 + " ON " + Etapes.Genrsa.TablesInterRssAnoModifies + "(";
                SqlIndexe1 = SqlIndexe1 + "PMI_NUM ASC";
                SqlIndexe1 = SqlIndexe1 + ")";

                cmd.CommandText = SqlIndexe1;
                cmd.ExecuteNonQuery();

                // remplir le nb de modifies
                cmd.CommandText = "SELECT COUNT(*) FROM " + Etapes.Genrsa.TablesInterRssAnoModifies;

                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    Compteurs.NbAnoModifies = Convert.ToInt32(dr[0]);
                }
                else
                {
                    Compteurs.NbAnoModifies = 0.0;
                }
                // The reader must be closed before the same command runs the two updates below.
                dr.Close();

                string SqlSql2 = "UPDATE " + Etapes.Genrsa.TablesInterRssAnoModifies;
                // No WHERE clause, so every row of the table gets '#'.
                SqlSql2 += " SET ACTION='#' ";

                cmd.CommandText = SqlSql2;

                cmd.ExecuteNonQuery();

                // Every row is renumbered as characters 1-3, then 1-10, then 23-25. Example:
                // ABCDEFGHIJKLMNOPQRSTUVWXY becomes ABCABCDEFGHIJWXY, a 16-character value with
                // the first three characters repeated.
                SqlSql2 = "UPDATE " + Etapes.Genrsa.TablesInterRssAnoModifies;
                SqlSql2 += " SET PMI_NUM =";
                SqlSql2 += " (SUBSTR(PMI_NUM,1,3) || SUBSTR(PMI_NUM,1,10) || SUBSTR(PMI_NUM,23,3))";

                cmd.CommandText = SqlSql2;

                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + Environment.NewLine + Environment.NewLine + ex.Message, Resource.LibTitleBox, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
        }

    }
}
