/*
 * Builds record files by reading fixed-width text files forward, line by line, and copying only
 * the records whose line numbers come back, in order, from SQLite queries. GenererFichier checks
 * the rules, copies the selected records from MoteurPreface.FicFactModifEpure, adds up two amount
 * totals and then calls RenseignerNbExportes to get the modified and deleted counts.
 * GenererFichierAuto first rebuilds work tables and indexes, collects distinct keys through
 * three-level nested queries and writes them back in transactions. It then pulls matching records
 * from the archive file and from the complete file, and gives the complete-file records new
 * sequence numbers. Results go out only through static fields of MoteurPreface, whose file paths
 * must be set before any call, and failures end in a false return, often after a message box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Lamda.Donnees;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Metier.Preface.Traitement
{
    /// <summary>
    /// Static helper with no fields of its own: every working value is a method local, and results
    /// are shared only through MoteurPreface statics.
    /// </summary>
    internal class TraiterRSFModif
    {
        /// <summary>
        /// Génération du fichier de facture à modifier
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GenererFichier()
        {
            // Every resource starts as null so the finally block can close exactly the ones that
            // were opened before an early return or an exception.
            SQLiteConnection maConnection = null;
            SQLiteCommand cmd = null;
            StreamReader Fread = null;
            StreamWriter FreadWrite = null;
            StreamWriter fichierListeFactModif = null;
            SQLiteDataReader TableTry = null;
            SQLiteDataReader leBase = null;
            string MaRequete = String.Empty;
            // Running sums of the eight-character amount at indexes 95-102 of the selected start
            // lines; each amount is parsed with Convert.ToInt32, so a field that is not an integer
            // throws and ends in the catch block.
            long ChaineMontantFactAnnule = 0;
            long ChaineMontantFacRemplace = 0;
            try
            {
                // Returns false before any file or database is touched when
                // ControleRSFModif.ApplyRules fails; no message is shown here.
                if (!ControleRSFModif.ApplyRules())
                {
                    return false;
                }
                // The connection string wraps the database path from paramSQLite.BaseSQLite
                // between two fixed fragments; each method here builds it the same way and opens
                // its own connection.
                maConnection = new SQLiteConnection(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(36376) + paramSQLite.BaseSQLite + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(36404));
                maConnection.Open();
                cmd = maConnection.CreateCommand();
                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48348);
                cmd.CommandText = MaRequete;
                // Column 1 of this reader gives the wanted line numbers. They must come in
                // ascending order: the input is only read forward, so a number already passed is
                // never found and ends in a false return.
                TableTry = cmd.ExecuteReader();
                /* Renseigne suivi */
                Suivi.DateHeureDebut = DateTime.Now;
                // Starts the progress record for this step; Suivi.Renseigne closes it on the two
                // normal exits, but not on the early false returns.
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementGeneficFactModifGenere), PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48460), PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(19116));

                // The output file is overwritten on each run (append false); both files use the
                // platform default encoding.
                Fread = new StreamReader(MoteurPreface.FicFactModifEpure, System.Text.Encoding.Default);
                FreadWrite = new StreamWriter(MoteurPreface.FicFactModifGenere, false, System.Text.Encoding.Default);
                // 1-based number of the line now held in ligne; every ReadLine must be paired with
                // an increment, or the comparison with the query numbers shifts by one.
                long LigneEnCours = 0;
                string ligne = String.Empty;
                string ligneTry = String.Empty;
                bool SortieWhiletry = true;
                ligne = Fread.ReadLine();
                //On ecrit d'abord l'entête
                if (ligne != null)
                {
                    LigneEnCours++;
                    if (ligne.Length == 59)
                    {
                        FreadWrite.WriteLine(ligne);
                        ligne = Fread.ReadLine();
                        LigneEnCours++;
                        // A header with nothing after it is reported to the user and treated as
                        // failure.
                        if (ligne == null)
                        {
                            MessageBox.Show(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48528) + Environment.NewLine + Environment.NewLine +
                                 PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48664) + Environment.NewLine + Environment.NewLine +
                                 PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48778),
                                 PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48884), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                    else
                    {
                        FreadWrite.WriteLine("");
                    }
                    
                    // For each wanted number, the file is read forward until LigneEnCours reaches
                    // it, and then that block is copied.
                    while (TableTry.Read())
                    {
                        SortieWhiletry = true;
                        ligneTry = TableTry[1].ToString();
                        // SortieWhiletry turns false once the current block is copied and the
                        // start line of the next block has been read. That line stays in ligne for
                        // the next query row.
                        while (ligne != null & SortieWhiletry == true)
                        {
                            // The query value is parsed as a double and compared with the long
                            // counter; for example, "12" matches when LigneEnCours is 12.
                            if (Convert.ToDouble(ligneTry) == LigneEnCours)
                            {
                                // Only a matched line that begins with the block-start character
                                // is rewritten and added to a total. A matched line without it is
                                // not written, but the continuation lines after it are still
                                // copied.
                                if (ligne.Substring(0, 1) == PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0))
                                {
                                    string maxchaine = String.Empty;
                                    // Keeps the first character, puts the fixed string in place of
                                    // the character at index 1 and keeps everything from index 2
                                    // on.
                                    maxchaine = ligne.Substring(0, 1) + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49038) + ligne.Substring(2);
                                    FreadWrite.WriteLine(maxchaine);
                                    // The one-character flag at index 49 decides the total. A
                                    // match sends the amount to ChaineMontantFactAnnule and any
                                    // other value sends it to ChaineMontantFacRemplace. For
                                    // example, "00001250" adds 1250. A line shorter than 103
                                    // characters makes Substring throw.
                                    if (ligne.Substring(49, 1) == PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49044))
                                    {
                                        ChaineMontantFactAnnule = ChaineMontantFactAnnule + Convert.ToInt32(ligne.Substring(95, 8));

                                    }
                                    else
                                    {
                                        ChaineMontantFacRemplace = ChaineMontantFacRemplace + Convert.ToInt32(ligne.Substring(95, 8));
                                    }
                                }
                                // Copies continuation lines until the next line that begins with
                                // the block-start character. That line is read but not written,
                                // because it may or may not be the next wanted record.
                                while ((ligne = Fread.ReadLine()) != null)
                                {
                                    LigneEnCours++;
                                    // An empty line makes Substring throw here, and the method
                                    // ends in the catch block.
                                    if (ligne.Substring(0, 1) != PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0))
                                    {
                                        FreadWrite.WriteLine(ligne);
                                    }
                                    else
                                    {
                                        SortieWhiletry = false;
                                        break;
                                    }

                                }

                            }
                            else
                            {
                                // Not the wanted line yet, so move forward one line. Reaching end
                                // of file first returns false with no message, and the Suivi
                                // record is left without its closing entry.
                                ligne = Fread.ReadLine();
                                LigneEnCours++;
                                if (ligne == null)
                                {
                                    return false;
                                }
                            }

                        }
                    }

                    // Closed here so that cmd can run the listing query next.
                    TableTry.Close();
                    // The totals reach MoteurPreface only after every wanted number was found; the
                    // early false returns leave the earlier values in place.
                    MoteurPreface.ChaineMontantFactAnnule = ChaineMontantFactAnnule;
                    MoteurPreface.ChaineMontantFactRemplace = ChaineMontantFacRemplace;
                    // The list file gets a fixed first line and then column 0 of each row returned
                    // by the listing query.
                    fichierListeFactModif = new StreamWriter(MoteurPreface.FicFactModifListe, false, System.Text.Encoding.Default);
                    fichierListeFactModif.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49050));
                    MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49072);
                    cmd.CommandText = MaRequete;
                    leBase = cmd.ExecuteReader();
                    while (leBase.Read())
                    {
                        fichierListeFactModif.WriteLine(leBase[0].ToString());
                    }
                    // Refreshes EntierNbFacturesModifies and EntierNbFacturesSupprimees, which the
                    // next test reads; if it returns false, this method returns false too.
                    if (!RenseignerNbExportes())
                    {
                        return false;
                    }
                    // This method only ever clears FicFactModifVide; GenererFichierAuto is the
                    // method here that sets it to true. For example, 2 modified plus 0 deleted
                    // gives 2 > 0, so the flag is cleared.
                    if (MoteurPreface.EntierNbFacturesModifies + MoteurPreface.EntierNbFacturesSupprimees > 0)
                    {
                        MoteurPreface.FicFactModifVide = false;
                    }
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementGeneficFactModifGenere), PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48460), PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(19116));
                    return true;

                }
                // Reached only when the purged input file is empty: the step is logged and false
                // is returned with no record written.
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementGeneficFactModifGenere), PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48460), PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(19116));
                return false;

            }
            catch (Exception ex)
            {
                // Any exception, such as a parse error or a short line, shows the exception text
                // and returns false; the finally block still releases every resource that was
                // opened.
                MessageBox.Show(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49218) + Environment.NewLine + Environment.NewLine + ex.Message,
                                PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49464), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            finally
            {
                // Streams are closed before the readers and the connection; closing the writers
                // flushes whatever was written, even when the method returned false.
                if (Fread != null) { Fread.Close(); }
                if (FreadWrite != null) { FreadWrite.Close(); }
                if (fichierListeFactModif != null) { fichierListeFactModif.Close(); }
                if (TableTry != null) { TableTry.Close(); }
                if (leBase != null) { leBase.Close(); }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (maConnection != null)
                {
                    maConnection.Close();
                }
            }
        }
        /// <summary>
        /// Runs in three stages on one connection: SQL preparation with two key searches written
        /// back in transactions, then extraction of the wanted records from the archive file, then
        /// extraction from the complete file with renumbering. Each stage is timestamped in the log
        /// file, and counters and flags change only if the method reaches its end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GenererFichierAuto()
        {
            SQLiteConnection maConnection = null;
            SQLiteCommand cmdDelete = null;
            SQLiteCommand cmdHcrIsHrs = null;
            SQLiteCommand cmdHcrIsHrsOrHcoIsHfoAndKey = null;
            SQLiteCommand cmdDeleteSubTot = null;
            // Counts the wanted records copied from the archive file; at the end it decides the
            // empty flags and becomes EntierNbFactAutoSupprimees.
            int jesuisunemechante = 0;

            StreamWriter Fwrite = null;
            StreamReader Fread = null;
            StreamReader FreadComp = null;
            StreamWriter fichierNonSup = null;
            StreamWriter fichierListeFactAutoModif = null;
            StreamWriter FreadWrite = null;
            StreamWriter fichierListeFactAutoModifIndice = null;
            SQLiteDataReader TableHCR = null;
            SQLiteDataReader TableHCR2 = null;
            SQLiteDataReader leJeuBrisé = null;
            SQLiteDataReader leBase = null;
            SQLiteDataReader leBase2 = null;

            string ligneWrite = String.Empty;
            string ligne = String.Empty;
            string MaRequete = String.Empty;
            string Requete = String.Empty;
            // Both dictionaries act only as sets of distinct key strings (the value is always 0),
            // so a key returned by several query rows is written back only once.
            Dictionary<string, int> dicoInProgressFacture = new Dictionary<string, int>();
            Dictionary<string, int> dicoDonneeNonClassante = new Dictionary<string, int>();
            // Timestamp written into the log before each stage.
            DateTime ListingVideut;

            try
            {
                // Reset on entry; it is cleared again only at the end, when at least one archive
                // record was copied.
                MoteurPreface.FicFactModifVide = true;

                ListingVideut = DateTime.Now;

                // Opening with append false empties the log. Each later entry is written after a
                // close and reopen in append mode, and that close flushes the entry before it.
                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, false, System.Text.Encoding.Default);

                maConnection = new SQLiteConnection(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(36376) + paramSQLite.BaseSQLite + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(36404));

                fichierNonSup.Close();

                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                fichierNonSup.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49618) + ListingVideut.ToString());

                maConnection.Open();
                // REQUETE GENERIQUE 
                cmdDelete = maConnection.CreateCommand();
                // Separate commands for the outer, middle and inner queries, because each level's
                // reader stays open while the next level runs.
                cmdHcrIsHrs = maConnection.CreateCommand();
                cmdHcrIsHrsOrHcoIsHfoAndKey = maConnection.CreateCommand();
                cmdDeleteSubTot = maConnection.CreateCommand();
                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49758);
                cmdDelete.CommandText = MaRequete;
                // Preparation statements whose results are not read; if one fails, it throws into
                // the catch block.
                cmdDelete.ExecuteNonQuery();


                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(50034);
                cmdDelete.CommandText = MaRequete;
                cmdDelete.ExecuteNonQuery();

                //On va créer les Index pour la table. 
                if (!IndexationRSF.CreationIndexArchiveTemp(maConnection))
                    { return false; };
                ListingVideut = DateTime.Now;
                fichierNonSup.Close();
                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                fichierNonSup.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(50222) + ListingVideut.ToString());
                // Lets the message loop handle pending window messages between stages; the work
                // itself stays on the calling thread.
                Application.DoEvents();

                //Pour les facture Annulé remplacé
                Requete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(50370);
                // The outer query is built from three fragments; the middle one is shared with the
                // second key search below.
                Requete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(50638);
                Requete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(50818);

                cmdDelete.CommandText = Requete;
                TableHCR = cmdDelete.ExecuteReader();
                // Three nested levels: each outer row's value feeds the middle query, each middle
                // row together with the outer value feeds the inner query, and each inner row's
                // value is collected once into dicoInProgressFacture.
                while (TableHCR.Read())
                {
                    // Values are put into the SQL text with String.Format, so EchapperValeurSql
                    // doubles every apostrophe to keep the literal whole; for example, O'X becomes
                    // O''X.
                    Requete = String.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(50918), EchapperValeurSql(TableHCR[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51068)]));
                    cmdHcrIsHrs.CommandText = Requete;
                    TableHCR2 = cmdHcrIsHrs.ExecuteReader();
                    while (TableHCR2.Read())
                    {
                        Requete = String.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51084), EchapperValeurSql(TableHCR[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51068)]), EchapperValeurSql(TableHCR2[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51288)]));
                        cmdHcrIsHrsOrHcoIsHfoAndKey.CommandText = Requete;
                        leJeuBrisé = cmdHcrIsHrsOrHcoIsHfoAndKey.ExecuteReader();
                        while (leJeuBrisé.Read())
                        {
                            if (!dicoInProgressFacture.ContainsKey(leJeuBrisé[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51308)].ToString()))
                            {
                                dicoInProgressFacture.Add(leJeuBrisé[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51308)].ToString(), System.Convert.ToInt32(0));
                            }
                        }
                        // Each inner reader is closed before the next middle row reuses its
                        // command.
                        if (leJeuBrisé != null) { leJeuBrisé.Close(); }
                    }
                    if (TableHCR2 != null) { TableHCR2.Close(); }
                }
                if (TableHCR != null) { TableHCR.Close(); }

                ListingVideut = DateTime.Now;
                fichierNonSup.Close();
                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                fichierNonSup.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51338) + ListingVideut.ToString());
                Application.DoEvents();

                // FIN TRAITEMENT REMPLACE ANNULE 
                using (SQLiteTransaction transaction = maConnection.BeginTransaction())
                {
                    // One parameterised statement is prepared and then run once per collected key
                    // inside a single transaction. If an exception comes before Commit, disposing
                    // the transaction keeps none of these writes.
                    using (SQLiteCommand command = maConnection.CreateCommand())
                    {
                        // A single unnamed parameter is added once; only its Value changes between
                        // runs.
                        SQLiteParameter parameter = new SQLiteParameter();
                        command.CommandText = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51420);
                        command.Parameters.Add(parameter);
                        foreach (KeyValuePair<string, int> pair in dicoInProgressFacture)
                        {
                            parameter.Value = pair.Key;
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }

                ListingVideut = DateTime.Now;
                fichierNonSup.Close();
                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                fichierNonSup.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51564) + ListingVideut.ToString());
                Application.DoEvents();

                // Statements that prepare the second work table before its indexes are created;
                // their results are not read.
                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51646);
                cmdDelete.CommandText = MaRequete;
                cmdDelete.ExecuteNonQuery();

                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51922);
                cmdDelete.CommandText = MaRequete;
                cmdDelete.ExecuteNonQuery();

                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(52110);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(52208);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(52328);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(52526);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(52620);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(39426);
                cmdDelete.CommandText = MaRequete;
                cmdDelete.ExecuteNonQuery();

                //On va créer les Index pour la table. 
                if (!IndexationRSF.CreationIndexCompletTemp(maConnection))
                    { return false; };
                ListingVideut = DateTime.Now;
                fichierNonSup.Close();
                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                fichierNonSup.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(52796) + ListingVideut.ToString());
                Application.DoEvents();

                // The second key search repeats the three-level pattern with different outer,
                // middle and inner texts and fills dicoDonneeNonClassante.
                Requete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(52938);
                Requete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(50638);
                Requete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(53206);

                cmdDelete.CommandText = Requete;
                TableHCR = cmdDelete.ExecuteReader();

                while (TableHCR.Read())
                {
                    Requete = String.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(53306), EchapperValeurSql(TableHCR[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51068)]));
                    cmdHcrIsHrs.CommandText = Requete;
                    TableHCR2 = cmdHcrIsHrs.ExecuteReader();
                    while (TableHCR2.Read())
                    {
                        Requete = String.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(53456), EchapperValeurSql(TableHCR[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51068)]), EchapperValeurSql(TableHCR2[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51288)]));
                        cmdHcrIsHrsOrHcoIsHfoAndKey.CommandText = Requete;
                        leJeuBrisé = cmdHcrIsHrsOrHcoIsHfoAndKey.ExecuteReader();
                        while (leJeuBrisé.Read())
                        {
                            if (!dicoDonneeNonClassante.ContainsKey(leJeuBrisé[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51308)].ToString()))
                            {
                                dicoDonneeNonClassante.Add(leJeuBrisé[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51308)].ToString(), System.Convert.ToInt32(0));
                            }
                        }
                        if (leJeuBrisé != null) { leJeuBrisé.Close(); }
                    }
                    if (TableHCR2 != null) { TableHCR2.Close(); }
                }
                if (TableHCR != null) { TableHCR.Close(); }

                ListingVideut = DateTime.Now;
                fichierNonSup.Close();
                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                fichierNonSup.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(53660) + ListingVideut.ToString());
                Application.DoEvents();

                // Writes the second key set back with the same single-transaction pattern.
                using (SQLiteTransaction transaction = maConnection.BeginTransaction())
                {
                    using (SQLiteCommand command = maConnection.CreateCommand())
                    {
                        SQLiteParameter parameter = new SQLiteParameter();
                        command.CommandText = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(53742);
                        command.Parameters.Add(parameter);
                        foreach (KeyValuePair<string, int> pair in dicoDonneeNonClassante)
                        {
                            parameter.Value = pair.Key;
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }

                ListingVideut = DateTime.Now;
                fichierNonSup.Close();
                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                // Reuses the log text written after the first write-back.
                fichierNonSup.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(51564) + ListingVideut.ToString());
                Application.DoEvents();

                //TRAITEMENT FICHIER FACTURE AUTO  MODIF 
                Fread = new StreamReader(MoteurPreface.FicFactArchiveEpure, System.Text.Encoding.Default);
                // The output and list files are overwritten. The archive file is read forward only
                // and matched against the ascending line numbers in column 1 of leBase.
                Fwrite = new StreamWriter(MoteurPreface.FicFactModifAuto, false, System.Text.Encoding.Default);
                fichierListeFactAutoModif = new StreamWriter(MoteurPreface.FicFactModifAutoListe, false, System.Text.Encoding.Default);

                long LigneEnCours = 0;

                string ligneTry = String.Empty;
                string MaRequete2 = String.Empty;
                bool SortieWhiletry = true;

                MaRequete2 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(53886);
                cmdDelete.CommandText = MaRequete2;
                leBase = cmdDelete.ExecuteReader();

                ligne = Fread.ReadLine();
                //On ecrit d'abord l'entête
                if (ligne != null)
                {
                    LigneEnCours++;
                    if (ligne.Length == 59)
                    {
                        if (ligne != PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54032))
                            Fwrite.WriteLine(ligne);
                        ligne = Fread.ReadLine();
                        if (ligne == null)
                        {
                            MessageBox.Show(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48528) + Environment.NewLine + Environment.NewLine +
                                 PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48664) + Environment.NewLine + Environment.NewLine +
                                 PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48778),
                                 PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48884), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        LigneEnCours++;
                    }
                    
                    // A record whose nine-character field at indexes 39-47 equals this fixed value
                    // is still copied, but it is left out of the list file.
                    string rdsAtemp = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54154);

                    // The list file starts with the same fixed first line as GenererFichier's list
                    // file.
                    fichierListeFactAutoModif.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49050));
                    while (leBase.Read())
                    {
                        SortieWhiletry = true;
                        ligneTry = leBase[1].ToString();
                        while (ligne != null & SortieWhiletry == true)
                        {
                            if (Convert.ToDouble(ligneTry) == LigneEnCours)
                            {
                                // Counted for every matched line, whether or not it is listed.
                                jesuisunemechante++;
                                if (ligne.Substring(39, 9) != rdsAtemp)
                                {
                                    fichierListeFactAutoModif.WriteLine(ligne.Substring(39, 9));
                                }
                                // Puts the fixed flag that GenererFichier tests at index 49 into
                                // index 49 and keeps the rest: Substring(50, Length - 50) is the
                                // tail. For example, a 120-character line keeps indexes 0-48 and
                                // 50-119. Unlike GenererFichier, the line is rewritten whatever
                                // its first character.
                                ligneWrite = ligne.Substring(0, 49) + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49044) + ligne.Substring(50, ligne.Length - 49 - 1);
                                Fwrite.WriteLine(ligneWrite);
                                while ((ligne = Fread.ReadLine()) != null)
                                {
                                    LigneEnCours++;

                                    // Copies continuation lines until the next block-start line,
                                    // which stays in ligne for the next wanted number.
                                    if (ligne.Substring(0, 1) != PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0))
                                    {
                                        Fwrite.WriteLine(ligne);
                                    }
                                    else
                                    {
                                        SortieWhiletry = false;
                                        break;
                                    }

                                }

                            }
                            else
                            {
                                // Running out of lines before the wanted number returns false; the
                                // files are still closed in finally, but the flags and counters at
                                // the end are not updated.
                                ligne = Fread.ReadLine();
                                LigneEnCours++;
                                if (ligne == null)
                                {
                                    return false;
                                }
                            }

                        }
                    }
                }
                // Closed before cmdDelete is given the next query.
                if (leBase != null) { leBase.Close(); }

                ListingVideut = DateTime.Now;
                fichierNonSup.Close();
                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                fichierNonSup.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54176) + ListingVideut.ToString());
                Application.DoEvents();

                FreadComp = new StreamReader(MoteurPreface.FicFactCompletEpure, System.Text.Encoding.Default);
                // Unlike the other outputs, these two files are opened in append mode, so any
                // existing content is kept and new records are added after it.
                FreadWrite = new StreamWriter(MoteurPreface.FicFactNewAuto, true, System.Text.Encoding.Default);
                fichierListeFactAutoModifIndice = new StreamWriter(MoteurPreface.FicFactNewAutoListe, true, System.Text.Encoding.Default);
                LigneEnCours = 0;
                ligne = String.Empty;
                ligneTry = String.Empty;
                SortieWhiletry = true;
                ligne = FreadComp.ReadLine();
                //On ecrit d'abord l'entête
                if (ligne == null)
                {
                    // An empty complete file returns false without a message.
                    return false;
                }
                LigneEnCours++;
                if (ligne.Length == 59)
                {
                    if (ligne != PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54032))
                        FreadWrite.WriteLine(ligne);
                    ligne = FreadComp.ReadLine();
                    if (ligne == null)
                    {
                        MessageBox.Show(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48528) + Environment.NewLine + Environment.NewLine +
                             PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48664) + Environment.NewLine + Environment.NewLine +
                             PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48778),
                             PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48884), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    
                    LigneEnCours++;
                }

                // Sequence number given to each matched record and written as seven digits; for
                // example, 3 becomes 0000003, and a value above 9999999 makes the field longer.
                int numeroligne = 0;

                MaRequete2 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54244);
                cmdDelete.CommandText = MaRequete2;
                leBase2 = cmdDelete.ExecuteReader();
                while (leBase2.Read())
                {
                    SortieWhiletry = true;
                    ligneTry = leBase2[1].ToString();
                    while (ligne != null & SortieWhiletry == true)
                    {
                        if (Convert.ToDouble(ligneTry) == LigneEnCours)
                        {
                            numeroligne = numeroligne + 1;
                            // The new start line is indexes 0-38, a fixed string, the seven-digit
                            // number, the character at index 39, another fixed string and then the
                            // tail from index 50, so indexes 40-49 are dropped. For example,
                            // numeroligne 12 puts 0000012 after the first fixed string.
                            ligneWrite = ligne.Substring(0, 39);
                            ligneWrite = ligneWrite + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(46636) + numeroligne.ToString().PadLeft(7, '0');
                            ligneWrite = ligneWrite + ligne.Substring(39, 1) + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(26408);
                            ligneWrite = ligneWrite + ligne.Substring(50, ligne.Length - 49 - 1);

                            FreadWrite.WriteLine(ligneWrite);
                            // The list gets the nine characters at indexes 39-47 of the original
                            // line, taken before it was rewritten.
                            fichierListeFactAutoModifIndice.WriteLine(ligne.Substring(39, 9));
                            while ((ligne = FreadComp.ReadLine()) != null)
                            {
                                LigneEnCours++;
                                // Four first characters mark continuation lines whose number sits
                                // at indexes 37-45. These nine characters are replaced by the
                                // fixed string and the seven-digit number, and indexes 0-36 and 46
                                // onward are kept.
                                if ((ligne.Substring(0, 1) == PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(6)) || (ligne.Substring(0, 1) == PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(12))
                                    || ligne.Substring(0, 1) == PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(36) || (ligne.Substring(0, 1) == PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(24)))
                                {
                                    ligneWrite = ligne.Substring(0, 37) + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(46636) + numeroligne.ToString().PadLeft(7, '0') + ligne.Substring(46);
                                    FreadWrite.WriteLine(ligneWrite);
                                }
                                else if (ligne.Substring(0, 1) == PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42) || ligne.Substring(0, 1) == PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(30))
                                {
                                    // Two other first characters mark lines whose number sits at
                                    // indexes 19-27; they are replaced the same way, and indexes
                                    // 0-18 and 28 onward are kept.
                                    ligneWrite = ligne.Substring(0, 19) + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(46636) + numeroligne.ToString().PadLeft(7, '0') + ligne.Substring(28);
                                    FreadWrite.WriteLine(ligneWrite);
                                }
                                else
                                {
                                    // Any other first character ends the block. That line is not
                                    // written and stays in ligne for the next wanted number.
                                    SortieWhiletry = false;

                                    break;
                                }

                            }

                        }
                        else
                        {
                            ligne = FreadComp.ReadLine();
                            LigneEnCours++;
                            if (ligne == null)
                            {
                                return false;
                            }
                        }

                    }
                }
                ListingVideut = DateTime.Now;
                fichierNonSup.Close();
                fichierNonSup = new StreamWriter(MoteurPreface.FicFactLogModifies, true, System.Text.Encoding.Default);
                fichierNonSup.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54390) + ListingVideut.ToString());
                if (leBase2 != null) { leBase2.Close(); }
                Application.DoEvents();

                // Any match in the complete file clears FicFactNewAutoVide.
                if (numeroligne > 0)
                {
                    MoteurPreface.FicFactNewAutoVide = false;
                }

                // Only archive matches clear the two empty flags and change the counters:
                // EntierNbFactAutoNouvelles grows by numeroligne and EntierNbFactAutoSupprimees is
                // overwritten. For example, 4 archive and 3 complete matches add 3 and set 4; with
                // no archive match, both counters stay as they were even if numeroligne > 0.
                if (jesuisunemechante > 0)
                {
                    MoteurPreface.FicFactModifAutoVide = false;
                }

                if (jesuisunemechante > 0)
                {
                    MoteurPreface.FicFactModifVide = false;
                    MoteurPreface.EntierNbFactAutoNouvelles = MoteurPreface.EntierNbFactAutoNouvelles + numeroligne;
                    MoteurPreface.EntierNbFactAutoSupprimees = jesuisunemechante;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception shows its text and returns false, with no flag or counter changed.
                MessageBox.Show(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49218) + Environment.NewLine + Environment.NewLine + ex.Message,
                                PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48884), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            finally
            {
                // Streams are closed first, fichierNonSup included, which flushes the last log
                // entry; the readers, commands and connection follow.
                if (FreadComp != null) { FreadComp.Close(); }
                if (Fread != null) { Fread.Close(); }
                if (Fwrite != null) { Fwrite.Close(); }
                if (fichierListeFactAutoModif != null) { fichierListeFactAutoModif.Close(); }
                if (FreadWrite != null) { FreadWrite.Close(); }
                if (fichierListeFactAutoModifIndice != null) { fichierListeFactAutoModifIndice.Close(); }
                if (fichierNonSup != null) { fichierNonSup.Close(); }
                
                if (leBase != null) { leBase.Close(); }
                if (leBase2 != null) { leBase2.Close(); }
                if (cmdDelete != null) { cmdDelete.Dispose(); }
                if (cmdHcrIsHrs != null) { cmdHcrIsHrs.Dispose(); }
                if (cmdHcrIsHrsOrHcoIsHfoAndKey != null) { cmdHcrIsHrsOrHcoIsHfoAndKey.Dispose(); }
                if (cmdDeleteSubTot != null) { cmdDeleteSubTot.Dispose(); }
                if (maConnection != null) { maConnection.Close(); }

            }
        }
        /// <summary>
        /// Renseigner le nombre de facture à Exportes auprès de l'ARS et Animation 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RenseignerNbExportes()
        {
            // Opens its own connection, rebuilds two work tables with fixed statements and reads
            // one count after each one into MoteurPreface.EntierNbFacturesModifies and
            // EntierNbFacturesSupprimees. On failure it shows a message and returns false, and
            // GenererFichier then stops.
            SQLiteConnection maConnection = null;
            SQLiteCommand cmd = null;
            SQLiteDataReader TableTry = null;
            SQLiteDataReader TableTry2 = null;
            string MaRequete = String.Empty;
            try
            {
                maConnection = new SQLiteConnection(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(36376) + paramSQLite.BaseSQLite + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(36404));
                maConnection.Open();
                cmd = maConnection.CreateCommand();

                //On creer la tables maRowDeleteTable
                cmd.CommandText = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54462);
                // Statements run before the first table is filled; their results are ignored, and
                // a failure throws into the catch block.
                cmd.ExecuteNonQuery();
                cmd.CommandText = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54564);
                cmd.ExecuteNonQuery();

                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54698);
                // This query shares its three middle fragments with the second table's query
                // below; only the first and last fragments differ.
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54852);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54990);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(55126);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(55276);
                cmd.CommandText = MaRequete;
                cmd.ExecuteNonQuery();

                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(55468);
                cmd.CommandText = MaRequete;
                TableTry = cmd.ExecuteReader();
                MoteurPreface.EntierNbFacturesModifies = Convert.ToInt32(TableTry[0]);
                TableTry.Close();
                // Runs after the first count has been read and its reader closed, before the
                // second table is built.
                cmd.CommandText = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(55542);
                cmd.ExecuteNonQuery();

                //On creer la tables maRowDeleteTable2
                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(55644);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54852);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(54990);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(55126);
                MaRequete += PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(55798);
                cmd.CommandText = MaRequete;
                // Fills the second table; the next statement runs before the second count is read.
                cmd.ExecuteNonQuery();

                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(55990);
                cmd.CommandText = MaRequete;
                cmd.ExecuteNonQuery();

                MaRequete = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(56156);
                cmd.CommandText = MaRequete;
                TableTry2 = cmd.ExecuteReader();
                MoteurPreface.EntierNbFacturesSupprimees = Convert.ToInt32(TableTry2[0]);
                return true;

            }
            catch (Exception ex)
            {
                // Shows the exception text and returns false, leaving any count not yet read at
                // its earlier value.
                MessageBox.Show(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(56230) + Environment.NewLine + Environment.NewLine + ex.Message,
                                PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(49464), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            finally
            {
                // Readers are closed before the command and the connection; on the success path
                // TableTry2 stays open until this block.
                if (TableTry != null) { TableTry.Close(); }
                if (TableTry2 != null) { TableTry2.Close(); }
                if (cmd != null) { cmd.Dispose(); }
                if (maConnection != null) { maConnection.Close(); }
            }
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une requête
        /// </summary>
        private static string EchapperValeurSql(object valeur)
        {
            // Convert.ToString accepts null and DBNull without throwing. Every apostrophe is
            // doubled, so L'ARC becomes L''ARC.
            return Convert.ToString(valeur).Replace("'", "''");
        }
    }
}
