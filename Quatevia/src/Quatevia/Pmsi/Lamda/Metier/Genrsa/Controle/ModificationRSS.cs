/*
 * Checks whether the number of modified RSS exceeds 5% of the archived RSS and records the outcome
 * in MoteurGenrsa.BooleenNbRSSModifSup5Pourcent. It first refreshes Compteurs.NbRssArchive through
 * GenerationRapport.CountNbRssArchive. It then runs SQL statements against the SQLite database
 * named by paramSQLite.BaseSQLite to fill Compteurs.NbRssDifferents. The return value tells only
 * whether the check completed, not whether the threshold was crossed.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using PRyNfW6mjuaTGj2S0j;
using Quatevia.Pmsi.Lamda.Donnees;
using QUATEVIA.API.PP.COMMUN.MAGIC;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Controle
{
    internal class ModificationRSS
    {
        #region Methods

        /// <summary>  
        ///  Compte le nombre de RSS modifiés et indique s'il dépasse 5% des RSS archivés.
        /// </summary>
        /// <returns>
        /// bool
        /// </returns>
        public static bool ControleNbModificationsRss()
        {
            string sSQL = string.Empty;
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;

            // Reset first, so an early exit or an exception leaves the flag false.
            MoteurGenrsa.BooleenNbRSSModifSup5Pourcent = false;
            if (!GenerationRapport.CountNbRssArchive())
            {
                return false;
            }

            // Example: 1,000 archived RSS give a threshold of 50.0; 51 differing RSS exceed it,
            // while exactly 50 do not, because the test below is strictly greater.
            double niveauxDeModification = Compteurs.NbRssArchive * 0.05;
            try
            {
                sqlConn = new SQLiteConnection(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(36376) + paramSQLite.BaseSQLite + x2e4SAFyXo7xT4t2H1.x18ZyIKtY(36404));
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                // The scalar count runs last, after the two non-query statements on the same
                // connection and command.
                sqlCmd.CommandText = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(161692);
                sqlCmd.ExecuteNonQuery();
                sSQL = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(161790);
                sSQL += x2e4SAFyXo7xT4t2H1.x18ZyIKtY(161860);
                sSQL += x2e4SAFyXo7xT4t2H1.x18ZyIKtY(161976);
                sSQL += x2e4SAFyXo7xT4t2H1.x18ZyIKtY(162090);
                sqlCmd.CommandText = sSQL;
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(162138);
                Compteurs.NbRssDifferents = 0.0;
                // A null scalar result converts to 0.
                Compteurs.NbRssDifferents = Convert.ToDouble(sqlCmd.ExecuteScalar());
                if (Compteurs.NbRssDifferents > niveauxDeModification)
                {
                    // The flag is set only here. If Finness5 is null, or if it contains the
                    // signature built from the FINESS followed by the year, the flag stays false
                    // even above the threshold.
                    if (MoteurGenrsa.Finness5 != null)
                    {
                        string sign = MagicSign.MagicSign_8(Moteur.ChaineNoFiness + Moteur.ChaineAnnee);
                        if (MoteurGenrsa.Finness5.Contains(sign))
                        {
                            MoteurGenrsa.BooleenNbRSSModifSup5Pourcent = false;
                        }
                        else
                        {
                            MoteurGenrsa.BooleenNbRSSModifSup5Pourcent = true;
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // The error text includes the exception message; the flag keeps the false value
                // set at the start.
                MessageBox.Show(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(162204) + x2e4SAFyXo7xT4t2H1.x18ZyIKtY(358) + Environment.NewLine + Environment.NewLine + e.Message, x2e4SAFyXo7xT4t2H1.x18ZyIKtY(162314), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }

                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }
        #endregion
    }
}
