using System;
using System.Data.SQLite;
using App.Resources;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Preface;
using MedicalDataProcessing;

namespace RsfControlChecks
{
    class RsfControlSetup
    {
        /// <summary>
        /// Runs the four stages in order, and each runs only if the one before it returned true. A
        /// failure in an early stage therefore leaves every later stage unrun for this call,
        /// including the deletion and rewriting of the report files. The caller gets true only when
        /// all four stages returned true.
        /// </summary>
        public static bool RunChecks()
        {
            string message;
            try
            {
                if (!RecreateIndexes())
                    return false;
                // Each stage method catches Exception itself, shows its own warning and returns
                // false. The catch below is left for whatever escapes those handlers.
                if (!BuildControlTables())
                    return false;
                if (!BuildControlDetail())
                    return false;
                if (!WriteModificationReports())
                    return false;

                return true;
            }
            catch (Exception exp)
            {
                // The warning text is two resource strings joined together, then a blank line,
                // then the exception message. It is shown with an OK button and a warning icon,
                // and the method then returns false.
                message = NativeJitHook.DecryptResourceString(238830);
                message = message + NativeJitHook.DecryptResourceString(238934);
                message = message + System.Environment.NewLine + System.Environment.NewLine + exp.Message;
                System.Windows.Forms.MessageBox.Show(message, NativeJitHook.DecryptResourceString(238992), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Opens its own connection and runs the three statements of the "Supprime objets" region
        /// one after another on one command. It then passes the still-open connection to
        /// CreateIndexes. Errors are reported in a message box and turned into a false result
        /// rather than rethrown.
        /// </summary>
        private static bool RecreateIndexes()
        {
            SQLiteConnection maConnexionSQlite = null;
            SQLiteCommand monSQLiteCommand = null;
            string sql;

            try
            {
                // The connection string is a resource prefix, then the database path from
                // paramSQLite.BaseSQLite, then a resource suffix. Every stage builds its
                // connection this way with its own resource ids, so each stage works on a separate
                // connection to the same file.
                maConnexionSQlite = new SQLiteConnection(NativeJitHook.DecryptResourceString(239098) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(239126));
                maConnexionSQlite.Open();

                monSQLiteCommand = maConnexionSQlite.CreateCommand();

                #region Supprime objets
                // The same command object is reused by replacing CommandText before each
                // ExecuteNonQuery. If any of the three statements throws, the rest of the
                // statements and the index creation are skipped and control goes to the catch.
                monSQLiteCommand.CommandText = NativeJitHook.DecryptResourceString(239238);
                monSQLiteCommand.ExecuteNonQuery();

                monSQLiteCommand.CommandText = NativeJitHook.DecryptResourceString(239422);
                monSQLiteCommand.ExecuteNonQuery();

                monSQLiteCommand.CommandText = NativeJitHook.DecryptResourceString(239556);
                monSQLiteCommand.ExecuteNonQuery();
                #endregion

                // CreateIndexes closes this connection in its own finally block, so the connection
                // is no longer open once this call returns.
                CreateIndexes(maConnexionSQlite);

                return true;
            }
            catch (Exception exp)
            {
                // The sql variable is reused here to hold the warning text: two resource strings,
                // a blank line, then the exception message.
                sql = NativeJitHook.DecryptResourceString(239686);
                sql += NativeJitHook.DecryptResourceString(239866);
                sql = sql + System.Environment.NewLine + System.Environment.NewLine + exp.Message;
                System.Windows.Forms.MessageBox.Show(sql, NativeJitHook.DecryptResourceString(239924), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The null checks are needed because the failure can come before either object
                // exists. For example, if Open throws, the command is still null and only the
                // connection is closed. The command is disposed before its connection is closed.
                if (monSQLiteCommand != null)
                    monSQLiteCommand.Dispose();
                if (maConnexionSQlite != null)
                    maConnexionSQlite.Close();
            }
        }

        /// <summary>
        /// Runs four statements on the connection it is given. Each statement is assembled from two
        /// resource pieces and executed in turn on one command. It returns true after the fourth
        /// statement, or shows a warning and returns false on the first exception.
        /// </summary>
        private static bool CreateIndexes(SQLiteConnection maConnexionSQlite)
        {
            SQLiteCommand monSQLiteCommand = null;

            string sql = null;

            try
            {
                monSQLiteCommand = maConnexionSQlite.CreateCommand();

                // Each statement is built by concatenating two pieces into sql and only then
                // assigned to CommandText. An exception in an earlier statement means the later
                // ones are never run.
                sql = NativeJitHook.DecryptResourceString(240030);
                sql += NativeJitHook.DecryptResourceString(240122);
                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                sql = NativeJitHook.DecryptResourceString(240290);
                sql += NativeJitHook.DecryptResourceString(240382);
                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                sql = NativeJitHook.DecryptResourceString(240576);
                sql += NativeJitHook.DecryptResourceString(240668);
                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                sql = NativeJitHook.DecryptResourceString(240888);
                sql += NativeJitHook.DecryptResourceString(240980);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception exp)
            {
                // On failure, sql is overwritten with the warning text: two resource strings, a
                // blank line and the exception message.
                sql = NativeJitHook.DecryptResourceString(241140);
                sql += NativeJitHook.DecryptResourceString(241308);
                sql = sql + System.Environment.NewLine + System.Environment.NewLine + exp.Message;
                System.Windows.Forms.MessageBox.Show(sql, NativeJitHook.DecryptResourceString(241366), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The connection closed here is the one passed in by the caller, not one opened by
                // this method. It is closed on both the success and the failure path.
                if (monSQLiteCommand != null)
                    monSQLiteCommand.Dispose();
                if (maConnexionSQlite != null)
                    maConnexionSQlite.Close();
            }
        }

        /// <summary>
        /// Performs twelve tracked steps, TraitementControleRSFModif01 to 12, on one connection.
        /// Each step sets Suivi.DateHeureDebut, calls Suivi.RenseigneInit with the step id, runs
        /// its SQL, and then calls Suivi.Renseigne with the same id. An exception skips the
        /// remaining steps, and the Renseigne call for the step in progress is never made.
        /// </summary>
        private static bool BuildControlTables()
        {
            SQLiteConnection maConnexionSQlite = null;
            SQLiteCommand monSQLiteCommand = null;
            string sql = null;

            try
            {
                maConnexionSQlite = new SQLiteConnection(NativeJitHook.DecryptResourceString(241472) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(241500));
                maConnexionSQlite.Open();

                monSQLiteCommand = maConnexionSQlite.CreateCommand();

                // The start time is set just before RenseigneInit for each step, so the tracking
                // for that step is given a fresh start timestamp. The same two lines open every
                // later step.
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif01, NativeJitHook.DecryptResourceString(241612), NativeJitHook.DecryptResourceString(241672));

                // Two single-piece statements run before the helper call below. They are part of
                // step 01's tracking because RenseigneInit has already been called.
                sql = NativeJitHook.DecryptResourceString(241686);
                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                sql = NativeJitHook.DecryptResourceString(241906);
                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                // The shared indexing helper receives the open connection and runs between the two
                // statements above and the seven-piece statement below. Moving it changes which
                // statements run before or after it.
                Quatevia.Pmsi.Lamda.Donnees.IndexationRSF.CreationIndexTempCtl(maConnexionSQlite);

                // Seven resource pieces are concatenated into one statement, which is then run
                // with a single ExecuteNonQuery.
                sql = NativeJitHook.DecryptResourceString(242118);
                sql += NativeJitHook.DecryptResourceString(242266);
                sql += NativeJitHook.DecryptResourceString(242344);
                sql += NativeJitHook.DecryptResourceString(242458);
                sql += NativeJitHook.DecryptResourceString(242644);
                sql += NativeJitHook.DecryptResourceString(242736);
                sql += NativeJitHook.DecryptResourceString(242906);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                // Renseigne is called with the same step id that was given to RenseigneInit, which
                // ends the tracking for step 01 after its last statement.
                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif01, NativeJitHook.DecryptResourceString(243018), NativeJitHook.DecryptResourceString(243078));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif02, NativeJitHook.DecryptResourceString(243092), NativeJitHook.DecryptResourceString(243152));

                // Step 02 runs one statement built from three resource pieces.
                sql = NativeJitHook.DecryptResourceString(243166);
                sql += NativeJitHook.DecryptResourceString(243314);
                sql += NativeJitHook.DecryptResourceString(243392);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif02, NativeJitHook.DecryptResourceString(243604), NativeJitHook.DecryptResourceString(243664));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif03, NativeJitHook.DecryptResourceString(243678), NativeJitHook.DecryptResourceString(243738));

                // Step 03 runs one single-piece statement.
                sql = NativeJitHook.DecryptResourceString(243752);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif03, NativeJitHook.DecryptResourceString(243928), NativeJitHook.DecryptResourceString(243988));

                // These two statements run after step 03's Renseigne and before step 04's
                // RenseigneInit, so they fall outside any tracked step.
                monSQLiteCommand.CommandText = NativeJitHook.DecryptResourceString(244002);
                monSQLiteCommand.ExecuteNonQuery();

                sql = NativeJitHook.DecryptResourceString(244154);
                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif04, NativeJitHook.DecryptResourceString(244234), NativeJitHook.DecryptResourceString(244294));

                // Step 04 runs a single-piece statement and then one built from four pieces, in
                // that order, on the same command.
                sql = NativeJitHook.DecryptResourceString(244308);
                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                sql = NativeJitHook.DecryptResourceString(244532);
                sql += NativeJitHook.DecryptResourceString(244578);
                sql += NativeJitHook.DecryptResourceString(244700);
                sql += NativeJitHook.DecryptResourceString(244734);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif04, NativeJitHook.DecryptResourceString(244934), NativeJitHook.DecryptResourceString(244994));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif05, NativeJitHook.DecryptResourceString(245008), NativeJitHook.DecryptResourceString(245068));

                // Step 05 runs a five-piece statement and then a single-piece one.
                sql = NativeJitHook.DecryptResourceString(245082);
                sql += NativeJitHook.DecryptResourceString(245128);
                sql += NativeJitHook.DecryptResourceString(245188);
                sql += NativeJitHook.DecryptResourceString(245346);
                sql += NativeJitHook.DecryptResourceString(245498);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();
                // The second statement reuses the command; only its CommandText is replaced.
                monSQLiteCommand.CommandText = NativeJitHook.DecryptResourceString(245614);

                monSQLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif05, NativeJitHook.DecryptResourceString(245748), NativeJitHook.DecryptResourceString(245808));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif06, NativeJitHook.DecryptResourceString(245822), NativeJitHook.DecryptResourceString(245882));

                sql = NativeJitHook.DecryptResourceString(245896);
                sql += NativeJitHook.DecryptResourceString(246070);
                sql += NativeJitHook.DecryptResourceString(246154);
                sql += NativeJitHook.DecryptResourceString(246284);

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif06, NativeJitHook.DecryptResourceString(246376), NativeJitHook.DecryptResourceString(246436));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif07, NativeJitHook.DecryptResourceString(246450), NativeJitHook.DecryptResourceString(246510));

                // Step 07 runs one single-piece statement.
                sql = NativeJitHook.DecryptResourceString(246524);

                monSQLiteCommand.CommandText = sql;

                monSQLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif07, NativeJitHook.DecryptResourceString(246700), NativeJitHook.DecryptResourceString(246760));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif08, NativeJitHook.DecryptResourceString(246774), NativeJitHook.DecryptResourceString(246834));
                sql = NativeJitHook.DecryptResourceString(246848);
                sql += NativeJitHook.DecryptResourceString(247022);
                sql += NativeJitHook.DecryptResourceString(247096);

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif08, NativeJitHook.DecryptResourceString(247316), NativeJitHook.DecryptResourceString(247376));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif09, NativeJitHook.DecryptResourceString(247390), NativeJitHook.DecryptResourceString(247450));
                // Step 09 runs one single-piece statement.
                sql = NativeJitHook.DecryptResourceString(247464);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif09, NativeJitHook.DecryptResourceString(247640), NativeJitHook.DecryptResourceString(247700));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif10, NativeJitHook.DecryptResourceString(247714), NativeJitHook.DecryptResourceString(247774));

                // Step 10 runs one statement built from three pieces.
                sql = NativeJitHook.DecryptResourceString(247788);
                sql += NativeJitHook.DecryptResourceString(247936);
                sql += NativeJitHook.DecryptResourceString(248042);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif10, NativeJitHook.DecryptResourceString(248234), NativeJitHook.DecryptResourceString(248294));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif11, NativeJitHook.DecryptResourceString(248308), NativeJitHook.DecryptResourceString(248368));
                // Step 11 runs one single-piece statement.
                sql = NativeJitHook.DecryptResourceString(248382);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif11, NativeJitHook.DecryptResourceString(248558), NativeJitHook.DecryptResourceString(248618));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif12, NativeJitHook.DecryptResourceString(248632), NativeJitHook.DecryptResourceString(248692));

                // Step 12 runs a single-piece statement first, then one built from two pieces.
                monSQLiteCommand.CommandText = NativeJitHook.DecryptResourceString(248706);
                monSQLiteCommand.ExecuteNonQuery();

                sql = NativeJitHook.DecryptResourceString(248862);
                sql += NativeJitHook.DecryptResourceString(248926);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementControleRSFModif12, NativeJitHook.DecryptResourceString(249014), NativeJitHook.DecryptResourceString(249074));

                // True is returned only after step 12's Renseigne call.
                return true;
            }
            catch (Exception exp)
            {
                // The warning text is two resource strings, a blank line and the exception
                // message, followed by a false result.
                sql = NativeJitHook.DecryptResourceString(249088);
                sql += NativeJitHook.DecryptResourceString(249216);
                sql = sql + System.Environment.NewLine + System.Environment.NewLine + exp.Message;
                System.Windows.Forms.MessageBox.Show(sql, NativeJitHook.DecryptResourceString(249274), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The null checks cover a failure before Open or CreateCommand succeeded. The
                // command is disposed first, then the connection is closed.
                if (monSQLiteCommand != null)
                    monSQLiteCommand.Dispose();
                if (maConnexionSQlite != null)
                    maConnexionSQlite.Close();
            }
        }

        /// <summary>
        /// Opens its own connection and runs one statement built from three resource pieces. It
        /// returns true when that statement completes, or shows a warning and returns false.
        /// </summary>
        private static bool BuildControlDetail()
        {
            SQLiteConnection maConnexionSQlite = null;
            SQLiteCommand monSQLiteCommand = null;
            string sql = null;

            try
            {
                maConnexionSQlite = new SQLiteConnection(NativeJitHook.DecryptResourceString(249380) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(249408));
                maConnexionSQlite.Open();

                monSQLiteCommand = maConnexionSQlite.CreateCommand();

                sql = NativeJitHook.DecryptResourceString(249520);
                sql += NativeJitHook.DecryptResourceString(249584);
                sql += NativeJitHook.DecryptResourceString(249738);

                monSQLiteCommand.CommandText = sql;
                monSQLiteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception exp)
            {
                // The warning text is built the same way as in the other stages, with its own
                // resource ids.
                sql = NativeJitHook.DecryptResourceString(249846);
                sql += NativeJitHook.DecryptResourceString(250012);
                sql = sql + System.Environment.NewLine + System.Environment.NewLine + exp.Message;
                System.Windows.Forms.MessageBox.Show(sql, NativeJitHook.DecryptResourceString(250070), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The command and connection are released on both the success and the failure
                // path.
                if (monSQLiteCommand != null)
                    monSQLiteCommand.Dispose();
                if (maConnexionSQlite != null)
                    maConnexionSQlite.Close();
            }
        }

        /// <summary>
        /// Writes two text files, a summary and a detail file, at the paths held by MoteurPreface,
        /// each filled from one query. The first query's reader and writer are closed before the
        /// second query runs. The second query's reader and writer are left to the finally block.
        /// </summary>
        private static bool WriteModificationReports()
        {
            SQLiteConnection maConnexionSQlite = null;
            SQLiteCommand monSQLiteCommand = null;
            string sql = null;
            SQLiteDataReader reader = null;
            System.IO.StreamWriter sw = null;
            System.IO.StreamWriter sw2 = null;

            try
            {
                maConnexionSQlite = new SQLiteConnection(NativeJitHook.DecryptResourceString(250176) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(250204));
                maConnexionSQlite.Open();

                monSQLiteCommand = maConnexionSQlite.CreateCommand();

                // File.Delete does not throw when the file is absent. Both files are removed
                // before any query runs, so a failure later in this method leaves the previous
                // run's reports gone.
                System.IO.File.Delete(MoteurPreface.FicCtlFactModifSynt);
                System.IO.File.Delete(MoteurPreface.FicCtlFactModifDetail);
                // Both writers open with append set to false and the platform's default encoding.
                // Both files exist from this point on, even if a query then fails.
                sw = new System.IO.StreamWriter(MoteurPreface.FicCtlFactModifSynt, false, System.Text.Encoding.Default);
                sw2 = new System.IO.StreamWriter(MoteurPreface.FicCtlFactModifDetail, false, System.Text.Encoding.Default);

                // The summary query is built from four pieces. Each row it returns is read by
                // column index 0, 1 and 2.
                sql = NativeJitHook.DecryptResourceString(250316);
                sql += NativeJitHook.DecryptResourceString(250490);
                sql += NativeJitHook.DecryptResourceString(250600);
                sql += NativeJitHook.DecryptResourceString(250704);

                monSQLiteCommand.CommandText = sql;
                reader = monSQLiteCommand.ExecuteReader();

                // The three header lines are written before the first Read call, so they appear in
                // the summary even when the query returns no rows.
                sw.WriteLine(NativeJitHook.DecryptResourceString(250774));
                sw.WriteLine(NativeJitHook.DecryptResourceString(250938));
                sw.WriteLine(NativeJitHook.DecryptResourceString(251102));

                // Each row adds three lines: a formatted line with columns 0 and 1, a formatted
                // line with column 2, and a blank line. For example, 4 rows give 3 header lines
                // plus 12 lines, 15 lines in all.
                while (reader.Read())
                {
                    // ToString is applied to each column value before it is passed to the resource
                    // format string, so the format string receives strings only.
                    sw.WriteLine(NativeJitHook.DecryptResourceString(251266), reader[0].ToString(), reader[1].ToString());
                    sw.WriteLine(NativeJitHook.DecryptResourceString(251318), reader[2].ToString());
                    sw.WriteLine();
                }
                // Closing the reader here releases the command before it is reused for the second
                // ExecuteReader. Closing sw completes the summary file before the detail query
                // starts.
                reader.Close();
                sw.Close();

                // The detail query is built from three pieces. Its rows are read by column index
                // 0, 1 and 2.
                sql = NativeJitHook.DecryptResourceString(251388);
                sql += NativeJitHook.DecryptResourceString(251566);
                sql += NativeJitHook.DecryptResourceString(251612);

                monSQLiteCommand.CommandText = sql;
                reader = monSQLiteCommand.ExecuteReader();

                // The detail file gets a single header line, which is also written when the query
                // returns no rows. After it comes one formatted line per row with three column
                // values.
                sw2.WriteLine(NativeJitHook.DecryptResourceString(251740));
                
                while (reader.Read())
                {
                    sw2.WriteLine(NativeJitHook.DecryptResourceString(251802), reader[0].ToString(), reader[1].ToString(), reader[2].ToString());
                }

                // At this point sw2 and the second reader are still open; the finally block closes
                // them on this path. The detail file's buffered text is therefore flushed there.
                return true;
            }
            catch (Exception exp)
            {
                // The warning text is two resource strings, a blank line and the exception
                // message, followed by a false result.
                sql = NativeJitHook.DecryptResourceString(251836);
                sql += NativeJitHook.DecryptResourceString(252010);
                sql = sql + System.Environment.NewLine + System.Environment.NewLine + exp.Message;
                System.Windows.Forms.MessageBox.Show(sql, NativeJitHook.DecryptResourceString(252068), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Cleanup runs in this order: summary writer, detail writer, reader, command, then
                // connection. Calling Close on sw again after it was already closed above is
                // allowed by StreamWriter. Each null check covers a failure that happened before
                // that object was created.
                if (sw != null)
                    sw.Close();
                if (sw2 != null)
                    sw2.Close();
                if (reader != null)
                    reader.Close();
                if (monSQLiteCommand != null)
                    monSQLiteCommand.Dispose();
                if (maConnexionSQlite != null)
                    maConnexionSQlite.Close();
            }
        }
    }
}
