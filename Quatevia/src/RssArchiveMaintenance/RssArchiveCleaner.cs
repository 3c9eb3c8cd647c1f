/*
 * Checks whether the number of distinct RSS in the SQLite database has moved past 5% of the
 * archived count, and sets MoteurGenrsa.BooleenNbRSSModifSup5Pourcent to report it. The archive
 * count is taken first, then ACTIV_COMPTA is deduplicated in place and its rows counted. A
 * signature built from Moteur.ChaineNoFiness and Moteur.ChaineAnnee, when found in
 * MoteurGenrsa.Finness5, exempts the case.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using QUATEVIA.API.PP.COMMUN.MAGIC;


namespace RssArchiveMaintenance
{
    internal class RssArchiveCleaner
    {

        /// <summary>
        /// Méthode permettant de vérifier la variation du nombre de RSS dans DATABASE
        /// </summary>
        /// <remarks>
        ///     A partir de 5.0.0.0 on intègre le contrôle de modif du nombre de RSS
        /// </remarks>
        /// <returns></returns>
        public static bool VerifyArchiveChangeThreshold()
        {
            string cQuery = string.Empty;
            
            SQLiteConnection sqlConnection = null;
            SQLiteCommand sqlCommand = null;

            // The flag is reset first, so it stays false on every early return or error path.
            MoteurGenrsa.BooleenNbRSSModifSup5Pourcent = false;

            // If the archive count step reports failure, the method returns false without opening
            // the database.
            if (!GenerationRapport.CountNbRssArchive())
                return false;

            // For example, 2,000 archived RSS give a threshold of 100.
            double nbRSSMax5Pourcent = Compteurs.NbRssArchive * 0.05;
            try 
            {

                String connectionString = @"URI=file:" + paramSQLite.BaseSQLite + ";Version=3;PRAGMA journal_mode=Off;PRAGMA cache_size=-50000;";

                sqlConnection = new SQLiteConnection(connectionString);

                sqlConnection.Open();

                sqlCommand = sqlConnection.CreateCommand();
                cQuery = @"PRAGMA synchronous=OFF";
                sqlCommand.CommandText = cQuery;
                sqlCommand.ExecuteNonQuery();
            
                // On élimine les doublons de Clé d'export et d'Export Nouveau
                cQuery = @" DELETE FROM ACTIV_COMPTA WHERE rowid IN (
                            SELECT rowid FROM (
                                                SELECT rowid, Cle_Export, Export_Nouveau FROM ACTIV_COMPTA A WHERE rowid NOT IN
                                                            (SELECT  MIN(rowid) rowid 
                                                                 FROM ACTIV_COMPTA
                                                                 GROUP BY Cle_Export, Export_Nouveau) )
                            )	; ";
                // The inner query keeps the smallest rowid for each (Cle_Export, Export_Nouveau)
                // pair and deletes every other row, so the table is changed permanently before
                // counting.
                sqlCommand.CommandText = cQuery;
                sqlCommand.ExecuteNonQuery();

                sqlCommand.CommandText = @"SELECT COUNT(Cle_Export) AS NB_RSS FROM ACTIV_COMPTA";
                Compteurs.NbRssDifferents = 0;
                // COUNT(Cle_Export) skips rows whose Cle_Export is NULL.
                Compteurs.NbRssDifferents = Convert.ToDouble(sqlCommand.ExecuteScalar());

                // With a threshold of 100 and a count of 150, the signature decides the flag; if
                // Finness5 is null, the flag stays false.
                if (Compteurs.NbRssDifferents > nbRSSMax5Pourcent && MoteurGenrsa.Finness5 != null)
                {     
                    string hashFiness = MagicSign.ComputeCrc32Hex(Moteur.ChaineNoFiness + Moteur.ChaineAnnee);
                    if (MoteurGenrsa.Finness5.Contains(hashFiness))
                    {
                        MoteurGenrsa.BooleenNbRSSModifSup5Pourcent = false;
                    }
                    else
                    {
                        MoteurGenrsa.BooleenNbRSSModifSup5Pourcent = true;
                    }
                }
            }

            catch (Exception ex)
            {
                string cMessage = "Erreur en baisse : Vérification du nombre de séjours\r\nRequête : ";
                cMessage += " Calcul du taux de variation du nombre de séjours avant et après transformation (+/-5%)";
                cMessage = cMessage + "\r\n\r\n" + ex.Message;

                // After the message the method returns false; the finally block still releases the
                // command and connection.
                MessageBox.Show(cMessage, "Trace de l'erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Either object may still be null if the failure happened before it was created.
                if (sqlCommand != null)
                {
                    sqlCommand.Dispose();
                }
                if (sqlConnection != null)
                {
                    sqlConnection.Close();
                }
            }
            // True only means the checks ran; callers read BooleenNbRSSModifSup5Pourcent for the
            // result.
            return true;
        }
    }
}
