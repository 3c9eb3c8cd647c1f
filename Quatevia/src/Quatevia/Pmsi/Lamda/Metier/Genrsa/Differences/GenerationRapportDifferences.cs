/*
 * Builds the difference reports of the RSS comparison. It counts rows in several SQLite tables and
 * writes one text file per non-empty category, listing that category's identifiers, then writes a
 * summary file. GenererRapports drives the sequence and stops at the first step that returns
 * false. Each step opens its own connection from paramSQLite.BaseSQLite and stores its count in
 * the static Compteurs, which the summary then reads, so the counting steps have to run before
 * GenererRapportFinal. Failures are shown to the user in a message box and returned as false
 * instead of being thrown.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences
{
    #region Using Directives

    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Data.SQLite;
    using Quatevia.Pmsi.Lamda.Donnees;

    #endregion

    ///<summary>
    /// Classe de génération des fichiers nécessaires au rapport des différences sous forme de fichiers "texte".
    ///</summary>
    ///<remarks>
    /// Le rapport sera affiché dans le viewer sous forme de grille de données.
    ///</remarks>
    public class GenerationRapportDifferences
    {

        ///<summary>
        /// Méthode générale de génération des rapports.
        ///</summary> 
        /// <returns>
        /// Booléen en fonction du succès de la méthode
        /// </returns>
        public static bool GenererRapports()
        {
            // The report paths come from Rapports, so its initialisation runs first; if it fails,
            // none of the steps below touches a file or a counter.
            if (Rapports.InitialiserRapports() == false) return false;
            // The archive step only fills NbRssArchive; it writes no file of its own.
            if (GenererArchives() == false) return false;
            if (GenererNouveaux() == false) return false;
            if (GenererModifies() == false) return false;
            if (GenererSupprimes() == false) return false;
            // Runs last because it prints the counters filled by the four previous steps. Since it
            // is public it can also be called on its own, and it then prints whatever values
            // Compteurs still holds.
            if (GenererRapportFinal() == false) return false;

            // True only when every step above returned true.
            return true;
        }

        ///<summary>
        /// Méthode de génération du rapport des RSS nouveaux.
        ///</summary> 
        /// <returns>
        /// Booléen en fonction du succès de la méthode
        /// </returns>
        private static bool GenererNouveaux()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand SQLiteCmd = null;
            SQLiteDataReader SQLiteDr = null;
            StreamWriter sw = null;

            try
            {
                // Each generator builds this same connection string from paramSQLite.BaseSQLite
                // and opens its own connection.
                string connectionString = "Data Source=" + 
                                           paramSQLite.BaseSQLite + 
                                           ";New=False;Compress=True;Version=3;";
                connexion = new SQLiteConnection(connectionString);
                connexion.Open();
                SQLiteCmd = connexion.CreateCommand();
                // count(*) always yields one row, even for an empty table, so an empty table
                // reaches the first branch with 0 and the else branch is only a fallback.
                SQLiteCmd.CommandText = "select count(*) from RssNouveaux";
                SQLiteDr = SQLiteCmd.ExecuteReader();
                if (SQLiteDr.Read())
                    Compteurs.NbRssNouveaux = 
                            Convert.ToInt32(SQLiteDr[0]);
                else
                    Compteurs.NbRssNouveaux = 0;
                
                // The count reader is closed before the same command is given the listing query.
                SQLiteDr.Close();

                //Création du fichier de rapport pour les RSS nouveaux
                if (Compteurs.NbRssNouveaux > 0)
                {
                    // With a count of 0 this block is skipped and no StreamWriter is created, so
                    // no file is written or overwritten for this category.
                    SQLiteCmd.CommandText = "select NoRss from RssNouveaux";
                    SQLiteDr = SQLiteCmd.ExecuteReader();
                    // Append is false, so an existing file at this path is replaced; text uses the
                    // system default encoding.
                    sw = new StreamWriter
                        (Rapports.FicRapportRssNouveaux, 
                         false, 
                         System.Text.Encoding.Default);
                    // A header line comes first, then one identifier per row. For example, three
                    // rows in RssNouveaux give a four-line file: "No_RSS" followed by the three
                    // NoRss values.
                    sw.WriteLine("No_RSS");
                    while(SQLiteDr.Read())
                    {
                        sw.WriteLine(SQLiteDr[0].ToString());
                    }
                }

                // The finally block still runs after this return and closes the reader and the
                // writer, which flushes the file to disk.
                return true;
            }
            catch (Exception ex)
            {
                string m = "Problème lors de la génération du fichier de rapport des RSS nouveaux. ";
                m += "L'erreur est la suivante : ";
                m += Environment.NewLine + Environment.NewLine + ex.Message;

                // The message is a fixed sentence, two line breaks, then the exception text, shown
                // with a warning icon.
                MessageBox.Show(m,
                                "LAMDA - Rapports - Génration du rapport des RSS nouveaux ",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                // Returning false makes GenererRapports skip every remaining step, including the
                // final summary.
                return false;
            }
            finally
            {
                // Both variables can still be null when the failure came before they were
                // assigned, hence the checks.
                if (SQLiteDr != null)
                    SQLiteDr.Close();
                if (sw != null)
                    sw.Close();
            }
        }

        ///<summary>
        /// Méthode de génération du rapport des RSS modifiés.
        ///</summary> 
        /// <returns>
        /// Booléen en fonction du succès de la méthode
        /// </returns>
        private static bool GenererModifies()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand SQLiteCmd = null;
            SQLiteDataReader SQLiteDr = null;
            StreamWriter sw = null;

            try
            {
                string connectionString = "Data Source=" + 
                                            paramSQLite.BaseSQLite + 
                                            ";New=False;Compress=True;Version=3;";
                connexion = new SQLiteConnection(connectionString);
                connexion.Open();
                SQLiteCmd = connexion.CreateCommand();
                // Same count-then-list scheme as GenererNouveaux, applied to RssModifies and
                // stored in NbRssModifies.
                SQLiteCmd.CommandText = "select count(*) from RssModifies";
                SQLiteDr = SQLiteCmd.ExecuteReader();
                if (SQLiteDr.Read())
                    Compteurs.NbRssModifies = 
                            Convert.ToInt32(SQLiteDr[0]);
                else
                    Compteurs.NbRssModifies = 0;

                // Closed so that the command can run the listing query next.
                SQLiteDr.Close();

                //Création du fichier de rapport pour les RSS modifiés
                if (Compteurs.NbRssModifies > 0)
                {
                    SQLiteCmd.CommandText = "select NoRss from RssModifies";
                    SQLiteDr = SQLiteCmd.ExecuteReader();
                    sw = new StreamWriter
                        (Rapports.FicRapportRssModifies, 
                         false, 
                         System.Text.Encoding.Default);
                    sw.WriteLine("No_RSS");
                    while(SQLiteDr.Read())
                    {
                        sw.WriteLine(SQLiteDr[0].ToString());
                    }
                }
                // Closed here and not only in finally, because the AnoHosp block below reassigns
                // both variables. Without this, the first reader and report file would stay open
                // once their references were replaced.
                if (SQLiteDr != null)
                    SQLiteDr.Close();
                if (sw != null)
                    sw.Close();

                //Création du fichier de rapport pour les Anohosp modifiés
                if (Compteurs.NbAnoHospModifies > 0)
                {
                    // This class reads NbAnoHospModifies but never assigns it, so whether the
                    // AnoHosp file is written depends on the value Compteurs already holds when
                    // this method runs.
                    SQLiteCmd.CommandText = "select NoSejAdmin from AnoHospModifies";
                    SQLiteDr = SQLiteCmd.ExecuteReader();
                    sw = new StreamWriter
                        (Rapports.FicRapportAnoHospModifies, 
                         false, 
                         System.Text.Encoding.Default);
                    // The header differs from the RSS files: the rows are NoSejAdmin values under
                    // "No_AdminSej".
                    sw.WriteLine("No_AdminSej");
                    while (SQLiteDr.Read())
                    {
                        sw.WriteLine(SQLiteDr[0].ToString());
                    }
                }

                // A failure in either the RSS part or the AnoHosp part lands in the same catch,
                // whose message names only the modified-RSS report.
                return true;
            }
            catch (Exception ex)
            {
                string m = "Problème lors de la génération du fichier de rapport des RSS modifiés. ";
                m += "L'erreur est la suivante : ";
                m += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(m,
                                "LAMDA - Rapports - Génration du rapport des RSS modifiés ",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (SQLiteDr != null)
                    SQLiteDr.Close();
                if (sw != null)
                    sw.Close();
            }
        }

        ///<summary>
        /// Méthode de génération du rapport des RSS Archivés.
        ///</summary> 
        /// <returns>
        /// Booléen en fonction du succès de la méthode
        /// </returns>
        private static bool GenererArchives()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand SQLiteCmd = null;

            try
            {
                string connectionString = "Data Source=" + 
                                            paramSQLite.BaseSQLite + ";New=False;Compress=True;Version=3;";
                connexion = new SQLiteConnection(connectionString);
                connexion.Open();
                SQLiteCmd = connexion.CreateCommand();
                // Only a count is taken here; ExecuteScalar returns the first column of the single
                // result row.
                SQLiteCmd.CommandText = "select count(*) from TraArchive";
                // Stored as a double. GenererRapportFinal prints it through string concatenation,
                // so a count of 1250 appears as "1250".
                Compteurs.NbRssArchive = 
                        Convert.ToDouble(SQLiteCmd.ExecuteScalar());

                return true;
            }
            catch (Exception ex)
            {
                string m = "Problème lors de la génération du fichier de rapport des RSS Archives. ";
                m += "L'erreur est la suivante : ";
                m += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(m,
                                "LAMDA - Rapports - Génration du rapport des RSS Archives ",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // This method opens no reader or writer, so the connection is the only resource it
                // releases.
                if (connexion != null)
                    connexion.Close();
            }
        }

        ///<summary>
        /// Méthode de génération du rapport des RSS supprimés.
        ///</summary> 
        /// <returns>
        /// Booléen en fonction du succès de la méthode
        /// </returns>
        private static bool GenererSupprimes()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand SQLiteCmd = null;
            SQLiteDataReader SQLiteDr = null;
            StreamWriter sw = null;

            try
            {
                string connectionString = "Data Source=" + 
                            paramSQLite.BaseSQLite + 
                            ";New=False;Compress=True;Version=3;";
                connexion = new SQLiteConnection(connectionString);
                connexion.Open();
                SQLiteCmd = connexion.CreateCommand();
                // Same count-then-list scheme again, applied to RssSupprimes and stored in
                // NbRssSupprimes.
                SQLiteCmd.CommandText = "select count(*) from RssSupprimes";
                SQLiteDr = SQLiteCmd.ExecuteReader();
                if (SQLiteDr.Read())
                    Compteurs.NbRssSupprimes = 
                        Convert.ToInt32(SQLiteDr[0]);
                else
                    Compteurs.NbRssSupprimes = 0;

                SQLiteDr.Close();

                //Création du fichier de rapport pour les RSS sipprimés
                if (Compteurs.NbRssSupprimes > 0)
                {
                    // Runs only when the count above is greater than 0, like the other listing
                    // queries.
                    SQLiteCmd.CommandText = "select NoRss from RssSupprimes";
                    SQLiteDr = SQLiteCmd.ExecuteReader();
                    sw = new StreamWriter
                        (Rapports.FicRapportRssSupprimes, 
                         false, 
                         System.Text.Encoding.Default);
                    sw.WriteLine("No_RSS");
                    while (SQLiteDr.Read())
                    {
                        sw.WriteLine(SQLiteDr[0].ToString());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string m = "Problème lors de la génération du fichier de rapport des RSS supprimés. ";
                m += "L'erreur est la suivante : ";
                m += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(m,
                                "LAMDA - Rapports - Génration du rapport des RSS supprimés ",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (SQLiteDr != null)
                    SQLiteDr.Close();
                if (sw != null)
                    sw.Close();
            }
        }

        ///<summary>
        /// Méthode de génération du rapport final.
        ///</summary> 
        /// <returns>
        /// Booléen en fonction du succès de la méthode
        /// </returns>
        public static bool GenererRapportFinal()
        {
            StreamWriter sw = null;

            try
            {
                // The summary file is overwritten on each run and written in the system default
                // encoding.
                sw = new StreamWriter(Rapports.FicRapportFinal, false, System.Text.Encoding.Default);
                sw.WriteLine("");
                sw.WriteLine("\tRapport final du traitement des séjours et des fichiers complémentaires\t\t");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("TRAITEMENT DU FICHIER DE RSS : ");
                sw.WriteLine("");
                // Each counter is appended with its default string form. When run through
                // GenererRapports, these are the counts just computed by the earlier steps.
                sw.WriteLine("Nombre de RSS de l'archive : " + Compteurs.NbRssArchive);
                sw.WriteLine("Nombre de RSS nouveaux : " + Compteurs.NbRssNouveaux);
                sw.WriteLine("Nombre de RSS modifiés : " + Compteurs.NbRssModifies);
                sw.WriteLine("Nombre de RSS supprimés : " + Compteurs.NbRssSupprimes);
                sw.WriteLine("");
                sw.WriteLine("TRAITEMENT DU FICHIER ANOHOSP : ");
                sw.WriteLine("");
                // Printed as held in Compteurs; none of the steps in this class computes this
                // value.
                sw.WriteLine("Nombre de Anohosp modifiés : " + Compteurs.NbAnoHospModifies);
                sw.WriteLine("");
                sw.WriteLine("");
                // The duration text comes from MoteurGenrsa.ChaineTempsCalcule, and only the word
                // " minutes" is added to it.
                sw.WriteLine("Durée de traitement : " + 
                    MoteurGenrsa.ChaineTempsCalcule.ToString() + " minutes");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("Vous pouvez également voir le détail par catégorie (nouveaux, modifiés et supprimés) ");
                sw.WriteLine("dans le menu Rapports");
                sw.WriteLine("");

                // The writer is closed and flushed in finally after this return.
                return true;
            }
            catch (Exception ex)
            {
                string m = "Une erreur s'est produite lors de la génération du rapport final. ";
                m += "L'erreur est la suivante : " + Environment.NewLine + Environment.NewLine;
                m += ex.Message;

                MessageBox.Show(m,
                                "Moteur - Génération du rapport final",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                // A false return here makes GenererRapports report failure even though the
                // per-category files are already written.
                return false;
            }
            finally
            {
                // The writer is null when the StreamWriter constructor itself failed, for example
                // when the path could not be opened.
                if (sw != null)
                    sw.Close();
            }
        }
    }
}
