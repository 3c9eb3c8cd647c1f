/*
 * Holds static helpers for a processing run. CreaSsp writes a short command script naming an
 * input, an output, a log file and an $OPERSEQ position and length. It reports failures through a
 * message box and a false return.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatevia.Pmsi.Utils;

using Quatevia.Pmsi.Commun;


namespace Quatevia.Pmsi.Lamda.Metier
{
    public class Utilitaires
    {

        #region Constructor

        public Utilitaires()
        {
        }

        #endregion

        #region Methods

        public static bool Nettoyage(string typeNettoyage)
        {
            string s;

            try
            {
                return true;
            }
            catch (DirectoryNotFoundException)
            {
                return true;
            }
            catch (Exception e)
            {
                s = String.Format("Erreur durant le nettoyage ({0})\n[{1}] Veuillez réessayer ou redémarrer l'application.", Environment.NewLine, e.Message);
                MessageBox.Show(s, "Nettoyage", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
        }



        /// <summary>
        /// Creates or truncates ficSsp and writes six lines to it. It returns true once they are
        /// written and false after an error has been shown.
        /// </summary>
        public static bool CreaSsp(int position, int longueur, string ficSsp, string ficEntree, string ficSortie, string ficLog)
        {
            // These are opened before the try block, so a failure to create ficSsp throws to the
            // caller rather than showing the message box.
            FileStream fichier = new FileStream(ficSsp, FileMode.Create, FileAccess.ReadWrite);
            StreamWriter sw = new StreamWriter(fichier, Encoding.Default); string positionEtape, s;

            try
            {
                Fichier.Supprime(ficSortie);

                sw.WriteLine("$INPUT=\"" + ficEntree + "\"");
                sw.WriteLine("$OUTPUT=\"" + ficSortie + "\"");
                sw.WriteLine("CHOIX output '" + '"' + "'" + '"' + " CONST 0");
                sw.WriteLine("$LOGFILE=\"" + ficLog + "\"");

                // For example, position 12 and longueur 3 give $OPERSEQ 12,3="#"#OFPFMI.
                positionEtape = "$OPERSEQ " + position + "," + longueur + "=\"#\"#OFPFMI";

                sw.WriteLine(positionEtape);
                sw.WriteLine("$FORCEOUT=OK");

                // The finally block still runs after this return, and closing the writer flushes
                // the buffered lines into ficSsp.
                return true;
            }
            catch (Exception e)
            {
                s = "Problème avec le fichier " + ficEntree;
                s = s + " à l'initialisation du GENRSA/PRÉFACE" + Environment.NewLine + Environment.NewLine + e.Message;

                MessageBox.Show(s, "InitTraitGenrsa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The script file keeps whatever was written before the error; only the message
                // and the false return signal the failure.
                return false;
            }
            finally
            {
                if (sw != null) sw.Close();
                if (fichier != null) fichier.Close();
            }
        }
        #endregion
    }
}
