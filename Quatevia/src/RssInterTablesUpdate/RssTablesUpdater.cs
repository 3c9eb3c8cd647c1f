/*
 * Rebuilds a set of SQLite work tables by pairing interrss records that share a patient_id,
 * according to how their entry and exit dates relate, and stores two counts taken from those
 * tables. RunUpdate runs five steps in a fixed order. Each step opens its own connection to the
 * database named by paramSQLite.BaseSQLite, empties its target table, refills it with an INSERT
 * ... SELECT and rebuilds an index. Later steps read tables that earlier ones fill:
 * interanomodifies, filled by ApplyAnoChanges, feeds both CountModifiedAno and ApplyRssChanges,
 * and two steps drop and rebuild interagdifferees. A step that throws shows a message box and
 * returns false, and that false stops RunUpdate.
 */
using System;
using System.Linq;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Metier = Quatevia.Pmsi.Lamda.Metier;
using Genrsa = Quatevia.Pmsi.Lamda.Metier.Genrsa;
using System.Windows.Forms;

namespace RssInterTablesUpdate
{
    /// <summary>
    /// Every member is static and the class has no fields, so steps pass state to each other only
    /// through the SQLite tables and the Genrsa.Compteurs counters.
    /// </summary>
    internal class RssTablesUpdater
    {

        /// <summary>
        /// Cette methode permet le remplissage des tables d'inter RSS
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool RunUpdate()
        {
            // Each of the five steps follows the same pattern: reset the start time, call
            // RenseigneInit before the work, and call Renseigne only after the work succeeds. A
            // failed step therefore never gets its closing Renseigne call.
            Metier.Suivi.DateHeureDebut = System.DateTime.Now;
            Metier.Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterRssNouveaux), Resource.TablesInterRssNouveaux, "Remplissage des tables d'inter RSS nouveaux");
            // Returning here skips every later step, so the tables those steps would rebuild keep
            // whatever they held before this run.
            if (CreateWorkTables() == false)
            {
                return false;
            }
            Metier.Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterRssNouveaux), Resource.TablesInterRssNouveaux, "Remplissage des tables d'inter RSS nouveaux");


            Metier.Suivi.DateHeureDebut = System.DateTime.Now;
            Metier.Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterRssModifies), Resource.TablesInterRssModifies, "Remplissage des tables d'inter RSS modifies");
            // Runs before ApplyAnoChanges, which drops and recreates interagdifferees, so the
            // version of that table built here does not survive a full RunUpdate.
            if (CountModifiedRss() == false)
            {
                return false;
            }
            Metier.Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterRssModifies), Resource.TablesInterRssModifies, "Remplissage des tables d'inter RSS modifies");


            Metier.Suivi.DateHeureDebut = System.DateTime.Now;
            Metier.Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterAnoModifies), Resource.TablesInterAnoModifies, "Remplissage des tables d'inter Ano modifies");
            // Must run before CountModifiedAno and ApplyRssChanges, because both read the
            // interanomodifies table this step fills.
            if (ApplyAnoChanges() == false)
            {
                return false;
            }
            Metier.Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterAnoModifies), Resource.TablesInterAnoModifies, "Remplissage des tables d'inter Ano modifies");


            Metier.Suivi.DateHeureDebut = System.DateTime.Now;
            Metier.Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterRssAnoModifies), Resource.TablesInterRssAnoModifies, "Remplissage des tables d'inter Rss-Ano modifies");
            // Sets Genrsa.Compteurs.NbAnoModifies; the earlier CountModifiedRss step has already
            // set NbRssModifiesFicherRss.
            if (CountModifiedAno() == false)
            {
                return false;
            }
            Metier.Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterRssAnoModifies), Resource.TablesInterRssAnoModifies, "Remplissage des tables d'inter Rss-Ano modifies");

            Metier.Suivi.DateHeureDebut = System.DateTime.Now;
            Metier.Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterRssSupprimes), Resource.TablesInterRssSupprimes, "Remplissage des tables d'inter Rss supprimes");
            // Last step, tracked under the TablesInterRssSupprimes task; it reads
            // interanomodifies, not interrss.
            if (ApplyRssChanges() == false)
            {
                return false;
            }
            Metier.Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterRssSupprimes), Resource.TablesInterRssSupprimes, "Remplissage des tables d'inter Rss supprimes");
            // Reached only when all five steps have returned true.
            return true;
        }

        /// <summary>
        /// Création des tables d'inter RSS Nouveaux
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CreateWorkTables()
        {
            // Declared outside the try and set to null so the finally block can release only the
            // objects that were actually created.
            System.Data.SQLite.SQLiteConnection con = null;
            System.Data.SQLite.SQLiteCommand com = null;
            string TableRSS = "interrss";
            string TableRssNouveaux = "interrssnouveaux";
            string Texte;
            string SQL;
            try
            {
                // The delete below assumes interrssnouveaux already exists; if it does not, the
                // exception goes to the catch and the method returns false.
                Texte = "Data Source =" + paramSQLite.BaseSQLite + ";Version=3;New=False;Compress=True;";
                con = new System.Data.SQLite.SQLiteConnection(Texte);
                con.Open();
                com = con.CreateCommand();
                // Empties the table instead of dropping it, so the existing table and its columns
                // are kept. No transaction is opened, so if the insert below fails, the table is
                // left empty.
                com.CommandText = "delete FROM " + TableRssNouveaux + ";";
                com.ExecuteNonQuery();
                //Nouveaux
                SQL = "insert into " + TableRssNouveaux + " (";
                SQL = SQL + "NoRSS1";
                SQL = SQL + "," + "NoRSS2";
                SQL = SQL + ") ";
                SQL = SQL + " select interrss1.record_number as NoRSS1,";
                SQL = SQL + " interrss2.record_number as NoRSS2 ";
                SQL = SQL + " from " + TableRSS + " as interrss1,";
                SQL = SQL + TableRSS + " as interrss2 ";
                // Pairs are ordered, so (A, B) and (B, A) are separate rows. Both records must be
                // flagged new, share a patient_id and differ in record_number, and at least one
                // rss value must not start with 'A'.
                SQL = SQL + "where ((interrss1.new_rss_fg='Y' and interrss2.new_rss_fg='Y') and ";
                SQL = SQL + "(interrss1.patient_id = interrss2.patient_id ";
                SQL = SQL + "and interrss1.record_number <> interrss2.record_number ";
                SQL = SQL + "and (substr(interrss1.rss,1,1) <> 'A' or substr(interrss2.rss,1,1) <> 'A')) ";
                // The non-empty checks on last_name and birth_date apply to interrss1 only, so a
                // pair can qualify in one order but not in the other.
                SQL = SQL + "and (interrss1.patient_id <> '' and interrss1.last_name <> '' and interrss1.birth_date <> '' and interrss1.length_of_stay <> '' and interrss2.length_of_stay <> '' ";
                // Each record must have exit after entry, and the two must not overlap. For A
                // entry 10 exit 15 and B entry 15 exit 20, A.exit 15 <= B.entry 15 holds, so stays
                // that touch are kept; B entry 14 would exclude the pair. Dates are compared as
                // stored, so their format decides the order.
                SQL = SQL + "and interrss1.exit_date>interrss1.entry_date and interrss2.exit_date>interrss2.entry_date ";
                SQL = SQL + "and ((interrss1.exit_date<=interrss2.entry_date) or ";
                SQL = SQL + "" + "(interrss2.exit_date<=interrss1.entry_date))) ";
                com.CommandText = SQL + ";";
                com.ExecuteNonQuery();
                // Dropping the index if it exists lets the plain CREATE INDEX below succeed
                // whether or not an earlier run left the index behind.
                com.CommandText = "drop index if exists tmp_interrssnouveaux;";
                com.ExecuteNonQuery();
                // Index on (NoRSS1, NoRSS2) in the main schema; the quoted identifiers pass the
                // names exactly as written.
                com.CommandText = "CREATE  INDEX \"main\".\"tmp_interrssnouveaux\" ON " + TableRssNouveaux + " (\"NoRSS1\" ASC, \"NoRSS2\" ASC);";
                com.ExecuteNonQuery();
                return true;
            }
            catch (Exception exc)
            {
                // The exception is shown in a modal box and is not rethrown, so callers learn of
                // the failure only from the false result.
                string Message = String.Format("{0}Problème de création des tables intermédiaires, {0}{1}",
                                                Environment.NewLine,
                                                exc.Message);
                MessageBox.Show(Message, "Quatevia Pmsi",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Runs after both the true and the false return; only the objects already created
                // are released.
                if (com != null) com.Dispose();
                if (con != null) con.Close();
            }
        }
        /// <summary>
        /// Création des tables d'inter RSS Modifiés
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CountModifiedRss()
        {
            System.Data.SQLite.SQLiteConnection con = null;
            System.Data.SQLite.SQLiteCommand com = null;
            System.Data.SQLite.SQLiteDataReader dr1 = null;
            string TableRSS = "interrss";
            string TableRssModifies = "interrssmodifies";
            string TableAGDifferees = "interagdifferees";
            string Texte;
            string SQL;
            try
            {
                Texte = "Data Source =" + paramSQLite.BaseSQLite + ";Version=3;New=False;Compress=True;";
                con = new System.Data.SQLite.SQLiteConnection(Texte);
                con.Open();
                com = con.CreateCommand();
                // Same empty-then-insert pattern as CreateWorkTables, on a separate connection,
                // with the same risk of leaving the table empty if a later statement fails.
                com.CommandText = "delete FROM " + TableRssModifies + ";";
                com.ExecuteNonQuery();
                //Modifiés
                SQL = "insert into " + TableRssModifies + " (";
                SQL = SQL + "NoRSS1";
                SQL = SQL + "," + "NoRSS2";
                SQL = SQL + ") ";
                SQL = SQL + " select interrss1.record_number as NoRSS1,";
                SQL = SQL + " interrss2.record_number as NoRSS2 ";
                SQL = SQL + " from " + TableRSS + " as interrss1,";
                SQL = SQL + TableRSS + " as interrss2 ";
                SQL = SQL + "where ((interrss1.new_rss_fg='Y' and interrss2.new_rss_fg='Y') and ";
                SQL = SQL + "(interrss1.patient_id = interrss2.patient_id ";
                SQL = SQL + "and interrss1.record_number <> interrss2.record_number ";
                SQL = SQL + "and (substr(interrss1.rss,1,1) <> 'A' or substr(interrss2.rss,1,1) <> 'A')) ";
                // Unlike CreateWorkTables, interrss2.length_of_stay is not required to be
                // non-empty here.
                SQL = SQL + "and (interrss1.patient_id <> '' and interrss1.last_name <> '' and interrss1.birth_date <> '' and interrss1.length_of_stay <> '' ";
                SQL = SQL + "and interrss1.exit_date>interrss1.entry_date and interrss2.exit_date>interrss2.entry_date ";
                // Keeps pairs where one record ends strictly inside the other's stay. A 10–15 and
                // B 12–20 give 15 > 12 and 15 < 20, and the reverse order matches through the
                // second branch, so both (A,B) and (B,A) are inserted. A 10–15 and B 12–15 match
                // neither branch, because 15 < 15 fails.
                SQL = SQL + "and (((interrss1.exit_date > interrss2.entry_date) and (interrss1.exit_date<interrss2.exit_date)) or ";
                SQL = SQL + "" + "((interrss2.exit_date > interrss1.entry_date) and (interrss2.exit_date<interrss1.exit_date)))))";
                com.CommandText = SQL + ";";
                com.ExecuteNonQuery();
                com.CommandText = "drop index if exists tmp_interrssmodifies;";
                com.ExecuteNonQuery();
                com.CommandText = "CREATE  INDEX \"main\".\"tmp_interrssmodifies\" ON " + TableRssModifies + " (\"NoRSS1\" ASC, \"NoRSS2\" ASC);";
                com.ExecuteNonQuery();
                // count(*) returns one row even on an empty table, so Read succeeds and the
                // counter is set to 0 in that case.
                com.CommandText = "select count(*) as Nombre from " + TableRssModifies + ";";
                dr1 = com.ExecuteReader();
                if (dr1.Read())
                {
                    Genrsa.Compteurs.NbRssModifiesFicherRss = Convert.ToInt32(dr1[0]);
                }
                else
                {
                    Genrsa.Compteurs.NbRssModifiesFicherRss = 0.0;
                }
                // Closing the reader frees the command for the statements that follow; the finally
                // block closes it again to cover the error path.
                dr1.Close();

                // interagdifferees is rebuilt with CREATE TABLE AS, so its columns come from the
                // select. Dropping the table also drops its index, so no separate drop index is
                // needed.
                com.CommandText = "drop table if exists " + TableAGDifferees + ";";
                com.ExecuteNonQuery();

                // DISTINCT collapses a record that appears as NoRSS1 in several pairs into one
                // row. Only the NoRSS1 side of each pair is joined to interrss.
                SQL = "create table " + TableAGDifferees + " as select distinct ";
                SQL = SQL + "interrss1.record_number as numrss,interrss1.duration_of_stay as duration,interrss1.unit_type ";
                SQL = SQL + "from " + TableRssModifies + " as interrssmodifies ";
                SQL = SQL + "inner join " + TableRSS + " as interrss1 on ";
                SQL = SQL + "(interrssmodifies." + "NoRSS1" + " = interrss1.record_number) ";
                // duration_of_stay * 24 < 24 keeps records whose duration is below 1: a duration
                // of 0.5 gives 12 and is kept, while 1 gives 24 and is not.
                SQL = SQL + "and interrss1.duration_of_stay * 24 < 24;";
                com.CommandText = SQL;
                com.ExecuteNonQuery();

                // The index name is tmp_ followed by the table name, giving tmp_interagdifferees.
                com.CommandText = "CREATE  INDEX \"main\".\"tmp_" + TableAGDifferees + "\" ON " + TableAGDifferees + " (\"numrss\"  ASC);";
                com.ExecuteNonQuery();
                return true;
            }
            catch (Exception exc)
            {

                string Message = "Problème de création des tables intermédiaires";
                Message = Message + System.Environment.NewLine + System.Environment.NewLine;
                Message = Message + exc.Message;
                MessageBox.Show(Message, "Quatevia Pmsi", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;

            }
            finally
            {
                // Also closes the reader, covering an exception thrown while it was still open.
                if (dr1 != null) dr1.Close();
                if (com != null) com.Dispose();
                if (con != null) con.Close();
            }
        }
        /// <summary>
        /// Création des tables d'inter RSS supprimés
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ApplyRssChanges()
        {
            System.Data.SQLite.SQLiteConnection con = null;
            System.Data.SQLite.SQLiteCommand com = null;
            string TableAnoModifies = "interanomodifies";
            string TableRssSupprimes = "interrsssupprimes";
            string Texte;
            string SQL;
            try
            {
                Texte = "Data Source =" + paramSQLite.BaseSQLite + ";Version=3;New=False;Compress=True;";
                con = new System.Data.SQLite.SQLiteConnection(Texte);
                con.Open();
                com = con.CreateCommand();
                // Reads only interanomodifies, which must already exist and be filled, which is
                // why RunUpdate calls this step after ApplyAnoChanges.
                com.CommandText = "delete FROM " + TableRssSupprimes + ";";
                com.ExecuteNonQuery();
                //Supprimés
                SQL = "insert into " + TableRssSupprimes + " (";
                SQL = SQL + "NoRSS1";
                SQL = SQL + ") ";
                // DISTINCT keeps one row per record_number found as NoRSS1, taking only rows whose
                // new_ano_fg is 'Y'; NoRSS2 is not carried over.
                SQL = SQL + " select distinct interrss1.record_number as NoRSS1 ";
                SQL = SQL + " from " + TableAnoModifies + " as interrss1 ";
                SQL = SQL + "where interrss1.new_ano_fg = 'Y';";
                com.CommandText = SQL;
                com.ExecuteNonQuery();
                com.CommandText = "drop index if exists tmp_interrsssupprimes;";
                com.ExecuteNonQuery();
                com.CommandText = "CREATE  INDEX \"main\".\"tmp_interrsssupprimes\" ON " + TableRssSupprimes + " (\"NoRSS1\" ASC);";
                com.ExecuteNonQuery();
                return true;
            }
            catch (Exception exc)
            {
                // Unlike the two counting steps, this message has no heading, only a leading
                // newline and the exception text.
                string Message = String.Format("{0}{1}",
                                                Environment.NewLine,
                                                exc.Message);
                MessageBox.Show(Message, "Quatevia Pmsi",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (com != null) com.Dispose();
                if (con != null) con.Close();
            }
        }

        /// <summary>
        /// Création des tables d'inter Ano Modifiées
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ApplyAnoChanges()
        {
            System.Data.SQLite.SQLiteConnection con = null;
            System.Data.SQLite.SQLiteCommand com = null;
            string TableRSS = "interrss";
            string TableAnoModifies = "interanomodifies";
            string TableAGDifferees = "interagdifferees";
            string Texte;
            string SQL;
            try
            {
                Texte = "Data Source =" + paramSQLite.BaseSQLite + ";Version=3;New=False;Compress=True;";
                con = new System.Data.SQLite.SQLiteConnection(Texte);
                con.Open();
                com = con.CreateCommand();
                // Emptying interanomodifies first means the insert below fully replaces its rows
                // on each run.
                com.CommandText = "delete FROM " + TableAnoModifies + ";";
                com.ExecuteNonQuery();
                //Ano Modifiés
                SQL = "insert into " + TableAnoModifies + " (";
                SQL = SQL + "NoRSS1";
                SQL = SQL + "," + "NoRSS2";
                SQL = SQL + "," + "new_ano_fg";
                SQL = SQL + ") ";
                SQL = SQL + " select interrss1.record_number as NoRSS1,";
                SQL = SQL + " interrss2.record_number as NoRSS2,";
                // Every row inserted here gets new_ano_fg 'N', the value CountModifiedAno selects
                // on.
                SQL = SQL + "'N'" + " as new_ano_fg";
                SQL = SQL + " from " + TableRSS + " as interrss1,";
                SQL = SQL + TableRSS + " as interrss2 ";
                SQL = SQL + "where ((interrss1.new_rss_fg='Y' and interrss2.new_rss_fg='Y') and ";
                SQL = SQL + "(interrss1.patient_id = interrss2.patient_id ";
                SQL = SQL + "and interrss1.record_number <> interrss2.record_number ";
                SQL = SQL + "and (substr(interrss1.rss,1,1) <> 'A' or substr(interrss2.rss,1,1) <> 'A')) ";
                // The record filters match CountModifiedRss; only the date condition below
                // differs.
                SQL = SQL + "and (interrss1.patient_id <> '' and interrss1.last_name <> '' and interrss1.birth_date <> '' and interrss1.length_of_stay <> '' ";
                SQL = SQL + "and interrss1.exit_date>interrss1.entry_date and interrss2.exit_date>interrss2.entry_date ";
                // Keeps pairs where one record starts at or after the other ends, but less than
                // 1.0 later. A exit 15 with B entry 15.5 gives 15 <= 15.5 and 15.5 < 16, so the
                // pair is kept; B entry 16 fails 16 < 16.
                SQL = SQL + "and (((interrss1.exit_date <= interrss2.entry_date) and (interrss2.entry_date<interrss1.exit_date+1.0)) or ";
                SQL = SQL + "" + "((interrss2.exit_date <= interrss1.entry_date) and (interrss1.entry_date<interrss2.exit_date +1.0)))))";
                com.CommandText = SQL + ";";
                com.ExecuteNonQuery();
                com.CommandText = "drop index if exists tmp_interanomodifies;";
                com.ExecuteNonQuery();
                com.CommandText = "CREATE  INDEX \"main\".\"tmp_interanomodifies\" ON " + TableAnoModifies + " (\"NoRSS1\" ASC, \"NoRSS2\" ASC);";
                com.ExecuteNonQuery();
                //AG Differees
                com.CommandText = "drop table if exists " + TableAGDifferees + ";";
                com.ExecuteNonQuery();
                SQL = "create table " + TableAGDifferees + " as select distinct ";
                SQL = SQL + "interrss1.record_number as numrss,interrss1.duration_of_stay as duration,interrss1.unit_type ";
                SQL = SQL + "from " + TableAnoModifies + " as interanomodifies ";
                SQL = SQL + "inner join " + TableRSS + " as interrss1 on ";
                SQL = SQL + "(interanomodifies." + "NoRSS1" + " = interrss1.record_number) ";
                SQL = SQL + "and interrss1.duration_of_stay * 24 < 24;";
                com.CommandText = SQL;
                com.ExecuteNonQuery();
                return true;
            }
            catch (Exception exc)
            {
                string Message = String.Format("{0}{1}",
                                                Environment.NewLine,
                                                exc.Message);
                MessageBox.Show(Message, "Quatevia Pmsi",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (com != null) com.Dispose();
                if (con != null) con.Close();
            }
        }
        /// <summary>
        /// Création des tables d'inter Ano et Rss Modifiées 
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CountModifiedAno()
        {
            System.Data.SQLite.SQLiteConnection con = null;
            System.Data.SQLite.SQLiteCommand com = null;
            System.Data.SQLite.SQLiteDataReader dr1 = null;
            string TableAnoModifies = "interanomodifies";
            string TableRssAnoModifies = "interrssanomodifies";
            string Texte;
            string SQL;
            try
            {
                Texte = "Data Source =" + paramSQLite.BaseSQLite + ";Version=3;New=False;Compress=True;";
                con = new System.Data.SQLite.SQLiteConnection(Texte);
                con.Open();
                com = con.CreateCommand();
                // Requires interanomodifies to be filled first, so RunUpdate runs this step after
                // ApplyAnoChanges.
                com.CommandText = "delete FROM " + TableRssAnoModifies + ";";
                com.ExecuteNonQuery();
                //RSS et Ano Modifiés
                SQL = "insert into " + TableRssAnoModifies + " (";
                SQL = SQL + "NoRSS1";
                SQL = SQL + ") ";
                // Right after ApplyAnoChanges, every row of interanomodifies carries 'N', so this
                // lists each record that appears there as NoRSS1, once.
                SQL = SQL + " select distinct interrss1.record_number as NoRSS1";
                SQL = SQL + " from " + TableAnoModifies + " as interrss1 ";
                SQL = SQL + "where interrss1.new_ano_fg = 'N';";
                com.CommandText = SQL;
                com.ExecuteNonQuery();
                // Unlike CountModifiedRss, the count is taken before the index is rebuilt; the
                // index does not change the number of rows.
                com.CommandText = "select count(*) as Nombre from " + TableRssAnoModifies + ";";
                dr1 = com.ExecuteReader();
                if (dr1.Read())
                {
                    Genrsa.Compteurs.NbAnoModifies = Convert.ToInt32(dr1[0]);
                }
                else
                {
                    Genrsa.Compteurs.NbAnoModifies = 0.0;
                }
                dr1.Close();
                com.CommandText = "drop index if exists tmp_interrssanomodifies;";
                com.ExecuteNonQuery();
                // Single-column index on NoRSS1, because this table holds only that column from
                // the insert.
                com.CommandText = "CREATE  INDEX \"main\".\"tmp_interrssanomodifies\" ON " + TableRssAnoModifies + " (\"NoRSS1\" ASC);";
                com.ExecuteNonQuery();
                return true;
            }
            catch (Exception exc)
            {
                string Message = "Problème de création des tables intermédiaires";
                Message = Message + System.Environment.NewLine + System.Environment.NewLine;
                Message = Message + exc.Message;
                MessageBox.Show(Message, "Quatevia Pmsi", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;

            }
            finally
            {
                if (dr1 != null) dr1.Close();
                if (com != null) com.Dispose();
                if (con != null) con.Close();
            }
        }

    }

}
