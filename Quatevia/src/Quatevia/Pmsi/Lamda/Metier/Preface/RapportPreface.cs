/*
 * Writes the Preface end-of-run text report, reading its counts and elapsed time from the static
 * state of MoteurPreface and writing to the path in MoteurPreface.ChaineRapportFinal. Any error
 * shows a warning box and returns false instead of throwing.
 */
using System;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using System.Runtime.CompilerServices;
using System.IO;
using System.Text;


namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
    /// <summary>
    /// Classe qui gére la création d'un rapport
    /// </summary>
    public class RapportPreface
    {
        #region Methodes Statiques

        /// <summary>
        /// Methode qui permet de créer un rapport
        /// </summary>
        public static bool GenererRapportFinal()
        {
            // Declared outside the try so the finally block can close it; it stays null if the
            // constructor throws.
            StreamWriter toto = null;
            try
            {
                // Append false overwrites any earlier report; Encoding.Default uses the system's
                // ANSI code page.
                toto = new StreamWriter(MoteurPreface.ChaineRapportFinal, false, Encoding.Default);
                toto.WriteLine("");
                toto.WriteLine("Mode PREFACE");
                toto.WriteLine("");
                toto.WriteLine("");
                toto.WriteLine("PRODUCTION D'UN FICHIER A PARTIR DES FACTURES DONT LA MODALITE DE HORS DELAIS EST 1 OU 2");
                toto.WriteLine("");
                toto.WriteLine("Nb factures exportées obtenues : " + MoteurPreface.EntierNbFacturesNouvelles);
                toto.WriteLine("");
                toto.WriteLine("");
                toto.WriteLine("");
                // Doubles the shared counter in place, so the stored value changes and each
                // further call doubles it again.
                MoteurPreface.EntierNbFacturesModifies *= 2;
                toto.WriteLine("Nb lignes de factures exportées obtenues : " + MoteurPreface.EntierNbFacturesModifies);
                toto.WriteLine("Nb lignes de factures rejetées en SRC 04 : " + MoteurPreface.EntierNbFacturesSupprimees);
                toto.WriteLine("");
                toto.WriteLine("");
                toto.WriteLine("");
                // Convert.ToInt32 gives 0 for a null string and throws FormatException for
                // non-numeric text, which the catch turns into a false result.
                toto.WriteLine("Temps passé pour le traitement : " + Util.ConvertSToHMS(Convert.ToInt32(MoteurPreface.ChaineTempsCalcule)));
                toto.WriteLine("");
                toto.WriteLine("");
                toto.WriteLine("Nous vous remercions d'avoir utilisé le moteur de calcul de l'outil LAMDA.");
                toto.WriteLine("");
                toto.WriteLine("");
            }
            catch (Exception aa)
            {
                String bb = "Ecriture du rapport de fin de calcul";
                bb = bb + "" + Environment.NewLine + Environment.NewLine;
                bb += aa.Message;
                MessageBox.Show(bb, "LAMDA - Ecriture du rapport de Fin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Closing here flushes the lines already written, even when an exception stopped
                // the report midway.
                if (toto != null)
                    toto.Close();
            }
            return true;
        }
        #endregion
    }
}
