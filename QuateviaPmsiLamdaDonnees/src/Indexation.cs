/*
 * Creates SQLite indexes on the working tables used to find new and modified records, to compare
 * Rsa and AnoHosp data, and to look up HospPmsi rows. Each public static method follows the same
 * path: it opens its own connection to the database file named by paramSQLite.baseSQLite, runs a
 * fixed series of CREATE INDEX statements through one reused command, and closes the connection in
 * finally. The methods share no state beyond that file path, so they can be called in any order,
 * but each one needs its tables to exist and its indexes to be absent. Any failure shows a warning
 * dialog with the exception text and returns false; otherwise the method returns true.
 */
using System;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Donnees
{
    /// <summary>
    /// Holds only static methods; an instance carries no state.
    /// </summary>
    public class Indexation
    {
        public Indexation()
        {
        }

        #region Indexation des tables de recherche des nouveaux et des modifiés
        /// <summary>
        /// Indexes NoRssNoLigne on NoLigneRSS and NoRss, and TraArchive on NoIndex and NoRSS. No
        /// transaction wraps the four statements, so if the third one fails, the first two indexes
        /// stay in the database. Running the method again then fails at the first statement,
        /// because the plain CREATE INDEX errors when the name already exists.
        /// </summary>
        public static Boolean CreationIndexRechNveauxModif()
        {
            // Both objects are declared before the try so that finally can release them. Either
            // one is still null if Open or CreateCommand throws.
            System.Data.SQLite.SQLiteConnection conn = null;
            System.Data.SQLite.SQLiteCommand com = null;

            try
            {
                // The database path is read from the shared static field on each call, so a change
                // to it affects the next call.
                String connsstr = "Data Source=" + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.baseSQLite + ";New=False;Compress=True;Version=3;";
                conn = new System.Data.SQLite.SQLiteConnection(connsstr);
                conn.Open();

                // One command object is reused; only CommandText changes between executions.
                com = conn.CreateCommand();

                // Statements run in the order written, and the first exception skips every
                // statement after it.
                com.CommandText = "CREATE INDEX idxNoRssNoLigne ON NoRssNoLigne(NoLigneRSS)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idxNoRss ON NoRssNoLigne(NoRss)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idxTraArchiveNoIndex ON TraArchive(NoIndex)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idxTraArchiveNoRss ON TraArchive(NoRSS)";
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The dialog text is a fixed heading, a blank line, and then the exception
                // message.
                String msg = "Problème lors de la création des index sur les tables de recherche des nouveaux et des modifiés : ";
                msg += Environment.NewLine + Environment.NewLine;
                msg += ex.Message;

                // Shows a modal box that blocks the calling thread until the user presses OK, so
                // the method is meant to run with a UI present.
                MessageBox.Show(msg, "Moteur - Création Index recherche nouveaux et modifiés", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // The finally block still runs before the false value reaches the caller.
                return false;
            }
            finally
            {
                // Null checks cover failures that happen before the command or connection was
                // assigned.
                if (com != null)
                    com.Dispose();

                // The connection is closed here, not disposed.
                if (conn != null)
                    conn.Close();
            }

            // Reached only when all statements succeeded.
            return true;
        }
        #endregion

        #region Indexation des tables de recherche des nouveaux et des modifiés pour le mode administratif
        /// <summary>
        /// Indexes NoAdminSejNoLigne on NoLigneRSS and NoAdminSej, and HospPmsiArchive on NoRss and
        /// NoSejAdmin, the variant keyed on the administrative stay number. SQLite index names are
        /// unique across the whole database, so the generic names idx1 to idx4 fail if any other
        /// index already uses one of them.
        /// </summary>
        public static Boolean CreationIndexRechNveauxModifAdminSej()
        {
            System.Data.SQLite.SQLiteConnection conn = null;
            System.Data.SQLite.SQLiteCommand com = null;

            try
            {
                String connsstr = "Data Source=" + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.baseSQLite + ";New=False;Compress=True;Version=3;";
                conn = new System.Data.SQLite.SQLiteConnection(connsstr);
                conn.Open();

                com = conn.CreateCommand();

                // A failure on any of these four statements leaves the earlier indexes in place,
                // as in CreationIndexRechNveauxModif.
                com.CommandText = "CREATE INDEX idx1 ON NoAdminSejNoLigne(NoLigneRSS)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idx2 ON NoAdminSejNoLigne(NoAdminSej)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idx3 ON HospPmsiArchive(NoRss)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idx4 ON HospPmsiArchive(NoSejAdmin)";
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                String msg = "Problème lors de la création des index sur les tables de recherche des nouveaux et des modifiés, pour le numéro administratif : ";
                msg += Environment.NewLine + Environment.NewLine;
                msg += ex.Message;

                MessageBox.Show(msg, "Moteur - Création Index recherche nouveaux et modifiés sur le n° Admin. Sej.", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (com != null)
                    com.Dispose();

                if (conn != null)
                    conn.Close();
            }

            return true;
        }
        #endregion

        #region Indexation des tables temporaires de comparaison des Rsa
        /// <summary>
        /// Indexes the two temporary Rsa tables, RsaArchiveTemp and RsaInterfaceTemp, on NoRss and
        /// on Comparaison. The NoRss indexes for both tables are created before the Comparaison
        /// ones.
        /// </summary>
        public static Boolean CreationIndexComparaisonRsa()
        {
            System.Data.SQLite.SQLiteConnection conn = null;
            System.Data.SQLite.SQLiteCommand com = null;

            try
            {
                String connsstr = "Data Source=" + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.baseSQLite + ";New=False;Compress=True;Version=3;";
                conn = new System.Data.SQLite.SQLiteConnection(connsstr);
                conn.Open();

                com = conn.CreateCommand();

                // These temporary tables must already exist and must not already carry these index
                // names, or the first failing statement returns false.
                com.CommandText = "CREATE INDEX idxIDRsaArchiveNoRss ON RsaArchiveTemp(NoRss)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idxIDRsaInterfaceNoRss ON RsaInterfaceTemp(NoRss)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idxIDRsaArchiveComp ON RsaArchiveTemp(Comparaison)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idxIDRsaInterfaceComp ON RsaInterfaceTemp(Comparaison)";
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                String msg = "Problème lors de la création des index sur les tables de comparaison intermédaires des Rsa : ";
                msg += Environment.NewLine + Environment.NewLine;
                msg += ex.Message;

                MessageBox.Show(msg, "Moteur - Création Index tables RSA", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (com != null)
                    com.Dispose();

                if (conn != null)
                    conn.Close();
            }

            return true;
        }
        #endregion

        #region Indexation des tables temporaires de comparaison des AnoHosp
        /// <summary>
        /// Indexes the two AnoHosp comparison tables on NoSejAdmin, the column both share, with one
        /// statement for the archive table and one for the interface table.
        /// </summary>
        public static Boolean CreationIndexComparaisonAnoHosp()
        {
            System.Data.SQLite.SQLiteConnection conn = null;
            System.Data.SQLite.SQLiteCommand com = null;

            try
            {
                String connsstr = "Data Source=" + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.baseSQLite + ";New=False;Compress=True;Version=3;";
                conn = new System.Data.SQLite.SQLiteConnection(connsstr);
                conn.Open();

                com = conn.CreateCommand();

                // If the archive index is created and the interface one fails, only the archive
                // index remains.
                com.CommandText = "CREATE INDEX idxIDAnoHospArchiveNoSejAdmin ON AnoHospArchiveComp(NoSejAdmin)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idxIDAnoHospInterfaceNoSejAdmin ON AnoHospInterfaceComp(NoSejAdmin)";
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                String msg = "Problème lors de la création des index sur les tables de comparaison intermédaires des ANOHOSP : ";
                msg += Environment.NewLine + Environment.NewLine;
                msg += ex.Message;

                MessageBox.Show(msg, "Moteur - Création Index tables ANOHOSP", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (com != null)
                    com.Dispose();

                if (conn != null)
                    conn.Close();
            }

            return true;
        }
        #endregion

        #region Indexation de la table intermédiaire des AnoHosp
        /// <summary>
        /// Indexes HospPmsiInterface on NoRss and on NoSejAdmin, so the table can be searched by
        /// either key.
        /// </summary>
        public static Boolean CreationIndexHospPmsiInterface()
        {
            System.Data.SQLite.SQLiteConnection conn = null;
            System.Data.SQLite.SQLiteCommand com = null;

            try
            {
                String connsstr = "Data Source=" + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.baseSQLite + ";New=False;Compress=True;Version=3;";
                conn = new System.Data.SQLite.SQLiteConnection(connsstr);
                conn.Open();

                com = conn.CreateCommand();

                // Same fail-fast order as the other methods: the NoSejAdmin index is attempted
                // only after the NoRss one succeeds.
                com.CommandText = "CREATE INDEX idxHospPmsiInterfaceNoRss ON HospPmsiInterface(NoRss)";
                com.ExecuteNonQuery();

                com.CommandText = "CREATE INDEX idxHospPmsiInterfaceNoSejAdmin ON HospPmsiInterface(NoSejAdmin)";
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                String msg = "Problème lors de la création des index sur la table HospPmsi pour la rechercher des AnoHosp modifiés : ";
                msg += Environment.NewLine + Environment.NewLine;
                msg += ex.Message;

                MessageBox.Show(msg, "Moteur - Création Index HospPmsi", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (com != null)
                    com.Dispose();

                if (conn != null)
                    conn.Close();
            }

            return true;
        }
        #endregion

        #region Indexation de la table intermédiaire des AnoHosp
        /// <summary>
        /// Creates a single index on AnoHospModifies(NoSejAdmin). With only one statement, a
        /// failure leaves no partial set of indexes behind.
        /// </summary>
        public static Boolean CreationIndexAnoHospModifies()
        {
            System.Data.SQLite.SQLiteConnection conn = null;
            System.Data.SQLite.SQLiteCommand com = null;

            try
            {
                String connsstr = "Data Source=" + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.baseSQLite + ";New=False;Compress=True;Version=3;";
                conn = new System.Data.SQLite.SQLiteConnection(connsstr);
                conn.Open();

                com = conn.CreateCommand();

                com.CommandText = "CREATE INDEX idxAnoHospModifiesNoSejAdmin ON AnoHospModifies(NoSejAdmin)";
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The dialog title names AnoHospInterface, while the statement above targets
                // AnoHospModifies.
                String msg = "Problème lors de la création des index sur la table des AnoHosp : ";
                msg += Environment.NewLine + Environment.NewLine;
                msg += ex.Message;

                MessageBox.Show(msg, "Moteur - Création Index table AnoHospInterface", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (com != null)
                    com.Dispose();

                if (conn != null)
                    conn.Close();
            }

            return true;
        }
        #endregion
    }
}
