/*
 * Builds the end-of-run report files from a SQLite database. GenererRapportFinal first prepares
 * the report paths through Rapports.InitialiserRapports. It then runs four counting steps. Each
 * opens its own connection to paramSQLite.BaseSQLite, stores a count in the shared static
 * Compteurs class and, when that count is above zero, writes the matching rows to a detail file.
 * After the comparison data is updated, EcrireRapportFinal turns the Compteurs values into a
 * summary file. Each step shows its own error in a message box and returns false, which stops the
 * chain.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Windows.Forms;
using System.IO;
using Quatevia.Pmsi.Lamda.Donnees;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    /// <summary>
    /// Holds only static methods and no fields; every result passes through the static Compteurs
    /// counters and the paths held by Rapports, so the counters keep the values of the latest call
    /// until something overwrites them.
    /// </summary>
    public class GenerationRapport
    {
        /// <summary>
        /// Runs the steps in a fixed order and stops at the first one that returns false; that step
        /// has already shown its message, so the caller only gets the flag. The summary is written
        /// last because it prints the counters the earlier steps fill. A failure leaves the later
        /// detail files and the summary unwritten. CountNbRssArchive is not called in this chain,
        /// so NbRssArchive in the summary holds whatever it was last set to.
        /// </summary>
        public static bool GenererRapportFinal()
        {
            // Rapports is initialised before any step reads its file paths, such as
            // FicRapportRssNouveaux.
            if (!Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.InitialiserRapports()) return false;

            // Each call below replaces one Compteurs value before the summary reads it.
            if (!nombreRssNouveaux()) return false;
            if (!nombreRssModifies()) return false;
            if (!nombreRssAnnuleRemplace()) return false;
            if (!nombreRssSupprimes()) return false;
            if (!ComparisonReports.ComparisonReportGenerator.MajDonneesComparaisons()) return false;
            if (!EcrireRapportFinal()) return false;
            return true;
        }
        /// <summary>
        /// Runs a count query into Compteurs.NbRssNouveaux, then a list query on the same command,
        /// written one value per line under a header line. With a count of 0 no file is opened, so
        /// a detail file left at that path by an earlier run stays as it was. Any exception,
        /// including a failed open or an unconvertible count, is caught and shown, and false is
        /// returned.
        /// </summary>
        private static bool nombreRssNouveaux()
        {
            SQLiteConnection myCnx = null;
            SQLiteCommand myCmd = null;
            SQLiteDataReader myDread = null;
            StreamWriter streamFileWrite = null;

            try
            {
                // The connection string is a resource prefix, the database path from
                // paramSQLite.BaseSQLite and a resource suffix; each step builds and opens its own
                // connection instead of sharing one.
                string myCnxString = StringResources.NativeJitHook.DecryptResourceString(177278) + paramSQLite.BaseSQLite + StringResources.NativeJitHook.DecryptResourceString(177306);
                myCnx = new SQLiteConnection(myCnxString);
                myCnx.Open();

                myCmd = myCnx.CreateCommand();
                myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(177418);

                myDread = myCmd.ExecuteReader();
                // An empty result sets the counter to 0 explicitly, so a value from an earlier run
                // is not reused; a NULL in the first column makes Convert.ToInt32 throw, which
                // ends in the catch block.
                if (myDread.Read())
                    Compteurs.NbRssNouveaux = Convert.ToInt32(myDread[0]);
                else
                    Compteurs.NbRssNouveaux = 0;
                // The count reader is closed before the same command object runs the list query.
                myDread.Close();

                // The count only decides whether the file is written. A count of 3 creates the
                // file with a header, but the number of lines after it is whatever the list query
                // returns.
                if (Compteurs.NbRssNouveaux > 0)
                {
                    myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(177486);
                    myDread = myCmd.ExecuteReader();

                    // Append is false, so an existing file at this path is overwritten; text uses
                    // Encoding.Default.
                    streamFileWrite = new StreamWriter(Rapports.FicRapportRssNouveaux, false, Encoding.Default);

                    streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(177548));

                    while (myDread.Read())
                    {
                        // Only the first column of each row is written.
                        streamFileWrite.WriteLine(myDread[0].ToString());
                    }
                }

                return true;
            }
            catch (Exception myErr)
            {
                string msg = StringResources.NativeJitHook.DecryptResourceString(177564);
                msg += StringResources.NativeJitHook.DecryptResourceString(177710);
                msg = msg + System.Environment.NewLine + System.Environment.NewLine + myErr.Message;

                // The dialog blocks until dismissed, so the false return reaches
                // GenererRapportFinal only after the user closes it.
                MessageBox.Show(msg, StringResources.NativeJitHook.DecryptResourceString(177768), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Releases whichever of reader, writer, command and connection were created, in
                // that order; closing the writer flushes what was written even when the loop
                // stopped on an error.
                if (myDread != null) myDread.Close();
                if (streamFileWrite != null) streamFileWrite.Close();
                if (myCmd != null) myCmd.Dispose();
                if (myCnx != null) myCnx.Close();
            }
        }
        /// <summary>
        /// Follows the Nouveaux pattern for NbRssModifies, but each detail line joins the first two
        /// columns with a resource separator. A second query then fills a separate file,
        /// FicRapportAnoModifies, when Compteurs.NbAnoModifies is above zero. Both writers are
        /// closed in finally, whichever of them were opened.
        /// </summary>
        private static bool nombreRssModifies()
        {
            SQLiteConnection myCnx = null;
            SQLiteCommand myCmd = null;
            SQLiteDataReader myDread = null;
            StreamWriter streamFileWrite = null;
            StreamWriter streamFileWrite2 = null;

            try
            {
                string myCnxString = StringResources.NativeJitHook.DecryptResourceString(177886) + paramSQLite.BaseSQLite + StringResources.NativeJitHook.DecryptResourceString(177914);
                myCnx = new SQLiteConnection(myCnxString);
                myCnx.Open();

                myCmd = myCnx.CreateCommand();
                myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(178026);

                myDread = myCmd.ExecuteReader();
                if (myDread.Read())
                    Compteurs.NbRssModifies = Convert.ToInt32(myDread[0]);
                else
                    Compteurs.NbRssModifies = 0;
                myDread.Close();

                if (Compteurs.NbRssModifies > 0)
                {
                    myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(178096);
                    myDread = myCmd.ExecuteReader();

                    streamFileWrite = new StreamWriter(Rapports.FicRapportRssModifies, false, Encoding.Default);

                    streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(178184));

                    while (myDread.Read())
                    {
                        // Two columns per row: first column, resource separator, second column.
                        streamFileWrite.WriteLine(myDread[0].ToString() + StringResources.NativeJitHook.DecryptResourceString(178224) + myDread[1].ToString());
                    }
                }

                // Closes the current reader before the command is reused for the anomaly query:
                // the list reader, or the count reader when nothing was listed.
                if (myDread != null) myDread.Close();

                // NbAnoModifies is read here but not computed by this method; with a value of 0 no
                // anomaly file is written.
                if (Compteurs.NbAnoModifies > 0)
                {
                    myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(178230);
                    myDread = myCmd.ExecuteReader();

                    streamFileWrite2 = new StreamWriter(Rapports.FicRapportAnoModifies, false, Encoding.Default);

                    streamFileWrite2.WriteLine(StringResources.NativeJitHook.DecryptResourceString(178302));

                    while (myDread.Read())
                    {
                        // The anomaly file gets one value per row, from the first column only.
                        streamFileWrite2.WriteLine(myDread[0].ToString());
                    }
                }

                return true;

            }
            catch (Exception myErr)
            {
                string msg = StringResources.NativeJitHook.DecryptResourceString(178328);
                msg += StringResources.NativeJitHook.DecryptResourceString(178474);
                msg = msg + System.Environment.NewLine + System.Environment.NewLine + myErr.Message;

                MessageBox.Show(msg, StringResources.NativeJitHook.DecryptResourceString(178532), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (myDread != null) myDread.Close();
                if (streamFileWrite != null) streamFileWrite.Close();
                if (streamFileWrite2 != null) streamFileWrite2.Close();
                if (myCmd != null) myCmd.Dispose();
                if (myCnx != null) myCnx.Close();
            }
        }
        public static bool CountNbRssArchive()
        {
            SQLiteConnection myCnx = null;
            SQLiteCommand myCmd = null;


            try
            {
                string myCnxString = StringResources.NativeJitHook.DecryptResourceString(178650) + paramSQLite.BaseSQLite + StringResources.NativeJitHook.DecryptResourceString(178678);
                myCnx = new SQLiteConnection(myCnxString);
                myCnx.Open();

                myCmd = myCnx.CreateCommand();
                myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(178790);
                // The counter is set to 0 before the query, so if ExecuteScalar or the conversion
                // throws, it is left at 0 rather than at an older value.
                Compteurs.NbRssArchive = 0;
                Compteurs.NbRssArchive = Convert.ToDouble(myCmd.ExecuteScalar());

                return true;
            }
            catch (Exception myErr)
            {
                string msg = StringResources.NativeJitHook.DecryptResourceString(178856);
                msg += StringResources.NativeJitHook.DecryptResourceString(178974);
                msg = msg + System.Environment.NewLine + System.Environment.NewLine + myErr.Message;

                MessageBox.Show(msg, StringResources.NativeJitHook.DecryptResourceString(179032), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Only a command and a connection exist here, so only those two are released.
                if (myCmd != null) myCmd.Dispose();
                if (myCnx != null) myCnx.Close();
            }
        }
        /// <summary>
        /// Follows the Nouveaux pattern for NbRssSupprimes: a count query, then, when the count is
        /// above zero, FicRapportRssSupprimes gets a header and one first-column value per row.
        /// </summary>
        private static bool nombreRssSupprimes()
        {
            SQLiteConnection myCnx = null;
            SQLiteCommand myCmd = null;
            SQLiteDataReader myDread = null;
            StreamWriter streamFileWrite = null;

            try
            {
                string myCnxString = StringResources.NativeJitHook.DecryptResourceString(179150) + paramSQLite.BaseSQLite + StringResources.NativeJitHook.DecryptResourceString(179178);
                myCnx = new SQLiteConnection(myCnxString);
                myCnx.Open();

                myCmd = myCnx.CreateCommand();
                myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(179290);

                myDread = myCmd.ExecuteReader();
                // As in the other steps, an empty result means 0 and a NULL count ends in the
                // catch block.
                if (myDread.Read())
                    Compteurs.NbRssSupprimes = Convert.ToInt32(myDread[0]);
                else
                    Compteurs.NbRssSupprimes = 0;
                myDread.Close();

                if (Compteurs.NbRssSupprimes > 0)
                {
                    myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(179360);
                    myDread = myCmd.ExecuteReader();

                    streamFileWrite = new StreamWriter(Rapports.FicRapportRssSupprimes, false, Encoding.Default);

                    streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(179424));

                    while (myDread.Read())
                    {
                        streamFileWrite.WriteLine(myDread[0].ToString());
                    }
                }

                return true;

            }
            catch (Exception myErr)
            {
                string msg = StringResources.NativeJitHook.DecryptResourceString(179440);
                msg += StringResources.NativeJitHook.DecryptResourceString(179588);
                msg = msg + System.Environment.NewLine + System.Environment.NewLine + myErr.Message;

                MessageBox.Show(msg, StringResources.NativeJitHook.DecryptResourceString(179646), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (myDread != null) myDread.Close();
                if (streamFileWrite != null) streamFileWrite.Close();
                if (myCmd != null) myCmd.Dispose();
                if (myCnx != null) myCnx.Close();
            }
        }
        /// <summary>
        /// Follows the Nouveaux pattern for Compteurs.NbRSSAnnuleRemplace, whose name is
        /// capitalised differently from the other counters, and writes FicRapportRssAnnuleRemplace
        /// when the count is above zero.
        /// </summary>
        private static bool nombreRssAnnuleRemplace()
        {
            SQLiteConnection myCnx = null;
            SQLiteCommand myCmd = null;
            SQLiteDataReader myDread = null;
            StreamWriter streamFileWrite = null;

            try
            {
                string myCnxString = StringResources.NativeJitHook.DecryptResourceString(179766) + paramSQLite.BaseSQLite + StringResources.NativeJitHook.DecryptResourceString(179794);
                myCnx = new SQLiteConnection(myCnxString);
                myCnx.Open();

                myCmd = myCnx.CreateCommand();
                myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(179906);

                myDread = myCmd.ExecuteReader();
                if (myDread.Read())
                    Compteurs.NbRSSAnnuleRemplace = Convert.ToInt32(myDread[0]);
                else
                    Compteurs.NbRSSAnnuleRemplace = 0;
                myDread.Close();

                if (Compteurs.NbRSSAnnuleRemplace > 0)
                {
                    myCmd.CommandText = StringResources.NativeJitHook.DecryptResourceString(179978);

                    myDread = myCmd.ExecuteReader();

                    // The file is created only after the list query has started, so a failing
                    // query leaves no new file.
                    streamFileWrite = new StreamWriter(Rapports.FicRapportRssAnnuleRemplace, false, Encoding.Default);

                    streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(180044));

                    while (myDread.Read())
                    {
                        streamFileWrite.WriteLine(myDread[0].ToString());
                    }
                }

                return true;
            }
            catch (Exception myErr)
            {
                string msg = StringResources.NativeJitHook.DecryptResourceString(180060);
                msg += StringResources.NativeJitHook.DecryptResourceString(180226);
                msg = msg + System.Environment.NewLine + System.Environment.NewLine + myErr.Message;

                MessageBox.Show(msg, StringResources.NativeJitHook.DecryptResourceString(180284), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (myDread != null) myDread.Close();
                if (streamFileWrite != null) streamFileWrite.Close();
                if (myCmd != null) myCmd.Dispose();
                if (myCnx != null) myCnx.Close();
            }
        }
        /// <summary>
        /// Writes the whole summary in one pass, overwriting the file on each call. Section titles
        /// and labels are resource strings, and each label is followed by a Compteurs value
        /// converted by string concatenation. Of these values, only the four RSS counts are set by
        /// the chain in GenererRapportFinal. The Med, DMI, PO, PIE, Diap, MedAtu, MedThrombo,
        /// ProthesePIP, Orp and Enq pairs, NbAnoModifies and NbRssArchive are printed as Compteurs
        /// holds them. Being public, it can also be called alone.
        /// </summary>
        public static bool EcrireRapportFinal()
        {
            StreamWriter streamFileWrite = null;
            try
            {
                streamFileWrite = new StreamWriter(Rapports.FicRapportFinal, false, Encoding.Default);
                streamFileWrite.WriteLine("");
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(180422));
                streamFileWrite.WriteLine("");

                streamFileWrite.WriteLine("");
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(180574));
                streamFileWrite.WriteLine("");

                // NbRssArchive is a double, so its text follows the current culture's number
                // format; a whole value such as 1234 prints without decimals.
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(180640) + Compteurs.NbRssArchive);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(180702) + Compteurs.NbRssNouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(180756) + Compteurs.NbRSSAnnuleRemplace);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(180830) + Compteurs.NbRssModifiesFicherRss);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(180898) + Compteurs.NbRssSupprimes);
                streamFileWrite.WriteLine("");
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(180954));
                streamFileWrite.WriteLine("");
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181022) + Compteurs.NbAnoModifies);
                streamFileWrite.WriteLine("");

                streamFileWrite.WriteLine("");
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181084));
                streamFileWrite.WriteLine("");

                // The following pairs each print a Nouveaux count and then a Supprimes count, with
                // no blank line between groups.
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181158) + Compteurs.NbMedNouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181228) + Compteurs.NbMedSupprimes);

                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181300) + Compteurs.NbDMINouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181354) + Compteurs.NbDMISupprimes);

                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181410) + Compteurs.NbPONouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181462) + Compteurs.NbPOSupprimes);

                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181516) + Compteurs.NbPIENouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181570) + Compteurs.NbPIESupprimes);

                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181626) + Compteurs.NbDiapNouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181682) + Compteurs.NbDiapSupprimes);

                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181740) + Compteurs.NbMedAtuNouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181818) + Compteurs.NbMedAtuSupprimes);

                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(181898) + Compteurs.NbMedThromboNouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182006) + Compteurs.NbMedThromboSupprimes);

                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182116) + Compteurs.NbProthesePIPNouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182190) + Compteurs.NbProthesePIPSupprimes);

                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182266) + Compteurs.NbOrpNouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182320) + Compteurs.NbOrpSupprimes);

                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182376) + Compteurs.NbEnqNouveaux);
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182440) + Compteurs.NbEnqSupprimes);

                streamFileWrite.WriteLine("");

                streamFileWrite.WriteLine("");
                // Environment.TickCount is in milliseconds, and integer division by 1000 drops the
                // remainder before Moteur.EntierTempsCalculeTotal is subtracted. For example, a
                // TickCount of 7,265,400 gives 7265, and with a stored 3600 ConvertSToHMS receives
                // 3665 seconds.
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182506) + Quatevia.Pmsi.Lamda.Metier.Utilite.Util.ConvertSToHMS(Environment.TickCount/1000 - Moteur.EntierTempsCalculeTotal));

                streamFileWrite.WriteLine("");
                streamFileWrite.WriteLine("");
                
                // Two fixed resource lines with no counter attached.
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182554));
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182728));


                streamFileWrite.WriteLine("");
                streamFileWrite.WriteLine("");
                streamFileWrite.WriteLine(StringResources.NativeJitHook.DecryptResourceString(182774));
                // Both names are built by appending a resource suffix to
                // Moteur.ChaineNomFichierSauvegardeRecherche and are only written as text lines in
                // the summary; no file is opened here.
                string nomRapportComplQuery = Moteur.ChaineNomFichierSauvegardeRecherche + StringResources.NativeJitHook.DecryptResourceString(182854);
                string nomRapportComplPilotage = Moteur.ChaineNomFichierSauvegardeRecherche + StringResources.NativeJitHook.DecryptResourceString(182870);
                streamFileWrite.WriteLine(nomRapportComplQuery);
                streamFileWrite.WriteLine(nomRapportComplPilotage);


                return true;
            }
            catch (Exception myErr)
            {
                // The blank lines are added with the second message part, which gives the same
                // layout as the other handlers.
                string msg = StringResources.NativeJitHook.DecryptResourceString(182888);
                msg += StringResources.NativeJitHook.DecryptResourceString(183024) + System.Environment.NewLine + System.Environment.NewLine;
                msg += myErr.Message;

                MessageBox.Show(msg, StringResources.NativeJitHook.DecryptResourceString(183082), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Closing flushes whatever was written, so an error part way through leaves a
                // partial summary file rather than none.
                if (streamFileWrite != null) streamFileWrite.Close();
            }
        }
    }
}
