namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.UM
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Text;
    using System.Data.SQLite;
    using Quatevia.Pmsi.Lamda.Donnees;

    //T_UM
    // UM                Texte Longueur: 4
    // LIBTYP            Texte Longueur: 2
    // DATEDEBUT         Texte Longueur: 8
    // NBLITS            Entier

    ///<summary>
    /// Classe s'occupant des procedures relatives au fichier des UM
    ///</summary>
    ///<remarks>
    /// Le format du fichier est de type fixe.
    ///</remarks>
    internal class FichierUM
    {
        /// <summary>
        /// Rebuilds the care-unit file: extracts the fixed-width fields from the archive, sorts
        /// them through the local database, then writes each record back as a 17-character fixed
        /// line. Returns false, after showing a message, on any failure.
        /// </summary>
        public static bool RecreerFichierUM()
        {
            string uneLigneAArchiverTriee = String.Empty;
            string uneLigneAArchiver = String.Empty;
            StreamReader sr = null;
            StreamWriter swTri = null;
            StreamWriter swRecreer = null;
            string requSql = null;
            string connectionString = null;
            SQLiteConnection connexion = null;
            SQLiteCommand SQLiteCmd = null;
            SQLiteDataReader SQLiteDr = null;

            try
            {
                sr = 
                    new StreamReader(MoteurGenrsa.FicUMArchiveOut, 
                                     Encoding.Default);
                string fichUMArchTrie = 
                    RepGenrsa.WksGenrsa + "ficUMATrier.txt";
                swTri = 
                    new StreamWriter(fichUMArchTrie, 
                                     false, 
                                     Encoding.Default);

                #region Lecture du fichier à trier (FICUM) et préparation des données pour le tri en base de données
                // Each input line must be at least 35 characters; a shorter line makes Substring
                // throw and the whole rebuild fails.
                while ((uneLigneAArchiver = sr.ReadLine()) != null)
                {
                     // Fields are copied in the database column order: unit (18-21), type (22-23),
                     // start date (24-31), bed count (32-34), giving a 17-character line (4 + 2 +
                     // 8 + 3).
                     uneLigneAArchiverTriee = 
                        uneLigneAArchiver.Substring(18, 4);  //UM.uft_um
                    uneLigneAArchiverTriee += 
                        uneLigneAArchiver.Substring(22, 2);  //UM.uft_libtyp
                    uneLigneAArchiverTriee += 
                        uneLigneAArchiver.Substring(24, 8);  //UM.uft_datedebut
                    uneLigneAArchiverTriee += 
                        uneLigneAArchiver.Substring(32, 3);  //UM.uft_nblits
                    swTri.WriteLine(uneLigneAArchiverTriee);
                }
                // The sort file must be closed before the import reads it; the second Close in
                // finally is harmless on an already-closed writer.
                swTri.Close();
                #endregion

                #region Import du fichier FICUM, pour le tri en Base de Données

                // The import must follow the close above and precede the SELECT below, which reads
                // the table it fills.
                GestionBase.ImporterFichierUMpourTri(fichUMArchTrie);

                #endregion

                #region Recréation du fichier FICUM en fonction de l'imbrication voulue

                //Connexion à la base de données
                connectionString = "Data Source=" + 
                           paramSQLite.baseSQLite + 
                           ";New=False;Compress=True;Version=3;";
                connexion = new SQLiteConnection(connectionString);
                connexion.Open();
                SQLiteCmd = connexion.CreateCommand();
                swRecreer = 
                    new StreamWriter(MoteurGenrsa.FicUMRegenere, 
                                     false, 
                                     Encoding.Default);
 
                //Sélection des données de la table FichierUM
                requSql = "SELECT UM, LIBTYP, DATEDEBUT, NBLITS from FichierUM ";
                // The date part is built from SUBSTR positions of a DDMMYYYY value, joined with the
                // SQLite || operator into a YYYYMMDD string.
                requSql += "ORDER BY UM, LIBTYP, ";
                requSql += "SUBSTR(DATEDEBUT,5,4) || SUBSTR (DATEDEBUT,3,2) || SUBSTR (DATEDEBUT,1,2)";
                SQLiteCmd.CommandText = requSql;

                //Pour chaque UM,
                SQLiteDr = SQLiteCmd.ExecuteReader();

                //Le type, la date de début et le compteur de lit ne sont pas toujours remplis.
                //Dans ce cas on les laisse à blanc et non à zéro
                //On rempli de blanc l'UM (4 CAR), puis le type d'UF.2 CAR, 
                //la date de début (8 CAR), puis le nombre de lit (3 CAR)
                //soit 4 + 2 + 8 + 3 CAR

                StringBuilder uneLignePfrArchiver = new StringBuilder("                 ");

                // The buffer always starts each row as 17 spaces, so an empty or skipped field
                // stays blank in the output instead of being zero-filled.
                while (SQLiteDr.Read() == true)
                {
                    // StringBuilder.Replace with start and count only swaps the text if the whole
                    // old value is found inside that window. The padded unit therefore lands in
                    // columns 0-3 only while they are still blank.
                    uneLignePfrArchiver.Replace("    ", 
                                                SQLiteDr["UM"].ToString().PadRight(4), 
                                                0, 
                                                4); //UM.um
                    // A type of "99" is never written; those two columns stay blank.
                    if (SQLiteDr["LIBTYP"].ToString() != "99")  //LIBTYP à 99 : pas d'écriture
                    {
                        // Only a value of exactly 2 characters keeps the line at 17 characters; a
                        // shorter or longer value shifts every later column.
                        uneLignePfrArchiver.Replace("  ", 
                                                    SQLiteDr["LIBTYP"].ToString(), 
                                                    4, 
                                                    2);         //UM.LIBTYP
                    }
                    if (SQLiteDr["DATEDEBUT"].ToString().Trim() != "")
                    {
                        // The date goes into columns 6-13 and must be exactly 8 characters to keep
                        // the fixed layout.
                        uneLignePfrArchiver.Replace("        ", 
                                                    SQLiteDr["DATEDEBUT"].ToString(), 
                                                    6, 
                                                    8);         //UM.DATEDEBUT
                    }
                    if (SQLiteDr["NBLITS"].ToString().Trim() != "")
                    {
                        // The bed count is left-padded with zeros to 3 characters. A value longer
                        // than 3 lengthens the line.
                        uneLignePfrArchiver.Replace("   ", 
                                                    SQLiteDr["NBLITS"].ToString().PadLeft(3, '0'), 
                                                    14, 
                                                    3);         //UM.NBLITS
                    }
                     
                    swRecreer.WriteLine(uneLignePfrArchiver.ToString());

                    //On réinitialise la StringBuilder en vue de l'insertion du prochain enregistrement
                    uneLignePfrArchiver.Remove(0, uneLignePfrArchiver.Length);
                    uneLignePfrArchiver.Append("                 ");
                }
              
                #endregion

                // Returns true once every row has been written. The writer is only flushed when
                // finally closes it.
                return true;
            }
            catch (Exception ex)
            {
                // {0} appears twice, so the message has two line breaks before the exception text.
                string message = string.Format("Problème lors de la génération du fichier d'UM : {0} {0} {1}",
                                               Environment.NewLine,
                                               ex.Message);
   
                MessageBox.Show(message,
                                "Génération du fichier d'UM de sortie",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sr != null) 
                    sr.Close();
                if (swTri != null)
                    swTri.Close();
                if (swRecreer != null)
                    swRecreer.Close();
                // The reader, the command, the connection and the three streams are released.
                if (SQLiteDr != null)
                    SQLiteDr.Close();
                if (SQLiteCmd != null)
                    SQLiteCmd.Dispose();
                if (connexion != null)
                    connexion.Close();
            }
        }
    }   
}
