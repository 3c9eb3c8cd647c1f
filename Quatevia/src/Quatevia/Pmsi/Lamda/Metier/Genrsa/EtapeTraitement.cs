using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.FicComp;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Log;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Tri;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Anonymisation;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Chainage;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa 
{
    /// <summary>
    /// Classe contenant le gestionnaire de l'ensemble des étapes
    /// du traitement TraiterGenrsa
    /// </summary>
    class EtapeTraitement
    {
        /// <summary>
        /// Runs the whole chain in order and stops at the first step that returns false. Each
        /// failing step has already shown its own message box, so this method adds none of its own.
        /// True means every step finished.
        /// </summary>
        public static Boolean Traitement()
        {
            String sMessage;

            try
            {
                // Lance l'anonymisation
                Boolean estOk = Lancer.AppGenrsaDll(MoteurGenrsa.FichierRSSFiltre);

                // If the engine call fails, nothing that follows is run. Every later step reads
                // files that the engine writes.
                if (estOk == true)
                {
                    // on concatene les fichiers de log utilisé dans les query des vues pop
                    // cela nous permet d'avoir un log unique a visualiser
                    if (!EtapeTraitement.ConcateneFichiersLog())
                        return false;

                    // s'il y a des doublons ne pas traiter la suite
                    MoteurGenrsa.DoublonsNoRSS = false;
                    // The flag is reset just above because it is static. Without the reset, a
                    // duplicate found on an earlier run would block this run.
                    FichierTra.Analyse();
                    if (MoteurGenrsa.DoublonsNoRSS == true)
                    {
                        // Duplicate stays stop the chain here with no message from this method,
                        // before any correspondence file or backup is made.
                        return false;
                    }

                    // crée le fichier de correspondance 
                    if (EtapeTraitement.CreaAnoPmsi() == false)
                        return false;

                    // On chaine le dermier pget de tri
                    if (Chainer.CreaFicRsa() == false)
                        return false;

                    // gérer le fichier complémentaire
                    if (GestionFicComp.TraitFicComp() == false)
                        return false;

                    //gérer le fichier log complémentaire, le renommer et le concatener dans le fichier log à visualiser
                    GestionLogFicComp.RenomFicComp();
                    // The complementary log is renamed first, and only then merged into the log
                    // that is viewed.
                    GestionLogFicComp.LogFicComp();

                    // appeler la procédure de génération des séjours non valorisés
                    if (EtapeTraitement.ControleSejoursNonValorises() == false)
                        return false;

                    // Recopier les résultats dans le dossier de sauvegarde
                    if (EtapeTraitement.RecopieFichiersPourSauvegarde() == false)
                        return false;

                    // On a quitter sans aucun soucis
                    return true;
                }
                else
                {
                    // On indique à l'utilisateur qu'on ne peut pas traiter son fichier RSS
                    sMessage = "Le fichier de RSS que vous avez fourni en entrée de traitement ne peut pas être traité. Veuillez vérifier son format.";
                    // This path gets an information icon, not an exclamation icon, because the
                    // input format is blamed rather than the program.
                    System.Windows.Forms.MessageBox.Show(
                        sMessage, "Lamda - Traiter - Anonymisation GENRSA",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return false;
                }
            }
            catch (Exception oEx)
            {
                sMessage = "Problème lors du traitement d'anonymisation des fichiers de séjours. ";
                sMessage += "L'erreur est la suivante : ";
                sMessage += System.Environment.NewLine + System.Environment.NewLine + oEx.Message;

                MessageBox.Show(
                    sMessage, "LAMDA - Traiter - Anonymisation des séjours ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }
        }

        /// <summary>
        /// Appends the rejected lines from the interface file to the end of the main engine log,
        /// under a heading. Afterwards the error file is deleted whether it was empty or not.
        /// </summary>
        public static Boolean ConcateneFichiersLog()
        {
            StreamReader srFicIn = null;
            StreamWriter swFic = null;
            String sMessage;

            try
            {
                // s'il y a des enregistrements qui sont sortis à droite
                // les concatener à la fin du fichier log
                if (File.Exists(MoteurGenrsa.FichierLignesErreurRSSInterface) == true)
                {
                    // The writer is opened in append mode, so the engine log keeps what it already
                    // holds.
                    srFicIn = new StreamReader(MoteurGenrsa.FichierLignesErreurRSSInterface, Encoding.Default);
                    swFic = new StreamWriter(MoteurGenrsa.FichierLogGenrsa, true, Encoding.Default);

                    // Only one line is read to test for content. The reader is closed before
                    // ConcatFic opens the same file again. An empty file adds no heading at all.
                    if (srFicIn.ReadLine() != null)
                    {
                        srFicIn.Close();
                        swFic.WriteLine("");
                        swFic.WriteLine("");
                        swFic.WriteLine("Enregistrements non traités car format incorrect, seuls les formats 111 sont acceptés");
                        swFic.WriteLine("-------------------------------------------------------------------------------------");
                        swFic.WriteLine("");
                        Util.ConcatFic(MoteurGenrsa.FichierLignesErreurRSSInterface, swFic);
                    }

                    // The delete comes after the reader is closed. It runs even when the file held
                    // no line, so no stale error file is left for the next run.
                    srFicIn.Close();
                    File.Delete(MoteurGenrsa.FichierLignesErreurRSSInterface);
                }

                return true;
            }
            catch (Exception oEx)
            {
                sMessage = "Problème lors de la concaténation des fichiers de log de l'anonymisation des séjours. ";
                sMessage += "L'erreur est la suivante : ";
                sMessage += System.Environment.NewLine + System.Environment.NewLine + oEx.Message;

                MessageBox.Show(
                    sMessage, "LAMDA - Traiter - Anonymisation des séjours - Fichiers de log ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }
            finally
            {
                // The reader may already be closed at this point. Calling Close a second time on a
                // StreamReader does not throw.
                if (swFic != null)
                    swFic.Close();
                if (srFicIn != null)
                    srFicIn.Close();
            }
        }

        /// <summary>
        /// The chaining log and error file get their headers before the sorts run. The sorts only
        /// append to these files.
        /// </summary>
        private static Boolean CreaAnoPmsi()
        {
            //Écriture de l'entete du log et du fichier d'erreur du chainage
            RoutinesLogEtapeTraitement.EnTeteAno(MoteurGenrsa.FichierLogChainage);
            RoutinesLogEtapeTraitement.EnTeteAno(MoteurGenrsa.FichierErrChainage);

            // etape 1
            if (Trier.TriAnoHosp() == false)
                return false;
            if (Trier.TriHospPmsi() == false)
                return false;

            // A non-zero return from the merge means failure. Traitement stops when this method
            // returns false.
            if (Chainer.FusionAnoHospHospPmsi() != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Checks the final RSA, ANO and TRA files for stays without a tariff. The file names must
        /// be set before ListeSejourNonValorises is called.
        /// </summary>
        public static Boolean ControleSejoursNonValorises()
        {
            CtrlValSejour oCtrlVal;
            String sMessage;

            try
            {
                oCtrlVal = new CtrlValSejour();

                oCtrlVal.FicRSA = MoteurGenrsa.FichierRSACree;
                oCtrlVal.FicANO = MoteurGenrsa.FichierANOCree;
                oCtrlVal.FicTRA = MoteurGenrsa.FichierTraFinal;
                oCtrlVal.ListeSejourNonValorises();

                return true;
            }
            catch (Exception oEx)
            {
                sMessage = "Erreur dans la génération des séjours non valorisés. ";
                sMessage += "L'erreur est la suivante : ";
                sMessage += System.Environment.NewLine + System.Environment.NewLine + oEx.Message;

                MessageBox.Show(
                    sMessage, "LAMDA - Traiter - Contrôle des séjours non valorisés ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }
        }

        /// <summary>
        /// File.Copy is called without the overwrite flag. If a target already exists it throws,
        /// and the whole backup is reported as failed. Files copied before the throw stay in place.
        /// </summary>
        public static Boolean RecopieFichiersPourSauvegarde()
        {
            String sMessage;
            String sFichierLogChainagePmsi;
            String sFichierErrChainagePmsi;
            List<String> listLogCsvLogAnoPmsi = new List<string>();
            string[] fLogCsvLogAnoPmsi;

            try
            {
                File.Copy(MoteurGenrsa.FichierRSACree, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "rsa-after");
                File.Copy(MoteurGenrsa.FichierANOCree, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "ano-after");
                File.Copy(MoteurGenrsa.FichierUM, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + "um.txt");

                //Fichier log une fois le traitement efectué
                sFichierLogChainagePmsi = RepGenrsa.LogGenrsa + Moteur.ChaineRacineNomTraitement + "chainage.log.txt";
                // The chaining files are copied into the log folder with *.txt names. The scan
                // below therefore picks them up and copies them on to SauvOut as well.
                sFichierErrChainagePmsi = RepGenrsa.LogGenrsa + Moteur.ChaineRacineNomTraitement + "chainage.err.txt";

                File.Copy(MoteurGenrsa.FichierLogChainage, sFichierLogChainagePmsi);
                File.Copy(MoteurGenrsa.FichierErrChainage, sFichierErrChainagePmsi);

                // recopier aussi les log et les csv de la détection des convergence et forçage
                listLogCsvLogAnoPmsi.AddRange(Directory.GetFiles(RepGenrsa.LogGenrsa, "*.txt"));
                // Both *.txt and *.csv files from the log folder are collected into one list. Each
                // one is copied to the backup folder with overwrite allowed.
                listLogCsvLogAnoPmsi.AddRange(Directory.GetFiles(RepGenrsa.LogGenrsa, "*.csv"));

                fLogCsvLogAnoPmsi = listLogCsvLogAnoPmsi.ToArray();

                foreach (String sFic in fLogCsvLogAnoPmsi)
                    // le copier dans le dossier de sauvegarde dans le rep out
                    AjoutSauvegarde(RepGenrsa.SauvOut, sFic);

                return true;
            }
            catch (Exception oEx)
            {
                sMessage = "Problème lors de la recopie des fichiers pour la sauvegarde du traitement des séjours et des fichiers complémentaires. ";
                sMessage += "L'erreur est la suivante : ";
                sMessage += System.Environment.NewLine + System.Environment.NewLine + oEx.Message;

                MessageBox.Show(
                    sMessage, "LAMDA - Traiter - Séjours - Sauvegarde ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }
        }

        /// <summary>
        /// Copie un fichier dans un dossier de sauvegarde
        /// </summary>
        /// <param name="sDirIn">dossier de destination</param>
        /// <param name="sFicAAj">fichier à copier</param>
        static private void AjoutSauvegarde(String sDirIn, String sFicAAj)
        {
            FileInfo fiFicAAj;

            fiFicAAj = new FileInfo(sFicAAj);

            // Only the file name is kept, so files from different folders with the same name
            // overwrite one another. sDirIn must end with a separator.
            File.Copy(fiFicAAj.FullName, sDirIn + fiFicAAj.Name, true);
        }
    }
}
