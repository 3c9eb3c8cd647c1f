/*
 * Produces the filtered RSS file in two passes. CreerFichierRSSFiltre first has Any2ansi convert
 * MoteurGenrsa.FichierRSS into FichierRSSFiltre, with rejected lines written to the RSS error log.
 * FiltreFmt116117 then rewrites FichierRSSFiltre in place: it keeps only lines whose three
 * characters at offset 9 read 116 or 117, normalising some fields, and appends every other line to
 * the same log. The counts from both passes are combined to decide whether any usable line
 * remains.
 */
using System;
using System.IO;
using System.Text;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Filtrage
{
    public class FiltrageGenrsa
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CreerFichierRSSFiltre()
        {
            long NbErreurs;
            long NbVides;
            long NbLignesLues;

            int bl_IdMoucheOn, bl_IdLgMax;

            Quatevia.Pmsi.Utils.Any2ansi Any2ansiLo = new Quatevia.Pmsi.Utils.Any2ansi();

            bl_IdMoucheOn = 165;
            bl_IdLgMax = 28000;
            NbErreurs = NbVides = NbLignesLues = 0;

            try
            {
                System.IO.FileInfo rssFileInfo = new System.IO.FileInfo(MoteurGenrsa.FichierRSS);

                Any2ansiLo.any2ansi(rssFileInfo.FullName, MoteurGenrsa.FichierRSSFiltre, MoteurGenrsa.FichierLignesErreurRSSInterface, true, bl_IdMoucheOn, bl_IdLgMax, out NbLignesLues, out NbVides, out NbErreurs);

                //Filtre sur FMT 116 et 117
                NbErreurs += FiltreFmt116117(MoteurGenrsa.FichierRSSFiltre, MoteurGenrsa.FichierLignesErreurRSSInterface);
            }
            catch (Exception ex)
            {
                // Any exception from either pass lands here, including one that FiltreFmt116117
                // has already shown and rethrown, so a single failure can produce two message
                // boxes.
                string message = "Anonimisation\n Erreur lors de la mise en passage du filtrage du fichier RSS pour le fichier RSS Filtré (Métier)";
                message += "\nTraitement impossible";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;

                System.Windows.Forms.MessageBox.Show(message, "Anonimisation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }


            // Example: 10 lines read, 2 errors from any2ansi and 8 lines of another format give
            // NbErreurs 10, equal to NbLignesLues, so the result is false. With 7 lines of another
            // format, NbErreurs is 9 and the result is true. An empty input gives false.
            if (NbLignesLues == 0 || NbLignesLues == NbErreurs)
                return false;

            return true;
        }
        /// <summary>
        /// Returns the number of lines sent to the log because their format field is neither 116
        /// nor 117. Kept lines go to fichierRSS plus ".fou", which then replaces fichierRSS, so
        /// after a normal return the input path holds only the kept lines.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static long FiltreFmt116117(string fichierRSS , string fichierLog)
        {
            long NbAutresFormats = 0;
            // Localisation du fichier de sortie
            string FiltreOut = fichierRSS + ".fou";

            string ligneRSSLue = "";
            string DddActe = String.Empty;
            string CentreAnte = String.Empty;
            string CentrePost = String.Empty;
            string nomAction = String.Empty;


            // Initialisation StreamReader, StreamWriter
            StreamWriter swLog = new StreamWriter(fichierLog, true, Encoding.Default);
            // The log is opened in append mode, so these lines follow whatever any2ansi already
            // wrote there. The .fou output is overwritten on each run.
            StreamReader file = new StreamReader(fichierRSS, Encoding.Default);
            StreamWriter sw = new StreamWriter(FiltreOut, false, Encoding.Default);

            try
            {
                ligneRSSLue = file.ReadLine();
                while (ligneRSSLue != null)
                {
                    // The format field sits at offsets 9 to 11. A line shorter than 12 characters
                    // makes Substring throw, and the exception goes to the catch below.
                    nomAction = ligneRSSLue.Substring(9, 3);
                    // Ecrire la ligne inchangée dans fichier de Log FI si le FMT n'est ni 116 ni 117
                    if ((nomAction != "116") && (nomAction != "117"))
                    {
                        NbAutresFormats += 1;
                        swLog.WriteLine(ligneRSSLue);
                    }

                    // sinon faire les traitements spécifiques puis écrire dans fich filtre GENRSA
                    else
                    {
                        // sauvegarde sup
                        DddActe = ligneRSSLue.Substring(86, 4);
                        // Each 20-character field is trimmed, uppercased and padded back to 20.
                        // For example, "  abc" followed by spaces becomes "ABC" plus 17 spaces, so
                        // the line length and all later offsets stay the same.
                        CentreAnte = ligneRSSLue.Substring(27, 20).Trim().ToUpper().PadRight(20, ' ');
                        CentrePost = ligneRSSLue.Substring(47, 20).Trim().ToUpper().PadRight(20, ' ');

                        // mettre en ucase
                        ligneRSSLue = ligneRSSLue.ToUpper();

                        // modification ligne
                        ligneRSSLue = ligneRSSLue.Remove(86, 4);                // date acte
                        // These four characters were copied before the line was uppercased, so
                        // putting them back restores their original case. The line must be at
                        // least 90 characters long, or Substring throws.
                        ligneRSSLue = ligneRSSLue.Insert(86, DddActe);        // date acte
                        // Each Remove/Insert pair swaps 20 characters for 20, which is why offset
                        // 47 still points at the second field after the first pair is applied.
                        ligneRSSLue = ligneRSSLue.Remove(27, 20);               // Centre anté
                        ligneRSSLue = ligneRSSLue.Insert(27, CentreAnte);        // Centre anté
                        ligneRSSLue = ligneRSSLue.Remove(47, 20);               // Centre postérieur
                        ligneRSSLue = ligneRSSLue.Insert(47, CentrePost);        // Centre postérieur

                        sw.WriteLine(ligneRSSLue);
                    }

                    // Ligne lue suivante
                    ligneRSSLue = file.ReadLine();
                }

                // fermer et libérer les objets swLog, sw, file
                swLog.Close();
                // The streams are closed before the rename so the .fou file is no longer held
                // open. They are set to null so the finally block does not close them again.
                swLog = null;
                sw.Close();
                sw = null;
                file.Close();
                file = null;

                // renommer le fichier FIL de sortie en RSS, avec Fidèle à la casse et aux points
                Quatevia.Pmsi.Lamda.Metier.Utilite.Util.Rename(FiltreOut, fichierRSS);
            }
            catch (Exception exp)
            {
                string message = "Anonimisation\n " + "Erreur lors de la mise en passage du filtrage du fichier RSS pour le fichier RSS Filtré (Métier)";
                message = message + Environment.NewLine + Environment.NewLine + exp.Message;

                System.Windows.Forms.MessageBox.Show(message, "Anonimisation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                throw exp;
            }
            finally
            {
                if (swLog != null) swLog.Close();
                if (sw != null) sw.Close();
                if (file != null) file.Close();
            }
            return NbAutresFormats;
        }
    }
}
