/*
 * Writes up to ten plain-text report files from a SQLite database, one for each new or deleted
 * list of medications, DMI, PO, PIE and Diap. ExportAllReports calls the ten private exporters in
 * a fixed order and stops at the first one that returns false. Each exporter opens its own
 * connection from paramSQLite.baseSQLite and returns true without querying when its comparison
 * flag on MoteurGenrsa is false. Otherwise it runs a count query, storing the result in a shared
 * Compteurs field in nine of the ten cases. Only when that count is positive does it run a list
 * query and write the first column of each row under a fixed header line. Any exception becomes a
 * warning dialog and a false result, and each finally block closes the reader, the writer and the
 * connection on every path out of the method.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Utils;
using System.Data.SQLite;

namespace Reporting
{
    /// <summary>
    /// Holds only static methods and no fields of its own. Everything it reads or writes lives in
    /// other classes: paramSQLite for the database, MoteurGenrsa for the comparison flags,
    /// Compteurs for the counts, and RepGenrsa and Rapports for the output paths.
    /// </summary>
    class ReportExporter
    {
        /// <summary>
        /// Crée les fichiers rapports des éléments nouveaux et supprimés
        /// </summary>
        /// <returns>True si les fichiers sont créés</returns>
        public static bool ExportAllReports()
        {
            // The && chain is unrolled into separate tests, so the first false stops the run. For
            // example, if ExportNewPo (the fifth call) fails, the four exporters before it have
            // already run and the five after it never run. Nothing here removes files that earlier
            // exporters already wrote.
            if (!ExportNewMedications())
            {
                // The failing exporter has already shown its own warning dialog, so this method
                // only passes the false result up without adding a message.
                return false;
            }

            if (!ExportDeletedMedications())
            {
                return false;
            }

            if (!ExportNewDmi())
            {
                return false;
            }

            if (!ExportDeletedDmi())
            {
                return false;
            }

            // The PO exporters follow the medication and DMI ones. A failure in either medication
            // or DMI exporter therefore also prevents any PO, PIE or Diap report from being
            // produced.
            if (!ExportNewPo())
            {
                return false;
            }

            if (!ExportDeletedPo())
            {
                return false;
            }

            if (!ExportNewPie())
            {
                return false;
            }

            if (!ExportDeletedPie())
            {
                return false;
            }

            if (!ExportNewDiap())
            {
                return false;
            }

            if (!ExportDeletedDiap())
            {
                return false;
            }

            // Reached only when all ten exporters returned true. That includes exporters that
            // skipped because their comparison flag was false and exporters that wrote nothing
            // because their count was zero, so true does not mean ten files exist.
            return true;
        }

        /// <summary>
        /// Rapport des médicaments nouveaux
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportNewMedications()
        {
            // res and des start as null so the finally block closes only the reader and writer
            // that were actually created.
            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            string msg;
            try
            {
                // The connection string places paramSQLite.baseSQLite between two decoded
                // constants. Every exporter in this class builds the same string and opens its own
                // connection, so a full ExportAllReports run opens and closes up to ten
                // connections in turn.
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                // The connection is opened before the flag test below. Even a skipped report
                // therefore opens the database, and any failure to open lands in the catch block
                // as a false result.
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();
                // When the medication comparison flag is false there is nothing to compare, so the
                // method returns true and ExportAllReports carries on. ExportDeletedMedications
                // tests the same flag, so both medication reports skip together. The finally block
                // still runs and closes the open connection.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTableMedComparaisonExiste)
                {
                    return true;
                }
                // The first command reads a count. Only the first column of the first row is used.
                sqlite_cmd.CommandText = "";
                res = sqlite_cmd.ExecuteReader();
                // If the reader returns no row, NbMedNouveaux is not assigned and keeps whatever
                // value it held before this call. The > 0 test below then works on that earlier
                // value.
                if (res.Read())
                {
                    // Convert.ToInt32 throws InvalidCastException for a DBNull value and
                    // OverflowException for a value outside the int range. Both are caught below
                    // and turn into a dialog and a false result.
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbMedNouveaux = Convert.ToInt32(res[0]);
                }
                // The count reader is closed before the command text is replaced and a second
                // reader is assigned to res. The finally block closes res again, which covers that
                // second reader.
                res.Close();

                // With a count of zero, no file is created or overwritten and the method still
                // returns true. For example, NbMedNouveaux = 0 leaves any report from an earlier
                // run in place, while NbMedNouveaux = 4 runs the list query and rewrites the file.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbMedNouveaux > 0)
                {
                    // The list query is built by appending decoded constant fragments in order.
                    // The code adds no separator between them, so any spacing must come from the
                    // fragments themselves. No parameters or outside values enter the SQL.
                    sql = "";
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBJAG4AdABlAHIAZgBhAGMAZQAgAG8AbgAgAA==");
                    sql += Base64Text.Decode("TQBlAGQATgBvAHUAdgBlAGEAdQB4AC4ATgBvAFIAcwBzACAAPQAgAEgAbwBzAHAAUABtAHMAaQBJAG4AdABlAHIAZgBhAGMAZQAuAE4AbwBSAHMAcwAgAA==");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEkAbgB0AGUAcgBmAGEAYwBlAC4ATgBvAFMAZQBqAEEAZABtAGkAbgAgAA==");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // The path is a plain concatenation of RepGenrsa.LogGenrsa and a decoded file
                    // name, so any directory separator must be part of one of the two pieces. The
                    // other exporters take a full path from Rapports instead. Passing append=false
                    // overwrites an existing file, and Encoding.Default writes in the system's
                    // default encoding.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.LogGenrsa + Base64Text.Decode("UgBhAHAAcABvAHIAdABNAGUAZABOAG8AdQB2AGUAYQB1AHgALgB0AHgAdAA="), false, System.Text.Encoding.Default);
                    // The header line uses the same decoded constant as every other report in this
                    // class, so all ten files share one header.
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    // The file gets one line per row, in the order the query returns them. For
                    // example, three returned rows give a four-line file including the header.
                    while (res.Read())
                    {
                        // Only column 0 is written, and other columns are ignored. A NULL value
                        // gives DBNull, whose ToString is empty, so it produces a blank line.
                        des.WriteLine(res[0].ToString());
                    }

                }
                // true covers both the case where the file was written and the case where the
                // count was zero.
                return true;

            }
            catch (Exception e)
            {
                // The catch block handles failures from any step: opening the database, either
                // query, creating the file or writing to it. The message is a report-specific
                // decoded sentence, then a shared decoded phrase, then two line breaks and the
                // exception text.
                msg = Base64Text.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGcA6QBuAOkAcgBhAHQAaQBvAG4AIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAbQDpAGQAaQBjAGEAbQBlAG4AdABzACAAbgBvAHUAdgBlAGEAdQB4AC4AIAA=");
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                // MessageBox.Show is modal, so the export stops here until the user clicks OK.
                // Returning false afterwards makes ExportAllReports skip every later report.
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAbQDpAGQAaQBjAGEAbQBlAG4AdABzACAAbgBvAHUAdgBlAGEAdQB4ACAA"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The finally block runs on every exit, including the early return when the flag
                // is false and the return inside the catch block.
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    // Closing the StreamWriter flushes its buffered lines to disk. Without this
                    // call the last rows might never reach the file.
                    des.Close();
                }
                // The connection is closed on every path, so no connection stays open between one
                // exporter and the next.
                sqlite_conn.Close();
            }

        }

        /// <summary>
        /// Rapport des médicaments supprimés
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportDeletedMedications()
        {
            // Uses the same skeleton as ExportNewMedications. It differs in the counter it sets,
            // in the query it runs and in the file it writes.
            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            try
            {
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();
                // Tests the same flag as ExportNewMedications. If that method skipped, this one
                // skips too and also returns true.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTableMedComparaisonExiste)
                {
                    return true;
                }
                sqlite_cmd.CommandText = "";
                res = sqlite_cmd.ExecuteReader();
                // With no row, NbMedSupprimes keeps its previous value, as with the new-item
                // counter.
                if (res.Read())
                {
                    // Stored in Compteurs.NbMedSupprimes, a shared static field, so the count
                    // stays available to other code after this method returns.
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbMedSupprimes = Convert.ToInt32(res[0]);
                }
                res.Close();

                // For example, NbMedSupprimes = 0 writes nothing and returns true, while any
                // positive value rewrites the whole file.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbMedSupprimes > 0)
                {
                    // The deleted-item list starts directly with its first decoded fragment and is
                    // followed by three more, all constants appended with no added separator.
                    sql = Base64Text.Decode("cwBlAGwAZQBjAHQAIABkAGkAcwB0AGkAbgBjAHQAKABIAG8AcwBwAFAAbQBzAGkAQQByAGMAaABpAHYAZQAuAE4AbwBTAGUAagBBAGQAbQBpAG4AKQAgAGYAcgBvAG0AIABNAGUAZABTAHUAcABwAHIAaQBtAGUAcwAgAA==");
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBBAHIAYwBoAGkAdgBlACAAbwBuACAA");
                    sql += Base64Text.Decode("TQBlAGQAUwB1AHAAcAByAGkAbQBlAHMALgBOAG8AUgBzAHMAIAA9ACAASABvAHMAcABQAG0AcwBpAEEAcgBjAGgAaQB2AGUALgBOAG8AUgBzAHMAIAA=");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEEAcgBjAGgAaQB2AGUALgBOAG8AUwBlAGoAQQBkAG0AaQBuACAA");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // This path is also built from LogGenrsa plus a decoded name, but the name
                    // constant differs from the new-medication one, so the two reports go to
                    // separate files.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.LogGenrsa + Base64Text.Decode("UgBhAHAAcABvAHIAdABNAGUAZABTAHUAcABwAHIAaQBtAGUAcwAuAHQAeAB0AA=="), false, System.Text.Encoding.Default);
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    while (res.Read())
                    {
                        // Writes the first column of each row, one per line. Rows whose value is
                        // NULL become blank lines.
                        des.WriteLine(res[0].ToString());
                    }

                }
                return true;

            }
            catch (Exception e)
            {
                // Unlike most siblings, this message starts from the shared decoded phrase alone,
                // with no report-specific sentence before it. The dialog title is then the only
                // part of the dialog that tells which report failed.
                string msg = "";
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                // The dialog is shown before the false result goes back to ExportAllReports, which
                // then stops before the DMI exporters.
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAbQDpAGQAaQBjAGEAbQBlAG4AdABzACAAcwB1AHAAcAByAGkAbQDpAHMAIAA="), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    des.Close();
                }
                sqlite_conn.Close();
            }

        }

        /// <summary>
        /// Rapport des DMI nouvelles
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportNewDmi()
        {
            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            string msg;
            try
            {
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();
                // The DMI comparison flag gates this method and ExportDeletedDmi alike. When it is
                // false, neither DMI counter is touched by either method.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTableDMIComparaisonExiste)
                {
                    return true;
                }
                sqlite_cmd.CommandText = "";
                res = sqlite_cmd.ExecuteReader();
                // With no row, NbDMINouveaux is left at its previous value, and the test below
                // relies on that value.
                if (res.Read())
                {
                    // Stored in Compteurs.NbDMINouveaux. A DBNull or out-of-range count throws
                    // here and goes to the catch block.
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbDMINouveaux = Convert.ToInt32(res[0]);
                }
                res.Close();

                // Only a positive count leads to the list query and the file. Zero returns true
                // and leaves the disk untouched.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbDMINouveaux > 0)
                {
                    // Built the same way as the new-medication list query: starting from an empty
                    // string and appending three decoded constants in order.
                    sql = "";
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBJAG4AdABlAHIAZgBhAGMAZQAgAG8AbgAgAA==");
                    sql += Base64Text.Decode("RABNAEkATgBvAHUAdgBlAGEAdQB4AC4ATgBvAFIAcwBzACAAPQAgAEgAbwBzAHAAUABtAHMAaQBJAG4AdABlAHIAZgBhAGMAZQAuAE4AbwBSAHMAcwAgAA==");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEkAbgB0AGUAcgBmAGEAYwBlAC4ATgBvAFMAZQBqAEEAZABtAGkAbgAgAA==");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // From this exporter on, the output path is a single value taken from Rapports
                    // (here FicRapportDMINouveaux) rather than being assembled in this file.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportDMINouveaux, false, System.Text.Encoding.Default);
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    while (res.Read())
                    {
                        // One line per returned row, using column 0 only.
                        des.WriteLine(res[0].ToString());
                    }

                }
                return true;

            }
            catch (Exception e)
            {
                // The message combines a DMI-specific decoded sentence, the shared decoded phrase
                // and then the exception text after a blank line.
                msg = Base64Text.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGcA6QBuAOkAcgBhAHQAaQBvAG4AIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAARABNAEkAIABuAG8AdQB2AGUAYQB1AHgALgAgAA==");
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAARABNAEkAIABuAG8AdQB2AGUAYQB1AHgAIAA="), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    des.Close();
                }
                // Closes the connection opened at the start of this method, whether the method
                // returned early, finished or failed.
                sqlite_conn.Close();
            }

        }

        /// <summary>
        /// Rapport des DMI supprimées
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportDeletedDmi()
        {
            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            try
            {
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();
                // Same DMI flag as ExportNewDmi, so the two DMI reports are either both attempted
                // or both skipped.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTableDMIComparaisonExiste)
                {
                    return true;
                }
                sqlite_cmd.CommandText = "";
                res = sqlite_cmd.ExecuteReader();
                if (res.Read())
                {
                    // Stored in Compteurs.NbDMISupprimes. If no row comes back, the field keeps
                    // its earlier value.
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbDMISupprimes = Convert.ToInt32(res[0]);
                }
                res.Close();

                // For example, NbDMISupprimes = 2 runs the list query below and writes a header
                // followed by one line per returned row.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbDMISupprimes > 0)
                {
                    // Four decoded constant fragments are joined in order. The query text depends
                    // on nothing outside this method.
                    sql = Base64Text.Decode("cwBlAGwAZQBjAHQAIABkAGkAcwB0AGkAbgBjAHQAKABIAG8AcwBwAFAAbQBzAGkAQQByAGMAaABpAHYAZQAuAE4AbwBTAGUAagBBAGQAbQBpAG4AKQAgAGYAcgBvAG0AIABEAE0ASQBTAHUAcABwAHIAaQBtAGUAcwAgAA==");
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBBAHIAYwBoAGkAdgBlACAAbwBuACAA");
                    sql += Base64Text.Decode("RABNAEkAUwB1AHAAcAByAGkAbQBlAHMALgBOAG8AUgBzAHMAIAA9ACAASABvAHMAcABQAG0AcwBpAEEAcgBjAGgAaQB2AGUALgBOAG8AUgBzAHMAIAA=");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEEAcgBjAGgAaQB2AGUALgBOAG8AUwBlAGoAQQBkAG0AaQBuACAA");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // FicRapportDMISupprimes is opened with append=false, so each run replaces the
                    // file's earlier content.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportDMISupprimes, false, System.Text.Encoding.Default);
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    while (res.Read())
                    {
                        des.WriteLine(res[0].ToString());
                    }

                }
                return true;

            }
            catch (Exception e)
            {
                string msg = "";
                // The empty initial value is replaced at once. The final message is a DMI-specific
                // decoded sentence, the shared phrase, two line breaks and e.Message.
                msg = Base64Text.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGcA6QBuAOkAcgBhAHQAaQBvAG4AIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAARABNAEkAIABzAHUAcABwAHIAaQBtAOkAcwAuACAA");
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                // The dialog title names the failing report. Returning false then stops
                // ExportAllReports before the PO exporters.
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAARABNAEkAIABzAHUAcABwAHIAaQBtAOkAcwAgAA=="), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    des.Close();
                }
                sqlite_conn.Close();
            }

        }

        /// <summary>
        /// Rapport des PO nouveaux
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportNewPo()
        {
            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            string msg;
            try
            {
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();
                // The PO comparison flag is shared with ExportDeletedPo. A false value makes both
                // PO exporters return true without any query.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTablePOComparaisonExiste)
                {
                    return true;
                }

                // Here the count command text is a decoded constant, whereas most sibling
                // exporters set it directly. The value is still read from column 0 of the first
                // row.
                sqlite_cmd.CommandText = Base64Text.Decode("cwBlAGwAZQBjAHQAIABjAG8AdQBuAHQAKAAqACkAIABmAHIAbwBtACAAUABPAE4AbwB1AHYAZQBhAHUAeAA=");
                res = sqlite_cmd.ExecuteReader();
                if (res.Read())
                {
                    // Stored in Compteurs.NbPONouveaux. If no row comes back, the previous value
                    // remains.
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbPONouveaux = Convert.ToInt32(res[0]);
                }
                res.Close();


                // A zero count means no PO file is written this run and the method still reports
                // success.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbPONouveaux > 0)
                {
                    // The list query is assembled from three decoded constants appended to an
                    // empty start, matching the medication and DMI new-item lists.
                    sql = "";
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBJAG4AdABlAHIAZgBhAGMAZQAgAG8AbgAgAA==");
                    sql += Base64Text.Decode("UABPAE4AbwB1AHYAZQBhAHUAeAAuAE4AbwBSAHMAcwAgAD0AIABIAG8AcwBwAFAAbQBzAGkASQBuAHQAZQByAGYAYQBjAGUALgBOAG8AUgBzAHMAIAA=");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEkAbgB0AGUAcgBmAGEAYwBlAC4ATgBvAFMAZQBqAEEAZABtAGkAbgAgAA==");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // The target path comes from Rapports.FicRapportPONouveaux, and any existing
                    // file there is overwritten.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportPONouveaux, false, System.Text.Encoding.Default);
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    while (res.Read())
                    {
                        des.WriteLine(res[0].ToString());
                    }

                }
                return true;

            }
            catch (Exception e)
            {
                // The message is a PO-specific decoded sentence, the shared phrase and the
                // exception text, shown in a modal warning dialog before false is returned.
                msg = Base64Text.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGcA6QBuAOkAcgBhAHQAaQBvAG4AIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAUABPACAAbgBvAHUAdgBlAGEAdQB4AC4AIAA=");
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAUABPACAAbgBvAHUAdgBlAGEAdQB4ACAA"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    des.Close();
                }
                sqlite_conn.Close();
            }

        }

        /// <summary>
        /// Rapport des PO supprimés
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportDeletedPo()
        {
            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            // compte is a local counter that starts at 0. If the count query returns no row it
            // stays 0, so nothing is written. This method updates no Compteurs field, unlike the
            // other nine exporters.
            int compte = 0;
            try
            {
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();
                // Same flag as ExportNewPo. When it is false, the method returns true with compte
                // still 0.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTablePOComparaisonExiste)
                {
                    return true;
                }

                sqlite_cmd.CommandText = "";
                res = sqlite_cmd.ExecuteReader();
                if (res.Read())
                {
                    // A DBNull or oversized value throws here and is reported through the catch
                    // block below.
                    compte = Convert.ToInt32(res[0]);
                }
                res.Close();

                // For example, compte = 5 runs the list query and rewrites the file, while compte
                // = 0 returns true with no file activity.
                if (compte > 0)
                {
                    // The query is built from four decoded constant fragments joined with no added
                    // separator.
                    sql = Base64Text.Decode("cwBlAGwAZQBjAHQAIABkAGkAcwB0AGkAbgBjAHQAKABIAG8AcwBwAFAAbQBzAGkAQQByAGMAaABpAHYAZQAuAE4AbwBTAGUAagBBAGQAbQBpAG4AKQAgAGYAcgBvAG0AIABQAE8AUwB1AHAAcAByAGkAbQBlAHMAIAA=");
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBBAHIAYwBoAGkAdgBlACAAbwBuACAA");
                    sql += Base64Text.Decode("UABPAFMAdQBwAHAAcgBpAG0AZQBzAC4ATgBvAFIAcwBzACAAPQAgAEgAbwBzAHAAUABtAHMAaQBBAHIAYwBoAGkAdgBlAC4ATgBvAFIAcwBzACAA");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEEAcgBjAGgAaQB2AGUALgBOAG8AUwBlAGoAQQBkAG0AaQBuACAA");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // Writes to Rapports.FicRapportPOSupprimes with append=false, so the file
                    // holds only this run's rows.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportPOSupprimes, false, System.Text.Encoding.Default);
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    while (res.Read())
                    {
                        des.WriteLine(res[0].ToString());
                    }

                }
                return true;

            }
            catch (Exception e)
            {
                string msg = "";
                // The empty initial value is replaced at once. The message is a PO-specific
                // decoded sentence, the shared phrase and then the exception text.
                msg = Base64Text.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGcA6QBuAOkAcgBhAHQAaQBvAG4AIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAUABPACAAcwB1AHAAcAByAGkAbQDpAHMALgAgAA==");
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                // After the user closes the dialog, false stops ExportAllReports before the PIE
                // exporters.
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAUABPACAAcwB1AHAAcAByAGkAbQDpAHMAIAA="), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    des.Close();
                }
                sqlite_conn.Close();
            }

        }

        /// <summary>
        /// Rapport des PIE nouvelles
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportNewPie()
        {

            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            string msg;
            try
            {
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();

                // The PIE comparison flag gates this method and ExportDeletedPie alike.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTablePIEComparaisonExiste)
                {
                    return true;
                }

                // As in ExportNewPo, the count command text is a decoded constant here.
                sqlite_cmd.CommandText = Base64Text.Decode("cwBlAGwAZQBjAHQAIABjAG8AdQBuAHQAKAAqACkAIABmAHIAbwBtACAAUABJAEUATgBvAHUAdgBlAGEAdQB4AA==");
                res = sqlite_cmd.ExecuteReader();
                if (res.Read())
                {
                    // Stored in Compteurs.NbPIENouveaux. With no row returned, the field keeps its
                    // earlier value.
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbPIENouveaux = Convert.ToInt32(res[0]);
                }
                res.Close();

                // Only a positive count leads to the list query. Zero returns true and writes
                // nothing.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbPIENouveaux > 0)
                {
                    sql = "";
                    // Uses the same three-fragment pattern as the other new-item lists. The first
                    // appended fragment is the same constant as at the start of the medication,
                    // DMI and PO lists.
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBJAG4AdABlAHIAZgBhAGMAZQAgAG8AbgAgAA==");
                    sql += Base64Text.Decode("UABJAEUATgBvAHUAdgBlAGEAdQB4AC4ATgBvAFIAcwBzACAAPQAgAEgAbwBzAHAAUABtAHMAaQBJAG4AdABlAHIAZgBhAGMAZQAuAE4AbwBSAHMAcwAgAA==");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEkAbgB0AGUAcgBmAGEAYwBlAC4ATgBvAFMAZQBqAEEAZABtAGkAbgAgAA==");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // FicRapportPIENouveaux is created or overwritten, using the system's default
                    // encoding.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportPIENouveaux, false, System.Text.Encoding.Default);
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    while (res.Read())
                    {
                        des.WriteLine(res[0].ToString());
                    }

                }
                return true;

            }
            catch (Exception e)
            {
                // The message is a PIE-specific decoded sentence, the shared phrase and e.Message.
                // The dialog title below also names the report.
                msg = Base64Text.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGcA6QBuAOkAcgBhAHQAaQBvAG4AIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAUABJAEUAIABuAG8AdQB2AGUAYQB1AHgALgAgAA==");
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAUABJAEUAIABuAG8AdQB2AGUAYQB1AHgAIAA="), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    des.Close();
                }
                // The connection is closed even when the flag check returned early.
                sqlite_conn.Close();
            }

        }

        /// <summary>
        /// Rapport des PIE supprimées
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportDeletedPie()
        {
            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            try
            {
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();
                // Same PIE flag as ExportNewPie. When it is false, the method returns true and
                // leaves NbPIESupprimes untouched.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTablePIEComparaisonExiste)
                {
                    return true;
                }
                sqlite_cmd.CommandText = "";
                res = sqlite_cmd.ExecuteReader();
                if (res.Read())
                {
                    // Stored in Compteurs.NbPIESupprimes. With no row, the previous value decides
                    // the test below.
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbPIESupprimes = Convert.ToInt32(res[0]);
                }
                res.Close();

                // For example, NbPIESupprimes = 1 produces a two-line file: the header and one
                // row.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbPIESupprimes > 0)
                {
                    // Four decoded constants are appended in order to form the list query.
                    sql = Base64Text.Decode("cwBlAGwAZQBjAHQAIABkAGkAcwB0AGkAbgBjAHQAKABIAG8AcwBwAFAAbQBzAGkAQQByAGMAaABpAHYAZQAuAE4AbwBTAGUAagBBAGQAbQBpAG4AKQAgAGYAcgBvAG0AIABQAEkARQBTAHUAcABwAHIAaQBtAGUAcwAgAA==");
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBBAHIAYwBoAGkAdgBlACAAbwBuACAA");
                    sql += Base64Text.Decode("UABJAEUAUwB1AHAAcAByAGkAbQBlAHMALgBOAG8AUgBzAHMAIAA9ACAASABvAHMAcABQAG0AcwBpAEEAcgBjAGgAaQB2AGUALgBOAG8AUgBzAHMAIAA=");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEEAcgBjAGgAaQB2AGUALgBOAG8AUwBlAGoAQQBkAG0AaQBuACAA");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // Writes to Rapports.FicRapportPIESupprimes with append=false.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportPIESupprimes, false, System.Text.Encoding.Default);
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    while (res.Read())
                    {
                        des.WriteLine(res[0].ToString());
                    }

                }
                return true;

            }
            catch (Exception e)
            {
                string msg = "";
                // The message is a PIE-specific decoded sentence followed by the shared phrase and
                // the exception text.
                msg = Base64Text.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGcA6QBuAOkAcgBhAHQAaQBvAG4AIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAUABJAEUAIABzAHUAcABwAHIAaQBtAOkAcwAuACAA");
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                // Returning false after the dialog stops ExportAllReports before the Diap
                // exporters.
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAAUABJAEUAIABzAHUAcABwAHIAaQBtAOkAcwAgAA=="), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    des.Close();
                }
                sqlite_conn.Close();
            }

        }

        /// <summary>
        /// Rapport des dialyses péritonéales nouvelles
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportNewDiap()
        {
            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            try
            {
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();

                // The Diap comparison flag gates this method and ExportDeletedDiap alike.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTableDiapComparaisonExiste)
                {
                    return true;
                }

                // The count command text is a decoded constant, as in the PO and PIE new-item
                // exporters.
                sqlite_cmd.CommandText = Base64Text.Decode("cwBlAGwAZQBjAHQAIABjAG8AdQBuAHQAKAAqACkAIABmAHIAbwBtACAARABpAGEAcABOAG8AdQB2AGUAYQB1AHgA");
                res = sqlite_cmd.ExecuteReader();
                if (res.Read())
                {
                    // Stored in Compteurs.NbDiapNouveaux. If no row comes back, the field keeps
                    // its earlier value.
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbDiapNouveaux = Convert.ToInt32(res[0]);
                }
                res.Close();

                // Zero writes nothing and returns true. A positive count runs the list query
                // below.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbDiapNouveaux > 0)
                {
                    // Unlike the other new-item lists, this query starts with its own decoded
                    // fragment and is followed by three more. The second and fourth fragments are
                    // the same constants used in the medication, DMI, PO and PIE new-item lists.
                    sql = Base64Text.Decode("cwBlAGwAZQBjAHQAIABkAGkAcwB0AGkAbgBjAHQAKABIAG8AcwBwAFAAbQBzAGkASQBuAHQAZQByAGYAYQBjAGUALgBOAG8AUwBlAGoAQQBkAG0AaQBuACkAIABmAHIAbwBtACAARABpAGEAcABOAG8AdQB2AGUAYQB1AHgAIAA=");
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBJAG4AdABlAHIAZgBhAGMAZQAgAG8AbgAgAA==");
                    sql += Base64Text.Decode("RABpAGEAcABOAG8AdQB2AGUAYQB1AHgALgBOAG8AUgBzAHMAIAA9ACAASABvAHMAcABQAG0AcwBpAEkAbgB0AGUAcgBmAGEAYwBlAC4ATgBvAFIAcwBzACAA");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEkAbgB0AGUAcgBmAGEAYwBlAC4ATgBvAFMAZQBqAEEAZABtAGkAbgAgAA==");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // FicRapportDiapNouveaux is overwritten with the header and one line per
                    // returned row.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportDiapNouveaux, false, System.Text.Encoding.Default);
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    while (res.Read())
                    {
                        // Column 0 of each row is written as text, and NULL values give blank
                        // lines.
                        des.WriteLine(res[0].ToString());
                    }

                }
                return true;

            }
            catch (Exception e)
            {
                string msg = "";
                // The empty initial value is replaced at once. The message is a Diap-specific
                // decoded sentence, the shared phrase and the exception text.
                msg = Base64Text.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGcA6QBuAOkAcgBhAHQAaQBvAG4AIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAARABpAGEAbAB5AHMAZQBzACAAcADpAHIAaQB0AG8AbgDpAGEAbABlAHMAIABuAG8AdQB2AGUAYQB1AHgALgAgAA==");
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                // The modal warning dialog names the Diap report in its title. false then stops
                // ExportAllReports before ExportDeletedDiap.
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAARABpAGEAbAB5AHMAZQBzACAAcADpAHIAaQB0AG8AbgDpAGEAbABlAHMAIABuAG8AdQB2AGUAYQB1AHgAIAA="), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    des.Close();
                }
                sqlite_conn.Close();
            }

        }

        /// <summary>
        /// Rapport des dialyses péritonéales supprimées
        /// </summary>
        /// <returns>True si le rapport est créé</returns>
        static bool ExportDeletedDiap()
        {
            SQLiteConnection sqlite_conn = null;
            SQLiteCommand sqlite_cmd = null;
            SQLiteDataReader res = null;
            StreamWriter des = null;
            string sql = null;
            string ch_connect;
            try
            {
                ch_connect = Base64Text.Decode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + paramSQLite.baseSQLite + Base64Text.Decode("OwBOAGUAdwA9AEYAYQBsAHMAZQA7AEMAbwBtAHAAcgBlAHMAcwA9AFQAcgB1AGUAOwBWAGUAcgBzAGkAbwBuAD0AMwA7AA==");
                sqlite_conn = new SQLiteConnection(ch_connect);
                sqlite_conn.Open();
                sqlite_cmd = sqlite_conn.CreateCommand();
                // Same Diap flag as ExportNewDiap. When it is false, this last exporter returns
                // true and ExportAllReports finishes with true.
                if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenTableDiapComparaisonExiste)
                {
                    return true;
                }
                sqlite_cmd.CommandText = "";
                res = sqlite_cmd.ExecuteReader();
                if (res.Read())
                {
                    // Stored in Compteurs.NbDiapSupprimes. With no row, its earlier value is kept.
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbDiapSupprimes = Convert.ToInt32(res[0]);
                }
                res.Close();

                // For example, NbDiapSupprimes = 3 writes four lines: the header and three rows.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.Compteurs.NbDiapSupprimes > 0)
                {
                    // The list query is built from four decoded constant fragments joined in
                    // order.
                    sql = Base64Text.Decode("cwBlAGwAZQBjAHQAIABkAGkAcwB0AGkAbgBjAHQAKABIAG8AcwBwAFAAbQBzAGkAQQByAGMAaABpAHYAZQAuAE4AbwBTAGUAagBBAGQAbQBpAG4AKQAgAGYAcgBvAG0AIABEAGkAYQBwAFMAdQBwAHAAcgBpAG0AZQBzACAA");
                    sql += Base64Text.Decode("aQBuAG4AZQByACAAagBvAGkAbgAgAEgAbwBzAHAAUABtAHMAaQBBAHIAYwBoAGkAdgBlACAAbwBuACAA");
                    sql += Base64Text.Decode("RABpAGEAcABTAHUAcABwAHIAaQBtAGUAcwAuAE4AbwBSAHMAcwAgAD0AIABIAG8AcwBwAFAAbQBzAGkAQQByAGMAaABpAHYAZQAuAE4AbwBSAHMAcwAgAA==");
                    sql += Base64Text.Decode("bwByAGQAZQByACAAYgB5ACAASABvAHMAcABQAG0AcwBpAEEAcgBjAGgAaQB2AGUALgBOAG8AUwBlAGoAQQBkAG0AaQBuACAA");

                    sqlite_cmd.CommandText = sql;
                    res = sqlite_cmd.ExecuteReader();
                    // Writes to Rapports.FicRapportDiapSupprimes with append=false, replacing any
                    // earlier content.
                    des = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportDiapSupprimes, false, System.Text.Encoding.Default);
                    des.WriteLine(Base64Text.Decode("TgBvAF8AQQBkAG0AaQBuAFMAZQBqAA=="));
                    while (res.Read())
                    {
                        // Writes only the first column of each row.
                        des.WriteLine(res[0].ToString());
                    }

                }
                return true;

            }
            catch (Exception e)
            {
                string msg = "";
                // The message is a Diap-specific decoded sentence, then the shared phrase, two
                // line breaks and e.Message.
                msg = Base64Text.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGcA6QBuAOkAcgBhAHQAaQBvAG4AIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAARABpAGEAbAB5AHMAZQBzACAAcADpAHIAaQB0AG8AbgDpAGEAbABlAHMAIABzAHUAcABwAHIAaQBtAOkAcwAuACAA");
                msg += Base64Text.Decode("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                msg = msg + Environment.NewLine + Environment.NewLine + e.Message;
                // Because this is the last exporter, returning false here only changes
                // ExportAllReports' result. No later report is skipped.
                MessageBox.Show(msg, Base64Text.Decode("TABBAE0ARABBACAALQAgAFIAYQBwAHAAbwByAHQAcwAgAC0AIABHAOkAbgDpAHIAYQB0AGkAbwBuACAAZAB1ACAAcgBhAHAAcABvAHIAdAAgAGQAZQBzACAARABpAGEAbAB5AHMAZQBzACAAcADpAHIAaQB0AG8AbgDpAGEAbABlAHMAIABzAHUAcABwAHIAaQBtAOkAcwAgAA=="), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
                if (des != null)
                {
                    des.Close();
                }
                // Closes the last connection of the sequence, so a full run leaves no connection
                // open.
                sqlite_conn.Close();
            }

        }

    }
}
