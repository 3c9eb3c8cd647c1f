/*
 * Fills the shared MoteurGenrsa.Finness5 list from FinessArretInfo.txt in the start-up directory,
 * one trimmed line per entry. It also holds a private helper that XORs each character code of a
 * string with an integer key.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Text;
using System.Collections.Generic;
using Quatevia.Pmsi.Lamda.Donnees;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    public class CinqPourCent
    {
        public static bool RecupFiness()
        {
            string tempo = string.Empty, nom = string.Empty;
            StreamReader sr = null;

            try
            {
                // The list is replaced on every call. A missing file therefore leaves it empty and
                // still counts as success (true).
                MoteurGenrsa.Finness5 = null;
                MoteurGenrsa.Finness5 = new List<string>();

                //Chemin de lecture du fichier
                string CheminFicFiness = Directories.Demarrage + @"FinessArretInfo.txt";
                if (!File.Exists(CheminFicFiness))
                    return true;
                else
                {
                    // creer un flux de lecture 
                    sr = new StreamReader(CheminFicFiness, System.Text.Encoding.Default);
                    // lire le contenu du flux dans une chaine de caractere 
                    while ((tempo = sr.ReadLine()) != null)
                    {
                        // Blank lines are kept as empty strings. If a read fails partway, the
                        // lines already added stay in the list.
                        MoteurGenrsa.Finness5.Add(tempo.Trim());
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                string msg = "Une erreur est survenue lors de la lecture du fichier FinessArretInfo.txt";
                msg += Environment.NewLine + Environment.NewLine + ex.Message;

                // Read errors are shown to the user and reported as false rather than thrown. The
                // finally block closes the reader in both cases.
                MessageBox.Show(msg, "Génrsa Bases de données", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        private static string Decrypter(string ChToDecode, int Cle)
        {
            string Chr = "";
            for (int Avance = 0; Avance < ChToDecode.Length; Avance++)
            {
                // Each char code is XORed with Cle. ConvertFromUtf32 throws when the result lands
                // in the surrogate range, so the key has to keep every resulting code valid.
                int Code = System.Convert.ToInt32(ChToDecode[Avance]);
                Code = Code ^ Cle;
                Chr = Chr + char.ConvertFromUtf32(Code);
            }
            return Chr;
        }
    }
}
