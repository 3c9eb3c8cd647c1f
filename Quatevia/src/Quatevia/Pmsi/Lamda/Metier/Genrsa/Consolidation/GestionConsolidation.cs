/*
 * Finds, checks and unpacks the previous consolidated MCO backup.
 * RechercheNomSauvegardeConsolideePrecedente asks the ePMSI server period by period, going
 * backwards, for the signature and file name of that backup, and stores both in static Moteur
 * fields. RecuperationSauvegardeConsolideePrecedente relies on that stored name: it finds the IN
 * and OUT archives in Directories.SvgGenrsaConsolidee and checks that they belong together. It
 * then clears or creates the destination folders, unzips the archives and verifies the signature
 * over the extracted files. Errors are shown in message boxes, and answering No to a Yes/No prompt
 * sets MoteurGenrsa.ArretConsolid and returns false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections;
using Quatevia.Common.ePmsiInfo;
using Quatevia.Pmsi.Lamda.Metier.Cnamts;
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using Quatevia.Pmsi.Utils;
using Quatevia.ePOP3;
using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Consolidation
{
    /// <summary>
    /// Gère la consolidation des MCO
    /// </summary>
    public class GestionConsolidation
    {


        /// <summary>
        /// Recherche le nom de la dernière sauvegarde consolidée
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RechercheNomSauvegardeConsolideePrecedente()
        {
            #region Pseudo code
            //Mise a jour des variables de classe --> Moteur.ChaineSignatureSauvegardeConsolideePrecedente Moteur.ChaineNomFichierSauvegardeConsolideePrecedente
            #endregion

            string strerror;

            try
            {
                // The client configuration is loaded from file only to supply the ePMSI base URL
                // used below.
                EPOPClientConfiguration configEpop = new EPOPClientConfiguration();
                ParamInfoPMSI configEpmsi = new ParamInfoPMSI();
                GetInfoPMSI getInfo = null;
                Hashtable tabInfosPMSI = new Hashtable();
                string strInfosM01 = string.Empty;
                int periodesRechercheMax;
                string[] strInfoM01;

                configEpop.LoadFromFile();

                // The query is fixed to the MCO field, private status and input file type; a
                // non-numeric ChaineAnnee or ChainePeriode throws and ends in the catch block.
                configEpmsi.Annee = Convert.ToInt32(Moteur.ChaineAnnee);
                configEpmsi.Finess = Moteur.ChaineNoFiness;
                configEpmsi.ChampDuPMSI = EnumParamEpmsi.ChampPMSI.ChampMCO;
                configEpmsi.StatutEtablissement = EnumParamEpmsi.StatutEtab.StatutPrive;
                configEpmsi.TypeFichier = EnumParamEpmsi.TypeFichier.TypeEntree;
                configEpmsi.UrlAdressEpmsi = configEpop.EpmsiURL + "GetInfoPmsi.asp";

                // The search starts at the period before the current one: with ChainePeriode "5"
                // the periods 4, 3, 2 and 1 are queried in turn, and period 0 never is. With "1"
                // the loop does not run and the method returns false.
                periodesRechercheMax = Convert.ToInt32(Moteur.ChainePeriode) - 1;

                // Both values are cleared first so a result left over from an earlier call cannot
                // be taken as found.
                Moteur.ChaineSignatureSauvegardeConsolideePrecedente = string.Empty;
                Moteur.ChaineNomFichierSauvegardeConsolideePrecedente = string.Empty;

                for (; periodesRechercheMax > 0; periodesRechercheMax--)
                {
                    configEpmsi.Periode = periodesRechercheMax;

                    // Each period triggers a fresh GetInfoPMSI query built from the shared
                    // configEpmsi, whose Periode was just updated.
                    getInfo = new GetInfoPMSI(configEpmsi);
                    tabInfosPMSI = getInfo.InfosPMSI;

                    // A period with no answer or no consolidation entry is skipped, and the next
                    // earlier period is tried.
                    if (tabInfosPMSI != null && tabInfosPMSI.Contains(TouteslesInfosPMSI.META_FILE_CONSOLIDATION))
                    {
                        strInfosM01 = tabInfosPMSI[TouteslesInfosPMSI.META_FILE_CONSOLIDATION].ToString();

                        // The entry is read as "signature,name"; a value without a comma is
                        // skipped like a missing entry.
                        if (strInfosM01.Contains(","))
                        {
                            strInfoM01 = strInfosM01.Split(',');
                            // Exactly two non-blank parts are stored and end the search, and the
                            // parts are stored untrimmed. Two parts with one blank make the loop
                            // go on to an earlier period.
                            if (strInfoM01.Length == 2)
                            {
                                if (strInfoM01[0] != null && strInfoM01[0].Trim() != string.Empty
                                    && strInfoM01[1] != null && strInfoM01[1].Trim() != string.Empty)
                                {
                                    Moteur.ChaineSignatureSauvegardeConsolideePrecedente = strInfoM01[0];
                                    Moteur.ChaineNomFichierSauvegardeConsolideePrecedente = strInfoM01[1];
                                    break;
                                }

                                continue;
                            }
                            // Three or more parts, for example "a,b,c", stop the whole search with
                            // both values empty, so the method returns false even if an earlier
                            // period holds a valid entry.
                            Moteur.ChaineSignatureSauvegardeConsolideePrecedente = string.Empty;
                            Moteur.ChaineNomFichierSauvegardeConsolideePrecedente = string.Empty;
                            break;
                        }
                        strInfosM01 = string.Empty;
                        continue;
                    }
                    strInfosM01 = string.Empty;
                }

                // Success requires both the signature and the file name; either one empty means no
                // usable backup was found.
                if (Moteur.ChaineSignatureSauvegardeConsolideePrecedente == string.Empty || Moteur.ChaineNomFichierSauvegardeConsolideePrecedente == string.Empty)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, whether from the server query or a conversion, is shown as a
                // warning and reported as false. The Moteur fields may already have been cleared
                // by then.
                strerror = ResMCO.ERR_CONSOLIDATION_RECHERCHE_SAUVEGARDE;
                strerror +=
                    ResMCO.ERR_CONSOLIDATION_RECHERCHE_SAUVEGARDE_ENVOI_DONNEES_COMPLEMENTAIRES;
                strerror = strerror + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(strerror, ResMCO.TITLE_CONTROL_EPMSI, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }


        }

        /// <summary>
        /// Récupére les sauvegardes consolidées précédentes et leur signature
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RecuperationSauvegardeConsolideePrecedente(string repDestIn, string repDestOut)
        {
            #region Pseudo code
            //Si la fonction de recherche d'info sur le serveur epmsi == false then
            //  on indique la non conformité de la sauvegarde consolidée précédente
            //  information booleenne --> Moteur.BooleenSauvConsolideeExiste
            //Pour chaque fichier sauvegarde consolidée in repertoire distant
            //  on copie le fichier en local, repertoire in
            //Pour chaque fichier sauvegarde consolidée out repertoire distant
            //  on copie le fichier en local, repertoire out
            //On déztzippe les sauvegardes consolidées --> résultat dans le repertoire rempDest
            //Si verification signature == false then
            //  On indique que la signature des fichiers de la sauvegarde consolidées est non conforme
            //  --> Moteur.BooleenSignatureSauvConsolideeCorrecte
            //On initialise les fichiers des sauvegardes précédentes
            #endregion

            FileInfo fichIn = null;
            FileInfo fichOut = null;
            string Message;
            // Both flags start false on every call, so a return during the lookup or an exception
            // leaves them false.
            Moteur.BooleenSauvConsolideeExiste = false;
            Moteur.BooleenSignatureSauvConsolideeCorrecte = false;

            try
            {
                // The lookup shows its own message on failure, so this path returns without a
                // prompt and without setting ArretConsolid.
                if (!RecuperationFichiersSauvConsolideePrec(out fichIn, out fichOut))
                {
                    return false;
                }

                // If the IN or OUT archive is missing, the user chooses whether to continue. On
                // Yes, the destination folders are still prepared but nothing is unzipped, and the
                // method returns true with BooleenSauvConsolideeExiste false.
                if (fichIn == null || fichOut == null)
                {
                    string message = string.Format(ResMCO.ERR_CONSOLIDATION_RECUPERATION_SAUVEGARDE, Moteur.ChaineNomFichierSauvegardeConsolideePrecedente, Directories.SvgGenrsaConsolidee);
                    Moteur.BooleenSauvConsolideeExiste = false;
                    if (MessageBox.Show(message, ResMCO.TITLE_CONTROL_EPMSI, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                         DialogResult.No)
                    {
                        MoteurGenrsa.ArretConsolid = true;
                        return false;
                    }
                }
                else
                {
                    // An IN and an OUT archive that do not match follow the same prompt pattern as
                    // missing ones. Continuing treats the backup as absent.
                    if (!VerifCoherenceSauvegardeConsolidee(fichIn, fichOut))
                    {
                        Message = string.Format(ResMCO.ERR_CONSOLIDATION_RECUPERATION_SAUVEGARDE_NON_COHERENTE,
                                                Moteur.ChaineNomFichierSauvegardeConsolideePrecedente);


                        Moteur.BooleenSauvConsolideeExiste = false;
                        if (MessageBox.Show(Message, ResMCO.TITLE_CONTROL_EPMSI, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                           DialogResult.No)
                        {
                            MoteurGenrsa.ArretConsolid = true;
                            return false;
                        }
                    }
                    else
                    {
                        // Only a present and coherent IN/OUT pair marks the backup as existing,
                        // which enables unzipping and the signature check below.
                        Moteur.BooleenSauvConsolideeExiste = true;
                    }
                }

                // Existing destination folders are passed to Dossier.SupprimeFichiers and missing
                // ones are created. This happens on every continuing path, including when the user
                // chose to go on without a backup.
                if (!Directory.Exists(repDestIn))
                {
                    Directory.CreateDirectory(repDestIn);
                }
                else
                {
                    Dossier.SupprimeFichiers(repDestIn);
                }

                if (!Directory.Exists(repDestOut))
                {
                    Directory.CreateDirectory(repDestOut);
                }
                else
                {
                    Dossier.SupprimeFichiers(repDestOut);
                }

                if (Moteur.BooleenSauvConsolideeExiste)
                {
                    // Each archive is unzipped into its own folder, the IN archive into repDestIn
                    // and the OUT archive into repDestOut.
                    Util.DezipperDossier(fichIn.FullName, repDestIn);
                    Util.DezipperDossier(fichOut.FullName, repDestOut);

                    // The signature check reads RepGenrsa.SauvInConsolideePrec and
                    // RepGenrsa.SauvOutConsolideePrec, not the repDestIn and repDestOut
                    // parameters.
                    if (!VerificationSignatureSauvegardeConsolidePrec())
                    {
                        Message = string.Format(ResMCO.ERR_CONSOLIDATION_RECUPERATION_SAUVEGARDE_SIGNATURE_NON_CONFORME, Moteur.ChaineNomFichierSauvegardeConsolideePrecedente);
                        Moteur.BooleenSignatureSauvConsolideeCorrecte = false;
                        // Answering Yes keeps going with BooleenSignatureSauvConsolideeCorrecte
                        // false, so the files are still initialised below despite the failed
                        // signature.
                        if (MessageBox.Show(Message, ResMCO.TITLE_CONTROL_EPMSI, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.No)
                        {
                            MoteurGenrsa.ArretConsolid = true;
                            return false;
                        }
                    }
                    else
                    {
                        Moteur.BooleenSignatureSauvConsolideeCorrecte = true;
                    }
                    // If initialisation fails, false is returned while both flags may already be
                    // true.
                    if (!Routines.InitFichiersConsolideePrecedent())
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the folder operations, unzipping or initialisation is
                // reported with the global recovery message. ArretConsolid is not set here.
                string message = string.Format(ResMCO.ERR_CONSOLIDATION_RECUPERATION_SAUVEGARDE_GLOBAL, Environment.NewLine, ex.Message);
                MessageBox.Show(message, ResMCO.TITLE_CONTROL_EPMSI, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

        }

        /// <summary>
        /// Récupération des fichiers des sauvegardes précédentes
        /// </summary>
        /// <param name="fichiersIn">Fichiers des sauvegardes IN</param>
        /// <param name="fichiersOut">Fichiers des sauvegardes OUT</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RecuperationFichiersSauvConsolideePrec(out FileInfo fichiersIn, out FileInfo fichiersOut)
        {
            try
            {
                // Every file in the backup folder is scanned. A file matches on substring tests
                // against its full path, so the extension constant and the stored name may appear
                // anywhere in that path.
                string[] fichTmps = Directory.GetFiles(Directories.SvgGenrsaConsolidee);
                fichiersIn = null;
                fichiersOut = null;

                // If several files match the same extension, the last one in GetFiles order wins.
                // Finding none still returns true with null outputs, which the caller checks.
                foreach (string fichier in fichTmps)
                {
                    if (fichier.Contains(DonneesFichier.META_FILE_CONSOLIDATION_IN_EXTENSION) &&
                         fichier.Contains(Moteur.ChaineNomFichierSauvegardeConsolideePrecedente))
                    {
                        fichiersIn = new FileInfo(fichier);
                    }

                    if (fichier.Contains(DonneesFichier.META_FILE_CONSOLIDATION_OUT_EXTENTION) &&
                        fichier.Contains(Moteur.ChaineNomFichierSauvegardeConsolideePrecedente))
                    {
                        fichiersOut = new FileInfo(fichier);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Both outputs are set to null here too, because out parameters must be assigned
                // before the method returns.
                string message = string.Format(ResMCO.ERR_CONSOLIDATION_RECHERCHE_FICHIER_SAUVEGARDE, ex.Message);
                MessageBox.Show(message, ResMCO.TITLE_CONTROL_EPMSI, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                fichiersIn = null;
                fichiersOut = null;
                return false;
            }

        }

        /// <summary>
        /// Verification de la cohérence des sauvegardes
        /// </summary>
        /// <param name="fichiersIn"> </param>
        /// <param name="fichiersOut"> </param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool VerifCoherenceSauvegardeConsolidee(FileInfo fichiersIn, FileInfo fichiersOut)
        {
            try
            {
                string[] fichTmps = null;
                string[] fichTmps1 = null;
                // Both full paths are split on '.', so a dot in a folder name shifts the segments.
                fichTmps = fichiersIn.FullName.Split('.');
                fichTmps1 = fichiersOut.FullName.Split('.');

                // Each path needs at least five segments, and the segments at index 3 must be
                // equal. For example, "a.b.c.K.e" and "f.g.h.K.j" are coherent, while "a.b.c.K"
                // has too few segments. A null argument throws and is caught as false.
                if (fichTmps.Length > 4 && fichTmps1.Length > 4)
                {
                    if (fichTmps[3] == fichTmps1[3])
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Verification de la signature de la sauvegarde consolideé 
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool VerificationSignatureSauvegardeConsolidePrec()
        {
            #region Pseudo Code
            //Traitement-->
            //On suppréime le repertoire temp
            //On recree le repertoire temp
            //On copie les fichiers de la sauvegarde consolidé précédente dans repertoire temp
            //On recuperer la liste des fichiers dans le repertoire Temp
            //On ordonne la liste des fichiers 
            //On verifie la signature
            //Si repertoire temp existe alors on le supprime
            #endregion

            //Méthode de vérification de la signature des fichiers à transférer
            string[] listeFilter = new[]
                                        { DonneesFichier.META_FILE_CONSOLIDATION_IN_MASK,
                                          DonneesFichier.META_FILE_CONSOLIDATION_OUT_MASK,
                                          DonneesFichier.META_FILE_CONSOLIDATION_CHAPITRES_MASK,
                                          DonneesFichier.META_FILE_CONSOLIDATION_VALORISATIONS_MASK,
                                          DonneesFichier.META_FILE_CONSOLIDATION_FHINTEL_MASK };

            // Only files matching these five consolidation masks take part in the signature check.
            Signature mySign = new Signature();

            // A temporary folder under Directories.Lamda collects the IN and OUT files into one
            // flat list.
            string repTmp = Directories.Lamda + @"\Tmp";

            try
            {
                if (!Directory.Exists(repTmp))
                {
                    Directory.CreateDirectory(repTmp);
                }
                else
                {
                    Dossier.SupprimeFichiers(repTmp);
                }

                foreach (string sourceFile in Directory.GetFiles(RepGenrsa.SauvInConsolideePrec))
                {
                    // Copies overwrite existing files, so an OUT file with the same name as an IN
                    // file replaces it in the temporary folder.
                    File.Copy(sourceFile, Path.Combine(repTmp, Path.GetFileName(sourceFile)), true);
                }

                foreach (string sourceFile1 in Directory.GetFiles(RepGenrsa.SauvOutConsolideePrec))
                {
                    File.Copy(sourceFile1, Path.Combine(repTmp, Path.GetFileName(sourceFile1)), true);
                }

                string[] fichiersTmp = Directory.GetFiles(repTmp);

                // Files matching none of the masks are dropped before signing.
                string[] nomTrf = Fichiers.ListeFiltree(fichiersTmp, listeFilter);
                // Sorting makes the order passed to VerifSignList independent of the order
                // returned by Directory.GetFiles. The default string comparison used here is
                // culture-sensitive.
                Array.Sort(nomTrf);

                // The list is checked against the signature stored by
                // RechercheNomSauvegardeConsolideePrecedente. That method must have run first, or
                // the signature is empty.
                if (mySign.VerifSignList(nomTrf, Moteur.ChaineSignatureSauvegardeConsolideePrecedente))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Copy or signature errors are shown to the user and treated as a failed
                // signature, which leads the caller to its Yes/No prompt.
                string message = string.Format(ResMCO.ERR_CONSOLIDATION_RECUPERATION_SAUVEGARDE_GLOBAL, Environment.NewLine, ex.Message);
                MessageBox.Show(message, ResMCO.TITLE_CONTROL_EPMSI, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The finally block runs after every return and after the catch block, so the
                // temporary folder is passed to Dossier.SupprimeFichiers whether or not the check
                // succeeded.
                if (Directory.Exists(repTmp))
                {
                    Dossier.SupprimeFichiers(repTmp);
                }
            }

        }
    }
}
