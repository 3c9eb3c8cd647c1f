/*
 * Exports the final RSFA and ANOACE files into the Preface export folder and builds the export
 * zip. ExportRsfa drives the sequence: when Moteur.ChangementNoFiness is set, it first calls
 * ReplaceFinessNumber, which rewrites MoteurPreface.FicRSFAFinal in place through a temporary
 * backup copy. Only after that does it copy the files and create the zip. Errors reach the user as
 * message boxes, and the caller gets false instead of an exception.
 */
namespace EpopExport
{
    
    using System;
    using System.Windows.Forms;
    using System.IO;
    using Quatevia.Pmsi.Lamda.Metier;
    using Quatevia.Pmsi.Lamda.Metier.Preface;
    using Preface = Quatevia.Pmsi.Lamda.Metier.Preface;
    
    internal class EpopExporter
    {

        /// <summary>
        /// Export des fichiers RSFA
        /// </summary>
        public static bool ExportRsfa()
        {
            string ficDest;
            Quatevia.Pmsi.Lamda.Metier.Epop.Export export;

            try
            {
                //si changement de no fi on le traite avant de quoi que ce soit
                if (Moteur.ChangementNoFiness)
                {
                    // The rewrite has to happen before the copies below so that the exported RSFA
                    // file already carries the new number. Exceptions that ReplaceFinessNumber
                    // rethrows are shown by this method's catch.
                    if (ReplaceFinessNumber() == false)
                    {
                        string message = "Problème détecté dans la modification du no finess";
                        MessageBox.Show(message, Quatevia.Pmsi.Lamda.Explorateur.FondClient.LibAppli, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    //Copier fichier interface d'origine
                    File.Copy(Directories.Lamda + Moteur.FichierOrigineVolVersencode,
                        Quatevia.Pmsi.Lamda.Metier.Preface.RepPreface.SauvIn + Quatevia.Pmsi.Lamda.Metier.Moteur.FichierOrigineVolVersencode);
                }

                //Copier fichier RSFAFinal
                ficDest = RepPreface.ExporterPreface + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.Constantes.FichierRSFAFinalEncode;
                // File.Copy is called without overwrite, so an export file of the same name that
                // is already in the folder throws and is reported by the catch below.
                File.Copy(MoteurPreface.FicRSFAFinal, ficDest);

                //Copier fichier ANOACE
                ficDest = RepPreface.ExporterPreface + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FichierAnoAceEncode;
                File.Copy(MoteurPreface.FicAnoAce, ficDest);

                //Sauvegarde du ZIP
                export = new Quatevia.Pmsi.Lamda.Metier.Epop.Export();
                // Creer gets the zip name constant. If it returns false, this method returns false
                // as well and shows no message of its own.
                if (!export.Creer(Quatevia.Pmsi.Lamda.Metier.Preface.Constantes.LibNomZipPmsi))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                string message = "Une erreur technique est survenue pendant la copie des fichiers à exporter : \n\n";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, Quatevia.Pmsi.Lamda.Explorateur.FondClient.LibAppli, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Copies FicRSFAFinal into SauvOut\v5\ModifNoFiness\ and deletes the original. It then
        /// reads the copy back and writes every line under the original path. Lines of exactly 59
        /// characters are written unchanged. Finally the copy and its folder are removed. Any
        /// exception is rethrown to the caller instead of being reported here.
        /// </summary>
        public static bool ReplaceFinessNumber()
        {

            string enrgtLu = null;
            string enrgtEcr = null;

            StreamReader ficIn = null;
            StreamWriter ficOut = null;


            try
            {
                //Sauvegarder le fichier avant
                string sauvRepSrc = Quatevia.Pmsi.Lamda.Metier.Preface.RepPreface.SauvOut + "\\v5\\ModifNoFiness\\";
                Directory.CreateDirectory(sauvRepSrc);
                FileInfo f = new FileInfo(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicRSFAFinal);
                // If a copy with the same name is still in the backup folder, this copy throws
                // before the original is deleted.
                File.Copy(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicRSFAFinal, sauvRepSrc + f.Name);

                File.Delete(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicRSFAFinal);

                //Modifier FicRSFAFinal
                ficIn = new StreamReader(sauvRepSrc + f.Name, System.Text.Encoding.Default);
                ficOut = new StreamWriter(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicRSFAFinal, false, System.Text.Encoding.Default);
                while ((enrgtLu = ficIn.ReadLine()) != null)
                {
                    //Creer l'enrgt de sortie
                    if (enrgtLu.Length != 59)
                    {
                        // Replaces the nine characters at positions 28 to 36 with
                        // Moteur.ChaineNoFinessEnvoi. A line shorter than 37 characters (other
                        // than 59) makes Substring throw.
                        enrgtEcr = enrgtLu.Substring(0, 28) + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineNoFinessEnvoi + enrgtLu.Substring(37);
                        ficOut.WriteLine(enrgtEcr);
                    }
                    else
                    {
                        ficOut.WriteLine(enrgtLu);
                    }
                }

                //Fermer Fichiers
                ficIn.Close();
                ficOut.Close();

                //Détruire sauvegarde
                File.Delete(sauvRepSrc + f.Name);
                // Directory.Delete without recursion succeeds only on an empty folder, so the
                // backup file has to be deleted first.
                Directory.Delete(sauvRepSrc);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
