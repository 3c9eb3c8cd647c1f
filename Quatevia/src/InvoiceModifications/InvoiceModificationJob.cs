/*
 * Builds several invoice text files by walking fixed-width record files in step with rows from a
 * SQLite database, where column 1 of each row is a 1-based line number in the file being read.
 * When the line counter reaches that number, the record there is rewritten or copied, along with
 * the lines that follow it, up to the next record that starts a new group; that line is held back
 * so the next row can match it. GenerateModifiedInvoiceFile runs ControleRSFModif.ApplyRules,
 * produces the generated file, two amount totals and an id list, then calls CountModifiedInvoices
 * for the counts. ProcessAutomaticInvoiceChanges collects key sets from nested queries into
 * temporary tables, then rewrites records from the archive and complete purged files. Shared state
 * lives in static MoteurPreface fields (paths, flags, counters), and every method opens its own
 * connection from paramSQLite.BaseSQLite and releases its resources in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using App.Resources;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Preface;
using Quatevia.Pmsi.Lamda.Metier.Preface.Traitement;

namespace InvoiceModifications
{
    /// <summary>
    /// Stateless holder of static methods; all inputs and outputs pass through MoteurPreface,
    /// paramSQLite, Suivi and the files and database they name.
    /// </summary>
    internal class InvoiceModificationJob
    {

        /// <summary>
        /// Génération du fichier des factures modifiées à partir du fichier épuré
        /// </summary>
        /// <returns></returns>
        public static bool GenerateModifiedInvoiceFile()
        {
            // Every disposable is declared before the try so the finally block can release
            // whatever was actually opened, whichever step failed.
            SQLiteConnection connSQLite = null;
            SQLiteCommand cmdSQLite = null;
            StreamReader sr = null;
            StreamWriter sw = null, swListeVide = null;
            SQLiteDataReader dr = null, dr2 = null;
            String cmdText = String.Empty;
            // Running sums of the 8-digit amount at index 88 of each matched record, split by the
            // character at index 40; published to MoteurPreface after the merge loop.
            Int64 ChaineFactAnnule = 0, ChaineFactRemplace = 0;
            String EnrRSFac = null;
            String ErrMsg66 = string.Empty;

            try
            {
                // The rules check must pass before anything is opened; on failure no file is
                // created or truncated.
                if (!ControleRSFModif.ApplyRules())
                {
                    return false;
                }

                // Connection string is resource prefix + database path + resource suffix, as in
                // the other two methods.
                string ConnectionString = NativeJitHook.DecryptResourceString(260488) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(260516);
                connSQLite = new SQLiteConnection(ConnectionString);
                connSQLite.Open();
                cmdSQLite = connSQLite.CreateCommand();
                // Rows from this query drive the merge below: column 1 must hold line numbers in
                // ascending order, because the file is only read forward and a number already
                // passed can never match, which runs the reader to the end and returns false.
                cmdText = NativeJitHook.DecryptResourceString(260628);
                cmdSQLite.CommandText = cmdText;
                dr = cmdSQLite.ExecuteReader();

                // The start time is set before RenseigneInit so the timing line records when this
                // step began; Suivi.Renseigne at the end completes it.
                Suivi.DateHeureDebut = DateTime.Now;
                //j'initialise une ligne dans le fichier de suivi des temps de traitement 
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementGeneficFactModifGenere), NativeJitHook.DecryptResourceString(260740), NativeJitHook.DecryptResourceString(260808));

                // Encoding.Default (the system ANSI code page) is used on both sides so characters
                // are written back as they were read; the writer truncates any earlier generated
                // file.
                sr = new StreamReader(MoteurPreface.FicFactModifEpure, Encoding.Default);
                sw = new StreamWriter(MoteurPreface.FicFactModifGenere, false, Encoding.Default);
                // Line counter matching the 1-based numbers from the database: after the first
                // ReadLine it is 1.
                Int64 i = 0;
                String EnrFich = string.Empty, valeurNum = string.Empty;
                Boolean flag = true;

                EnrFich = sr.ReadLine();
                // An empty input file fails the step; the generated file has already been created
                // empty by the writer above.
                if (EnrFich == null)
                {
                    return false;
                }
                //Il ne faut pas prendre en compte le FHS
                i++;
                if (EnrFich.Length == 59)
                {
                    //Préface 2013 - On réécrit le FHS dans le fichier résultant
                    sw.WriteLine(EnrFich);
                    EnrFich = sr.ReadLine();
                    i++;
                    if (EnrFich == null)
                    {
                        ErrMsg66 = NativeJitHook.DecryptResourceString(260822);
                        ErrMsg66 = ErrMsg66 + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(260958);
                        ErrMsg66 = ErrMsg66 + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(261072);
                        MessageBox.Show(ErrMsg66, NativeJitHook.DecryptResourceString(261178), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                else
                {
                    // Pré-2013  On ajoute une ligne vierge en tête du fichier résultant
                    sw.WriteLine("");
                }

                // Each database row is served by reading forward until i equals its number;
                // EnrFich and i carry over between rows, so a group-start line held back by the
                // previous row can match at once.
                while (dr.Read())
                {
                    // Reset for each row; it is cleared only once the matched group has been
                    // copied and the next group-start line is waiting in EnrFich.
                    flag = true;
                    valeurNum = dr[1].ToString();
                    while (EnrFich != null && flag != false)
                    {
                        // valeurNum is the text of column 1 converted to double; a non-numeric
                        // value throws and ends up in the catch block.
                        if (Convert.ToDouble(valeurNum) == i)
                        {
                            // Records whose first character is this marker are rewritten:
                            // character 0 is kept, the resource text replaces character 1, and
                            // everything from index 2 on is kept, e.g. "ABCDE" becomes "A" + text
                            // + "CDE".
                            if (EnrFich.Substring(0, 1) == NativeJitHook.DecryptResourceString(261332))
                            {
                                EnrRSFac = String.Empty;
                                EnrRSFac = EnrFich.Substring(0, 1) + NativeJitHook.DecryptResourceString(261338) + EnrFich.Substring(2);
                                sw.WriteLine(EnrRSFac);

                                // The character at index 40 picks the total; Substring(88, 8)
                                // needs records at least 96 characters long, and "00001250" adds
                                // 1250. A shorter line or non-digit amount throws into the catch.
                                if (EnrFich.Substring(40, 1) == NativeJitHook.DecryptResourceString(261344))
                                {
                                    ChaineFactAnnule += Convert.ToInt32(EnrFich.Substring(88, 8));
                                }
                                else
                                {
                                    ChaineFactRemplace += Convert.ToInt32(EnrFich.Substring(88, 8));
                                }
                                // Lines after the matched record are copied until one starts with
                                // the group marker; that line is not written and stays in EnrFich
                                // with i pointing at it, for the next database row.
                                while ((EnrFich = sr.ReadLine()) != null)
                                {
                                    i++;
                                    if (EnrFich.Substring(0, 1) != NativeJitHook.DecryptResourceString(261350))
                                    {
                                        sw.WriteLine(EnrFich);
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
                                // For other first characters the matched line itself is not
                                // written; only the lines that follow it are copied, up to the
                                // next group-start line.
                                while ((EnrFich = sr.ReadLine()) != null)
                                {
                                    i++;
                                    if (EnrFich.Substring(0, 1) != NativeJitHook.DecryptResourceString(261350))
                                    {
                                        sw.WriteLine(EnrFich);
                                    }
                                    else
                                    {
                                        flag = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Not yet at the wanted line: advance one line. Reaching the end first
                            // returns false with the output holding whatever was written so far.
                            EnrFich = sr.ReadLine();
                            i++;
                            if (EnrFich == null)
                            {
                                return false;
                            }
                        }
                    }
                }

                // The reader must be closed before cmdSQLite gets new CommandText, since
                // System.Data.SQLite refuses to change a command while its reader is active.
                dr.Close();
                MoteurPreface.ChaineMontantFactAnnule = ChaineFactAnnule;
                MoteurPreface.ChaineMontantFactRemplace = ChaineFactRemplace;

                //Faire un second fichier comportant les identifiants des factures concernées
                swListeVide = new StreamWriter(MoteurPreface.FicFactModifListe, false, Encoding.Default);
                // Header line of the list file, followed by one value per row of the next query.
                swListeVide.WriteLine(NativeJitHook.DecryptResourceString(261356));
                cmdText = NativeJitHook.DecryptResourceString(261378);

                cmdSQLite.CommandText = cmdText;
                // Column 0 of every row is written as one line of the list file.
                dr2 = cmdSQLite.ExecuteReader();
                int numfacturemodif = 0;
                while (dr2.Read())
                {
                    swListeVide.WriteLine(dr2[0].ToString());
                    numfacturemodif++;
                }

                // Opens its own second connection while this one is still open, and fills
                // EntierNbFacturesModifies and EntierNbFacturesSupprimees, which are read just
                // below; its failure fails this step.
                if (!CountModifiedInvoices())
                {
                    return false;
                }

                // Only a positive sum clears FicFactModifVide; with 2 modified and 0 deleted the
                // sum is 2 and the flag becomes false. It is never set back to true here.
                int numfactureauto = MoteurPreface.EntierNbFacturesModifies + MoteurPreface.EntierNbFacturesSupprimees;
                if (numfactureauto > 0)
                {
                    MoteurPreface.FicFactModifVide = false;
                }

                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementGeneficFactModifGenere), NativeJitHook.DecryptResourceString(261524), NativeJitHook.DecryptResourceString(261592));
                return true;
            }
            catch (Exception ex)
            {
                // Any exception (bad number, short record, SQL error) is shown with its message
                // and turns into false; the finally block still closes everything.
                ErrMsg66 = NativeJitHook.DecryptResourceString(261606);
                ErrMsg66 = ErrMsg66 + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(ErrMsg66, NativeJitHook.DecryptResourceString(261852), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Closing the writers flushes them, so a file is complete on disk only once this
                // runs. Readers are closed before the command is disposed and the connection
                // closed.
                if (sr != null)
                {
                    sr.Close();
                }
                if (sw != null)
                {
                    sw.Close();
                }
                if (swListeVide != null)
                {
                    swListeVide.Close();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dr2 != null)
                {
                    dr2.Close();
                }

                if (cmdSQLite != null)
                {
                    cmdSQLite.Dispose();
                }
                if (connSQLite != null)
                {
                    connSQLite.Close();
                }
            }
        }


        /// <summary>
        /// Méthode qui va comparer les fichiers d'archivage et complet épurés
        /// et produire les fichier des factures modifiées ou supprimées dans la base complète 
        /// </summary>
        /// <returns></returns>
        public static bool ProcessAutomaticInvoiceChanges()
        {
            // Compares the archive and complete purged files through the database: collects two
            // key sets, stores them in tables, then rewrites matched archive records into the
            // auto-modification file and renumbers matched complete-file invoices into the
            // new-invoice file.
            SQLiteConnection connSQLite = null;
            SQLiteCommand cmdSQLite = null, cmdSQLiteArch1 = null, cmdSQLiteArch2 = null, cmdSQLiteArch3 = null;
            // Number of archive records matched below; it drives the empty flags and
            // EntierNbFactAutoSupprimees at the end.
            int compteurTest = 0;
            StreamWriter  swArchiveTest = null;
            StreamReader srPartiel = null, srBase = null;
            StreamWriter swInter = null, swPartielNew = null, swPartielNewListe = null, swLog = null;
            SQLiteDataReader dr = null, dr2 = null, dr3 = null, dr4 = null, dr5 = null;
            String EnrRSFac = string.Empty;
            DateTime dte = new DateTime();
            String cmdText = string.Empty;
            // Used as sets of distinct keys: every value added is 0 and only the keys are read
            // back.
            Dictionary<string, int> dicArchiveFactures = new Dictionary<string, int>();
            Dictionary<string, int> dicCompletFactures = new Dictionary<string, int>();

            try
            {
                String ErrMsg66 = string.Empty;
                // Assumed empty until the end proves otherwise; only a positive compteurTest
                // clears it.
                MoteurPreface.FicFactModifVide = true;
                dte = DateTime.Now;
                // The log is first created empty, then reopened in append mode; every later step
                // closes and reopens it so each timestamp line is flushed to disk as soon as it is
                // written.
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, false, Encoding.Default);
                string ConnectionString = NativeJitHook.DecryptResourceString(262006) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(262034);
                connSQLite = new SQLiteConnection(ConnectionString);
                swLog.Close();
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, true, Encoding.Default);
                swLog.WriteLine(NativeJitHook.DecryptResourceString(262146) + dte.ToString());
                connSQLite.Open();
                cmdSQLite = connSQLite.CreateCommand();
                cmdSQLiteArch1 = connSQLite.CreateCommand();
                cmdSQLiteArch2 = connSQLite.CreateCommand();
                cmdSQLiteArch3 = connSQLite.CreateCommand();

                cmdText = NativeJitHook.DecryptResourceString(262286);
                cmdSQLite.CommandText = cmdText;
                // Both statements run before CreationIndexArchiveTemp, which works on the same
                // open connection; their order follows the code and should be kept.
                cmdSQLite.ExecuteNonQuery();
                cmdText = NativeJitHook.DecryptResourceString(262562);
                cmdSQLite.CommandText = cmdText;
                cmdSQLite.ExecuteNonQuery();

                if (!IndexationRSF.CreationIndexArchiveTemp(connSQLite))
                {
                    return false;
                }
                dte = DateTime.Now;
                swLog.Close();
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, true, Encoding.Default);
                swLog.WriteLine(NativeJitHook.DecryptResourceString(262750) + dte.ToString());
                // Lets the window process pending messages during the long run on the UI thread.
                System.Windows.Forms.Application.DoEvents();

                cmdText = NativeJitHook.DecryptResourceString(262898);
                cmdText += NativeJitHook.DecryptResourceString(263166);
                cmdText += NativeJitHook.DecryptResourceString(263346);
                cmdSQLite.CommandText = cmdText;
                dr = cmdSQLite.ExecuteReader();
                // Three nested queries, each on its own command object, so the outer readers stay
                // open while inner queries run: the second query is formatted from a column of the
                // outer row, the third from columns of both.
                while (dr.Read())
                {
                    // Initialise le dictionnaire des factures de l'archive
                    cmdText = string.Format(NativeJitHook.DecryptResourceString(263446), dr[NativeJitHook.DecryptResourceString(263596)]);
                    cmdSQLiteArch1.CommandText = cmdText;
                    dr2 = cmdSQLiteArch1.ExecuteReader();
                    while (dr2.Read())
                    {
                        cmdText = string.Format(NativeJitHook.DecryptResourceString(263612), dr[NativeJitHook.DecryptResourceString(263816)], dr2[NativeJitHook.DecryptResourceString(263832)]);
                        cmdSQLiteArch2.CommandText = cmdText;
                        dr3 = cmdSQLiteArch2.ExecuteReader();
                        while (dr3.Read())
                        {
                            // ContainsKey is required because Dictionary.Add throws on a duplicate
                            // key, and the same value can come back from several inner queries.
                            if (!dicArchiveFactures.ContainsKey(dr3[NativeJitHook.DecryptResourceString(263852)].ToString()))
                            {
                                dicArchiveFactures.Add(dr3[NativeJitHook.DecryptResourceString(263882)].ToString(), 0);
                            }
                        }
                        if (dr3 != null) { dr3.Close(); }
                    }
                    if (dr2 != null) { dr2.Close(); }
                }
                if (dr != null) { dr.Close(); }

                dte = DateTime.Now;
                swLog.Close();
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, true, Encoding.Default);
                swLog.WriteLine(NativeJitHook.DecryptResourceString(263912) + dte.ToString());
                System.Windows.Forms.Application.DoEvents();

                // Remplir la table à partir du dictionnaire
                using (SQLiteTransaction transaction = connSQLite.BeginTransaction())
                {
                    using (SQLiteCommand cmd = connSQLite.CreateCommand())
                    {
                        SQLiteParameter param = new SQLiteParameter();
                        cmd.CommandText = NativeJitHook.DecryptResourceString(263994);
                        cmd.Parameters.Add(param);
                        foreach (KeyValuePair<string, int> rsItem in dicArchiveFactures)
                        {
                            param.Value = rsItem.Key;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }

                dte = DateTime.Now;
                swLog.Close();
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, true, Encoding.Default);
                swLog.WriteLine(NativeJitHook.DecryptResourceString(264138) + dte.ToString());
                System.Windows.Forms.Application.DoEvents();

                // Statements that must run before CreationIndexCompletTemp and the key collection
                // for the complete base below.
                cmdText = NativeJitHook.DecryptResourceString(264220);
                cmdSQLite.CommandText = cmdText;
                cmdSQLite.ExecuteNonQuery();
                cmdText = NativeJitHook.DecryptResourceString(264496);
                cmdSQLite.CommandText = cmdText;
                cmdSQLite.ExecuteNonQuery();

                cmdText = NativeJitHook.DecryptResourceString(264684);
                cmdText += NativeJitHook.DecryptResourceString(264782);
                cmdText += NativeJitHook.DecryptResourceString(264902);
                cmdText += NativeJitHook.DecryptResourceString(265100);
                cmdText += NativeJitHook.DecryptResourceString(265194);
                cmdText += NativeJitHook.DecryptResourceString(265370);
                cmdSQLite.CommandText = cmdText;
                cmdSQLite.ExecuteNonQuery();

                if (!IndexationRSF.CreationIndexCompletTemp(connSQLite))
                {
                    return false;
                }
                dte = DateTime.Now;
                swLog.Close();
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, true, Encoding.Default);
                swLog.WriteLine(NativeJitHook.DecryptResourceString(265482) + dte.ToString());
                System.Windows.Forms.Application.DoEvents();

                cmdText = NativeJitHook.DecryptResourceString(265624);
                cmdText += NativeJitHook.DecryptResourceString(265892);
                cmdText += NativeJitHook.DecryptResourceString(266072);
                cmdSQLite.CommandText = cmdText;
                dr = cmdSQLite.ExecuteReader();
                // Same three-level pattern as for the archive, filling dicCompletFactures from its
                // own queries.
                while (dr.Read())
                {
                    // Initialise le dictionnaire des factures de la base complète
                    cmdText = string.Format(NativeJitHook.DecryptResourceString(266172), dr[NativeJitHook.DecryptResourceString(266322)]);
                    cmdSQLiteArch1.CommandText = cmdText;
                    dr2 = cmdSQLiteArch1.ExecuteReader();
                    while (dr2.Read())
                    {
                        cmdText = string.Format(NativeJitHook.DecryptResourceString(266338), dr[NativeJitHook.DecryptResourceString(266542)], dr2[NativeJitHook.DecryptResourceString(266558)]);
                        cmdSQLiteArch2.CommandText = cmdText;
                        dr3 = cmdSQLiteArch2.ExecuteReader();
                        while (dr3.Read())
                        {
                            if (!dicCompletFactures.ContainsKey(dr3[NativeJitHook.DecryptResourceString(266578)].ToString()))
                            {
                                dicCompletFactures.Add(dr3[NativeJitHook.DecryptResourceString(266608)].ToString(), 0);
                            }
                        }
                        if (dr3 != null) { dr3.Close(); }
                    }
                    if (dr2 != null) { dr2.Close(); }
                }
                if (dr != null) { dr.Close(); }

                dte = DateTime.Now;
                swLog.Close();
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, true, Encoding.Default);
                swLog.WriteLine(NativeJitHook.DecryptResourceString(266638) + dte.ToString());
                System.Windows.Forms.Application.DoEvents();

                // Inserts the complete-base keys in one transaction, in the same way as the
                // archive keys.
                using (SQLiteTransaction transaction = connSQLite.BeginTransaction())
                {
                    using (SQLiteCommand cmd = connSQLite.CreateCommand())
                    {
                        SQLiteParameter param = new SQLiteParameter();
                        cmd.CommandText = NativeJitHook.DecryptResourceString(266720);
                        cmd.Parameters.Add(param);
                        foreach (KeyValuePair<string, int> rsItem in dicCompletFactures)
                        {
                            param.Value = rsItem.Key;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }

                dte = DateTime.Now;
                swLog.Close();
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, true, Encoding.Default);
                swLog.WriteLine(NativeJitHook.DecryptResourceString(266864) + dte.ToString());
                System.Windows.Forms.Application.DoEvents();

                // The archive purged file is read; the auto-modification file and its list are
                // both overwritten.
                srBase = new StreamReader(MoteurPreface.FicFactArchiveEpure, Encoding.Default);
                swInter = new StreamWriter(MoteurPreface.FicFactModifAuto, false, Encoding.Default);
                swArchiveTest = new StreamWriter(MoteurPreface.FicFactModifAutoListe, false, Encoding.Default);

                // 1-based line counter for the archive file, matched against column 1 of dr5 in
                // ascending order, as in GenerateModifiedInvoiceFile.
                int numcEnrI = 0;

                // Fichiers résultants de l'archivage récent
                String EnrFich = string.Empty, fact = string.Empty, valeurNum = string.Empty;
                String valeurFact = string.Empty, valeurFactCompare = string.Empty;
                Boolean flag = true;

                cmdText = NativeJitHook.DecryptResourceString(266946);
                cmdSQLite.CommandText = cmdText;
                dr5 = cmdSQLite.ExecuteReader();

                ErrMsg66 = string.Empty;
                EnrFich = srBase.ReadLine();
                // An empty archive file skips the whole merge without failing, unlike the complete
                // file below.
                if (EnrFich != null)
                {
                    //Il ne faut pas prendre en compte le FHS
                    numcEnrI++;
                    // A 59-character first line is a header: it is copied unless it equals one
                    // fixed resource value, and a header with nothing after it shows a warning and
                    // fails.
                    if (EnrFich.Length == 59)
                    {
                        if (EnrFich != NativeJitHook.DecryptResourceString(267092))
                        {
                            swInter.WriteLine(EnrFich);
                        }
                        EnrFich = srBase.ReadLine();
                        if (EnrFich == null)
                        {
                            ErrMsg66 = NativeJitHook.DecryptResourceString(267214);
                            ErrMsg66 = ErrMsg66 + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(267350);
                            ErrMsg66 = ErrMsg66 + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(267464);
                            MessageBox.Show(ErrMsg66, NativeJitHook.DecryptResourceString(267570), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        numcEnrI++;
                    }
                    valeurFact = string.Empty;
                    // Fixed reference value: each matched record's 9-character field at index 30
                    // is written to the list unless it equals this value.
                    valeurFactCompare = NativeJitHook.DecryptResourceString(267724);
                    swArchiveTest.WriteLine(NativeJitHook.DecryptResourceString(267746));
                    while (dr5.Read())
                    {
                        flag = true;
                        valeurNum = dr5[1].ToString();
                        while (EnrFich != null && flag != false)
                        {
                            if (Convert.ToDouble(valeurNum) == numcEnrI)
                            {
                                compteurTest++;
                                valeurFact = EnrFich.Substring(30, 9);
                                if (valeurFact != valeurFactCompare)
                                {
                                    swArchiveTest.WriteLine(EnrFich.Substring(30, 9));
                                }
                                //La facture doit être remplacée
                                fact = EnrFich.Substring(0, 40) + NativeJitHook.DecryptResourceString(267768);
                                fact += EnrFich.Substring(41, EnrFich.Length - 41);
                                swInter.WriteLine(fact);

                                // Follow-on lines are copied until one starts with the group
                                // marker, which is held in EnrFich for the next row of dr5.
                                while ((EnrFich = srBase.ReadLine()) != null)
                                {
                                    numcEnrI++;
                                    if (EnrFich.Substring(0, 1) != NativeJitHook.DecryptResourceString(267774))
                                    {
                                        swInter.WriteLine(EnrFich);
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
                                // Reaching the end before the wanted line returns false; the files
                                // written so far are closed in finally.
                                EnrFich = srBase.ReadLine();
                                if (EnrFich == null)
                                {
                                    return false;
                                }
                                numcEnrI++;
                            }
                        }
                    }
                }
                // Closed before cmdSQLite is reused for the complete-file query.
                if (dr5 != null) { dr5.Close(); }

                //Contenu modif fichier d'archivage terminé ... 
                dte = DateTime.Now;
                swLog.Close();
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, true, Encoding.Default);
                swLog.WriteLine(NativeJitHook.DecryptResourceString(267780) + dte.ToString());
                System.Windows.Forms.Application.DoEvents();

                // Fichiers résultants du ficher partiel
                int numFacNew = 0;
                srPartiel = new StreamReader(MoteurPreface.FicFactCompletEpure, Encoding.Default);
                // Both writers append, so output from earlier calls is kept and this run's records
                // are added after it.
                swPartielNew = new StreamWriter(MoteurPreface.FicFactNewAuto, true, Encoding.Default);
                swPartielNewListe = new StreamWriter(MoteurPreface.FicFactNewAutoListe, true, Encoding.Default);

                numcEnrI = 0;
                valeurNum = "";
                flag = true;
                EnrFich = srPartiel.ReadLine();
                // Unlike the archive file, an empty complete file fails the step.
                if (EnrFich == null)
                {
                    return false;
                }
                numcEnrI++;
                if (EnrFich.Length == 59)
                {
                    if (EnrFich != NativeJitHook.DecryptResourceString(267848))
                    {
                        swPartielNew.WriteLine(EnrFich);
                    }
                    EnrFich = srPartiel.ReadLine();
                    if (EnrFich == null)
                    {
                        ErrMsg66 = NativeJitHook.DecryptResourceString(267970);
                        ErrMsg66 = ErrMsg66 + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(268106);
                        ErrMsg66 = ErrMsg66 + Environment.NewLine + Environment.NewLine + NativeJitHook.DecryptResourceString(268220);
                        MessageBox.Show(ErrMsg66, NativeJitHook.DecryptResourceString(268326), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    numcEnrI++;
                }

                cmdText = NativeJitHook.DecryptResourceString(268480);
                cmdSQLite.CommandText = cmdText;
                // Column 1 gives ascending line numbers in the complete file, to be renumbered as
                // new invoices.
                dr4 = cmdSQLite.ExecuteReader();
                while (dr4.Read())
                {
                    flag = true;
                    valeurNum = dr4[1].ToString();
                    while (EnrFich != null && flag != false)
                    {
                        if (Convert.ToDouble(valeurNum) == numcEnrI)
                        {
                            numFacNew++;
                            // New group header: characters 0–29, the resource prefix and the
                            // 7-digit number, the original character 39, the resource text in
                            // place of index 40, then everything from 41. The list keeps the
                            // original 9-character field at 30.
                            fact = EnrFich.Substring(0, 30);
                            fact = fact + NativeJitHook.DecryptResourceString(268626) + numFacNew.ToString().PadLeft(7, '0');
                            fact = fact + EnrFich.Substring(39, 1) + NativeJitHook.DecryptResourceString(268634);
                            fact += EnrFich.Substring(41, EnrFich.Length - 41);
                            swPartielNew.WriteLine(fact);
                            swPartielNewListe.WriteLine(EnrFich.Substring(30, 9));
                            while ((EnrFich = srPartiel.ReadLine()) != null)
                            {
                                numcEnrI++;
                                // Follow-on records of these four kinds get the prefix and number
                                // in place of characters 28–36; the two kinds below get them in
                                // place of 10–18. Any other first character ends the group and
                                // waits for the next row.
                                if (EnrFich.Substring(0, 1) == NativeJitHook.DecryptResourceString(268640) || EnrFich.Substring(0, 1) == NativeJitHook.DecryptResourceString(268646) || EnrFich.Substring(0, 1) == NativeJitHook.DecryptResourceString(268652) || EnrFich.Substring(0, 1) == NativeJitHook.DecryptResourceString(268658))
                                {
                                    EnrRSFac = EnrFich.Substring(0, 28) + NativeJitHook.DecryptResourceString(268664) + numFacNew.ToString().PadLeft(7, '0') + EnrFich.Substring(37);
                                    swPartielNew.WriteLine(EnrRSFac);
                                }
                                else if (EnrFich.Substring(0, 1) == NativeJitHook.DecryptResourceString(268672) || EnrFich.Substring(0, 1) == NativeJitHook.DecryptResourceString(268678))
                                {
                                    EnrRSFac = EnrFich.Substring(0, 10) + NativeJitHook.DecryptResourceString(268684) + numFacNew.ToString().PadLeft(7, '0') + EnrFich.Substring(19);
                                    swPartielNew.WriteLine(EnrRSFac);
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
                            // Advance toward the wanted line; the end of the file fails the step.
                            EnrFich = srPartiel.ReadLine();
                            numcEnrI++;
                            if (EnrFich == null)
                            {
                                return false;
                            }
                        }
                    }
                }
                dte = DateTime.Now;
                swLog.Close();
                swLog = new StreamWriter(MoteurPreface.FicFactLogModifies, true, Encoding.Default);
                swLog.WriteLine(NativeJitHook.DecryptResourceString(268692) + dte.ToString());
                if (dr4 != null) { dr4.Close(); }
                System.Windows.Forms.Application.DoEvents();

                //Contenu new fichier complet terminé
                if (numFacNew > 0)
                {
                    MoteurPreface.FicFactNewAutoVide = false;
                }
                // Test s'il n'y a pas de facture
                if (compteurTest > 0)
                {
                    MoteurPreface.FicFactModifAutoVide = false;
                }

                // Calcul du nombre d'enregistrements modifiés ou supprimés
                if (compteurTest > 0)
                {
                    MoteurPreface.FicFactModifVide = false;
                    MoteurPreface.EntierNbFactAutoNouvelles += numFacNew;
                    MoteurPreface.EntierNbFactAutoSupprimees = compteurTest;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is reported with its message and gives false; files already
                // written stay as they are after finally closes them.
                String ErrMsg66 = NativeJitHook.DecryptResourceString(268764);
                ErrMsg66 = ErrMsg66 + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(ErrMsg66, NativeJitHook.DecryptResourceString(269010), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Closing flushes the output files and the last log lines; the readers and
                // commands are released before the connection is closed.
                if (srPartiel != null) { srPartiel.Close(); }
                if (srBase != null) { srBase.Close(); }
                if (swInter != null) { swInter.Close(); }
                if (swArchiveTest != null) { swArchiveTest.Close(); }
                if (swPartielNew != null) { swPartielNew.Close(); }
                if (swPartielNewListe != null) { swPartielNewListe.Close(); }
                if (swLog != null) { swLog.Close(); }

                if (dr5 != null) { dr5.Close(); }
                if (dr4 != null) { dr4.Close(); }

                if (cmdSQLite != null) { cmdSQLite.Dispose(); }
                if (cmdSQLiteArch1 != null) { cmdSQLiteArch1.Dispose(); }
                if (cmdSQLiteArch2 != null) { cmdSQLiteArch2.Dispose(); }
                if (cmdSQLiteArch3 != null) { cmdSQLiteArch3.Dispose(); }

                if (connSQLite != null) { connSQLite.Close(); }
            }
        }


        /// <summary>
        /// Runs a fixed series of statements on its own connection and reads two scalar results:
        /// the first column of the first row of each count query goes into EntierNbFacturesModifies
        /// and then EntierNbFacturesSupprimees. Returns false after showing a message if any step
        /// throws.
        /// </summary>
        public static bool CountModifiedInvoices()
        {
            SQLiteConnection connSQLite = null;
            SQLiteCommand cmdSQLite = null;
            SQLiteDataReader dr = null, dr2 = null;
            string cmdText = string.Empty;

            try
            {
                string ConnectionString = NativeJitHook.DecryptResourceString(269164) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(269192);
                connSQLite = new SQLiteConnection(ConnectionString);
                connSQLite.Open();
                cmdSQLite = connSQLite.CreateCommand();

                cmdSQLite.CommandText = NativeJitHook.DecryptResourceString(269304);
                // These statements must run before the first count query, which reads what they
                // leave in the database.
                cmdSQLite.ExecuteNonQuery();
                cmdSQLite.CommandText = NativeJitHook.DecryptResourceString(269406);
                cmdSQLite.ExecuteNonQuery();

                cmdText = NativeJitHook.DecryptResourceString(269540);
                cmdText += NativeJitHook.DecryptResourceString(269694);
                cmdText += NativeJitHook.DecryptResourceString(269832);
                cmdText += NativeJitHook.DecryptResourceString(269968);
                cmdText += NativeJitHook.DecryptResourceString(270118);
                cmdSQLite.CommandText = cmdText;
                cmdSQLite.ExecuteNonQuery();
                cmdText = NativeJitHook.DecryptResourceString(270310);
                cmdSQLite.CommandText = cmdText;
                dr = cmdSQLite.ExecuteReader();
                // Read's result is not tested: with no row, or a NULL value, dr[0] or
                // Convert.ToInt32 throws and the method returns false.
                dr.Read();

                MoteurPreface.EntierNbFacturesModifies = Convert.ToInt32(dr[0]);
                // Closed before the command's text is replaced, since System.Data.SQLite will not
                // change a command that has an active reader.
                dr.Close();

                cmdSQLite.CommandText = NativeJitHook.DecryptResourceString(270384);
                cmdSQLite.ExecuteNonQuery();

                cmdText = NativeJitHook.DecryptResourceString(270486);
                cmdText += NativeJitHook.DecryptResourceString(270640);
                cmdText += NativeJitHook.DecryptResourceString(270778);
                cmdText += NativeJitHook.DecryptResourceString(270914);
                cmdText += NativeJitHook.DecryptResourceString(271064);
                cmdSQLite.CommandText = cmdText;
                // The second series prepares the data read by the deletion count; it must follow
                // the first count because both share one command.
                cmdSQLite.ExecuteNonQuery();
                cmdText = NativeJitHook.DecryptResourceString(271256);
                cmdSQLite.CommandText = cmdText;
                cmdSQLite.ExecuteNonQuery();
                cmdText = NativeJitHook.DecryptResourceString(271422);
                cmdSQLite.CommandText = cmdText;
                dr2 = cmdSQLite.ExecuteReader();
                dr2.Read();

                // dr2 is left open here and closed in finally along with the command and
                // connection.
                MoteurPreface.EntierNbFacturesSupprimees = Convert.ToInt32(dr2[0]);
                return true;
            }
            catch (Exception ex)
            {
                String ErrMsg66 = NativeJitHook.DecryptResourceString(271496);
                ErrMsg66 = ErrMsg66 + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(ErrMsg66, NativeJitHook.DecryptResourceString(271742), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Readers are closed before the command is disposed and the connection closed, on
                // success and on failure alike.
                if (dr != null) { dr.Close(); }
                if (dr2 != null) { dr2.Close(); }

                if (cmdSQLite != null) { cmdSQLite.Dispose(); }
                if (connSQLite != null) { connSQLite.Close(); }
            }
        }

    }
}
