/*
 * Backs up the input and output folders of a GENRSA or Preface run as zip archives and copies the
 * run's report files into a backup output folder. CreerSauvegarde first calls CalculNomFichiers,
 * which builds time-stamped archive names and keeps them in two static fields that the later
 * archiving calls read, so the names must be computed before any archiving. CalculNomFichiers also
 * sets backup names on Moteur for use elsewhere. In CreerSauvegarde and CopieRapportsLamda, errors
 * are shown to the user in a message box and reported as a false return instead of being thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Metier.Epop;
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using Quatevia.Pmsi.Lamda.Metier.Preface;

namespace Quatevia.Pmsi.Lamda.Metier
{
    public class Sauvegarde
    {
        /// <summary>
        /// Input archive name, set by CalculNomFichiers and read by CreerSauvegarde. It is static,
        /// so each call to CalculNomFichiers overwrites the value for every caller.
        /// </summary>
        private static string _nomSauvegardeIn;
        /// <summary>
        /// Output archive name, set and shared the same way as _nomSauvegardeIn.
        /// </summary>
        private static string _nomSauvegardeOut;
        public Sauvegarde()
        {
        }

        /// <summary>
        /// Sauvegarde des fichiers IN et OUT du GENRSA ou de la Préface avec leurs rapports associés
        /// </summary>
        public static bool CreerSauvegarde(string type, string repIn, string repOut, bool fusion, bool consolidee)
        {
            string message;
            try
            {
                // This call must come first, because the ArchiverDossier calls below add
                // _nomSauvegardeIn and _nomSauvegardeOut to their target paths.
                CalculNomFichiers(type, fusion, consolidee);

                // The comparison is exact and case-sensitive. Any other type skips both branches,
                // archives nothing and still returns true.
                if (type == "GENRSA")
                {
                    // Here consolidee is tested on its own, while CalculNomFichiers gives fusion
                    // priority. With both flags true, the _FUS_ names end up in the consolidated
                    // backup folder.
                    if (consolidee)
                    {
                        // Création du fichier de Signature Individuelle consolidée
                        Export.CreerFichierSignatureDatimGENRSAConsolidee();

                        // The signature file is copied into repOut before repOut is archived.
                        // repOut is joined by plain concatenation, so it must end with a
                        // separator. File.Copy without overwrite throws if the target exists, and
                        // the catch below turns that into false.
                        File.Copy(MoteurGenrsa.FichierSignatureDatimConsolidee, repOut + Moteur.ChaineRacineNomTraitement + ".dat");
                       // The second argument is the full archive path, made from the backup folder
                       // plus the computed name. A false return stops the sequence, so no OUT
                       // archive is made if the IN archive fails.
                       if (!Util.ArchiverDossier(repIn, RepGenrsa.SauvegardeGenrsaConsolidee + _nomSauvegardeIn, RepGenrsa.SauvegardeGenrsaConsolidee))
                            return false;

                        if (!Util.ArchiverDossier(repOut, RepGenrsa.SauvegardeGenrsaConsolidee + _nomSauvegardeOut, RepGenrsa.SauvegardeGenrsaConsolidee))
                            return false;
                    }
                    else
                    {
                        //Création du fichier DATIM
                        Export.CreerFichierSignatureDatimGENRSA(fusion);

                        // Same step as the consolidated branch, using the non-consolidated
                        // signature file and target name.
                        File.Copy(MoteurGenrsa.FichierSignatureDatim, repOut + Moteur.ChaineRacineNomTraitement + ".XXX");

                        if (!Util.ArchiverDossier(repIn, RepGenrsa.SauvegardeGenrsa + _nomSauvegardeIn, RepGenrsa.SauvegardeGenrsa))
                            return false;

                        if (!Util.ArchiverDossier(repOut, RepGenrsa.SauvegardeGenrsa + _nomSauvegardeOut, RepGenrsa.SauvegardeGenrsa))
                            return false;
                    }
                }

                // Both type checks are plain ifs, but a single string cannot match both, so at
                // most one branch runs.
                if (type == "PREFACE")
                {
                    if (!Util.ArchiverDossier(repIn, RepPreface.SauvegardePreface + _nomSauvegardeIn, RepPreface.SauvegardePreface))
                        return false;

                    if (!Util.ArchiverDossier(repOut, RepPreface.SauvegardePreface + _nomSauvegardeOut, RepPreface.SauvegardePreface))
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the export, the copy or the archiving ends up here. The
                // caller gets the same false as for an archiving failure and cannot tell the two
                // apart.
                message = "Erreur lors de la sauvegarde des fichiers du GENRSA :";
                message += Environment.NewLine + Environment.NewLine;
                message += ex.Message;
                MessageBox.Show(message, "Sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }


        /// <summary>
        /// Copies the run's reports into RepGenrsa.SauvOut under fixed file names.
        /// </summary>
        public static bool CopieRapportsLamda()
        {
            string message;
            try
            {
                // The final report is copied without an existence check, so if it is missing this
                // throws and no other report is copied. Each later report is copied only if its
                // file exists.
                File.Copy(Rapports.FicRapportFinal, RepGenrsa.SauvOut + "Rapports_FICHP.txt");
                if (File.Exists(Rapports.FicRapportRssNouveaux)) { File.Copy(Rapports.FicRapportRssNouveaux, RepGenrsa.SauvOut + "CAMRAP1.txt"); }
                if (File.Exists(Rapports.FicRapportRssModifies)) { File.Copy(Rapports.FicRapportRssModifies, RepGenrsa.SauvOut + "CAMRAP2.txt"); }
                if (File.Exists(Rapports.FicRapportRssAnnuleRemplace)) { File.Copy(Rapports.FicRapportRssAnnuleRemplace, RepGenrsa.SauvOut + "CAMRAP3.txt"); }
                if (File.Exists(Rapports.FicRapportRssSupprimes)) { File.Copy(Rapports.FicRapportRssSupprimes, RepGenrsa.SauvOut + "CAMRAP4.txt"); }
                if (File.Exists(Rapports.FicRapportAnoModifies)) { File.Copy(Rapports.FicRapportAnoModifies, RepGenrsa.SauvOut + "CAMANOM.txt"); }
                if (File.Exists(Rapports.FicRapportMedNouveaux)) { File.Copy(Rapports.FicRapportMedNouveaux, RepGenrsa.SauvOut + "LISTMED.txt"); }
                if (File.Exists(Rapports.FicRapportMedSupprimes)) { File.Copy(Rapports.FicRapportMedSupprimes, RepGenrsa.SauvOut + "LISTMEDSUP.txt"); }
                if (File.Exists(Rapports.FicRapportDMINouveaux)) { File.Copy(Rapports.FicRapportDMINouveaux, RepGenrsa.SauvOut + "LISTDMI.txt"); }
                if (File.Exists(Rapports.FicRapportDMISupprimes)) { File.Copy(Rapports.FicRapportDMISupprimes, RepGenrsa.SauvOut + "LISTDMISup.txt"); }
                if (File.Exists(Rapports.FicRapportPONouveaux)) { File.Copy(Rapports.FicRapportPONouveaux, RepGenrsa.SauvOut + "LISTPO.txt"); }
                if (File.Exists(Rapports.FicRapportPOSupprimes)) { File.Copy(Rapports.FicRapportPOSupprimes, RepGenrsa.SauvOut + "LISTPOSup.txt"); }
                if (File.Exists(Rapports.FicRapportPIENouveaux)) { File.Copy(Rapports.FicRapportPIENouveaux, RepGenrsa.SauvOut + "LISTPIE.txt"); }
                if (File.Exists(Rapports.FicRapportPIESupprimes)) { File.Copy(Rapports.FicRapportPIESupprimes, RepGenrsa.SauvOut + "LISTPIESup.txt"); }
                if (File.Exists(Rapports.FicRapportDiapNouveaux)) { File.Copy(Rapports.FicRapportDiapNouveaux, RepGenrsa.SauvOut + "LISTDIAP.txt"); }
                // The reports come in pairs of new and deleted lists, and each file gets its own
                // fixed target name in SauvOut.
                if (File.Exists(Rapports.FicRapportDiapSupprimes)) { File.Copy(Rapports.FicRapportDiapSupprimes, RepGenrsa.SauvOut + "LISTDIAPSup.txt"); }
                
                if (File.Exists(Rapports.FicRapportMedAtuNouveaux)) { File.Copy(Rapports.FicRapportMedAtuNouveaux, RepGenrsa.SauvOut + "LISTMA.txt"); }
                if (File.Exists(Rapports.FicRapportMedAtuSupprimes)) { File.Copy(Rapports.FicRapportMedAtuSupprimes, RepGenrsa.SauvOut + "LISTMASup.txt"); }


                if (File.Exists(Rapports.FicRapportMedThromboNouveaux)) { File.Copy(Rapports.FicRapportMedThromboNouveaux, RepGenrsa.SauvOut + "LISTMT.txt"); }
                if (File.Exists(Rapports.FicRapportMedThromboSupprimes)) { File.Copy(Rapports.FicRapportMedThromboSupprimes, RepGenrsa.SauvOut + "LISTMTSup.txt"); }

                if (File.Exists(Rapports.FicRapportProthesePIPNouveaux)) { File.Copy(Rapports.FicRapportProthesePIPNouveaux, RepGenrsa.SauvOut + "LISTPIP.txt"); }
                if (File.Exists(Rapports.FicRapportProthesePIPSupprimes)) { File.Copy(Rapports.FicRapportProthesePIPSupprimes, RepGenrsa.SauvOut + "LISTPIPSup.txt"); }

                if (File.Exists(Rapports.FicRapportOrpNouveaux)) { File.Copy(Rapports.FicRapportOrpNouveaux, RepGenrsa.SauvOut + "LISTORP.txt"); }
                if (File.Exists(Rapports.FicRapportOrpSupprimes)) { File.Copy(Rapports.FicRapportOrpSupprimes, RepGenrsa.SauvOut + "LISTORPSup.txt"); }

                if (File.Exists(Rapports.FicRapportEnqNouveaux)) { File.Copy(Rapports.FicRapportEnqNouveaux, RepGenrsa.SauvOut + "LISTENQ.txt"); }
                if (File.Exists(Rapports.FicRapportEnqSupprimes)) { File.Copy(Rapports.FicRapportEnqSupprimes, RepGenrsa.SauvOut + "LISTENQSup.txt"); }


                // This returns true as soon as the final report has been copied, even if none of
                // the optional reports existed.
                return true;
            }
            catch (Exception ex)
            {
                // Reached on the first failing copy. Reports already copied stay in SauvOut, and
                // the rest are not attempted.
                message = "Erreur lors de la sauvegarde des fichiers du GENRSA :";
                message += "Vous devez copier manuellement les rapports suivants dans votre répertoire de sauvegarde :";
                message += Environment.NewLine + Environment.NewLine;
                message += ex.Message;
                MessageBox.Show(message, "Sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Calcul des noms des fichiers *.zip des fichiers Lamda, in et out du GENRSA
        /// </summary>
        public static void CalculNomFichiers(string type, bool fusion, bool consolide)
        {
            string ext = String.Empty;
            // The time string is what makes the archive names of different runs differ when they
            // share the same processing root.
            string heureCourante = DateHeure.RenvoiChaine();
            // Example with root R and time T, type "GENRSA", neither flag set: the IN name is
            // "RTGENRSA_TEMP_IN.zip", the OUT name is "RTGENRSA_TEMP_OUT.zip", and
            // ChaineNomFichierSauvegardeLAMDA becomes "RTGENRSA_TEMP".
            string chaineRacine = Moteur.ChaineRacineNomTraitement + heureCourante;
            // An unknown type leaves ext empty, which gives names such as root + time + "_IN.zip".
            if (type == "GENRSA")
                ext = "GENRSA_TEMP";
            if (type == "PREFACE")
                ext = "PREFACE_TEMP";

            // fusion is checked before consolide, so with both set the _FUS_ names are used and
            // ChaineNomFichierSauvegardeConsolidee is left unchanged.
            if (fusion)
            {
                _nomSauvegardeIn = chaineRacine + ext + "_FUS_IN.zip";
                _nomSauvegardeOut = chaineRacine + ext + "_FUS_OUT.zip";
                Moteur.ChaineNomFichierSauvegardeLAMDA = chaineRacine + ext + "_FUS.zip";
            }
            else if (consolide)
            {
                _nomSauvegardeIn = chaineRacine + ext + "_CON_IN.zip";
                _nomSauvegardeOut = chaineRacine + ext + "_CON_OUT.zip";
                Moteur.ChaineNomFichierSauvegardeConsolidee = chaineRacine + ext + "_CON.zip";
            }
            else
            {
                _nomSauvegardeIn = chaineRacine + ext + "_IN.zip";
                _nomSauvegardeOut = chaineRacine + ext + "_OUT.zip";
                // In this plain case the LAMDA name gets no ".zip" suffix, unlike the fusion and
                // consolidated names.
                Moteur.ChaineNomFichierSauvegardeLAMDA = chaineRacine + ext;
            }
        }
    }
}
