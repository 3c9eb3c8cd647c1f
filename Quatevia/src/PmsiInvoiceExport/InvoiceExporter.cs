/*
 * Copies selected record blocks from fixed-width text files into new output files and writes a
 * separate list file for each export. Both methods open their own SQLite connection built from
 * paramSQLite.BaseSQLite and take their file paths from MoteurPreface. A query supplies 1-based
 * line numbers, and the method reads its rows and the text file forward together, so those numbers
 * must come in ascending order. Results go back through MoteurPreface fields: counts, emptiness
 * flags and, for new records, a summed amount. Each method returns false after showing a message
 * box on failure, and closes its tracked streams and connection in finally.
 */
namespace PmsiInvoiceExport
{
    using App.Resources;
    using Quatevia.Pmsi.Lamda.Donnees;
    using Quatevia.Pmsi.Lamda.Metier;
    using Quatevia.Pmsi.Lamda.Metier.Preface;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Holds no state of its own; both methods are static and share only the MoteurPreface and
    /// Suivi members they read and write.
    /// </summary>
    internal class InvoiceExporter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportNewInvoices()
        {
            SQLiteConnection dbConnection = null;
            SQLiteCommand dbCommand = null;
            StreamReader reader = null;
            StreamWriter writer = null;
            StreamWriter writer2 = null;
            SQLiteDataReader reader2 = null;
            SQLiteDataReader reader3 = null;
            // Running total of the 8-digit amount field of each rewritten block-start line,
            // published to MoteurPreface.ChaineMontantFactNouveaux after the copy stage.
            long num = 0;
            string text = string.Empty;
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(271896) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(271924);
                dbConnection = new SQLiteConnection(connectionString);
                dbConnection.Open();
                dbCommand = dbConnection.CreateCommand();
                // Every stage follows this pattern: reset Suivi.DateHeureDebut, call
                // Suivi.RenseigneInit with the stage's Etapes.Preface id, do the work, then call
                // Suivi.Renseigne with the same id.
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementRecupRSFnew), NativeJitHook.DecryptResourceString(272036), NativeJitHook.DecryptResourceString(272082));
                // The query is assembled from six resource pieces; column 1 of each row must
                // convert to a number equal to a line number of the input file.
                string commandText = NativeJitHook.DecryptResourceString(272096);
                commandText = commandText + NativeJitHook.DecryptResourceString(272192);
                commandText = commandText + NativeJitHook.DecryptResourceString(272306);
                commandText = commandText + NativeJitHook.DecryptResourceString(272492);
                commandText = commandText + NativeJitHook.DecryptResourceString(272586);
                commandText = commandText + NativeJitHook.DecryptResourceString(272756);
                dbCommand.CommandText = commandText;
                // This reader stays open during the file scan below, and its rows drive which
                // lines are copied.
                reader2 = dbCommand.ExecuteReader();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementRecupRSFnew), NativeJitHook.DecryptResourceString(272878), NativeJitHook.DecryptResourceString(272924));
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementGeneficFactNewGenere), NativeJitHook.DecryptResourceString(272938), NativeJitHook.DecryptResourceString(273002));
                reader = new StreamReader(MoteurPreface.FicFactNewEpure, Encoding.Default);
                writer = new StreamWriter(MoteurPreface.FicFactNewGenere, false, Encoding.Default);
                // num2 is the 1-based number of the line currently held in str2; it is incremented
                // right after every ReadLine so the pair stays in step.
                long num2 = 0;
                string str2 = string.Empty;
                string str3 = string.Empty;
                bool flag = true;
                str2 = reader.ReadLine();
                num2 += 1L;
                // An empty input file fails here without any message.
                if (str2 == null)
                {
                    return false;
                }
                if (str2.Length == 0x3b)
                {
                    writer.WriteLine(str2);
                    str2 = reader.ReadLine();
                    num2 += 1L;
                    // A file holding only a header is reported to the user and fails.
                    if (str2 == null)
                    {
                        text = NativeJitHook.DecryptResourceString(273016);
                        text = text + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(273152);
                        text = text + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(273266);
                        MessageBox.Show(text, NativeJitHook.DecryptResourceString(273372), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                else
                {
                    writer.WriteLine("".PadLeft(0x3b, ' '));
                }
                int num3 = 0;
                while (reader2.Read())
                {
                    flag = true;
                    str3 = reader2.GetValue(1).ToString();
                    while ((str2 != null) && flag)
                    {
                        if (Convert.ToDouble(str3) == num2)
                        {
                            // A matched line starting with the marker string is rewritten with
                            // character 1 replaced by another resource string, and characters
                            // 88–95 are parsed as an integer and added to num; for example
                            // "00001250" adds 1250. A matched line without the marker is not
                            // written. A line shorter than 96 characters throws here.
                            if (str2.Substring(0, 1) == NativeJitHook.DecryptResourceString(273526))
                            {
                                string str4 = str2.Substring(0, 1) + NativeJitHook.DecryptResourceString(273532) + str2.Substring(2);
                                writer.WriteLine(str4);
                                num += Convert.ToInt32(str2.Substring(88, 8));
                            }
                            // Copies the following lines until one whose first character equals
                            // the marker string; that line stays in str2 with num2 pointing at it,
                            // so the next row can match it without rereading. An empty line makes
                            // Substring throw. At end of file str2 becomes null and any remaining
                            // rows are read without effect.
                            while ((str2 = reader.ReadLine()) != null)
                            {
                                num2 += 1L;
                                if (str2.Substring(0, 1) != NativeJitHook.DecryptResourceString(273538))
                                {
                                    writer.WriteLine(str2);
                                }
                                else
                                {
                                    flag = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Skips a line that does not match the current row; running out of
                            // lines fails without a message.
                            str2 = reader.ReadLine();
                            num2 += 1L;
                            if (str2 == null)
                            {
                                return false;
                            }
                        }
                    }
                }
                // Closed here so dbCommand can be reused for the second query.
                reader2.Close();
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementGeneficFactNewGenere), NativeJitHook.DecryptResourceString(273544), NativeJitHook.DecryptResourceString(273608));
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementGeneFicListFactNewGenere), NativeJitHook.DecryptResourceString(273622), NativeJitHook.DecryptResourceString(273694));
                MoteurPreface.ChaineMontantFactNouveaux = num;
                writer2 = new StreamWriter(MoteurPreface.FicFactNewListe, false, Encoding.Default);
                // The list file starts with a fixed heading line, followed by one line per row of
                // the second query (its column 0).
                writer2.WriteLine(NativeJitHook.DecryptResourceString(273708));
                commandText = NativeJitHook.DecryptResourceString(273730);
                commandText = commandText + NativeJitHook.DecryptResourceString(273860);
                commandText = commandText + NativeJitHook.DecryptResourceString(273974);
                commandText = commandText + NativeJitHook.DecryptResourceString(274160);
                commandText = commandText + NativeJitHook.DecryptResourceString(274254);
                commandText = commandText + NativeJitHook.DecryptResourceString(274424);
                dbCommand.CommandText = commandText;
                reader3 = dbCommand.ExecuteReader();
                while (reader3.Read())
                {
                    writer2.WriteLine(reader3.GetValue(0).ToString());
                    num3++;
                }
                // FicFactNewVide and EntierNbFacturesNouvelles change only when the second query
                // returned rows; otherwise they keep their previous values.
                if (num3 > 0)
                {
                    MoteurPreface.FicFactNewVide = false;
                    MoteurPreface.EntierNbFacturesNouvelles = num3;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementGeneFicListFactNewGenere), NativeJitHook.DecryptResourceString(274546), NativeJitHook.DecryptResourceString(274618));
                return true;
            }
            catch (Exception exception)
            {
                // Any exception, including parse and Substring failures, is shown with its message
                // and turns into false; output already written stays on disk.
                text = NativeJitHook.DecryptResourceString(274632) + Environment.NewLine + Environment.NewLine + exception.Message;
                MessageBox.Show(text, NativeJitHook.DecryptResourceString(274878), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early returns, and closes each tracked
                // stream, reader, command and connection that was created.
                if (reader != null)
                {
                    reader.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (writer2 != null)
                {
                    writer2.Close();
                }
                if (reader2 != null)
                {
                    reader2.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportAutoInvoices()
        {
            SQLiteConnection dbConnection = null;
            SQLiteCommand dbCommand = null;
            StreamReader reader = null;
            StreamWriter writer = null;
            StreamWriter writer2 = null;
            SQLiteDataReader reader2 = null;
            try
            {
                string text = string.Empty;
                try
                {
                    // Set first, so any failure leaves the flag reporting empty output.
                    MoteurPreface.FicFactNewAutoVide = true;
                    string text2 = string.Empty;
                    string connectionString = NativeJitHook.DecryptResourceString(275032) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(275060);
                    dbConnection = new SQLiteConnection(connectionString);
                    dbConnection.Open();
                    dbCommand = dbConnection.CreateCommand();
                    string commandText = NativeJitHook.DecryptResourceString(275172);
                    commandText = commandText + NativeJitHook.DecryptResourceString(275266);
                    commandText = commandText + NativeJitHook.DecryptResourceString(275378);
                    commandText = commandText + NativeJitHook.DecryptResourceString(275560);
                    commandText = commandText + NativeJitHook.DecryptResourceString(275654);
                    commandText = commandText + NativeJitHook.DecryptResourceString(275822);
                    dbCommand.CommandText = commandText;
                    reader2 = dbCommand.ExecuteReader();
                    reader = new StreamReader(MoteurPreface.FicFactCompletEpure, Encoding.Default);
                    writer = new StreamWriter(MoteurPreface.FicFactNewAuto, false, Encoding.Default);
                    writer2 = new StreamWriter(MoteurPreface.FicFactNewAutoListe, false, Encoding.Default);
                    long num = 0;
                    string str3 = string.Empty;
                    string str4 = string.Empty;
                    bool flag = true;
                    str3 = reader.ReadLine();
                    if (str3 == null)
                    {
                        return false;
                    }
                    // Here the counter is incremented after the null check, but num still equals
                    // the number of the line in str3.
                    num += 1L;
                    if (str3.Length == 0x3b)
                    {
                        if (str3 != NativeJitHook.DecryptResourceString(275934))
                        {
                            writer.WriteLine(str3);
                        }
                        str3 = reader.ReadLine();
                        if (str3 == null)
                        {
                            text2 = NativeJitHook.DecryptResourceString(276056);
                            text2 = text2 + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(276192);
                            text2 = text2 + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(276306);
                            MessageBox.Show(text2, NativeJitHook.DecryptResourceString(276412), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        num += 1L;
                    }
                    int num2 = 0;
                    // The list file gets its heading line before any entries.
                    writer2.WriteLine(NativeJitHook.DecryptResourceString(276566));
                    while (reader2.Read())
                    {
                        flag = true;
                        str4 = reader2.GetValue(1).ToString();
                        while ((str3 != null) && flag)
                        {
                            // A matched line is written whole, and its 9 characters at offset 30
                            // go to the list file; a line shorter than 39 characters throws. num2
                            // counts these matches.
                            if (Convert.ToDouble(str4) == num)
                            {
                                writer.WriteLine(str3);
                                writer2.WriteLine(str3.Substring(30, 9));
                                num2++;
                                // Copies until the next line starting with the marker and leaves
                                // that line in str3 for the next row, as in ExportNewInvoices.
                                while ((str3 = reader.ReadLine()) != null)
                                {
                                    num += 1L;
                                    if (str3.Substring(0, 1) != NativeJitHook.DecryptResourceString(276588))
                                    {
                                        writer.WriteLine(str3);
                                    }
                                    else
                                    {
                                        flag = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                str3 = reader.ReadLine();
                                num += 1L;
                                if (str3 == null)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    // FicFactNewAutoVide turns false only after at least one match, while
                    // EntierNbFactAutoNouvelles is always set, even to 0.
                    if (num2 > 0)
                    {
                        MoteurPreface.FicFactNewAutoVide = false;
                    }
                    MoteurPreface.EntierNbFactAutoNouvelles = num2;
                    return true;
                }
                catch (Exception exception)
                {
                    // The inner catch handles every failure, and the outer finally still closes
                    // the tracked objects.
                    text = NativeJitHook.DecryptResourceString(276594) + Environment.NewLine + Environment.NewLine + exception.Message;
                    MessageBox.Show(text, NativeJitHook.DecryptResourceString(276840), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (writer2 != null)
                {
                    writer2.Close();
                }
                if (reader2 != null)
                {
                    reader2.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
        }
    }
}
