/*
 * Prepares the SQLite working database by running a fixed chain of table, index and
 * temporary-table steps, and stores counts on Compteurs along the way. EnsureSchemaReady calls the
 * steps in order and stops at the first one that returns false. The steps share no connection:
 * each SQL method opens its own from paramSQLite.baseSQLite and closes it in finally. Data moves
 * through scratch tables: TEMP_SEJOURS, filled by FillTempSejours, feeds TEMP_RSA in
 * UpdateModifiedRssCount, and CountModifiedAnoHosp then rewrites and prunes the archive table
 * against the interface table. Each SQL method catches any exception, shows a warning box and
 * returns false instead of throwing.
 */
using System;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using System.Data.SQLite;
using StringResources;

namespace Bootstrap
{
    internal class SchemaInitializer
    {
        /// <summary>
        /// Returns true only when every step returns true and
        /// MoteurGenrsa.BooleenNbRSSModifSup5Pourcent is not true. The order matters:
        /// FillTempSejours must fill TEMP_SEJOURS before UpdateModifiedRssCount joins against it.
        /// </summary>
        public static bool EnsureSchemaReady()
        {
            if (!GestionBase.GenererTableArchiveNoRssNoIdxComp())
            { return false; }

            if (!GestionBase.GenererTableInterfaceNoRssNoIdxComp())
            { return false; }

            if (!Indexation.CreationIndexComparaisonRsa())
            { return false; }

            // Must come before UpdateModifiedRssCount, whose INSERT joins TEMP_SEJOURS on ANoHosp.
            if (!FillTempSejours())
            { return false; }

            if (!UpdateModifiedRssCount())
            { return false; }

            if (!Indexation.CreationIndexComparaisonAnoHosp())
            { return false; }

            if (!CreatePmsiArchiveTables())
            { return false; }

            if (!CountModifiedAnoHosp())
            { return false; }

            if (!CreateInterfaceTables())
            { return false; }
          
            if (!CommonChecks.Tojx6HuT2())
                { return false; }
                        
            // The flag is only read here, not set. When it is true, the user is warned and
            // preparation reports failure even though every earlier step succeeded.
            if (MoteurGenrsa.BooleenNbRSSModifSup5Pourcent == true)
            {
                string message = "Le nombre de séjours avec erreur(s) est supérieur à 5 % du nombre total de séjours \nVeuillez corriger le RSA avec le logiciel Lamda.";
                MessageBox.Show(message, "Sup5Pourcent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds TEMP_SEJOURS from the archive and interface tables, then runs further
        /// statements loaded from ResourceLookup. It returns false on any exception.
        /// </summary>
        public static bool FillTempSejours()
        {
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;

            try
            {
                string SQLLiteCon = "Data Source=" + paramSQLite.baseSQLite + ";Version=3";
                conn = new SQLiteConnection(SQLLiteCon);
                conn.Open();
                cmd = conn.CreateCommand();
                // The table is emptied first so that repeated runs do not pile up rows. The INSERT
                // that follows has no column list, so TEMP_SEJOURS must have exactly these three
                // columns in this order.
                cmd.CommandText = "DELETE FROM TEMP_SEJOURS ;";
                cmd.ExecuteNonQuery();
                // Alias RSASejor is the archive table and RSAArchive is the interface table. Rows
                // pair only when all three origin keys match, so an archive row matching two
                // interface rows gives two rows, and one with no match gives none.
                string SQLite = "INSERT INTO TEMP_SEJOURS SELECT";
                SQLite += " RSASejor.NumRss AS NumRss";
                SQLite += ", RSASejor.ANoFineHosp AS ANoFineHosp";
                SQLite += ", RSAArchive.ANoHosp AS ANoHosp";
                SQLite += " FROM tRssPmsiArchive2012_2013TAB AS RSASejor Inner Join tRssPmsiInterface2012_2013TAB AS RSAArchive ON ";
                SQLite += "(RSASejor.ALgEtabOrigine=RSAArchive.ALgEtabOrigine) AND ";
                SQLite += "(RSASejor.ANoAtip=RSAArchive.ANoAtip) AND ";
                SQLite += "(RSASejor.ANoRssOrigine=RSAArchive.ANoRssOrigine);";

                cmd.CommandText = SQLite;
                cmd.ExecuteNonQuery();

                // These statements are fetched from ResourceLookup by key and run on the same
                // connection. The four fragments are joined as they are, so each fragment must
                // carry its own spacing.
                cmd.CommandText = ResourceLookup.Fo7xnn0Rg(88740);
                cmd.ExecuteNonQuery();
                SQLite = ResourceLookup.Fo7xnn0Rg(88888);
                SQLite += ResourceLookup.Fo7xnn0Rg(88986);
                SQLite += ResourceLookup.Fo7xnn0Rg(89110);
                SQLite += ResourceLookup.Fo7xnn0Rg(89206);
                cmd.CommandText = SQLite;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                string message = string.Format("Problème(s) rencontré(s) lors de la requête{0}{1}", System.Environment.NewLine, ex.Message);
                MessageBox.Show(message, "Liens RSS problématiques", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The finally block runs on success and on exception. It disposes the command and
                // closes the connection only if Open succeeded.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds TEMP_RSA, stores in Compteurs.NbRssModifiesFicherRss the number of archive rows
        /// with a non-zero AErrAnoHosp_Sej, then runs resource-loaded statements.
        /// </summary>
        public static bool UpdateModifiedRssCount()
        {
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            SQLiteDataReader drd = null;
            SQLiteDataReader drdpb = null;
            try
            {
                string SQLLiteCon = "Data Source=" + paramSQLite.baseSQLite + ";Version=3";
                conn = new SQLiteConnection(SQLLiteCon);
                conn.Open();
                cmd = conn.CreateCommand();

                // The table is cleared before it is refilled. The INSERT has no column list, so
                // TEMP_RSA needs these four columns in this order.
                cmd.CommandText = "DELETE FROM TEMP_RSA;";
                cmd.ExecuteNonQuery();
                // Joins archive rows to TEMP_SEJOURS by ANoHosp and keeps only pairs whose NumRss
                // exists in the interface table. Example: one archive row with ANoHosp 12 and two
                // TEMP_SEJOURS rows with ANoHosp 12 give two TEMP_RSA rows.
                string SQLite = "INSERT INTO TEMP_RSA SELECT";
                SQLite += " RSASejor.NumRss AS NumRss";
                SQLite += ", RSASejor.ANoFineHosp AS ANoFineHosp";
                SQLite += ", tRssPmsiArchive2012_2013TAB.ANoHosp AS ANoHosp";
                SQLite += ", tRssPmsiArchive2012_2013TAB.AErrAnoHosp_Sej AS AErrAnoHosp_Sej";
                SQLite += " FROM tRssPmsiArchive2012_2013TAB INNER JOIN TEMP_SEJOURS AS RSASejor ON ";
                SQLite += "tRssPmsiArchive2012_2013TAB.ANoHosp=RSASejor.ANoHosp WHERE (";
                SQLite += "(RSASejor.NumRss) In (Select NumRss FROM tRssPmsiInterface2012_2013TAB));";
                cmd.CommandText = SQLite;
                cmd.ExecuteNonQuery();

                // The count is taken over the archive table, not TEMP_RSA; SQLite matches table
                // names case-insensitively, so the lower-case name is the same table.
                // COUNT(NumRss) skips rows with a null NumRss, and an aggregate without GROUP BY
                // always yields one row, so Read normally returns true.
                cmd.CommandText = "SELECT COUNT(NumRss) FROM tRssPmsiArchive2012_2013tab WHERE AErrAnoHosp_Sej<>0;";
                drdpb = cmd.ExecuteReader();
                if (drdpb.Read())
                {
                    Compteurs.NbRssModifiesFicherRss = Convert.ToInt32(drdpb[0]);
                }
                else
                {
                    Compteurs.NbRssModifiesFicherRss = 0;
                }
                // The reader is closed here, before the same command is reused for the statements
                // that follow.
                drdpb.Close();

                cmd.CommandText = ResourceLookup.Fo7xnn0Rg(90406);
                cmd.ExecuteNonQuery();
                SQLite = ResourceLookup.Fo7xnn0Rg(90554);
                SQLite += ResourceLookup.Fo7xnn0Rg(90652);
                SQLite += ResourceLookup.Fo7xnn0Rg(90768);
                SQLite += ResourceLookup.Fo7xnn0Rg(90856);
                cmd.CommandText = SQLite;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                string message = "Problème(s) rencontré(s) lors de la requête" + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                MessageBox.Show(message, "Calcul Statistiques", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (drdpb != null)
                {
                    drdpb.Close();
                }
                if (drd != null)
                {
                    drd.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs four resource-loaded statements in sequence on one connection, two of them built by
        /// concatenating fragments. The first failure stops the rest and is reported with
        /// resource-loaded text.
        /// </summary>
        public static bool CreateInterfaceTables()
        {
            SQLiteConnection conn = null;
            SQLiteCommand cmdsql = null;
            try
            {
                string SQLLiteCon = "Data Source=" + paramSQLite.baseSQLite + ";Version=3";
                conn = new SQLiteConnection(SQLLiteCon);
                conn.Open();
                cmdsql = conn.CreateCommand();
                cmdsql.CommandText = ResourceLookup.Fo7xnn0Rg(91260);
                cmdsql.ExecuteNonQuery();

                string StrCom;
                StrCom = ResourceLookup.Fo7xnn0Rg(91404);
                StrCom += ResourceLookup.Fo7xnn0Rg(91474);
                StrCom += ResourceLookup.Fo7xnn0Rg(91554);
                StrCom += ResourceLookup.Fo7xnn0Rg(91658);
                StrCom += ResourceLookup.Fo7xnn0Rg(91754);
                cmdsql.CommandText = StrCom;
                cmdsql.ExecuteNonQuery();

                cmdsql.CommandText = ResourceLookup.Fo7xnn0Rg(91832);
                cmdsql.ExecuteNonQuery();

                StrCom = ResourceLookup.Fo7xnn0Rg(91982);
                StrCom += ResourceLookup.Fo7xnn0Rg(92082);
                StrCom += ResourceLookup.Fo7xnn0Rg(92216);
                StrCom += ResourceLookup.Fo7xnn0Rg(92302);
                cmdsql.CommandText = StrCom;
                cmdsql.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The resource text serves as a format string that receives the newline and the
                // exception message as arguments.
                string message = string.Format(ResourceLookup.Fo7xnn0Rg(92390), System.Environment.NewLine, ex.Message);
                MessageBox.Show(message, ResourceLookup.Fo7xnn0Rg(92564), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmdsql != null)
                {
                    cmdsql.Dispose();
                }
                if (conn != null)
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs resource-loaded statements on one connection, with the archive ANoHosp index
        /// created between the second and third statements.
        /// </summary>
        public static bool CreatePmsiArchiveTables()
        {
            SQLiteConnection conn = null;
            SQLiteCommand cmdsql = null;
            try
            {
                string SQLLiteCon = "Data Source=" + paramSQLite.baseSQLite + ";Version=3";
                conn = new SQLiteConnection(SQLLiteCon);
                conn.Open();
                cmdsql = conn.CreateCommand();
                cmdsql.CommandText = ResourceLookup.Fo7xnn0Rg(92800);
                cmdsql.ExecuteNonQuery();

                string StrCom;
                StrCom = ResourceLookup.Fo7xnn0Rg(92912);
                StrCom += ResourceLookup.Fo7xnn0Rg(92998);
                StrCom += ResourceLookup.Fo7xnn0Rg(93096);
                StrCom += ResourceLookup.Fo7xnn0Rg(93218);
                StrCom += ResourceLookup.Fo7xnn0Rg(93350);
                cmdsql.CommandText = StrCom;
                cmdsql.ExecuteNonQuery();

                // This index step runs after the first two statements and before the last. If it
                // returns false, this method returns false without showing its own message, and
                // finally still releases the command and connection.
                if (!Indexation.CreationIndexHospPmsiArchive())
                { return false; }

                StrCom = ResourceLookup.Fo7xnn0Rg(93510);
                StrCom += ResourceLookup.Fo7xnn0Rg(93570);
                StrCom += ResourceLookup.Fo7xnn0Rg(93646);
                StrCom += ResourceLookup.Fo7xnn0Rg(93762);
                StrCom += ResourceLookup.Fo7xnn0Rg(93826);
                StrCom += ResourceLookup.Fo7xnn0Rg(93942);
                cmdsql.CommandText = StrCom;
                cmdsql.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                string message = string.Format(ResourceLookup.Fo7xnn0Rg(94028), System.Environment.NewLine, ex.Message);
                MessageBox.Show(message, ResourceLookup.Fo7xnn0Rg(94194), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (cmdsql != null)
                {
                    cmdsql.Dispose();
                }
                if (conn != null)
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Records how many RSS have a different ANoHosp in the interface table than in the
        /// archive, copies the new ANoHosp into the archive, and deletes archive rows absent from
        /// the interface.
        /// </summary>
        public static bool CountModifiedAnoHosp()
        {

            SQLiteConnection conn = null;
            SQLiteCommand cmdsql = null;
            SQLiteDataReader drdpb = null;

            try
            {
                // Both index steps run before any connection is opened. A false result returns
                // false here with no message from this method.
                if (!Indexation.CreationIndexHospPmsiInterface())
                { return false; }

                if (!Indexation.CreationIndexAnoHospModifies())
                { return false; }

                string SQLLiteCon = "Data Source=" + paramSQLite.baseSQLite + ";Version=3";
                conn = new SQLiteConnection(SQLLiteCon);
                conn.Open();
                cmdsql = conn.CreateCommand();
                // TEMP_ANO_HOSP is cleared and then refilled with three columns: NumRss, the old
                // ANoHosp from the archive and the new ANoHosp from the interface.
                cmdsql.CommandText = "DELETE FROM TEMP_ANO_HOSP;";
                cmdsql.ExecuteNonQuery();

                string StrCom;
                // RSAArchive and RSAInterface are both aliases of the interface table, joined to
                // itself on NumRss. With unique NumRss values each row pairs only with itself; a
                // duplicated NumRss multiplies the rows. Example: NumRss 7 with archive ANoHosp
                // 100 and interface ANoHosp 200 yields (7, 100, 200), while equal values yield no
                // row.
                StrCom = "INSERT INTO TEMP_ANO_HOSP SELECT";
                StrCom += " RSASejor.NumRss AS NumRss";
                StrCom += ", RSASejor.ANoHosp AS ANoHosp";
                StrCom += ", RSAInterface.ANoHosp AS ANoNouvelHosp";
                StrCom += " FROM tRssPmsiInterface2012_2013tab AS RSAArchive Inner Join";
                StrCom += " tRssPmsiInterface2012_2013tab AS RSAInterface ON RSAArchive.NumRss=RSAInterface.NumRss";
                StrCom += " Inner Join tRssPmsiArchive2012_2013tab AS RSASejor ON RSAArchive.NumRss=RSASejor.NumRss";
                StrCom += " WHERE RSAInterface.ANoHosp<>RSASejor.ANoHosp;";
                cmdsql.CommandText = StrCom;
                cmdsql.ExecuteNonQuery();

                // DISTINCT counts each RSS once, even when the self-join produced duplicate rows
                // for it.
                cmdsql.CommandText = "SELECT COUNT(DISTINCT NumRss) FROM TEMP_ANO_HOSP;";
                drdpb = cmdsql.ExecuteReader();
                if (drdpb.Read())
                {
                    Compteurs.NbAnoHospModifies = Convert.ToInt32(drdpb[0]);
                }
                else
                {
                    Compteurs.NbAnoHospModifies = 0;
                }
                drdpb.Close();

                // The outer WHERE limits the update to NumRss values listed in TEMP_ANO_HOSP, so
                // other rows keep their ANoHosp instead of being set to null by an empty subquery.
                // Where a NumRss has several rows, SQLite uses the first row the subquery returns.
                StrCom = "UPDATE tRssPmsiArchive2012_2013tab SET";
                StrCom += " ANoHosp=(Select ANoNouvelHosp FROM TEMP_ANO_HOSP WHERE tRssPmsiArchive2012_2013tab.NumRss=TEMP_ANO_HOSP.NumRss)";
                StrCom += " WHERE tRssPmsiArchive2012_2013tab.NumRss IN (SELECT NumRss FROM TEMP_ANO_HOSP);";
                cmdsql.CommandText = StrCom;
                cmdsql.ExecuteNonQuery();

                // Removes archive rows whose NumRss is absent from the interface table. If any
                // interface NumRss is null, NOT IN is never true and nothing is deleted.
                StrCom = "DELETE FROM tRssPmsiArchive2012_2013tab";
                StrCom += " WHERE tRssPmsiArchive2012_2013tab.NumRss NOT IN (SELECT NumRss";
                StrCom += " FROM tRssPmsiInterface2012_2013tab);";
                cmdsql.CommandText = StrCom;
                cmdsql.ExecuteNonQuery();

                StrCom = ResourceLookup.Fo7xnn0Rg(95348);
                StrCom += ResourceLookup.Fo7xnn0Rg(95448);
                StrCom += ResourceLookup.Fo7xnn0Rg(95574);
                StrCom += ResourceLookup.Fo7xnn0Rg(95690);
                cmdsql.CommandText = StrCom;
                cmdsql.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The warning asks the user to check the software version for the period of
                // interest, followed by the exception message.
                string Message = "Veillez à utiliser la version du logiciel RsaPmsi fournie par la période ";
                Message += "d’intérêt au regard du diagnostic principal.";
                Message = Message + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                MessageBox.Show(Message, "Numeros Ano Hosp", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (drdpb != null)
                {
                    drdpb.Close();
                }
                if (cmdsql != null)
                {
                    cmdsql.Dispose();
                }
                if (conn != null)
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
            return true;
        }
    }
}
