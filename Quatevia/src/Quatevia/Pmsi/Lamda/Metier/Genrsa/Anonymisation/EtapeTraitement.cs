/*
 * Prepares the backup after anonymisation. It first checks the complementary files, then has them
 * renamed, then copies the two anonymised XML outputs and the matching log files into the backup
 * output folder. Each step returns false to stop the sequence, and exceptions are shown in a
 * warning box rather than rethrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using Quatevia.Pmsi.Lamda.Metier.Genrsa.Log;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.FicComp;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Anonymisation
{
    class EtapeTraitement
    {
        
        /// <summary>
        /// TRAITEMENT
        /// </summary>
        public static bool Traitement()
        {
            try
            {
                // Vérification présences des fichiers PMSI complémentaires 
                if (!GestionFicComp.TraitFicComp())
                {
                    // Returning here skips both the renaming and the backup copy.
                    return false;
                }

                // Renommage si nécessaire des noms des fichiers complémentaires
                GestionLogFicComp.RenomFicComp();

                // Recopie des fichiers dans le répertoire de sauvegarde
                if (!RecopieFichiersPourSauvegarde())
                {
                    // RecopieFichiersPourSauvegarde catches its own exceptions, so a copy failure
                    // arrives here as false after its own message box, not through the catch
                    // below.
                    return false;
                }
                
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est survenue. Le déroulement est interrompu." + Environment.NewLine + Environment.NewLine + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

        }

        /// <summary>
        /// RECOPIE FICHIERS POUR SAUVEGARDE
        /// </summary>
        public static bool RecopieFichiersPourSauvegarde()
        {
            // File.Copy is called without overwrite, so an existing backup with the same name
            // throws an IOException and the method returns false. Paths are built by plain
            // concatenation: with root "T1", the target is SauvOut + "T1_rsanonyme.xml", so
            // SauvOut must end with a separator.
            try
            {
                // Fichier XML généré après anonymisation RSA
                File.Copy(MoteurGenrsa.FichierRSAInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_rsanonyme.xml");

                // Fichier XML généré après anonymisation identité
                File.Copy(MoteurGenrsa.FichierAnoInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_ano.xml");

                // Fichiers de log
                string[] fichiersF1 = Directory.GetFiles(RepGenrsa.LogGenrsa, "LogG*.log");
                string[] fichiersF2 = Directory.GetFiles(RepGenrsa.LogGenrsa, Moteur.ChaineRacineNomTraitement + "*.*");
                // A file matching both patterns is listed twice, which is harmless because
                // AjoutSauvegarde overwrites.
                string[] fichiers = new string[fichiersF1.Length + fichiersF2.Length];
                fichiersF1.CopyTo(fichiers, 0);
                fichiersF2.CopyTo(fichiers, fichiersF1.Length);

                foreach (string fichier in fichiers)
                {
                    AjoutSauvegarde(RepGenrsa.SauvOut, fichier);
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est survenue. Le déroulement est interrompu." + Environment.NewLine + Environment.NewLine + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

        }

         
        /// <summary>
        /// AJOUT FICHIERS SAUVEGARDE
        /// </summary>
        private static void AjoutSauvegarde(string sDirIn, string sFicAAj)
        {
            // Keeps the file name, and overwriting is allowed, so a repeated copy replaces the
            // earlier one.
            FileInfo fiIn = new FileInfo(sFicAAj);
            File.Copy(fiIn.FullName, sDirIn + fiIn.Name, true);
        }

    }
}
