/*
 * Prepares the GENRSA engine for a run: it sets up its working folders, finds the files already
 * present in its entry folders, builds every working, archive, before/after and consolidated file
 * path, and makes sure a local copy of the GENRSA database file exists. InitialiserMoteurGENRSA
 * drives this sequence, and every result lands in static fields of MoteurGenrsa, which later
 * engine steps read. Paths are plain concatenations of RepGenrsa folders with Moteur name roots,
 * so folder values need a trailing separator. Only the database copy reports errors, with a
 * message box and false. InitFichiersConsolideePrecedent is a separate entry point outside that
 * sequence.
 */
using Quatevia.Pmsi.Lamda.Commun;
using Quatevia.Pmsi.Utils;
using System;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    /// <summary>
    /// Holds only static helpers that read folder names from RepGenrsa and name roots from Moteur,
    /// and write their results into MoteurGenrsa, so the class keeps no state of its own.
    /// </summary>
    public class Routines
    {
        /// <summary>
        /// Initialiser le moteur GENRSA.
        /// </summary>
        /// <returns>Booléen</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InitialiserMoteurGENRSA()
        {
            // Setup runs in a fixed order: folders first, then entry-file discovery, then path
            // building (which also copies the database file), and only then the flags, counter,
            // connection string and counters. A false from either file step returns at once and
            // skips the later steps. InitialiserRepertoires has no return value, so its IO
            // exceptions propagate to the caller instead.
            InitialiserRepertoires();
            // InitFichiersEntree always returns true, so only the next step can stop the run.
            if (!InitFichiersEntree()) return false;
            // InitFichiers returns false only when RecupFichierBaseGenrsa fails, and in that case
            // the error box has already been shown.
            if (!InitFichiers()) return false;

            // Comparison-table flags left over from an earlier run in the same process are cleared
            // before any comparison starts.
            InitialiserBooleens();

            // The reindexing counter restarts at zero on every successful initialisation.
            MoteurGenrsa.CompteurReindexationRsa = 0;

            MoteurGenrsa.ChaineConnexionBaseAccess = $"{MoteurGenrsa.FichierBaseGENRSA}";

            // Counters are initialised last, so they are reset only on a run where both file steps
            // succeeded.
            Compteurs.InitCompteurs();

            return true;
        }

        /// <summary>
        /// Each working folder is created when missing; an existing one is passed to
        /// Dossier.SupprimeFichiers instead. SauvegardeGenrsa is the one folder with no else
        /// branch, so its contents carry over between runs. SauvInEntree, SauvOutEntree,
        /// RenomGenrsa and SysGenrsa are not handled here at all, so whatever InitFichiersEntree
        /// and RecupFichierBaseGenrsa look for in them is left alone. Directory.CreateDirectory
        /// also creates any missing parent folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitialiserRepertoires()
        {
            if (!Directory.Exists(RepGenrsa.RepTravailGenrsa)) Directory.CreateDirectory(RepGenrsa.RepTravailGenrsa);
            else Dossier.SupprimeFichiers(RepGenrsa.RepTravailGenrsa);
            
            if (!Directory.Exists(RepGenrsa.SauvInArchive)) Directory.CreateDirectory(RepGenrsa.SauvInArchive);
            else Dossier.SupprimeFichiers(RepGenrsa.SauvInArchive);

            if (!Directory.Exists(RepGenrsa.SauvOutArchive)) Directory.CreateDirectory(RepGenrsa.SauvOutArchive);
            else Dossier.SupprimeFichiers(RepGenrsa.SauvOutArchive);

            if (!Directory.Exists(RepGenrsa.SauvInConsolidee)) Directory.CreateDirectory(RepGenrsa.SauvInConsolidee);
            else Dossier.SupprimeFichiers(RepGenrsa.SauvInConsolidee);

            if (!Directory.Exists(RepGenrsa.SauvOutConsolidee)) Directory.CreateDirectory(RepGenrsa.SauvOutConsolidee);
            else Dossier.SupprimeFichiers(RepGenrsa.SauvOutConsolidee);

            // The previous-consolidation folders get the same treatment, so if
            // InitFichiersConsolideePrecedent is called after InitialiserMoteurGENRSA, it scans
            // them only after SupprimeFichiers has run on them.
            if (!Directory.Exists(RepGenrsa.SauvInConsolideePrec)) Directory.CreateDirectory(RepGenrsa.SauvInConsolideePrec);
            else Dossier.SupprimeFichiers(RepGenrsa.SauvInConsolideePrec);

            if (!Directory.Exists(RepGenrsa.SauvOutConsolideePrec)) Directory.CreateDirectory(RepGenrsa.SauvOutConsolideePrec);
            else Dossier.SupprimeFichiers(RepGenrsa.SauvOutConsolideePrec);


            if (!Directory.Exists(RepGenrsa.WksGenrsa)) Directory.CreateDirectory(RepGenrsa.WksGenrsa);
            else Dossier.SupprimeFichiers(RepGenrsa.WksGenrsa);

            if (!Directory.Exists(RepGenrsa.WksRsaGenrsa)) Directory.CreateDirectory(RepGenrsa.WksRsaGenrsa);
            else Dossier.SupprimeFichiers(RepGenrsa.WksRsaGenrsa);

            if (!Directory.Exists(RepGenrsa.WksTriGenrsa)) Directory.CreateDirectory(RepGenrsa.WksTriGenrsa);
            else Dossier.SupprimeFichiers(RepGenrsa.WksTriGenrsa);

            if (!Directory.Exists(RepGenrsa.WksTemp)) Directory.CreateDirectory(RepGenrsa.WksTemp);
            else Dossier.SupprimeFichiers(RepGenrsa.WksTemp);

            if (!Directory.Exists(RepGenrsa.LogGenrsa)) Directory.CreateDirectory(RepGenrsa.LogGenrsa);
            else Dossier.SupprimeFichiers(RepGenrsa.LogGenrsa);

            if (!Directory.Exists(RepGenrsa.SauvIn)) Directory.CreateDirectory(RepGenrsa.SauvIn);
            else Dossier.SupprimeFichiers(RepGenrsa.SauvIn);

            if (!Directory.Exists(RepGenrsa.SauvOut)) Directory.CreateDirectory(RepGenrsa.SauvOut);
            else Dossier.SupprimeFichiers(RepGenrsa.SauvOut);

            if (!Directory.Exists(RepGenrsa.RapportGenrsa)) Directory.CreateDirectory(RepGenrsa.RapportGenrsa);
            else Dossier.SupprimeFichiers(RepGenrsa.RapportGenrsa);

            // There is no else branch here, so an existing backup folder is left exactly as it is.
            if (!Directory.Exists(RepGenrsa.SauvegardeGenrsa)) Directory.CreateDirectory(RepGenrsa.SauvegardeGenrsa);

            if (!Directory.Exists(RepGenrsa.ExportGenrsa)) Directory.CreateDirectory(RepGenrsa.ExportGenrsa);
            else Dossier.SupprimeFichiers(RepGenrsa.ExportGenrsa);

            if (!Directory.Exists(RepGenrsa.ExporterGenrsa)) Directory.CreateDirectory(RepGenrsa.ExporterGenrsa);
            else Dossier.SupprimeFichiers(RepGenrsa.ExporterGenrsa);
        }

        /// <summary>
        /// Initialise les noms des fichiers de traitement.
        /// </summary>
        /// <returns>Booléen</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InitFichiers()
        {
            // RECUP BASE DE OUN
            if (!RecupFichierBaseGenrsa()) return false;



            // FICHIER TRAITEMENT
            MoteurGenrsa.FichierRSSRenomme = RepGenrsa.RenomGenrsa + Moteur.ChaineRacineNomTraitement + ".txt";
            // Renamed input copies go under RenomGenrsa with the treatment root and differ only by
            // suffix; for example, root "R" gives "R.txt" for the RSS copy above and
            // "R_ANO_HOSP.txt" here. Because the database copy is tried before any path is set, a
            // false return leaves every path field with its previous value.
            MoteurGenrsa.FichierAnoHospRenomme = RepGenrsa.RenomGenrsa + Moteur.ChaineRacineNomTraitement + "_ANO_HOSP.txt";
            MoteurGenrsa.FichierMedRenomme = RepGenrsa.RenomGenrsa + Moteur.ChaineRacineNomTraitement + "_MedV01.txt";

            MoteurGenrsa.FichierDmiRenomme = RepGenrsa.RenomGenrsa + Moteur.ChaineRacineNomTraitement + "_DMI.txt";
            MoteurGenrsa.FichierPORenomme = RepGenrsa.RenomGenrsa + Moteur.ChaineRacineNomTraitement + "_PO.txt";
            MoteurGenrsa.FichierPIERenomme = RepGenrsa.RenomGenrsa + Moteur.ChaineRacineNomTraitement + "_PIE.txt";
            MoteurGenrsa.FichierDiapRenomme = RepGenrsa.RenomGenrsa + Moteur.ChaineRacineNomTraitement + "_Diap.txt";

            // Working RSS files go in WksGenrsa and the duplicate log in LogGenrsa.
            // FichierAnoInterface is the only name here built in the SauvOutEntree entry folder,
            // and it uses ChaineRacineNomfichier rather than the treatment root.
            MoteurGenrsa.FichierRSSFiltre = RepGenrsa.WksGenrsa + Moteur.ChaineRacineNomTraitement + "_RSS_FILTRE.txt";
            MoteurGenrsa.FichierRSSInitial = RepGenrsa.WksGenrsa + Moteur.ChaineRacineNomTraitement + "_RSS_INITIAL.txt";
            MoteurGenrsa.FichierDoublonsNoRssDetail = RepGenrsa.LogGenrsa + Moteur.ChaineRacineNomTraitement + "_DOUBLONS.txt";
            MoteurGenrsa.FichierAnoInterface = RepGenrsa.SauvOutEntree + Moteur.ChaineRacineNomfichier + "_ENTREE.ano";
            MoteurGenrsa.FichierRSSNouveaux = RepGenrsa.WksGenrsa + Moteur.ChaineRacineNomTraitement + "_RSS_INITIAL_CREE.txt";
            MoteurGenrsa.FichierRSSModifies = RepGenrsa.WksGenrsa + Moteur.ChaineRacineNomTraitement + "_RSS_INITIAL_MODIF.txt";

            // Archive names use ChaineRacineNomfichier instead of the treatment root, with inputs
            // in SauvInArchive and outputs in SauvOutArchive told apart by extension. For example,
            // root "F" gives "F.txt" and "F_FILTRE.txt" in the input archive, and "F.rsa" and
            // "F.tra" in the output archive.
            MoteurGenrsa.FichierRSSIniArchive = RepGenrsa.SauvInArchive + Moteur.ChaineRacineNomfichier + ".txt";
            MoteurGenrsa.FichierRSSFiltreArchive = RepGenrsa.SauvInArchive + Moteur.ChaineRacineNomfichier + "_FILTRE.txt";
            MoteurGenrsa.FichierRSAArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".rsa";
            MoteurGenrsa.FichierAnoHospArchive = RepGenrsa.SauvInArchive + Moteur.ChaineRacineNomfichier + "_ANO_HOSP.txt";
            MoteurGenrsa.FichierTraArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".tra";
            MoteurGenrsa.FichierStaArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".sta";
            MoteurGenrsa.FichierLegArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".leg";

            // The UM file gets three archive names: ".um" in SauvInArchive, plus ".um_" here and
            // ".um" (FichierUMArchiveOut, set below) in SauvOutArchive. The two output names
            // differ only by the trailing underscore.
            MoteurGenrsa.FicUMArchiveIn = RepGenrsa.SauvInArchive + Moteur.ChaineRacineNomfichier + ".um";
            MoteurGenrsa.FicUMArchiveOut = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".um_";

            MoteurGenrsa.FichierAnoArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".ano";
            MoteurGenrsa.FichierUMArchiveOut = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".um";

            MoteurGenrsa.FichierMedArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".med";
            MoteurGenrsa.FichierDmiArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".dmi";
            MoteurGenrsa.FichierPOArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".po";
            MoteurGenrsa.FichierPIEArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".pie";
            MoteurGenrsa.FichierDiapArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".diap";

            MoteurGenrsa.FichierMedAtuArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".med_atu";
            MoteurGenrsa.FichierMedThromboArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".med_thrombo";
            MoteurGenrsa.FichierProthesePIPArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".pip";

            MoteurGenrsa.FichierOrpArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".orp";
            MoteurGenrsa.FichierEnqArchive = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".enq";

            // Anonymised archive names append "_ano" to the plain archive extension in the same
            // SauvOutArchive folder; for example, ".med" becomes ".med_ano" and ".med_thrombo"
            // becomes ".med_thrombo_ano".
            MoteurGenrsa.FichierMedArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".med_ano";
            MoteurGenrsa.FichierDmiArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".dmi_ano";
            MoteurGenrsa.FichierPOArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".po_ano";
            MoteurGenrsa.FichierPIEArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".pie_ano";
            MoteurGenrsa.FichierDiapArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".diap_ano";

            MoteurGenrsa.FichierMedAtuArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".med_atu_ano";
            MoteurGenrsa.FichierMedThromboArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".med_thrombo_ano";
            MoteurGenrsa.FichierProthesePIPArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".pip_ano";

            MoteurGenrsa.FichierOrpArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".orp_ano";
            MoteurGenrsa.FichierEnqArchiveAnonymise = RepGenrsa.SauvOutArchive + Moteur.ChaineRacineNomfichier + ".enq_ano";

            // This name has no root, so every run points at the same log file in LogGenrsa.
            MoteurGenrsa.FichierLignesErreurRSSInterface = RepGenrsa.LogGenrsa + "LignesErreurInterfaceRSS.txt";

            #region Fichier de signature datim tous rsa & par phase
            // Both DATIM signature files sit directly in RepTravailGenrsa, which
            // InitialiserRepertoires has already passed to SupprimeFichiers in this run.
            MoteurGenrsa.FichierSignatureDatim = RepGenrsa.RepTravailGenrsa + Moteur.ChaineRacineNomTraitement + "_Signature_DATIM.csv";
            MoteurGenrsa.FichierSignatureDatimConsolidee = RepGenrsa.RepTravailGenrsa + Moteur.ChaineRacineNomTraitement + "_Signature_Datim_Consolidee.csv";
            #endregion

            // Before and after snapshots share SauvOut and the treatment root; only the
            // "_GenrsaEntree" or "_EtrsaSortie" tag and the extension tell them apart. For
            // example, root "R" gives "R_GenrsaEntree.Rsa" here and "R_EtrsaSortie.Rsa" in the
            // after set. The STA pair uses the ".StaSR" extension.
            MoteurGenrsa.FichierRSABefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Rsa";
            MoteurGenrsa.FichierSTABefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.StaSR";
            MoteurGenrsa.FichierLEGBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Leg";
            MoteurGenrsa.FichierANOBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Ano";
            MoteurGenrsa.FichierUMBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Um";
            MoteurGenrsa.FichierMEDBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Med";

            MoteurGenrsa.FichierMEDAtuBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.MedAtu";
            MoteurGenrsa.FichierMEDThromboBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.MedThrombo";
            MoteurGenrsa.FichierProthesePIPBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.ProthesePIP";
            MoteurGenrsa.FichierORPBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Orp";
            MoteurGenrsa.FichierEnqBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Enq";

            MoteurGenrsa.FichierDMIBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Dmi";
            MoteurGenrsa.FichierPOBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Po";
            MoteurGenrsa.FichierPIEBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Pie";
            MoteurGenrsa.FichierDiapBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaEntree.Diap";


            MoteurGenrsa.FichierRSAAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Rsa";
            MoteurGenrsa.FichierSTAAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.StaSR";
            MoteurGenrsa.FichierLEGAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Leg";
            MoteurGenrsa.FichierANOAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Ano";
            MoteurGenrsa.FichierUMAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Um";
            MoteurGenrsa.FichierMEDAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Med";

            MoteurGenrsa.FichierDMIAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Dmi";
            MoteurGenrsa.FichierPOAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Po";
            MoteurGenrsa.FichierPIEAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Pie";
            MoteurGenrsa.FichierDiapAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Diap";

            MoteurGenrsa.FichierMEDAtuAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.MedAtu";
            MoteurGenrsa.FichierMEDThromboAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.MedThrombo";
            MoteurGenrsa.FichierProthesePIPAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.ProthesePIP";

            MoteurGenrsa.FichierORPAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Orp";
            MoteurGenrsa.FichierEnqAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_EtrsaSortie.Enq";

            // This XML file also lives in SauvOut and uses the treatment root, next to the
            // snapshots.
            MoteurGenrsa.FichierLamdaModif = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_LamdaModif.xml";

            // The RSA index files for the after and before states use the same folder and root,
            // with their own "_GenrsaIndex" tags.
            MoteurGenrsa.FichierRsaIndexAfter = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaIndexAfter.Rsa";
            MoteurGenrsa.FichierRsaIndexBefore = RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + "_GenrsaIndexBefore.Rsa";


            // Consolidated outputs go to SauvOutConsolidee with a "_Consolidee" suffix. The RSS
            // file alone goes to SauvInConsolidee, and the UM file takes ".um_", the extension
            // InitFichiersConsolideePrecedent looks for when it reads a previous consolidation.
            MoteurGenrsa.FichierANOConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.ano";
            MoteurGenrsa.FichierRSAConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.rsa";
            MoteurGenrsa.FichierSTAConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.sta";
            MoteurGenrsa.FichierLEGConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.leg";
            MoteurGenrsa.FichierTRAConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.tra";
            MoteurGenrsa.FichierUMConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.um_";
            MoteurGenrsa.FichierRSSConsolide = RepGenrsa.SauvInConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.txt";
            MoteurGenrsa.FichierMEDConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.med";
            MoteurGenrsa.FichierDMIConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.dmi";
            MoteurGenrsa.FichierPOConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.po";
            MoteurGenrsa.FichierPIEConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.pie";
            MoteurGenrsa.FichierDiapConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.diap";
            MoteurGenrsa.FichierMEDAtuConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.med_atu";
            MoteurGenrsa.FichierMEDThromboConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.med_thrombo";
            MoteurGenrsa.FichierProthesePIPConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.pip";
            MoteurGenrsa.FichierORPConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.orp";
            MoteurGenrsa.FichierEnqConsolide = RepGenrsa.SauvOutConsolidee + Moteur.ChaineRacineNomTraitement + "_Consolidee.enq";

            // Once the database copy has succeeded, the result is always true, since none of the
            // assignments check whether a file or folder exists.
            return true;
        }

        /// <summary>
        /// Initialise les fichiers d'entrée
        /// </summary>
        /// <returns>True si aucune erreur</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InitFichiersEntree()
        {
            // A missing folder means nothing is assigned and the method still returns true. Fields
            // are never cleared here, so any field with no matching file keeps the value it held
            // from an earlier call.
            if (Directory.Exists(RepGenrsa.SauvInEntree))
            {
                // Directory.GetFiles returns full paths of top-level files in no guaranteed order.
                // The tests below are case-sensitive substring checks on the full path, so folder
                // names count as well, and when several files match one rule, the last one listed
                // wins.
                foreach (string line in Directory.GetFiles(RepGenrsa.SauvInEntree))
                {
                    #region Fichier in
                    // The tests are independent ifs, so one file can fill several fields when its
                    // name matches several patterns; for example, "X_DMI.rss" would set both
                    // FichierRSS and FichierDmiInterface.
                    if (line.Contains(".rss")) MoteurGenrsa.FichierRSS = line;
                    if (line.Contains("_ANO_HOSP.")) MoteurGenrsa.FichierAnoHosp = line;
                    if (line.Contains("_DMI.") || line.Contains("_DENOMBREMENT.")) MoteurGenrsa.FichierDmiInterface = line;
                    if (line.Contains("_PO.") || line.Contains("_PRODUCTION.")) MoteurGenrsa.FichierPOInterface = line;
                    if (line.Contains("_PIE.") || line.Contains("_INFECTION.")) MoteurGenrsa.FichierPIEInterface = line;
                    // The medication chain that follows assigns at most one of its three fields
                    // per file, testing the ATU markers first, then THROMBO, then the generic
                    // medication markers.
                    if (line.Contains("_DIAP.") || line.Contains("_DIAPHRAGME.")) MoteurGenrsa.FichierDiapInterface = line;


                    // Il peut exister plusieurs fichiers med
                    if (line.Contains("_MED_ATU.") || line.Contains("_MEDICAMENT_ATU."))
                        MoteurGenrsa.FichierMedAtuInterface = line;
                    else if (line.Contains("_MED_THROMBO.") || line.Contains("_MEDICAMENT_THROMBO."))
                        MoteurGenrsa.FichierMedThromboInterface = line;
                    else if (line.Contains("_MED.") || line.Contains("_MEDICAMENT."))
                        MoteurGenrsa.FichierMedInterface = line;

                    if (line.Contains("_PIP.") || line.Contains("_PROTHESE_PIP.")) MoteurGenrsa.FichierProthesePIPInterface = line;

                    if (line.Contains("_ORP.") || line.Contains("_ORPHELIN.")) MoteurGenrsa.FichierOrpInterface = line;
                    if (line.Contains("_ENQ.") || line.Contains("_ENQUETE.")) MoteurGenrsa.FichierEnqInterface = line;

                    #endregion
                }
            }

            // Output entry files are matched mostly by exact extension. Path.GetExtension keeps
            // only the last dot and what follows, so "a.b.med_atu_anonymise" gives
            // ".med_atu_anonymise". The comparison is case-sensitive, so ".ANO" would not match
            // ".ano".
            if (Directory.Exists(RepGenrsa.SauvOutEntree))
            {
                foreach (string line in Directory.GetFiles(RepGenrsa.SauvOutEntree))
                {
                    #region Fichier out
                    if (Path.GetExtension(line) == ".ano") MoteurGenrsa.FichierAnoInterfaceAnonymise = line;
                    if (Path.GetExtension(line) == ".rsa") MoteurGenrsa.FichierRSAInterfaceAnonymise = line;
                    // TRA is matched by substring instead, so any path containing ".tra" anywhere,
                    // even inside a longer extension, or containing "_TRA.was" qualifies.
                    if ((line.Contains(".tra")) || (line.Contains("_TRA.was"))) MoteurGenrsa.FichierTraInterface = line;
                    if (Path.GetExtension(line) == ".um") MoteurGenrsa.FichierUM = line;
                    if (Path.GetExtension(line) == ".sta") MoteurGenrsa.FichierStaInterface = line;
                    if (Path.GetExtension(line) == ".leg") MoteurGenrsa.FichierLegInterface = line;
                    if (Path.GetExtension(line) == ".dmi_anonymise") MoteurGenrsa.FichierDmiInterfaceAnonymise = line;
                    if (Path.GetExtension(line) == ".po_anonymise") MoteurGenrsa.FichierPOInterfaceAnonymise = line;
                    if (Path.GetExtension(line) == ".pie_anonymise") MoteurGenrsa.FichierPIEInterfaceAnonymise = line;
                    if (Path.GetExtension(line) == ".diap_anonymise") MoteurGenrsa.FichierDiapInterfaceAnonymise = line;

                    // Il peut exister plusieurs fichiers med anonymisés
                    if (Path.GetExtension(line) == ".med_atu_anonymise")
                        MoteurGenrsa.FichierMedAtuInterfaceAnonymise = line;
                    else if (Path.GetExtension(line) == ".med_thrombo_anonymise")
                        MoteurGenrsa.FichierMedThromboInterfaceAnonymise = line;
                    else if (Path.GetExtension(line) == ".med_anonymise")
                        MoteurGenrsa.FichierMedInterfaceAnonymise = line;

                    if (Path.GetExtension(line) == ".pip_anonymise") MoteurGenrsa.FichierProthesePIPInterfaceAnonymise = line;
                    if (Path.GetExtension(line) == ".orp_anonymise") MoteurGenrsa.FichierOrpInterfaceAnonymise = line;
                    if (Path.GetExtension(line) == ".enq_anonymise") MoteurGenrsa.FichierEnqInterfaceAnonymise = line;
                    #endregion

                }
            }

            // The result is always true; a missing file shows up only as an unset or stale field.
            return true;
        }

        /// <summary>
        /// Locates the files of a previous consolidation in SauvInConsolideePrec and
        /// SauvOutConsolideePrec. It has the same last-match-wins, case-sensitive and
        /// keep-old-value behaviour as InitFichiersEntree and always returns true.
        /// InitialiserMoteurGENRSA does not call it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InitFichiersConsolideePrecedent()
        {
            // FICHIER IN
            if (Directory.Exists(RepGenrsa.SauvInConsolideePrec))
            {
                foreach (string line in Directory.GetFiles(RepGenrsa.SauvInConsolideePrec))
                {
                    // Any file whose path contains "_Consolidee" becomes the previous RSS file,
                    // whatever its extension.
                    if (line.Contains("_Consolidee")) MoteurGenrsa.FichierRSSConsolideePrec = line;
                }
            }

            // FICHIER OUT
            if (Directory.Exists(RepGenrsa.SauvOutConsolideePrec))
            {
                foreach (string line in Directory.GetFiles(RepGenrsa.SauvOutConsolideePrec))
                {
                    if (Path.GetExtension(line) == ".ano") MoteurGenrsa.FichierAnoConsolideePrec = line;
                    if (Path.GetExtension(line) == ".rsa") MoteurGenrsa.FichierRSAConsolideePrec = line;
                    // As in the entry scan, TRA matches by substring, either ".tra" anywhere in
                    // the path or "_TRA.was".
                    if ((line.Contains(".tra")) || (line.Contains("_TRA.was"))) MoteurGenrsa.FichierTraConsolideePrec = line;
                    // ".um_" is the extension InitFichiers gives the consolidated UM file, unlike
                    // the ".um" used in the entry scan.
                    if (Path.GetExtension(line) == ".um_") MoteurGenrsa.FichierUMConsolideePrec = line;
                    if (Path.GetExtension(line) == ".sta") MoteurGenrsa.FichierStaConsolideePrec = line;
                    if (Path.GetExtension(line) == ".leg") MoteurGenrsa.FichierLegConsolideePrec = line;
                    // DMI and generic medication also accept a name marker: "_DMI." here, and
                    // "_MedV01." or "_MEDICAMENT." for medication. "_MedV01." is the form
                    // InitFichiers uses for the renamed medication copy.
                    if (line.Contains(".dmi_anonymise") || line.Contains("_DMI.")) MoteurGenrsa.FichierDmiConsolideePrecAnonymise = line;
                    if (Path.GetExtension(line) == ".po_anonymise") MoteurGenrsa.FichierPOConsolideePrecAnonymise = line;
                    if (Path.GetExtension(line) == ".pie_anonymise") MoteurGenrsa.FichierPIEConsolideePrecAnonymise = line;
                    if (Path.GetExtension(line) == ".diap_anonymise") MoteurGenrsa.FichierDiapConsolideePrecAnonymise = line;

                    // As in the entry scan, this chain assigns at most one of the three medication
                    // fields per file, testing ATU first, then THROMBO.
                    if (Path.GetExtension(line) == ".med_atu_anonymise")
                        MoteurGenrsa.FichierMedAtuConsolideePrecAnonymise = line;
                    else if (Path.GetExtension(line) == ".med_thrombo_anonymise")
                        MoteurGenrsa.FichierMedThromboConsolideePrecAnonymise = line;
                    else if (line.Contains("_MedV01.") || line.Contains("_MEDICAMENT."))
                        MoteurGenrsa.FichierMedConsolideePrecAnonymise = line;

                    if (Path.GetExtension(line) == ".pip_anonymise") MoteurGenrsa.FichierProthesePIPConsolideePrecAnonymise = line;
                    if (Path.GetExtension(line) == ".orp_anonymise") MoteurGenrsa.FichierOrpConsolideePrecAnonymise = line;
                    if (Path.GetExtension(line) == ".enq_anonymise") MoteurGenrsa.FichierEnqConsolideePrecAnonymise = line;
                }
            }

            return true;
        }

        /// <summary>
        /// Initialiser les booléens pour les comparaisons de tables
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitialiserBooleens()
        {
            // Ten flags, one for each supplementary type (medication, DMI, PO, PIE, Diap, ATU,
            // thrombo, PIP prosthesis, Orp, Enq), are all forced to false. The RSS, RSA, UM, TRA,
            // STA and LEG files have no flag here.
            MoteurGenrsa.BooleenTableMedComparaisonExiste = false;

            MoteurGenrsa.BooleenTableDMIComparaisonExiste = false;
            MoteurGenrsa.BooleenTablePOComparaisonExiste = false;
            MoteurGenrsa.BooleenTablePIEComparaisonExiste = false;
            MoteurGenrsa.BooleenTableDiapComparaisonExiste = false;

            MoteurGenrsa.BooleenTableMedAtuComparaisonExiste = false;
            MoteurGenrsa.BooleenTableMedThromboComparaisonExiste = false;
            MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste = false;

            MoteurGenrsa.BooleenTableOrpComparaisonExiste = false;
            MoteurGenrsa.BooleenTableEnqComparaisonExiste = false;

        }

        /// <summary>
        /// Récupère le fichier de la base GENRSA.
        /// </summary>
        /// <returns>Booléen</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RecupFichierBaseGenrsa()
        {
            // The source is the database file under RepGenrsa.SysGenrsa and the destination is the
            // same file name under Directories.SysDir. The copy runs only when the destination is
            // absent, so an existing local database is kept and reused, never refreshed from the
            // source.
            string fileNameXml;
            string message;

            try
            {
                fileNameXml = RepGenrsa.SysGenrsa + MoteurGenrsa.FichierBaseGenrsa;
                // The destination path is stored in MoteurGenrsa before any file IO, so it stays
                // set even when the copy fails and false is returned. InitialiserMoteurGENRSA
                // later reads it to build its connection string.
                MoteurGenrsa.FichierBaseGENRSA = Directories.SysDir + MoteurGenrsa.FichierBaseGenrsa;

                if (!File.Exists(MoteurGenrsa.FichierBaseGENRSA))
                {
                    // File.Copy without the overwrite flag throws if the source or the destination
                    // folder is missing; the catch below turns that into a message box and false.
                    File.Copy(fileNameXml, MoteurGenrsa.FichierBaseGENRSA);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception ends in a modal message box on the calling thread and a false
                // return. The text is the fixed header, "\r\nMessage = ", two more line breaks and
                // ex.Message, so the exception type and stack trace are not shown.
                message = "Erreur En Initialisant le Fichier Oun.Db";
                message += "\r\nMessage = ";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, "GenRSA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }
    }
}
