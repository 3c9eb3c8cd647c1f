using System;
using System.IO;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Anonymisation;
using Quatevia.Pmsi.Utils;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Anonymisation
{
    /// <summary>
    /// Classe lançant l'anonymisation
    /// </summary>
    public class Lancer
    {
        /// <summary>
        /// Execute le programme Genrsa en appellant la dll
        /// </summary>
        /// <param name="ficEnt">Nom d'une copie du fichier RSS à anonymiser ce fichier sera modifié</param>
        /// <returns>true si l'anonymisation a réussi</returns>
        public static Boolean AppGenrsaDll(String ficEnt)
        {
            // Any exception is caught and shown here, and false is returned.
            try
            {
                String sFicSor, sFicDif, sFicLog, sDirTables, sTables, sFicTable;
                Int32 iStatut;
                String verGenrsa, fichierFinal;

                // Clears the log folder before the engine writes to it again. Later steps copy
                // every file found there.
                Dossier.SupprimeFichiers(RepGenrsa.LogGenrsa);

                // paramètres de la commande GENRSA
                sFicSor = MoteurGenrsa.FichierRSAB;
                sFicDif = MoteurGenrsa.FichierDifGenrsa;
                sFicLog = MoteurGenrsa.FichierLogGenrsa;
                sDirTables = RepGenrsa.RepTravailGenrsa + "tables\\";
                // Parameter values passed to the engine as they stand.
                iStatut = 1;
                verGenrsa = "10.4.1";             

                // on crée le dossier s'il n'existe pas
                // et on le vide s'il existe deja
                if (!Directory.Exists(sDirTables))
                {
                    // The folder is created if missing, or emptied if it exists. This keeps tables
                    // from an earlier run from being picked up.
                    Directory.CreateDirectory(sDirTables);
                }
                else
                {
                    Dossier.SupprimeFichiers(sDirTables);
                }

                // on recopie les tables
                sTables = RepGenrsa.Tables;

                foreach (String sFic in Directory.GetFiles(sTables))
                {
                    sFicTable = Path.Combine(sDirTables, Path.GetFileName(sFic));
                    // The table files are copied into the working folder with overwrite allowed.
                    File.Copy(sFic, sFicTable, true);
                }
               
                // On lance l'anonymisation
                fichierFinal = MoteurGenrsa.FichierTraInterface;                
                // The chaining argument is fixed to 1. Any failure has already been shown by
                // goGenrsa.
                if (AppelDllExternes.goGenrsa(ficEnt, sFicSor, 1, sFicDif, sFicLog,
                                              sDirTables, MoteurGenrsa.FichierUM, iStatut,
                                              verGenrsa, fichierFinal) == false)
                {
                    return false;
                }

            }
            catch (Exception oEx)
            {
                String sMessage = "Erreur dans l'execution de la dll d'anonymisation genrsa : " + Environment.NewLine + Environment.NewLine;
                sMessage += oEx.Message;
                MessageBox.Show(sMessage,
                                "LAMDA - Traiter - Anonymisation des séjours",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }
    }
}
