/*
 * Rebuilds fixed-width invoice archive files from line positions returned by SQLite queries, and
 * publishes counts, totals and emptiness flags through static fields of MoteurPreface.
 * ApplyCancelledInvoices streams one archive and copies each selected invoice with its first line
 * altered. It sums two amounts, writes a list file, then calls LoadInvoiceCounts, which runs
 * further SQL on its own connection and stores two invoice counts. ProcessAutoInvoices fills
 * temporary tables with invoice ids gathered through three nested readers and inserted in
 * transactions, then runs two streaming passes, the second renumbering the copied invoices from 1.
 * Each method opens and closes its own connection, shows any exception in a message box and
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier.Preface;

namespace InvoiceAdjustment
{
    /// <summary>
    /// Holds no fields of its own: the methods share data only through the database named by
    /// paramSQLite.baseSQLite, the file paths and the static counters and flags of MoteurPreface.
    /// </summary>
    class InvoiceModifier
    {
        /// <summary>
        /// Copies the archive at FicFactModifEpure into FicFactModifGenere, keeping only a
        /// 59-character first line (or an empty line in its place) and the invoices whose
        /// first-line number a query lists. Each rewritten first line adds its amount to one of two
        /// totals, which are saved to MoteurPreface; the rows of a second query go to
        /// FicFactModifListe, and the counts are refreshed through LoadInvoiceCounts. It returns
        /// false on an empty archive, on a listed position past the end of the file, on a count
        /// failure or on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ApplyCancelledInvoices()
        {
            SQLiteConnection Cnx00 = null;
            SQLiteCommand Cmd00 = null;
            StreamReader ArchiveEpure = null;
            StreamWriter ArchiveModif = null;
            StreamWriter ArchiveListe = null;
            SQLiteDataReader lecture = null;
            SQLiteDataReader lecture2 = null;

            string requete = string.Empty;

            Int64 MontantAnnule = 0;
            Int64 MontantRemplace = 0;

            string ZoneModifiable = null;

            try
            {
                // A false result here returns false before any connection, reader or file is
                // opened, so the finally block has nothing to close.
                if (!AccessControl.rfEvI6991mlchadIuF.af()) { return false; }

                string CtxString;
                // The connection string is two StringTable values placed around the database path
                // in paramSQLite.baseSQLite; the other two methods build theirs the same way.
                CtxString = StringResources.StringTable.ntX7tCa7A(84124) + paramSQLite.baseSQLite + StringResources.StringTable.ntX7tCa7A(84152);
                Cnx00 = new SQLiteConnection(CtxString);
                Cnx00.Open();
                Cmd00 = Cnx00.CreateCommand();


                requete = StringResources.StringTable.ntX7tCa7A(84226);
                Cmd00.CommandText = requete;
                // This reader stays open for the whole streaming loop; column 1 of each row is
                // taken as the line number, in the archive, of an invoice's first line.
                lecture = Cmd00.ExecuteReader();

                // Lecture de l'archive et modification par copie sous l'espace de travail.
                ArchiveEpure = new StreamReader(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactModifEpure, System.Text.Encoding.Default);
                // Opened with append false, so each call overwrites the previous output; the
                // reader and the writers all use System.Text.Encoding.Default.
                ArchiveModif = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactModifGenere, false, System.Text.Encoding.Default);

                // CompteurLigne is the 1-based number of the line currently held in UneLigne;
                // every ReadLine below is paired with an increment so the two stay in step.
                Int64 CompteurLigne = 0;
                string UneLigne = string.Empty;
                string ChaineCle = string.Empty;
                bool ReEcriture = true;


                UneLigne = ArchiveEpure.ReadLine();

                if (UneLigne != null)
                {
                    CompteurLigne += 1;
                    // A first line exactly 59 characters long is copied as is, and the next line
                    // becomes the first candidate, numbered 2. Any other first line is replaced by
                    // an empty output line but stays in UneLigne as candidate number 1. A file
                    // with nothing after a 59-character line returns false.
                    if (UneLigne.Length == 59)
                    {
                        ArchiveModif.WriteLine(UneLigne);
                        UneLigne = ArchiveEpure.ReadLine();
                        CompteurLigne += 1;
                        if (UneLigne == null) { return false; }
                    }
                    else
                    { ArchiveModif.WriteLine(""); }
                    int NumeroFacturePrecedente = 0;
                    // Rows must arrive in ascending line order, since the archive is only read
                    // forward. A row whose number is below CompteurLigne is never matched, and
                    // reading runs to the end of the file, which returns false. A query with no
                    // rows writes nothing past the first line and still returns true if the count
                    // step succeeds.
                    while (lecture.Read())
                    {
                        // ReEcriture is reset for each row. The inner loop clears it once the
                        // matched invoice has been copied, which hands control back to fetch the
                        // next row. Once a copy reaches end of file, UneLigne is null and every
                        // later row skips the inner loop.
                        ReEcriture = true;

                        ChaineCle = lecture[1].ToString();

                        while ((UneLigne != null) && (ReEcriture != false))
                        {
                            if (Convert.ToDouble(ChaineCle) == CompteurLigne)
                            {
                                // Ligne identifiante facture.
                                if ((UneLigne).Substring(0, 1) == StringResources.StringTable.ntX7tCa7A(84338))

                                {
                                    // Reecriture de la ligne identifiante, après suppression des indicateurs d'ANO et de liste d'erreurs. (pas de blancs de sécurité)
                                    string lignemodif = string.Empty;
                                    // Only a matched line whose first character equals that
                                    // StringTable value is rewritten and written; otherwise the
                                    // line itself is dropped, yet the lines after it are still
                                    // copied. The rewrite keeps index 0, puts another StringTable
                                    // value in place of index 1 and keeps everything from index 2.
                                    lignemodif = UneLigne.Substring(0, 1) + StringResources.StringTable.ntX7tCa7A(84344) + UneLigne.Substring(2);
                                    ArchiveModif.WriteLine(lignemodif);
                                    // The character at index 40 selects the total. If it equals a
                                    // StringTable value, the eight characters at indexes 88 to 95
                                    // go to MontantAnnule; otherwise they go to MontantRemplace. A
                                    // field of 00012345 adds 12345. A line shorter than 96
                                    // characters, or a non-numeric field, throws into the catch
                                    // block.
                                    ZoneModifiable = UneLigne.Substring(40, 1);
                                    if (ZoneModifiable == StringResources.StringTable.ntX7tCa7A(84350))
                                    {
                                        MontantAnnule = MontantAnnule + (Convert.ToInt32((UneLigne).Substring(88, 8)));
                                    }
                                    else
                                    {
                                        MontantRemplace = MontantRemplace + (Convert.ToInt32((UneLigne).Substring(88, 8)));
                                    }

                                }
                                NumeroFacturePrecedente = Convert.ToInt32((UneLigne).Substring(30, 9));

                                // Lecture de toutes les lignes de la facture.
                                while ((UneLigne = ArchiveEpure.ReadLine()) != null)
                                {
                                    // Lines are copied unchanged until one whose first character
                                    // equals a StringTable value. That line opens the next
                                    // invoice, so it is not written but kept in UneLigne, with its
                                    // number in CompteurLigne, for the next row. An empty line
                                    // makes Substring throw.
                                    CompteurLigne += 1;
                                    // Test pour se positionner sur facture identifiée dans la table.
                                    if ((UneLigne).Substring(0, 1) != StringResources.StringTable.ntX7tCa7A(84356))
                                    {
                                        ArchiveModif.WriteLine(UneLigne);
                                    }
                                    else
                                    {
                                        ReEcriture = false;
                                        break;
                                    }
                                }
                            
                            }
                            else
                            {
                            // Lines that no row selects are left out of the output. Reaching the
                            // end of the file before the row's line number returns false, and the
                            // partly written output is closed in finally.
                            UneLigne = ArchiveEpure.ReadLine();
                            CompteurLigne += 1;
                            if (UneLigne == null) { return false;}
                            }

                        }

                    }
                    // Fermer le reader sur la table à traiter.
                    lecture.Close();

                    // The totals are stored only when every row has been processed; an early
                    // return leaves the previous values in MoteurPreface.
                    MoteurPreface.ChaineMontantFactAnnule = MontantAnnule;
                    MoteurPreface.ChaineMontantFactRemplace = MontantRemplace;

                    // Ecriture de la liste à des fins d'information.
                    ArchiveListe = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactModifListe, false, System.Text.Encoding.Default);
                    // The list file, overwritten on each call, starts with one StringTable line,
                    // followed by column 0 of each row of the second query, one per line.
                    ArchiveListe.WriteLine(StringResources.StringTable.ntX7tCa7A(84362));

                    requete = StringResources.StringTable.ntX7tCa7A(84384);
                    Cmd00.CommandText = requete;
                    lecture2 = Cmd00.ExecuteReader();

                    int NumeroLigne = 0;

                    while (lecture2.Read())
                    {
                        ArchiveListe.WriteLine(lecture2[0].ToString());
                        NumeroLigne++;
                    }



                    // LoadInvoiceCounts opens its own connection to the same database and sets the
                    // two counts summed just below, so it has to run first. If it fails, this
                    // method returns false after the message box shown by LoadInvoiceCounts.
                    if (!LoadInvoiceCounts())
                    {
                        return false;
                    }

                    // Mise à jour des compteurs applicatif
                    Int32 cptFactures = MoteurPreface.EntierNbFacturesModifies + MoteurPreface.EntierNbFacturesSupprimees;
                    if (cptFactures > 0)
                    {
                        MoteurPreface.FicFactModifVide = false;
                    }
                    return true;
                }

                // Reached only when the archive is empty.
                return false;
            }
            catch (Exception ex)
            {
                // The user sees a StringTable message, a blank line and the exception text, and
                // the caller gets false.
                string message = StringResources.StringTable.ntX7tCa7A(84530);
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, StringResources.StringTable.ntX7tCa7A(84776), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Each resource is closed only if it was created, which covers an early return or
                // an exception at any step; the connection is closed only while its state is Open.
                if (ArchiveEpure != null)
                    ArchiveEpure.Close();
                if (ArchiveModif != null)
                    ArchiveModif.Close();
                if (ArchiveListe != null)
                    ArchiveListe.Close();
                if (lecture != null)
                    lecture.Close();
                if (lecture2 != null)
                    lecture2.Close();
                if (Cmd00 != null)
                    Cmd00.Dispose();
                if (Cnx00 != null && Cnx00.State == System.Data.ConnectionState.Open)
                    Cnx00.Close();
            }
        }

        /// <summary>
        /// Builds two temporary id lists in the database and then writes flagged and renumbered
        /// copies of two archive files, logging a timestamp to FicFactLogModifies after each stage.
        /// The first pass copies invoices from FicFactArchiveEpure, selected by line position, into
        /// FicFactModifAuto with index 40 changed, and lists their numbers. The second pass copies
        /// invoices from FicFactCompletEpure into FicFactNewAuto under new sequential numbers. It
        /// returns false when an index step fails, when a selected position lies past the end of a
        /// file, when the second file is empty, or on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ProcessAutoInvoices()
        {
            SQLiteConnection Cnx00 = null;
            SQLiteCommand Cmd00 = null;
            SQLiteCommand Cmd01 = null;
            SQLiteCommand Cmd02 = null;
            
            Int32 indexsorite = 0;
            StreamWriter LogWriter = null;
            StreamReader ArchiveEpure = null;
            StreamReader CompletEpure = null;
            StreamWriter ArchiveAuto = null;
            StreamWriter ArchiveAutoList = null;
            StreamWriter CompletAuto = null;
            StreamWriter CompletAutoList = null;
            SQLiteDataReader lecture1 = null;
            SQLiteDataReader lecture2 = null;
            SQLiteDataReader lecturePositions = null;
            SQLiteDataReader lecture4 = null;
            SQLiteDataReader lecture5 = null;

            string Cmd00Sql = null;
            int NumeroFacture;
            DateTime HeureLog;
            HeureLog = new DateTime();
            string requete = string.Empty;
            Dictionary<string, int> NouvellesFactures = new Dictionary<string, int>();
            Dictionary<string, int> FacturesSorties = new Dictionary<string, int>();



            try
            {
                // Reset to true before any work; only a run whose first pass matches at least one
                // line clears it again at the end.
                Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactModifVide = true;

                HeureLog = DateTime.Now;
                // Opening with append false empties the log once. Each later entry closes the
                // writer and reopens it in append mode, and that close flushes the previous
                // timestamp to disk before the next stage starts.
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, false, System.Text.Encoding.Default);
                string CtxString;
                CtxString = StringResources.StringTable.ntX7tCa7A(84930) + paramSQLite.baseSQLite + StringResources.StringTable.ntX7tCa7A(84958);
                Cnx00 = new SQLiteConnection(CtxString);
                LogWriter.Close();
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                LogWriter.WriteLine(StringResources.StringTable.ntX7tCa7A(85032) + HeureLog.ToString());
                Cnx00.Open();

                // Separate commands are kept because the nested queries below run while the
                // readers of the outer commands are still open.
                Cmd00 = Cnx00.CreateCommand();
                Cmd01 = Cnx00.CreateCommand();
                Cmd02 = Cnx00.CreateCommand();
                SQLiteCommand cmd10 = Cnx00.CreateCommand();

                Cmd00Sql = StringResources.StringTable.ntX7tCa7A(85172);
                Cmd00.CommandText = Cmd00Sql;
                Cmd00.ExecuteNonQuery();

                Cmd00Sql = StringResources.StringTable.ntX7tCa7A(85448);
                Cmd00.CommandText = Cmd00Sql;
                Cmd00.ExecuteNonQuery();

                // A false result from IndexationRSF.CreationIndexArchiveTemp ends this method with
                // false, leaving FicFactModifVide at true.
                if (!Quatevia.Pmsi.Lamda.Donnees.IndexationRSF.CreationIndexArchiveTemp())
                {
                    return false;
                }
                
                HeureLog = DateTime.Now;
                LogWriter.Close();
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                LogWriter.WriteLine(StringResources.StringTable.ntX7tCa7A(85636) + HeureLog.ToString());
                // Application.DoEvents lets the window process pending messages between long
                // stages, since all of this work runs on the calling thread.
                Application.DoEvents();

                // Sélection de l'id facture dans les factures non retenues (diagnostics positifs)
                Cmd00Sql = StringResources.StringTable.ntX7tCa7A(85784);
                Cmd00Sql += StringResources.StringTable.ntX7tCa7A(86052);
                Cmd00Sql += StringResources.StringTable.ntX7tCa7A(86232);

                Cmd00.CommandText = Cmd00Sql;
                lecture1 = Cmd00.ExecuteReader();

                // For each row of the outer query, a second query is built by string.Format from
                // one of its columns. For each row of that query, a third is built from columns of
                // both, and every value from the innermost reader becomes a key of
                // FacturesSorties. The dictionary serves as a set: the ContainsKey test drops
                // duplicates, and the stored value is always 0.
                while (lecture1.Read())
                {
                    Cmd00Sql = string.Format(StringResources.StringTable.ntX7tCa7A(86332), lecture1[StringResources.StringTable.ntX7tCa7A(86482)]);
                    Cmd01.CommandText = Cmd00Sql;
                    lecture2 = Cmd01.ExecuteReader();
                    while (lecture2.Read())
                    {
                        Cmd00Sql = string.Format(StringResources.StringTable.ntX7tCa7A(86498), lecture1[StringResources.StringTable.ntX7tCa7A(86702)], lecture2[StringResources.StringTable.ntX7tCa7A(86718)]);
                        Cmd02.CommandText = Cmd00Sql;
                        lecturePositions = Cmd02.ExecuteReader();
                        while (lecturePositions.Read())
                        {
                            if (!(FacturesSorties.ContainsKey(lecturePositions[StringResources.StringTable.ntX7tCa7A(86738)].ToString())))
                            { FacturesSorties.Add(lecturePositions[StringResources.StringTable.ntX7tCa7A(86768)].ToString(), 0); }
                        }
                        // Each inner reader is closed before its command is reused for the next
                        // outer row.
                        if (lecturePositions != null) { lecturePositions.Close(); }
                    }
                    if (lecture2 != null) { lecture2.Close(); }
                }

                if (lecture1 != null) { lecture1.Close(); }

                HeureLog = DateTime.Now;
                LogWriter.Close();
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                LogWriter.WriteLine(StringResources.StringTable.ntX7tCa7A(86798) + HeureLog.ToString());
                Application.DoEvents();

                // All keys are inserted by one command whose single parameter is reassigned per
                // key, inside one transaction. If an insert throws, the transaction is disposed
                // without Commit and none of the rows is kept.
                using (SQLiteTransaction transaction = Cnx00.BeginTransaction())
                {
                    using (SQLiteCommand command = Cnx00.CreateCommand())
                    {
                        SQLiteParameter parameter = new SQLiteParameter();

                        command.CommandText = StringResources.StringTable.ntX7tCa7A(86880);
                        command.Parameters.Add(parameter);
                        foreach (KeyValuePair<string, int> entry in FacturesSorties)
                        {
                            parameter.Value = entry.Key;
                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                }

                HeureLog = DateTime.Now;
                LogWriter.Close();
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                LogWriter.WriteLine(StringResources.StringTable.ntX7tCa7A(87024) + HeureLog.ToString());
                Application.DoEvents();

                Cmd00Sql = StringResources.StringTable.ntX7tCa7A(87106);
                Cmd00.CommandText = Cmd00Sql;
                Cmd00.ExecuteNonQuery();

                Cmd00Sql = StringResources.StringTable.ntX7tCa7A(87382);
                Cmd00.CommandText = Cmd00Sql;
                Cmd00.ExecuteNonQuery();

                Cmd00Sql = StringResources.StringTable.ntX7tCa7A(87570);
                Cmd00Sql += StringResources.StringTable.ntX7tCa7A(87668);
                Cmd00Sql += StringResources.StringTable.ntX7tCa7A(87788);
                Cmd00Sql += StringResources.StringTable.ntX7tCa7A(87986);
                Cmd00Sql += StringResources.StringTable.ntX7tCa7A(88080);
                Cmd00Sql += StringResources.StringTable.ntX7tCa7A(88256);

                Cmd00.CommandText = Cmd00Sql;
                Cmd00.ExecuteNonQuery();

                // Same contract as the archive index step: a false result ends the method with
                // false.
                if (!Quatevia.Pmsi.Lamda.Donnees.IndexationRSF.CreationIndexCompletTemp())
                {
                    return false;
                }

                HeureLog = DateTime.Now;
                LogWriter.Close();
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                LogWriter.WriteLine(StringResources.StringTable.ntX7tCa7A(88368) + HeureLog.ToString());
                Application.DoEvents();
                // Sélection de l'id facture dans les factures non retenues (diagnostics positifs)
                Cmd00Sql = StringResources.StringTable.ntX7tCa7A(88510);
                Cmd00Sql += StringResources.StringTable.ntX7tCa7A(88778);
                Cmd00Sql += StringResources.StringTable.ntX7tCa7A(88958);

                Cmd00.CommandText = Cmd00Sql;
                lecture1 = Cmd00.ExecuteReader();

                // Same three-level gathering as for FacturesSorties, here filling
                // NouvellesFactures; the two sets are kept apart and inserted by separate
                // transactions.
                while (lecture1.Read())
                {
                    Cmd00Sql = string.Format(StringResources.StringTable.ntX7tCa7A(89058), lecture1[StringResources.StringTable.ntX7tCa7A(89208)]);
                    Cmd01.CommandText = Cmd00Sql;
                    lecture2 = Cmd01.ExecuteReader();
                    while (lecture2.Read())
                    {
                        Cmd00Sql = string.Format(StringResources.StringTable.ntX7tCa7A(89224), lecture1[StringResources.StringTable.ntX7tCa7A(89428)], lecture2[StringResources.StringTable.ntX7tCa7A(89444)]);
                        Cmd02.CommandText = Cmd00Sql;
                        lecturePositions = Cmd02.ExecuteReader();
                        while (lecturePositions.Read())
                        {
                            if (!(NouvellesFactures.ContainsKey(lecturePositions[StringResources.StringTable.ntX7tCa7A(89464)].ToString())))
                            { NouvellesFactures.Add(lecturePositions[StringResources.StringTable.ntX7tCa7A(89494)].ToString(), 0); }
                        }
                        if (lecturePositions != null) { lecturePositions.Close(); }
                    }
                    if (lecture2 != null) { lecture2.Close(); }
                }

                if (lecture1 != null) { lecture1.Close(); }
                HeureLog = DateTime.Now;
                LogWriter.Close();
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                LogWriter.WriteLine(StringResources.StringTable.ntX7tCa7A(89524) + HeureLog.ToString());
                Application.DoEvents();

                // Same single-parameter batch insert, committed only after every key of
                // NouvellesFactures has gone through.
                using (SQLiteTransaction transaction = Cnx00.BeginTransaction())
                {
                    using (SQLiteCommand command = Cnx00.CreateCommand())
                    {
                        SQLiteParameter parameter = new SQLiteParameter();

                        command.CommandText = StringResources.StringTable.ntX7tCa7A(89606);
                        command.Parameters.Add(parameter);
                        foreach (KeyValuePair<string, int> entry in NouvellesFactures)
                        {
                            parameter.Value = entry.Key;
                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                }

                HeureLog = DateTime.Now;
                LogWriter.Close();
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                LogWriter.WriteLine(StringResources.StringTable.ntX7tCa7A(89750) + HeureLog.ToString());
                Application.DoEvents();

                // Lecture de l'archive et modification par copie sous l'espace de travail.
                ArchiveEpure = new StreamReader(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactArchiveEpure, System.Text.Encoding.Default);
                ArchiveAuto = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactModifAuto, false, System.Text.Encoding.Default);
                ArchiveAutoList = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactModifAutoListe, false, System.Text.Encoding.Default);



                Int32 CompteurLigne = 0;
                string UneLigne = string.Empty;
                string CopieLigne = string.Empty;
                string ChaineCle = string.Empty;
                string FinDeLigne = string.Empty;
                bool ReEcriture = true;

                Cmd00Sql = StringResources.StringTable.ntX7tCa7A(89832);
                Cmd00.CommandText = Cmd00Sql;
                // Column 1 of each row is the line number of an invoice's first line, compared
                // with CompteurLigne exactly as in ApplyCancelledInvoices, so rows must come in
                // ascending order.
                lecture4 = Cmd00.ExecuteReader();

                UneLigne = ArchiveEpure.ReadLine();
                // An empty archive skips this pass and the method goes on to the second file. A
                // 59-character first line is copied unless it equals a StringTable value. Any
                // other first line is not written but becomes candidate number 1.
                if (UneLigne != null)
                {
                    CompteurLigne += 1;
                    if (UneLigne.Length == 59)
                    {
                        if (UneLigne != StringResources.StringTable.ntX7tCa7A(89978))
                        {
                            ArchiveAuto.WriteLine(UneLigne);
                        }
                        UneLigne = ArchiveEpure.ReadLine();
                        if (UneLigne == null) { return false; }
                        CompteurLigne += 1;
                    }

                    int NumeroFacturePrecedente = 0;
                    int DerniereFactureListee = -1;
                    // The list title is written even when the query returns no rows.
                    ArchiveAutoList.WriteLine(StringResources.StringTable.ntX7tCa7A(90100));
                    while (lecture4.Read())
                    {
                        ReEcriture = true;

                        ChaineCle = lecture4[1].ToString();

                        while ((UneLigne != null) && (ReEcriture != false))
                        {
                            Boolean ValeurTest = (Convert.ToDouble(ChaineCle) == CompteurLigne);
                            if (ValeurTest)
                            {
                                // indexsorite counts the matched positions of this pass and later
                                // becomes EntierNbFactAutoSupprimees.
                                indexsorite++;
                                NumeroFacture = Convert.ToInt32((UneLigne).Substring(30, 9));

                                // Since DerniereFactureListee is -1 here, the nine characters at
                                // indexes 30 to 38 are listed for each match. A nine-digit value
                                // such as 999999999 still fits in an Int32.
                                if (NumeroFacture != DerniereFactureListee)
                                { ArchiveAutoList.WriteLine((UneLigne).Substring(30, 9)); }
                                // The copy replaces only index 40, the same position
                                // ApplyCancelledInvoices reads to pick a total. It takes 40
                                // characters, then a StringTable value, then everything from index
                                // 41; for a 120-character line that is 40 characters, the value,
                                // and 79 characters. Lines shorter than 41 characters throw.
                                CopieLigne = (UneLigne).Substring(0, 40) + StringResources.StringTable.ntX7tCa7A(90122);
                                CopieLigne += UneLigne.Substring(41, UneLigne.Length - 41);

                                ArchiveAuto.WriteLine(CopieLigne);

                                // Lecture de toutes les lignes de la facture.

                                while ((UneLigne = ArchiveEpure.ReadLine()) != null)
                                {
                                    // Body lines pass unchanged; the next line starting with the
                                    // StringTable marker stops the copy and stays in UneLigne as
                                    // the next candidate.
                                    CompteurLigne += 1;
                                    // Test pour se positionner sur facture identifiée dans la table.
                                    if ((UneLigne).Substring(0, 1) != StringResources.StringTable.ntX7tCa7A(90128))
                                    {
                                        ArchiveAuto.WriteLine(UneLigne);
                                    }
                                    else
                                    {
                                        ReEcriture = false;
                                        break;
                                    }
                                }

                            }
                            else
                            {
                                // Skipped lines are not written. Running out of lines before the
                                // row's position returns false, leaving FicFactModifAutoVide and
                                // the counters unchanged.
                                UneLigne = ArchiveEpure.ReadLine();
                                if (UneLigne == null) { return false;}
                                CompteurLigne += 1;


                            }

                        }
                    }

                }

                HeureLog = DateTime.Now;
                LogWriter.Close();
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                LogWriter.WriteLine(StringResources.StringTable.ntX7tCa7A(90134) + HeureLog.ToString());

                // Closing lecture4 ends the first query before Cmd00 runs the next one.
                if (lecture4 != null)
                    lecture4.Close();
                Application.DoEvents();

                //Lecture du CompletTemp
                CompletEpure = new StreamReader(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactCompletEpure, System.Text.Encoding.Default);
                CompletAuto = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactNewAuto, true, System.Text.Encoding.Default);
                CompletAutoList = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactNewAutoListe, true, System.Text.Encoding.Default);



                CompteurLigne = 0;
                UneLigne = string.Empty;

                ChaineCle = string.Empty;

                ReEcriture = true;

                UneLigne = CompletEpure.ReadLine();
                // An empty file here returns false, whereas an empty archive in the first pass was
                // simply skipped.
                if (UneLigne == null) { return false; }
                CompteurLigne += 1;

                // Same handling of a 59-character first line as in the first pass, checked against
                // its own StringTable value; a file with nothing after it returns false.
                if (UneLigne.Length == 59)
                {
                    if (UneLigne != StringResources.StringTable.ntX7tCa7A(90202))
                    {
                        CompletAuto.WriteLine(UneLigne);
                    }
                    UneLigne = CompletEpure.ReadLine();
                    if (UneLigne == null) { return false; }
                    CompteurLigne += 1;
                }




                // Increment numbers the invoices copied in this pass and ends up as the count of
                // new invoices.
                int Increment = 0;


                Cmd00Sql = StringResources.StringTable.ntX7tCa7A(90324);
                Cmd00.CommandText = Cmd00Sql;
                lecture5 = Cmd00.ExecuteReader();

                while (lecture5.Read())
                {
                    ReEcriture = true;

                    ChaineCle = lecture5[1].ToString();

                    while ((UneLigne != null) && (ReEcriture != false))
                    {
                        // The row's line number is compared as a double with CompteurLigne, as in
                        // the first pass.
                        if (Convert.ToDouble(ChaineCle) == CompteurLigne)
                        {
                            // Increment rises before use, so the first invoice gets 1. Its first
                            // line is rebuilt from indexes 0 to 29, a StringTable value, Increment
                            // padded to seven digits, the character at index 39, another
                            // StringTable value and the rest from index 41. The third invoice gets
                            // 0000003. From 10000000 on, PadLeft adds nothing, so the number takes
                            // eight digits and shifts the rest of the line.
                            Increment = Increment + 1;

                            //Recopie de l'enregistrement d'identification de facture sur 59 carac.

                            CopieLigne = UneLigne.Substring(0, 30);
                            CopieLigne = CopieLigne + StringResources.StringTable.ntX7tCa7A(90470) + Increment.ToString().PadLeft(7, '0');
                            CopieLigne = CopieLigne + UneLigne.Substring(39, 1) + StringResources.StringTable.ntX7tCa7A(90478);
                            CopieLigne += UneLigne.Substring(41, UneLigne.Length - 41);
                            CompletAuto.WriteLine(CopieLigne);


                            // The list takes the original number from the unmodified line, so the
                            // nth number written during one call matches new number n.
                            CompletAutoList.WriteLine(UneLigne.Substring(30, 9));

                            // Lecture de toutes les lignes de la facture.

                            while ((UneLigne = CompletEpure.ReadLine()) != null)
                            {
                                // Body lines are renumbered too. Each keeps indexes 0 to 27, then
                                // a StringTable value and the same seven-digit Increment, then
                                // everything from index 37, so indexes 28 to 36 are replaced. With
                                // Increment 3, every body line of that invoice carries 0000003.
                                // Lines shorter than 37 characters throw.
                                CompteurLigne += 1;

                                // Test pour se positionner sur facture identifiée dans la table.
                                if ((UneLigne).Substring(0, 1) != StringResources.StringTable.ntX7tCa7A(90484))
                                {
                                    //Recopie des enregistrements des actes.
                                    FinDeLigne = UneLigne.Substring(0, 28) + StringResources.StringTable.ntX7tCa7A(90490) + Increment.ToString().PadLeft(7, '0') + UneLigne.Substring(37);
                                    CompletAuto.WriteLine(FinDeLigne);

                                }
                                else
                                {
                                    ReEcriture = false;
                                    break;
                                }
                            }

                        }
                        else
                        {
                            // Unselected lines are dropped. Reaching the end before the row's
                            // position returns false, and any lines already appended during this
                            // run stay in FicFactNewAuto.
                            UneLigne = CompletEpure.ReadLine();
                            CompteurLigne += 1;

                            if (UneLigne == null) { 
                                return false;
                            }

                        }

                    }


                }

                // Mise à jour des compteurs applicatif
                if (Increment > 0)
                {
                    // Cleared only when at least one invoice was renumbered.
                    Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactNewAutoVide = false;
                }


                // A positive indexsorite means the first pass matched at least one position, which
                // clears the flag for FicFactModifAuto.
                if (indexsorite > 0)
                
                {
                    Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactModifAutoVide = false;
                }

                HeureLog = DateTime.Now;
                LogWriter.Close();
                LogWriter = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                LogWriter.WriteLine(StringResources.StringTable.ntX7tCa7A(90498) + HeureLog.ToString());
                if (lecture5 != null)
                    lecture5.Close();
                Application.DoEvents();

                // Increment is added to the running total of new invoices, while the removed count
                // is replaced by indexsorite. These updates and the clearing of FicFactModifVide
                // happen only when the first pass matched something, so a run where only the
                // second pass finds invoices leaves them as they were.
                if (indexsorite > 0)
                {
                    Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactModifVide = false;
                    Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.EntierNbFactAutoNouvelles =
                        Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.EntierNbFactAutoNouvelles + Increment;
                    Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.EntierNbFactAutoSupprimees = indexsorite;
                }


                // Reached after both passes; the last log entry is flushed when finally closes the
                // writer.
                return true;
            }
            catch (Exception ex)
            {
                // Same reporting as the other methods: a StringTable message, a blank line, then
                // the exception text.
                string message = StringResources.StringTable.ntX7tCa7A(90570);
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, StringResources.StringTable.ntX7tCa7A(90816), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Each writer, reader and the first command are closed only if created, and the
                // connection only while it is Open; closing LogWriter also flushes the last
                // timestamp.
                if (LogWriter != null)
                    LogWriter.Close();
                if (ArchiveEpure != null)
                    ArchiveEpure.Close();
                if (CompletEpure != null)
                    CompletEpure.Close();
                if (ArchiveAuto != null)
                    ArchiveAuto.Close();
                if (ArchiveAutoList != null)
                    ArchiveAutoList.Close();
                if (CompletAuto != null)
                    CompletAuto.Close();
                if (CompletAutoList != null)
                    CompletAutoList.Close();
                if (lecture4 != null)
                    lecture4.Close();
                if (lecture5 != null)
                    lecture5.Close();
                if (Cmd00 != null)
                    Cmd00.Dispose();
                if (Cnx00 != null && Cnx00.State == System.Data.ConnectionState.Open)
                    Cnx00.Close();

            }
        }

        /// <summary>
        /// Runs a fixed sequence of StringTable statements on one command of its own connection and
        /// reads two single-value results into EntierNbFacturesModifies and
        /// EntierNbFacturesSupprimees. If a step fails after the first count is stored, that count
        /// stays updated, the second keeps its old value, and false is returned after a message
        /// box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool LoadInvoiceCounts()
        {
            SQLiteConnection Cnx00 = null;
            SQLiteCommand Cmd00 = null;
            SQLiteDataReader Lect01 = null;
            SQLiteDataReader Lect02 = null;

            string requete = string.Empty;

            try
            {
                string Ctxt00;
                Ctxt00 = StringResources.StringTable.ntX7tCa7A(90970) + paramSQLite.baseSQLite + StringResources.StringTable.ntX7tCa7A(90998);
                Cnx00 = new SQLiteConnection(Ctxt00);
                Cnx00.Open();
                Cmd00 = Cnx00.CreateCommand();

                // Two preparatory statements, then one built from five StringTable parts, run
                // before the first count is read.
                Cmd00.CommandText = StringResources.StringTable.ntX7tCa7A(91072);
                Cmd00.ExecuteNonQuery();

                Cmd00.CommandText = StringResources.StringTable.ntX7tCa7A(91174);
                Cmd00.ExecuteNonQuery();

                requete = StringResources.StringTable.ntX7tCa7A(91308);
                requete += StringResources.StringTable.ntX7tCa7A(91462);
                requete += StringResources.StringTable.ntX7tCa7A(91600);
                requete += StringResources.StringTable.ntX7tCa7A(91736);
                requete += StringResources.StringTable.ntX7tCa7A(91886);

                Cmd00.CommandText = requete;
                Cmd00.ExecuteNonQuery();

                requete = StringResources.StringTable.ntX7tCa7A(92078);
                Cmd00.CommandText = requete;

                Lect01 = Cmd00.ExecuteReader();
                // An empty result leaves no current row, so Lect01[0] throws; a NULL value makes
                // Convert.ToInt32 throw on DBNull. Both land in the catch block.
                Lect01.Read();
                Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.EntierNbFacturesModifies = Convert.ToInt32(Lect01[0]);
                // The reader is closed before the same command runs its next statement.
                Lect01.Close();

                Cmd00.CommandText = StringResources.StringTable.ntX7tCa7A(92152);
                Cmd00.ExecuteNonQuery();

                // The second count follows the same shape: a five-part statement and one more
                // statement run before the single-value query.
                requete = StringResources.StringTable.ntX7tCa7A(92254);
                requete += StringResources.StringTable.ntX7tCa7A(92408);
                requete += StringResources.StringTable.ntX7tCa7A(92546);
                requete += StringResources.StringTable.ntX7tCa7A(92682);
                requete += StringResources.StringTable.ntX7tCa7A(92832);

                Cmd00.CommandText = requete;
                Cmd00.ExecuteNonQuery();

                requete = StringResources.StringTable.ntX7tCa7A(93024);
                Cmd00.CommandText = requete;
                Cmd00.ExecuteNonQuery();

                requete = StringResources.StringTable.ntX7tCa7A(93190);
                Cmd00.CommandText = requete;
                Lect02 = Cmd00.ExecuteReader();
                Lect02.Read();
                // Lect02 stays open until finally, which closes it after the count has been
                // stored.
                Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.EntierNbFacturesSupprimees = Convert.ToInt32(Lect02[0]);

                return true;
            }
            catch (Exception ex)
            {
                string message = StringResources.StringTable.ntX7tCa7A(93264);
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, StringResources.StringTable.ntX7tCa7A(93510), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The connection is closed only if it reached the Open state, so a failure in Open
                // itself skips the close.
                if (Lect01 != null) { Lect01.Close(); }
                if (Lect02 != null) { Lect02.Close(); }
                if (Cmd00 != null) { Cmd00.Dispose(); }
                if (Cnx00 != null && Cnx00.State == System.Data.ConnectionState.Open) { Cnx00.Close(); }
            }
        }
    }
}
