/*
 * Holds every file path, folder and flag of one processing run as static fields, and drives that
 * run through Lancer. Callers fill the paths through the accessors. Lancer then calls, in order:
 * input recovery, initialisation, signature handling, recovery of the previous consolidated save,
 * pre-processing (RenommerFichiers then GestionFichierRSS), export, and finally
 * RechercherDifferences, which ends in ReExportEtRapport. Each step returns a Boolean, and a false
 * result stops the chain, usually after a message box. The static constructor sets most paths to
 * empty and most flags to false once, and nothing here resets them before another run.
 */
using System;
using System.IO;
using Quatevia.Pmsi.Commun.Ini;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Utils;
using System.Collections.Generic;
using System.Xml.Serialization;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Consolidation;
using Quatevia.Pmsi.Lamda.Metier.Archive;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Versionnalisation;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Filtrage;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences.FichComp;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    /// <summary>
    /// Static state and entry point for one processing run. All file paths and flags are
    /// process-wide statics set through the accessors below, so two runs in the same process share
    /// and overwrite them.
    /// </summary>
    public class MoteurGenrsa
    {

        #region Déclaration des variables

        /// <summary>
        /// Filled in GestionSignatureGENRSA by reading FichierSignatureArchiveEpmsi when that path
        /// is given, then copied into Moteur.ChaineSignatureArchiveEpmsiRecherche. The static
        /// constructor does not set it, so it is null rather than empty until something assigns it.
        /// When the path is empty, the value published to Moteur is whatever this field holds after
        /// RecupererSignature returns.
        /// </summary>
        static private String _chaineSignatureArchiveEpmsi;
        /// <summary>
        /// Selects how the archive signature is obtained. Null or empty sends
        /// GestionSignatureGENRSA to GestionSignature.RecupererSignature, and any other value is
        /// read as a file. The static constructor leaves it out, so it starts as null, which
        /// String.IsNullOrEmpty treats the same as an empty string.
        /// </summary>
        static private String _fichierSignatureArchiveEpmsi;

        /// <summary>
        /// Source of the RSS input. It is copied twice into RepGenrsa.SauvIn: first under the name
        /// of FichierRSSRenomme by RenommerFichiers, then under the name of FichierRSSInitial by
        /// GestionFichierRSS. When the two names are equal, the second copy overwrites the first
        /// with the same content. An empty or missing source makes File.Copy throw in both places,
        /// but only the first place catches it.
        /// </summary>
        static private String _fichierRSS;
        static private String _fichierRSSCtrl2009;
        /// <summary>
        /// Always copied by RenommerFichiers, with no emptiness or existence check, so it must name
        /// an existing file. For example, left at the empty default, File.Copy throws, the catch
        /// shows the renaming failure box, and PreTraitementGENRSA returns false before any RSS
        /// filtering.
        /// </summary>
        static private String _fichierAnoHosp;
        /// <summary>
        /// Optional input. RenommerFichiers copies it under the name of FichierMedRenomme only when
        /// this path is non-empty and the file exists on disk. Otherwise it is skipped without any
        /// message and the run continues.
        /// </summary>
        static private String _fichierMedInterface;
        static private String _fichierDmiInterface;
        /// <summary>
        /// Optional like the Med input. It is copied into SauvIn under the name of FichierPORenomme
        /// only when it is non-empty and present on disk.
        /// </summary>
        static private String _fichierPOInterface;
        /// <summary>
        /// Optional input, copied under the name of FichierPIERenomme only when it is non-empty and
        /// present. That renamed name lives in the field spelled with a capital F.
        /// </summary>
        static private String _fichierPIEInterface;
        /// <summary>
        /// RenommerFichiers does not copy this path or the four interface paths after it
        /// (MedThrombo, ProthesePIP, Orp, Enq). This class only stores them and hands them out
        /// through their accessors. The matching BooleenPresenceFichier…Interface flags are
        /// separate fields that nothing here derives from these paths.
        /// </summary>
        static private String _fichierMedAtuInterface;
        static private String _fichierMedThromboInterface;
        static private String _fichierProthesePIPInterface;
        static private String _fichierOrpInterface;
        static private String _fichierEnqInterface;
        /// <summary>
        /// Anonymised counterparts of the interface paths, one per file kind, Diap included. The
        /// static constructor starts each at empty. No method in this class reads or writes them
        /// apart from the accessors.
        /// </summary>
        static private String _fichierMedInterfaceAnonymise;
        static private String _fichierDmiInterfaceAnonymise;
        static private String _fichierPOInterfaceAnonymise;
        static private String _fichierPIEInterfaceAnonymise;
        static private String _fichierDiapInterfaceAnonymise;
        static private String _fichierMedAtuInterfaceAnonymise;
        static private String _fichierMedThromboInterfaceAnonymise;
        static private String _fichierProthesePIPInterfaceAnonymise;
        static private String _fichierOrpInterfaceAnonymise;
        static private String _fichierEnqInterfaceAnonymise;
        /// <summary>
        /// Declared apart from the other interface paths but initialised to empty and exposed the
        /// same way. RenommerFichiers does not copy it, even though a Diap renamed name exists.
        /// </summary>
        static private String _fichierDiapInterface;
        /// <summary>
        /// Paths into the previous consolidated save, one per file kind. Lancer looks for that save
        /// only after the signature step and may find none, in which case
        /// BooleenSauvConsolideeTransmise is false. No method here fills these fields, so they keep
        /// their empty default or what an earlier run in the same process stored.
        /// </summary>
        static private String _fichierRSSConsolideePrec;
        static private String _fichierAnoHospConsolideePrec;
        static private String _fichierUMConsolideePrec;
        static private String _fichierTraConsolideePrec;
        static private String _fichierRSAConsolideePrec;
        static private String _fichierAnoConsolideePrec;
        static private String _fichierStaConsolideePrec;
        static private String _fichierLegConsolideePrec;
        static private String _fichierMedConsolideePrec;
        static private String _fichierDmiConsolideePrec;
        static private String _fichierPOConsolideePrec;
        static private String _fichierPIEConsolideePrec;
        static private String _fichierDiapConsolideePrec;
        static private String _fichierMedAtuConsolideePrec;
        static private String _fichierMedThromboConsolideePrec;
        static private String _fichierProthesePIPConsolideePrec;
        static private String _fichierOrpConsolideePrec;
        static private String _fichierEnqConsolideePrec;
        /// <summary>
        /// Anonymised variants of the previous consolidated files. They start empty when the type
        /// loads and change only through their accessors.
        /// </summary>
        static private String _fichierMedConsolideePrecAnonymise;
        static private String _fichierDmiConsolideePrecAnonymise;
        static private String _fichierPOConsolideePrecAnonymise;
        static private String _fichierPIEConsolideePrecAnonymise;
        static private String _fichierDiapConsolideePrecAnonymise;
        static private String _fichierMedAtuConsolideePrecAnonymise;
        static private String _fichierMedThromboConsolideePrecAnonymise;
        static private String _fichierProthesePIPConsolideePrecAnonymise;
        static private String _fichierOrpConsolideePrecAnonymise;
        static private String _fichierEnqConsolideePrecAnonymise;
        /// <summary>
        /// UM file path. Together with FicUMArchiveIn, FicUMArchiveOut and FicUMRegenere it forms a
        /// group that the methods in this class never touch, so their values depend only on
        /// whichever code assigns them through the accessors.
        /// </summary>
        static private String _fichierUM;
        static private String _ficUMArchiveIn;
        static private String _ficUMArchiveOut;
        static private String _ficUMRegenere;
        /// <summary>
        /// Starts false in the static constructor and changes only through BooleenFicUMRegenere.
        /// </summary>
        static private Boolean _booleenFicUMRegenere;
        /// <summary>
        /// Paired with the detail file path declared next. The flag and the path are stored side by
        /// side and start false and empty.
        /// </summary>
        static private Boolean _doublonsNoRSS;
        static private String _fichierDoublonsNoRssDetail;
        /// <summary>
        /// Exposed as FichierLogGenrsa. The Leg, Sta and Err paths declared after it are only set
        /// to empty by the static constructor, while the Dif path has its own accessor,
        /// FichierDifGenrsa.
        /// </summary>
        static private String _fichierLogGenrsa;
        static private String _fichierLegGenrsa;
        static private String _fichierStaGenrsa;
        static private String _fichierDifGenrsa;
        static private String _fichierErrGenrsa;

        /// <summary>
        /// Folder that GestionSignatureGENRSA requires before it recovers the archive. At its empty
        /// default the signature step shows a warning box and Lancer returns false. A value that
        /// names an existing folder is published to Moteur.DossierSauvegardeRecherche.
        /// </summary>
        static private String _dossSauvGENRSA;
        /// <summary>
        /// Stored and exposed as DossSauvEntree. Lancer recovers the inputs from the
        /// RepGenrsa.SauvInEntree and SauvOutEntree folders, not from this value.
        /// </summary>
        static private String _dossSauvEntree;

        /// <summary>
        /// Only the file-name part is used. RenommerFichiers builds a FileInfo from it and copies
        /// FichierRSS to RepGenrsa.SauvIn plus that Name. For example, C:\work\rss_a.txt with
        /// SauvIn C:\in\ gives C:\in\rss_a.txt, and the C:\work folder is ignored. An empty value
        /// makes the FileInfo constructor throw ArgumentException, which the catch reports as a
        /// renaming failure.
        /// </summary>
        static private String _fichierRSSRenomme;
        /// <summary>
        /// GestionFichierRSS checks File.Exists on this path after
        /// FiltrageGenrsa.CreerFichierRSSFiltre reports success. An empty or wrong path fails that
        /// check, shows the missing-file box and stops the run.
        /// </summary>
        static private String _fichierRSSFiltre;
        /// <summary>
        /// Only its file name matters. GestionFichierRSS copies FichierRSS into RepGenrsa.SauvIn
        /// under that name, overwriting any file there. That copy runs after the filter, so the
        /// filter sees SauvIn as RenommerFichiers left it.
        /// </summary>
        static private String _fichierRSSInitial;
        /// <summary>
        /// Only the name part is used, as the target name when the AnoHosp input is copied into
        /// SauvIn. An empty value throws from FileInfo inside RenommerFichiers' try block.
        /// </summary>
        static private String _fichierAnoHospRenomme;
        /// <summary>
        /// Target name for the optional Med copy. It is read only when the Med interface path is
        /// non-empty and the file exists.
        /// </summary>
        static private String _fichierMedRenomme;
        static private String _fichierDmiRenomme;
        static private String _fichierPORenomme;
        /// <summary>
        /// Spelled with a capital F, unlike its neighbours. FichierPIERenomme reads and writes this
        /// field, so a search for the lower-case spelling will miss it.
        /// </summary>
        static private String _FichierPIERenomme;
        /// <summary>
        /// Diap renamed name. It is stored and exposed but not consulted by RenommerFichiers, which
        /// copies only RSS, AnoHosp, Med, Dmi, PO and PIE.
        /// </summary>
        static private String _FichierDiapRenomme;

        /// <summary>
        /// Archive-side paths, one per file kind. The static constructor starts each at empty, and
        /// none of the methods in this class reads them.
        /// </summary>
        static private String _fichierRSSIniArchive;
        static private String _fichierRSSFiltreArchive;
        static private String _fichierTraArchive;
        static private String _fichierStaArchive;
        static private String _fichierLegArchive;
        /// <summary>
        /// Interface-side Tra, Sta, Leg and Ano paths. FichierTraFinal, declared after them, is a
        /// separate path that nothing here derives from FichierTraInterface.
        /// </summary>
        static private String _fichierTraInterface;
        static private String _fichierStaInterface;
        static private String _fichierLegInterface;
        static private String _fichierAnoInterface;
        static private String _fichierTraFinal;
        static private String _fichierRSAArchive;
        static private String _fichierAnoHospArchive;
        static private String _fichierAnoArchive;
        static private String _fichierUMArchiveOut;

        /// <summary>
        /// The field name differs from its accessor: FichierRSSNouveaux reads this field and
        /// FichierRSSModifies reads the next one. A search for the accessor name alone will not
        /// find these fields.
        /// </summary>
        static private String _nomFicRssNouveaux;
        static private String _nomFicRssModifies;

        static private String _fichierAnoHospArchiveFiltre;
        static private String _fichierAnoHospInterfaceDedoublonne;

        /// <summary>
        /// Chaining log and error paths, followed by the filtered and sorted intermediate paths and
        /// the created RSA and ANO paths. All start empty and are reached only through their
        /// accessors.
        /// </summary>
        static private String _fichierLogChainage;
        static private String _fichierErrChainage;
        static private String _fichierAnoHospFiltre;
        static private String _fichierHospPmsiFiltre;
        static private String _fichierHospPmsiFiltreTrie;
        static private String _fichierRSACree;
        static private String _fichierANOCree;
        /// <summary>
        /// Kept as a string next to the integer time counters. Nothing in this class formats
        /// CalculTemps or Moteur's counters into it, so it holds only what a caller assigns.
        /// </summary>
        static private String _chaineTempsCalcule;

        /// <summary>
        /// Paths for lines rejected from the RSS and AnoHosp interface inputs, stored side by side.
        /// Both start empty.
        /// </summary>
        static private String _fichierLignesErreurRSSInterface;
        static private String _fichierLignesErreurAnoHospInterface;

        static private String _fichierRSAB;
        static private String _fichierRSAInterfaceAnonymise;
        static private String _fichierAnoInterfaceAnonymise;

        /// <summary>
        /// Settable path exposed as FichierBaseGENRSA. It differs only in letter case from the
        /// read-only FichierBaseGenrsa, which returns a fixed file name, so the two are easy to mix
        /// up when editing.
        /// </summary>
        static private String _fichierBaseGENRSA;

        static private String _fichierExport;

        static private Boolean _booleenTraitementOK;

        static private String _fichierInformationUM;

        /// <summary>
        /// Starts false and is exposed as BooleenRetransmettreUM. The methods below neither read
        /// nor write it.
        /// </summary>
        static private Boolean _booleenRetransmettreUM;

        /// <summary>
        /// Backing field of ArretConsolid. Lancer clears it just before recovering the previous
        /// consolidated save, and reads it only when that recovery returns false.
        /// </summary>
        static private Boolean _arretConsolid;

        /// <summary>
        /// Archive paths for the complementary files, followed by their anonymised forms.
        /// ProthesePIP is declared apart but follows the same empty-at-start pattern.
        /// </summary>
        static private String _fichierMedArchive;
        static private String _fichierDmiArchive;
        static private String _fichierPOArchive;
        static private String _fichierPIEArchive;
        static private String _fichierDiapArchive;
        static private String _fichierMedAtuArchive;
        static private String _fichierMedThromboArchive;
        static private String _fichierOrpArchive;
        static private String _fichierEnqArchive;

        static private String _fichierProthesePIPArchive;

        static private String _fichierMedArchiveAnonymise;
        static private String _fichierDmiArchiveAnonymise;
        static private String _fichierPOArchiveAnonymise;
        static private String _fichierPIEArchiveAnonymise;
        static private String _fichierDiapArchiveAnonymise;
        static private String _fichierMedAtuArchiveAnonymise;
        static private String _fichierMedThromboArchiveAnonymise;
        static private String _fichierProthesePIPArchiveAnonymise;
        static private String _fichierOrpArchiveAnonymise;
        static private String _fichierEnqArchiveAnonymise;

        /// <summary>
        /// Datim signature file paths and the signature strings, for the current and the
        /// consolidated data. Unlike the epmsi signature pair, all four are set to empty by the
        /// static constructor.
        /// </summary>
        static private String _fichierSignatureDatim;
        static private String _fichierSignatureDatimConsolidee;

        static private String _chaineSignatureDatimConsolidee;
        static private String _chaineSignatureDatim;

        #region constantes pour la recherche des differences

        /// <summary>
        /// Written by Lancer from the return value of RechercherDifferences. That value is also
        /// false when ReExportEtRapport shows the 5 % warning. When Lancer stops at an earlier step
        /// it never assigns this field, so the flag keeps its previous value: false in a fresh
        /// process, or the result of an earlier run.
        /// </summary>
        static private Boolean _booleenRechercheDifferencesOK;
        /// <summary>
        /// The static constructor does not set it, so it is null until assigned through
        /// ChaineConnexionBaseAccess.
        /// </summary>
        static private String _chaineConnexionBaseAccess;

        static private Boolean _booleenValidationRetraitementUM;

        /// <summary>
        /// Tested at the end of ReExportEtRapport, after every save has completed. When true, an
        /// otherwise finished run ends with a warning box and a false return.
        /// </summary>
        static private Boolean _booleenNbRSSModifSup5Pourcent;

        //constantes fichiers envoyés

        static private Boolean _booleenPresenceFichierMedArchive;
        /// <summary>
        /// Presence flags for the archive and interface copies of the complementary files. The
        /// static constructor leaves them out, so each starts at the Boolean default false and
        /// changes only through its accessor.
        /// </summary>
        static private Boolean _booleenPresenceFichierDmiArchive;
        static private Boolean _booleenPresenceFichierPOArchive;
        static private Boolean _booleenPresenceFichierPIEArchive;

        static private Boolean _booleenPresenceFichierMedInterface;
        static private Boolean _booleenPresenceFichierDmiInterface;
        static private Boolean _booleenPresenceFichierPOInterface;
        static private Boolean _booleenPresenceFichierPIEInterface;
        static private Boolean _booleenPresenceFichierDiapInterface;
        static private Boolean _booleenPresenceFichierMedAtuInterface;
        static private Boolean _booleenPresenceFichierMedThromboInterface;
        static private Boolean _booleenPresenceFichierProthesePIPInterface;
        static private Boolean _booleenPresenceFichierOrpInterface;
        static private Boolean _booleenPresenceFichierEnqInterface;

        //constantes existance des tables du fichier d'analyse

        static private Boolean _booleenTableMedComparaisonExiste;
        /// <summary>
        /// Flags telling whether each comparison table exists. Like the presence flags, they start
        /// false by default, and nothing in this class computes them.
        /// </summary>
        static private Boolean _booleenTableDMIComparaisonExiste;
        static private Boolean _booleenTablePOComparaisonExiste;
        static private Boolean _booleenTablePIEComparaisonExiste;
        static private Boolean _booleenTableDiapComparaisonExiste;
        static private Boolean _booleenTableMedAtuComparaisonExiste;
        static private Boolean _booleenTableMedThromboComparaisonExiste;
        static private Boolean _booleenTableProthesePIPComparaisonExiste;
        static private Boolean _booleenTableOrpComparaisonExiste;
        static private Boolean _booleenTableEnqComparaisonExiste;

        #endregion

        //compteur de reindexationRSA
        static private int _compteurReindexationRsa;

        //variable du temps de calcul
        static private int _calculTemps;

        //fichier avant export

        static private String _fichierRSABefore;
        /// <summary>
        /// Paths of the files before export, one per kind, STA and LEG included. The After group
        /// that follows mirrors this list name for name.
        /// </summary>
        static private String _fichierANOBefore;
        static private String _fichierUMBefore;
        static private String _fichierMEDBefore;
        static private String _fichierDMIBefore;
        static private String _fichierPOBefore;
        static private String _fichierPIEBefore;
        static private String _fichierDiapBefore;
        static private String _fichierMEDAtuBefore;
        static private String _fichierMEDThromboBefore;
        static private String _fichierProthesePIPBefore;
        static private String _fichierORPBefore;
        static private String _fichierEnqBefore;
        static private String _fichierSTABefore;
        static private String _fichierLEGBefore;

        //fichier apres export

        static private String _fichierRSAAfter;
        /// <summary>
        /// Paths of the files after export. They start empty and are set only through their
        /// accessors.
        /// </summary>
        static private String _fichierANOAfter;
        static private String _fichierUMAfter;
        static private String _fichierMEDAfter;
        static private String _fichierDMIAfter;
        static private String _fichierPOAfter;
        static private String _fichierPIEAfter;
        static private String _fichierDiapAfter;
        static private String _fichierMEDAtuAfter;
        static private String _fichierMEDThromboAfter;
        static private String _fichierProthesePIPAfter;
        static private String _fichierORPAfter;
        static private String _fichierEnqAfter;
        static private String _fichierSTAAfter;
        static private String _fichierLEGAfter;

        /// <summary>
        /// Modification file and RSA index files before and after export. No method here reads
        /// them.
        /// </summary>
        static private String _fichierLamdaModif;
        static private String _fichierRsaIndexAfter;
        static private String _fichierRsaIndexBefore;

        //fichiers consolidés
        static private String _fichierRSAConsolide;
        /// <summary>
        /// Consolidated output paths, one per kind, plus TRA. The RSS consolidated path is declared
        /// on its own below.
        /// </summary>
        static private String _fichierANOConsolide;
        static private String _fichierUMConsolide;
        static private String _fichierMEDConsolide;
        static private String _fichierDMIConsolide;
        static private String _fichierPOConsolide;
        static private String _fichierPIEConsolide;
        static private String _fichierDiapConsolide;
        static private String _fichierMEDAtuConsolide;
        static private String _fichierMEDThromboConsolide;
        static private String _fichierProthesePIPConsolide;
        static private String _fichierORPConsolide;
        static private String _fichierEnqConsolide;
        static private String _fichierSTAConsolide;
        static private String _fichierLEGConsolide;
        static private String _fichierTRAConsolide;

        static private String _fichierRSSConsolide;

        /// <summary>
        /// Path starts empty in the static constructor. The list that follows is not created
        /// anywhere in this class.
        /// </summary>
        static private String _fichierFINESS5;
        static private List<String> finness5;

        #endregion
        #region accesseurs

        /// <summary>
        /// Plain pass-through. Setting a Datim file path does not read that file, so
        /// ChaineSignatureDatim keeps its value until it is assigned separately.
        /// </summary>
        static public String FichierSignatureDatim
        {
            get
            {
                return MoteurGenrsa._fichierSignatureDatim;
            }
            set
            {
                MoteurGenrsa._fichierSignatureDatim = value;
            }
        }
        static public String FichierSignatureDatimConsolidee
        {
            get
            {
                return MoteurGenrsa._fichierSignatureDatimConsolidee;
            }
            set
            {
                MoteurGenrsa._fichierSignatureDatimConsolidee = value;
            }
        }
        static public String ChaineSignatureDatimConsolidee
        {
            get
            {
                return MoteurGenrsa._chaineSignatureDatimConsolidee;
            }
            set
            {
                MoteurGenrsa._chaineSignatureDatimConsolidee = value;
            }
        }
        static public String ChaineSignatureDatim
        {
            get
            {
                return MoteurGenrsa._chaineSignatureDatim;
            }
            set
            {
                MoteurGenrsa._chaineSignatureDatim = value;
            }
        }

        /// <summary>
        /// When FichierSignatureArchiveEpmsi is non-empty, GestionSignatureGENRSA overwrites this
        /// with the file's content, so a value set before Lancer is lost on that path.
        /// </summary>
        static public String ChaineSignatureArchiveEpmsi
        {
            get
            {
                return MoteurGenrsa._chaineSignatureArchiveEpmsi;
            }
            set
            {
                MoteurGenrsa._chaineSignatureArchiveEpmsi = value;
            }
        }
        /// <summary>
        /// Empty or null chooses the GestionSignature branch. Any other value is passed to
        /// FichierSignature.Recupere, and this class does not check first that the file exists.
        /// </summary>
        static public String FichierSignatureArchiveEpmsi
        {
            get
            {
                return MoteurGenrsa._fichierSignatureArchiveEpmsi;
            }
            set
            {
                MoteurGenrsa._fichierSignatureArchiveEpmsi = value;
            }
        }
        static public String FichierRSS
        {
            get
            {
                return MoteurGenrsa._fichierRSS;
            }
            set
            {
                MoteurGenrsa._fichierRSS = value;
            }
        }
        static public String FichierAnoHosp
        {
            get
            {
                return MoteurGenrsa._fichierAnoHosp;
            }
            set
            {
                MoteurGenrsa._fichierAnoHosp = value;
            }
        }
        static public String FichierUM
        {
            get
            {
                return MoteurGenrsa._fichierUM;
            }
            set
            {
                MoteurGenrsa._fichierUM = value;
            }
        }
        static public String FicUMArchiveIn
        {
            get
            {
                return MoteurGenrsa._ficUMArchiveIn;
            }
            set
            {
                MoteurGenrsa._ficUMArchiveIn = value;
            }
        }
        static public String FicUMArchiveOut
        {
            get
            {
                return MoteurGenrsa._ficUMArchiveOut;
            }
            set
            {
                MoteurGenrsa._ficUMArchiveOut = value;
            }
        }
        static public String FicUMRegenere
        {
            get
            {
                return MoteurGenrsa._ficUMRegenere;
            }
            set
            {
                MoteurGenrsa._ficUMRegenere = value;
            }
        }
        static public Boolean BooleenFicUMRegenere
        {
            get
            {
                return MoteurGenrsa._booleenFicUMRegenere;
            }
            set
            {
                MoteurGenrsa._booleenFicUMRegenere = value;
            }
        }
        static public Boolean DoublonsNoRSS
        {
            get
            {
                return MoteurGenrsa._doublonsNoRSS;
            }
            set
            {
                MoteurGenrsa._doublonsNoRSS = value;
            }
        }
        /// <summary>
        /// The getter uses the bare field name while the setter qualifies it with the class name.
        /// Both address the same static field.
        /// </summary>
        static public String FichierDoublonsNoRssDetail
        {
            get
            {
                return _fichierDoublonsNoRssDetail;
            }
            set
            {
                MoteurGenrsa._fichierDoublonsNoRssDetail = value;
            }
        }

        /// <summary>
        /// Must be assigned before Lancer runs. It is read only in GestionSignatureGENRSA, where
        /// empty stops the run and a missing folder is skipped.
        /// </summary>
        static public String DossSauvGENRSA
        {
            get
            {
                return MoteurGenrsa._dossSauvGENRSA;
            }
            set
            {
                MoteurGenrsa._dossSauvGENRSA = value;
            }
        }
        static public String DossSauvEntree
        {
            get
            {
                return MoteurGenrsa._dossSauvEntree;
            }
            set
            {
                MoteurGenrsa._dossSauvEntree = value;
            }
        }

        static public String FichierRSSRenomme
        {
            get
            {
                return MoteurGenrsa._fichierRSSRenomme;
            }
            set
            {
                MoteurGenrsa._fichierRSSRenomme = value;
            }
        }
        static public String FichierRSSFiltre
        {
            get
            {
                return MoteurGenrsa._fichierRSSFiltre;
            }
            set
            {
                MoteurGenrsa._fichierRSSFiltre = value;
            }
        }
        static public String FichierRSSInitial
        {
            get
            {
                return MoteurGenrsa._fichierRSSInitial;
            }
            set
            {
                MoteurGenrsa._fichierRSSInitial = value;
            }
        }
        static public String FichierAnoHospRenomme
        {
            get
            {
                return MoteurGenrsa._fichierAnoHospRenomme;
            }
            set
            {
                MoteurGenrsa._fichierAnoHospRenomme = value;
            }
        }
        static public String FichierMedRenomme
        {
            get
            {
                return MoteurGenrsa._fichierMedRenomme;
            }
            set
            {
                MoteurGenrsa._fichierMedRenomme = value;
            }
        }
        static public String FichierDmiRenomme
        {
            get
            {
                return MoteurGenrsa._fichierDmiRenomme;
            }
            set
            {
                MoteurGenrsa._fichierDmiRenomme = value;
            }
        }
        static public String FichierPORenomme
        {
            get
            {
                return MoteurGenrsa._fichierPORenomme;
            }
            set
            {
                MoteurGenrsa._fichierPORenomme = value;
            }
        }
        static public String FichierPIERenomme
        {
            get
            {
                return MoteurGenrsa._FichierPIERenomme;
            }
            set
            {
                MoteurGenrsa._FichierPIERenomme = value;
            }
        }
        static public String FichierDiapRenomme
        {
            get
            {
                return MoteurGenrsa._FichierDiapRenomme;
            }
            set
            {
                MoteurGenrsa._FichierDiapRenomme = value;
            }
        }

        static public String FichierRSSIniArchive
        {
            get
            {
                return MoteurGenrsa._fichierRSSIniArchive;
            }
            set
            {
                MoteurGenrsa._fichierRSSIniArchive = value;
            }
        }
        static public String FichierRSSFiltreArchive
        {
            get
            {
                return MoteurGenrsa._fichierRSSFiltreArchive;
            }
            set
            {
                MoteurGenrsa._fichierRSSFiltreArchive = value;
            }
        }
        static public String FichierAnoHospArchive
        {
            get
            {
                return MoteurGenrsa._fichierAnoHospArchive;
            }
            set
            {
                MoteurGenrsa._fichierAnoHospArchive = value;
            }
        }
        static public String FichierTraArchive
        {
            get
            {
                return MoteurGenrsa._fichierTraArchive;
            }
            set
            {
                MoteurGenrsa._fichierTraArchive = value;
            }
        }
        static public String FichierAnoArchive
        {
            get
            {
                return MoteurGenrsa._fichierAnoArchive;
            }
            set
            {
                MoteurGenrsa._fichierAnoArchive = value;
            }
        }
        static public String FichierUMArchiveOut
        {
            get
            {
                return MoteurGenrsa._fichierUMArchiveOut;
            }
            set
            {
                MoteurGenrsa._fichierUMArchiveOut = value;
            }
        }

        static public String FichierStaArchive
        {
            get
            {
                return MoteurGenrsa._fichierStaArchive;
            }
            set
            {
                MoteurGenrsa._fichierStaArchive = value;
            }
        }

        static public String FichierLegArchive
        {
            get
            {
                return MoteurGenrsa._fichierLegArchive;
            }
            set
            {
                MoteurGenrsa._fichierLegArchive = value;
            }
        }

        static public String FichierRSAArchive
        {
            get
            {
                return MoteurGenrsa._fichierRSAArchive;
            }
            set
            {
                MoteurGenrsa._fichierRSAArchive = value;
            }
        }

        static public String FichierMedArchive
        {
            get
            {
                return MoteurGenrsa._fichierMedArchive;
            }
            set
            {
                MoteurGenrsa._fichierMedArchive = value;
            }
        }
        static public String FichierDmiArchive
        {
            get
            {
                return MoteurGenrsa._fichierDmiArchive;
            }
            set
            {
                MoteurGenrsa._fichierDmiArchive = value;
            }
        }
        static public String FichierPOArchive
        {
            get
            {
                return MoteurGenrsa._fichierPOArchive;
            }
            set
            {
                MoteurGenrsa._fichierPOArchive = value;
            }
        }
        static public String FichierPIEArchive
        {
            get
            {
                return MoteurGenrsa._fichierPIEArchive;
            }
            set
            {
                MoteurGenrsa._fichierPIEArchive = value;
            }
        }
        static public String FichierDiapArchive
        {
            get
            {
                return MoteurGenrsa._fichierDiapArchive;
            }
            set
            {
                MoteurGenrsa._fichierDiapArchive = value;
            }
        }
        static public String FichierMedAtuArchive
        {
            get
            {
                return MoteurGenrsa._fichierMedAtuArchive;
            }
            set
            {
                MoteurGenrsa._fichierMedAtuArchive = value;
            }
        }
        static public String FichierMedThromboArchive
        {
            get
            {
                return MoteurGenrsa._fichierMedThromboArchive;
            }
            set
            {
                MoteurGenrsa._fichierMedThromboArchive = value;
            }
        }
        static public String FichierOrpArchive
        {
            get
            {
                return MoteurGenrsa._fichierOrpArchive;
            }
            set
            {
                MoteurGenrsa._fichierOrpArchive = value;
            }
        }
        static public String FichierEnqArchive
        {
            get
            {
                return MoteurGenrsa._fichierEnqArchive;
            }
            set
            {
                MoteurGenrsa._fichierEnqArchive = value;
            }
        }
        static public String FichierProthesePIPArchive
        {
            get
            {
                return MoteurGenrsa._fichierProthesePIPArchive;
            }
            set
            {
                MoteurGenrsa._fichierProthesePIPArchive = value;
            }
        }

        static public String FichierMedArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierMedArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierMedArchiveAnonymise = value;
            }
        }
        static public String FichierDmiArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierDmiArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierDmiArchiveAnonymise = value;
            }
        }
        static public String FichierPOArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierPOArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierPOArchiveAnonymise = value;
            }
        }
        static public String FichierPIEArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierPIEArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierPIEArchiveAnonymise = value;
            }
        }
        static public String FichierDiapArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierDiapArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierDiapArchiveAnonymise = value;
            }
        }
        static public String FichierMedAtuArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierMedAtuArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierMedAtuArchiveAnonymise = value;
            }
        }
        static public String FichierMedThromboArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierMedThromboArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierMedThromboArchiveAnonymise = value;
            }
        }
        static public String FichierProthesePIPArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierProthesePIPArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierProthesePIPArchiveAnonymise = value;
            }
        }
        static public String FichierOrpArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierOrpArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierOrpArchiveAnonymise = value;
            }
        }
        static public String FichierEnqArchiveAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierEnqArchiveAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierEnqArchiveAnonymise = value;
            }
        }
        static public String FichierTraInterface
        {
            get
            {
                return MoteurGenrsa._fichierTraInterface;
            }
            set
            {
                MoteurGenrsa._fichierTraInterface = value;
            }
        }
        static public String FichierAnoInterface
        {
            get
            {
                return MoteurGenrsa._fichierAnoInterface;
            }
            set
            {
                MoteurGenrsa._fichierAnoInterface = value;
            }
        }
        static public String FichierStaInterface
        {
            get
            {
                return MoteurGenrsa._fichierStaInterface;
            }
            set
            {
                MoteurGenrsa._fichierStaInterface = value;
            }
        }
        static public String FichierLegInterface
        {
            get
            {
                return MoteurGenrsa._fichierLegInterface;
            }
            set
            {
                MoteurGenrsa._fichierLegInterface = value;
            }
        }
        static public String FichierRSAInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierRSAInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierRSAInterfaceAnonymise = value;
            }
        }
        static public String FichierAnoInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierAnoInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierAnoInterfaceAnonymise = value;
            }
        }

        static public String FichierMedInterface
        {
            get
            {
                return MoteurGenrsa._fichierMedInterface;
            }
            set
            {
                MoteurGenrsa._fichierMedInterface = value;
            }
        }
        static public String FichierDmiInterface
        {
            get
            {
                return MoteurGenrsa._fichierDmiInterface;
            }
            set
            {
                MoteurGenrsa._fichierDmiInterface = value;
            }
        }
        static public String FichierPOInterface
        {
            get
            {
                return MoteurGenrsa._fichierPOInterface;
            }
            set
            {
                MoteurGenrsa._fichierPOInterface = value;
            }
        }
        static public String FichierPIEInterface
        {
            get
            {
                return MoteurGenrsa._fichierPIEInterface;
            }
            set
            {
                MoteurGenrsa._fichierPIEInterface = value;
            }
        }
        static public String FichierDiapInterface
        {
            get
            {
                return MoteurGenrsa._fichierDiapInterface;
            }
            set
            {
                MoteurGenrsa._fichierDiapInterface = value;
            }
        }
        static public String FichierMedAtuInterface
        {
            get
            {
                return MoteurGenrsa._fichierMedAtuInterface;
            }
            set
            {
                MoteurGenrsa._fichierMedAtuInterface = value;
            }
        }
        static public String FichierMedThromboInterface
        {
            get
            {
                return MoteurGenrsa._fichierMedThromboInterface;
            }
            set
            {
                MoteurGenrsa._fichierMedThromboInterface = value;
            }
        }
        static public String FichierProthesePIPInterface
        {
            get
            {
                return MoteurGenrsa._fichierProthesePIPInterface;
            }
            set
            {
                MoteurGenrsa._fichierProthesePIPInterface = value;
            }
        }
        static public String FichierOrpInterface
        {
            get
            {
                return MoteurGenrsa._fichierOrpInterface;
            }
            set
            {
                MoteurGenrsa._fichierOrpInterface = value;
            }
        }
        static public String FichierEnqInterface
        {
            get
            {
                return MoteurGenrsa._fichierEnqInterface;
            }
            set
            {
                MoteurGenrsa._fichierEnqInterface = value;
            }
        }
        static public String FichierMedInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierMedInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierMedInterfaceAnonymise = value;
            }
        }
        static public String FichierDmiInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierDmiInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierDmiInterfaceAnonymise = value;
            }
        }
        static public String FichierPOInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierPOInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierPOInterfaceAnonymise = value;
            }
        }
        static public String FichierPIEInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierPIEInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierPIEInterfaceAnonymise = value;
            }
        }
        static public String FichierDiapInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierDiapInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierDiapInterfaceAnonymise = value;
            }
        }
        static public String FichierMedAtuInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierMedAtuInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierMedAtuInterfaceAnonymise = value;
            }
        }
        static public String FichierMedThromboInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierMedThromboInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierMedThromboInterfaceAnonymise = value;
            }
        }
        static public String FichierProthesePIPInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierProthesePIPInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierProthesePIPInterfaceAnonymise = value;
            }
        }
        static public String FichierOrpInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierOrpInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierOrpInterfaceAnonymise = value;
            }
        }
        static public String FichierEnqInterfaceAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierEnqInterfaceAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierEnqInterfaceAnonymise = value;
            }
        }

        static public String FichierRSSConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierRSSConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierRSSConsolideePrec = value;
            }
        }
        static public String FichierUMConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierUMConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierUMConsolideePrec = value;
            }
        }
        static public String FichierTraConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierTraConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierTraConsolideePrec = value;
            }
        }
        static public String FichierRSAConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierRSAConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierRSAConsolideePrec = value;
            }
        }
        static public String FichierAnoConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierAnoConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierAnoConsolideePrec = value;
            }
        }
        static public String FichierStaConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierStaConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierStaConsolideePrec = value;
            }
        }
        static public String FichierLegConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierLegConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierLegConsolideePrec = value;
            }
        }
        static public String FichierMedConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierMedConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierMedConsolideePrec = value;
            }
        }
        static public String FichierDmiConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierDmiConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierDmiConsolideePrec = value;
            }
        }
        static public String FichierPOConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierPOConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierPOConsolideePrec = value;
            }
        }
        static public String FichierPIEConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierPIEConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierPIEConsolideePrec = value;
            }
        }
        static public String FichierDiapConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierDiapConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierDiapConsolideePrec = value;
            }
        }
        static public String FichierMedAtuConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierMedAtuConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierMedAtuConsolideePrec = value;
            }
        }
        static public String FichierMedThromboConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierMedThromboConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierMedThromboConsolideePrec = value;
            }
        }
        static public String FichierProthesePIPConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierProthesePIPConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierProthesePIPConsolideePrec = value;
            }
        }
        static public String FichierOrpConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierOrpConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierOrpConsolideePrec = value;
            }
        }
        static public String FichierEnqConsolideePrec
        {
            get
            {
                return MoteurGenrsa._fichierEnqConsolideePrec;
            }
            set
            {
                MoteurGenrsa._fichierEnqConsolideePrec = value;
            }
        }
        static public String FichierMedConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierMedConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierMedConsolideePrecAnonymise = value;
            }
        }
        static public String FichierDmiConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierDmiConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierDmiConsolideePrecAnonymise = value;
            }
        }
        static public String FichierPOConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierPOConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierPOConsolideePrecAnonymise = value;
            }
        }
        static public String FichierPIEConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierPIEConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierPIEConsolideePrecAnonymise = value;
            }
        }
        static public String FichierDiapConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierDiapConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierDiapConsolideePrecAnonymise = value;
            }
        }
        static public String FichierMedAtuConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierMedAtuConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierMedAtuConsolideePrecAnonymise = value;
            }
        }
        static public String FichierMedThromboConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierMedThromboConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierMedThromboConsolideePrecAnonymise = value;
            }
        }
        static public String FichierProthesePIPConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierProthesePIPConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierProthesePIPConsolideePrecAnonymise = value;
            }
        }
        static public String FichierOrpConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierOrpConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierOrpConsolideePrecAnonymise = value;
            }
        }
        static public String FichierEnqConsolideePrecAnonymise
        {
            get
            {
                return MoteurGenrsa._fichierEnqConsolideePrecAnonymise;
            }
            set
            {
                MoteurGenrsa._fichierEnqConsolideePrecAnonymise = value;
            }
        }

        static public String FichierRSSNouveaux
        {
            get
            {
                return MoteurGenrsa._nomFicRssNouveaux;
            }
            set
            {
                MoteurGenrsa._nomFicRssNouveaux = value;
            }
        }
        static public String FichierRSSModifies
        {
            get
            {
                return MoteurGenrsa._nomFicRssModifies;
            }
            set
            {
                MoteurGenrsa._nomFicRssModifies = value;
            }
        }
        static public String FichierLignesErreurRSSInterface
        {
            get
            {
                return MoteurGenrsa._fichierLignesErreurRSSInterface;
            }
            set
            {
                MoteurGenrsa._fichierLignesErreurRSSInterface = value;
            }
        }
        static public String FichierLignesErreurAnoHospInterface
        {
            get
            {
                return MoteurGenrsa._fichierLignesErreurAnoHospInterface;
            }
            set
            {
                MoteurGenrsa._fichierLignesErreurAnoHospInterface = value;
            }
        }
        /// <summary>
        /// Returns the settable path, not the fixed name returned by FichierBaseGenrsa.
        /// </summary>
        static public String FichierBaseGENRSA
        {
            get
            {
                return MoteurGenrsa._fichierBaseGENRSA;
            }
            set
            {
                MoteurGenrsa._fichierBaseGENRSA = value;
            }
        }
        static public String FichierExport
        {
            get
            {
                return MoteurGenrsa._fichierExport;
            }
            set
            {
                MoteurGenrsa._fichierExport = value;
            }
        }

        /// <summary>
        /// The flag is only stored here. Lancer and its steps do not set it.
        /// </summary>
        static public Boolean BooleenTraitementOK
        {
            get
            {
                return MoteurGenrsa._booleenTraitementOK;
            }
            set
            {
                MoteurGenrsa._booleenTraitementOK = value;
            }
        }

        static public Boolean BooleenRechercheDifferencesOK
        {
            get
            {
                return MoteurGenrsa._booleenRechercheDifferencesOK;
            }
            set
            {
                MoteurGenrsa._booleenRechercheDifferencesOK = value;
            }
        }

        static public String ChaineConnexionBaseAccess
        {
            get
            {
                return MoteurGenrsa._chaineConnexionBaseAccess;
            }
            set
            {
                MoteurGenrsa._chaineConnexionBaseAccess = value;
            }
        }

        static public Boolean BooleenValidationRetraitementUM
        {
            get
            {
                return MoteurGenrsa._booleenValidationRetraitementUM;
            }
            set
            {
                MoteurGenrsa._booleenValidationRetraitementUM = value;
            }
        }

        /// <summary>
        /// Only ReExportEtRapport reads it here. A true value present when that method reaches its
        /// end makes a completed run return false after a warning.
        /// </summary>
        static public Boolean BooleenNbRSSModifSup5Pourcent
        {
            get
            {
                return MoteurGenrsa._booleenNbRSSModifSup5Pourcent;
            }
            set
            {
                MoteurGenrsa._booleenNbRSSModifSup5Pourcent = value;
            }
        }

        static public Boolean BooleenPresenceFichierMedArchive
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierMedArchive;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierMedArchive = value;
            }
        }
        static public Boolean BooleenPresenceFichierDmiArchive
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierDmiArchive;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierDmiArchive = value;
            }
        }
        static public Boolean BooleenPresenceFichierPOArchive
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierPOArchive;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierPOArchive = value;
            }
        }
        static public Boolean BooleenPresenceFichierPIEArchive
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierPIEArchive;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierPIEArchive = value;
            }
        }

        static public Boolean BooleenPresenceFichierMedInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierMedInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierMedInterface = value;
            }
        }
        static public Boolean BooleenPresenceFichierDmiInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierDmiInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierDmiInterface = value;
            }
        }
        static public Boolean BooleenPresenceFichierPOInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierPOInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierPOInterface = value;
            }
        }
        static public Boolean BooleenPresenceFichierPIEInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierPIEInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierPIEInterface = value;
            }
        }
        static public Boolean BooleenPresenceFichierDiapInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierDiapInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierDiapInterface = value;
            }
        }
        static public Boolean BooleenPresenceFichierMedAtuInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierMedAtuInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierMedAtuInterface = value;
            }
        }
        static public Boolean BooleenPresenceFichierMedThromboInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierMedThromboInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierMedThromboInterface = value;
            }
        }
        static public Boolean BooleenPresenceFichierProthesePIPInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierProthesePIPInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierProthesePIPInterface = value;
            }
        }
        static public Boolean BooleenPresenceFichierOrpInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierOrpInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierOrpInterface = value;
            }
        }
        static public Boolean BooleenPresenceFichierEnqInterface
        {
            get
            {
                return MoteurGenrsa._booleenPresenceFichierEnqInterface;
            }
            set
            {
                MoteurGenrsa._booleenPresenceFichierEnqInterface = value;
            }
        }

        static public Boolean BooleenTableMedComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTableMedComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTableMedComparaisonExiste = value;
            }
        }
        static public Boolean BooleenTableDMIComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTableDMIComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTableDMIComparaisonExiste = value;
            }
        }
        static public Boolean BooleenTablePOComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTablePOComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTablePOComparaisonExiste = value;
            }
        }
        static public Boolean BooleenTablePIEComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTablePIEComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTablePIEComparaisonExiste = value;
            }
        }
        static public Boolean BooleenTableDiapComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTableDiapComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTableDiapComparaisonExiste = value;
            }
        }
        static public Boolean BooleenTableMedAtuComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTableMedAtuComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTableMedAtuComparaisonExiste = value;
            }
        }
        static public Boolean BooleenTableMedThromboComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTableMedThromboComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTableMedThromboComparaisonExiste = value;
            }
        }
        static public Boolean BooleenTableProthesePIPComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTableProthesePIPComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTableProthesePIPComparaisonExiste = value;
            }
        }
        static public Boolean BooleenTableOrpComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTableOrpComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTableOrpComparaisonExiste = value;
            }
        }
        static public Boolean BooleenTableEnqComparaisonExiste
        {
            get
            {
                return MoteurGenrsa._booleenTableEnqComparaisonExiste;
            }
            set
            {
                MoteurGenrsa._booleenTableEnqComparaisonExiste = value;
            }
        }

        /// <summary>
        /// Stored here only. Incremented elsewhere, if at all.
        /// </summary>
        static public int CompteurReindexationRsa
        {
            get
            {
                return MoteurGenrsa._compteurReindexationRsa;
            }
            set
            {
                MoteurGenrsa._compteurReindexationRsa = value;
            }
        }

        /// <summary>
        /// Holds whole seconds since system start, taken at the start of Lancer.
        /// </summary>
        static public int CalculTemps
        {
            get
            {
                return MoteurGenrsa._calculTemps;
            }
            set
            {
                MoteurGenrsa._calculTemps = value;
            }
        }
        static public String FichierRSABefore
        {
            get
            {
                return MoteurGenrsa._fichierRSABefore;
            }
            set
            {
                MoteurGenrsa._fichierRSABefore = value;
            }
        }
        static public String FichierANOBefore
        {
            get
            {
                return MoteurGenrsa._fichierANOBefore;
            }
            set
            {
                MoteurGenrsa._fichierANOBefore = value;
            }
        }
        static public String FichierUMBefore
        {
            get
            {
                return MoteurGenrsa._fichierUMBefore;
            }
            set
            {
                MoteurGenrsa._fichierUMBefore = value;
            }
        }
        static public String FichierMEDBefore
        {
            get
            {
                return MoteurGenrsa._fichierMEDBefore;
            }
            set
            {
                MoteurGenrsa._fichierMEDBefore = value;
            }
        }
        static public String FichierDMIBefore
        {
            get
            {
                return MoteurGenrsa._fichierDMIBefore;
            }
            set
            {
                MoteurGenrsa._fichierDMIBefore = value;
            }
        }
        static public String FichierPOBefore
        {
            get
            {
                return MoteurGenrsa._fichierPOBefore;
            }
            set
            {
                MoteurGenrsa._fichierPOBefore = value;
            }
        }
        static public String FichierPIEBefore
        {
            get
            {
                return MoteurGenrsa._fichierPIEBefore;
            }
            set
            {
                MoteurGenrsa._fichierPIEBefore = value;
            }
        }
        static public String FichierDiapBefore
        {
            get
            {
                return MoteurGenrsa._fichierDiapBefore;
            }
            set
            {
                MoteurGenrsa._fichierDiapBefore = value;
            }
        }
        static public String FichierMEDAtuBefore
        {
            get
            {
                return MoteurGenrsa._fichierMEDAtuBefore;
            }
            set
            {
                MoteurGenrsa._fichierMEDAtuBefore = value;
            }
        }
        static public String FichierMEDThromboBefore
        {
            get
            {
                return MoteurGenrsa._fichierMEDThromboBefore;
            }
            set
            {
                MoteurGenrsa._fichierMEDThromboBefore = value;
            }
        }
        static public String FichierProthesePIPBefore
        {
            get
            {
                return MoteurGenrsa._fichierProthesePIPBefore;
            }
            set
            {
                MoteurGenrsa._fichierProthesePIPBefore = value;
            }
        }
        static public String FichierORPBefore
        {
            get
            {
                return MoteurGenrsa._fichierORPBefore;
            }
            set
            {
                MoteurGenrsa._fichierORPBefore = value;
            }
        }
        static public String FichierEnqBefore
        {
            get
            {
                return MoteurGenrsa._fichierEnqBefore;
            }
            set
            {
                MoteurGenrsa._fichierEnqBefore = value;
            }
        }
        static public String FichierSTABefore
        {
            get
            {
                return MoteurGenrsa._fichierSTABefore;
            }
            set
            {
                MoteurGenrsa._fichierSTABefore = value;
            }
        }
        static public String FichierLEGBefore
        {
            get
            {
                return MoteurGenrsa._fichierLEGBefore;
            }
            set
            {
                MoteurGenrsa._fichierLEGBefore = value;
            }
        }

        static public String FichierRSAAfter
        {
            get
            {
                return MoteurGenrsa._fichierRSAAfter;
            }
            set
            {
                MoteurGenrsa._fichierRSAAfter = value;
            }
        }
        static public String FichierANOAfter
        {
            get
            {
                return MoteurGenrsa._fichierANOAfter;
            }
            set
            {
                MoteurGenrsa._fichierANOAfter = value;
            }
        }
        static public String FichierUMAfter
        {
            get
            {
                return MoteurGenrsa._fichierUMAfter;
            }
            set
            {
                MoteurGenrsa._fichierUMAfter = value;
            }
        }
        static public String FichierMEDAfter
        {
            get
            {
                return MoteurGenrsa._fichierMEDAfter;
            }
            set
            {
                MoteurGenrsa._fichierMEDAfter = value;
            }
        }
        static public String FichierDMIAfter
        {
            get
            {
                return MoteurGenrsa._fichierDMIAfter;
            }
            set
            {
                MoteurGenrsa._fichierDMIAfter = value;
            }
        }
        static public String FichierPOAfter
        {
            get
            {
                return MoteurGenrsa._fichierPOAfter;
            }
            set
            {
                MoteurGenrsa._fichierPOAfter = value;
            }
        }
        static public String FichierPIEAfter
        {
            get
            {
                return MoteurGenrsa._fichierPIEAfter;
            }
            set
            {
                MoteurGenrsa._fichierPIEAfter = value;
            }
        }
        static public String FichierDiapAfter
        {
            get
            {
                return MoteurGenrsa._fichierDiapAfter;
            }
            set
            {
                MoteurGenrsa._fichierDiapAfter = value;
            }
        }
        static public String FichierMEDAtuAfter
        {
            get
            {
                return MoteurGenrsa._fichierMEDAtuAfter;
            }
            set
            {
                MoteurGenrsa._fichierMEDAtuAfter = value;
            }
        }
        static public String FichierMEDThromboAfter
        {
            get
            {
                return MoteurGenrsa._fichierMEDThromboAfter;
            }
            set
            {
                MoteurGenrsa._fichierMEDThromboAfter = value;
            }
        }
        static public String FichierProthesePIPAfter
        {
            get
            {
                return MoteurGenrsa._fichierProthesePIPAfter;
            }
            set
            {
                MoteurGenrsa._fichierProthesePIPAfter = value;
            }
        }
        static public String FichierORPAfter
        {
            get
            {
                return MoteurGenrsa._fichierORPAfter;
            }
            set
            {
                MoteurGenrsa._fichierORPAfter = value;
            }
        }
        static public String FichierEnqAfter
        {
            get
            {
                return MoteurGenrsa._fichierEnqAfter;
            }
            set
            {
                MoteurGenrsa._fichierEnqAfter = value;
            }
        }
        static public String FichierSTAAfter
        {
            get
            {
                return MoteurGenrsa._fichierSTAAfter;
            }
            set
            {
                MoteurGenrsa._fichierSTAAfter = value;
            }
        }
        static public String FichierLEGAfter
        {
            get
            {
                return MoteurGenrsa._fichierLEGAfter;
            }
            set
            {
                MoteurGenrsa._fichierLEGAfter = value;
            }
        }

        static public String FichierLamdaModif
        {
            get
            {
                return MoteurGenrsa._fichierLamdaModif;
            }
            set
            {
                MoteurGenrsa._fichierLamdaModif = value;
            }
        }
        static public String FichierRsaIndexAfter
        {
            get
            {
                return MoteurGenrsa._fichierRsaIndexAfter;
            }
            set
            {
                MoteurGenrsa._fichierRsaIndexAfter = value;
            }
        }
        static public String FichierRsaIndexBefore
        {
            get
            {
                return MoteurGenrsa._fichierRsaIndexBefore;
            }
            set
            {
                MoteurGenrsa._fichierRsaIndexBefore = value;
            }
        }

        static public String FichierRSAConsolide
        {
            get
            {
                return MoteurGenrsa._fichierRSAConsolide;
            }
            set
            {
                MoteurGenrsa._fichierRSAConsolide = value;
            }
        }
        static public String FichierANOConsolide
        {
            get
            {
                return MoteurGenrsa._fichierANOConsolide;
            }
            set
            {
                MoteurGenrsa._fichierANOConsolide = value;
            }
        }
        static public String FichierUMConsolide
        {
            get
            {
                return MoteurGenrsa._fichierUMConsolide;
            }
            set
            {
                MoteurGenrsa._fichierUMConsolide = value;
            }
        }
        static public String FichierMEDConsolide
        {
            get
            {
                return MoteurGenrsa._fichierMEDConsolide;
            }
            set
            {
                MoteurGenrsa._fichierMEDConsolide = value;
            }
        }
        static public String FichierDMIConsolide
        {
            get
            {
                return MoteurGenrsa._fichierDMIConsolide;
            }
            set
            {
                MoteurGenrsa._fichierDMIConsolide = value;
            }
        }
        static public String FichierPOConsolide
        {
            get
            {
                return MoteurGenrsa._fichierPOConsolide;
            }
            set
            {
                MoteurGenrsa._fichierPOConsolide = value;
            }
        }
        static public String FichierPIEConsolide
        {
            get
            {
                return MoteurGenrsa._fichierPIEConsolide;
            }
            set
            {
                MoteurGenrsa._fichierPIEConsolide = value;
            }
        }
        static public String FichierDiapConsolide
        {
            get
            {
                return MoteurGenrsa._fichierDiapConsolide;
            }
            set
            {
                MoteurGenrsa._fichierDiapConsolide = value;
            }
        }
        static public String FichierMEDAtuConsolide
        {
            get
            {
                return MoteurGenrsa._fichierMEDAtuConsolide;
            }
            set
            {
                MoteurGenrsa._fichierMEDAtuConsolide = value;
            }
        }
        static public String FichierMEDThromboConsolide
        {
            get
            {
                return MoteurGenrsa._fichierMEDThromboConsolide;
            }
            set
            {
                MoteurGenrsa._fichierMEDThromboConsolide = value;
            }
        }
        static public String FichierProthesePIPConsolide
        {
            get
            {
                return MoteurGenrsa._fichierProthesePIPConsolide;
            }
            set
            {
                MoteurGenrsa._fichierProthesePIPConsolide = value;
            }
        }
        static public String FichierORPConsolide
        {
            get
            {
                return MoteurGenrsa._fichierORPConsolide;
            }
            set
            {
                MoteurGenrsa._fichierORPConsolide = value;
            }
        }
        static public String FichierEnqConsolide
        {
            get
            {
                return MoteurGenrsa._fichierEnqConsolide;
            }
            set
            {
                MoteurGenrsa._fichierEnqConsolide = value;
            }
        }
        static public String FichierSTAConsolide
        {
            get
            {
                return MoteurGenrsa._fichierSTAConsolide;
            }
            set
            {
                MoteurGenrsa._fichierSTAConsolide = value;
            }
        }
        static public String FichierLEGConsolide
        {
            get
            {
                return MoteurGenrsa._fichierLEGConsolide;
            }
            set
            {
                MoteurGenrsa._fichierLEGConsolide = value;
            }
        }
        static public String FichierTRAConsolide
        {
            get
            {
                return MoteurGenrsa._fichierTRAConsolide;
            }
            set
            {
                MoteurGenrsa._fichierTRAConsolide = value;
            }
        }

        static public String FichierRSSConsolide
        {
            get
            {
                return MoteurGenrsa._fichierRSSConsolide;
            }
            set
            {
                MoteurGenrsa._fichierRSSConsolide = value;
            }
        }

        static public String FichierFINESS5
        {
            get
            {
                return MoteurGenrsa._fichierFINESS5;
            }
            set
            {
                MoteurGenrsa._fichierFINESS5 = value;
            }
        }

        /// <summary>
        /// The list is never created in this class, so it stays null until a caller assigns one.
        /// </summary>
        static public List<String> Finness5
        {
            get
            {
                return MoteurGenrsa.finness5;
            }
            set
            {
                MoteurGenrsa.finness5 = value;
            }
        }

        static public String FichierInformationUM
        {
            get
            {
                return MoteurGenrsa._fichierInformationUM;
            }
            set
            {
                MoteurGenrsa._fichierInformationUM = value;
            }
        }

        /// <summary>
        /// Unlike most accessors here, it uses the bare field name and the public static modifier
        /// order. It behaves the same as the others.
        /// </summary>
        public static Boolean BooleenRetransmettreUM
        {
            get
            {
                return _booleenRetransmettreUM;
            }
            set
            {
                _booleenRetransmettreUM = value;
            }
        }
        /// <summary>
        /// Set by the recovery of the previous consolidated save to ask Lancer to stop when that
        /// recovery fails.
        /// </summary>
        public static Boolean ArretConsolid
        {
            get
            {
                return _arretConsolid;
            }
            set
            {
                _arretConsolid = value;
            }
        }
        static public String FichierRSAB
        {
            get
            {
                return MoteurGenrsa._fichierRSAB;
            }
            set
            {
                MoteurGenrsa._fichierRSAB = value;
            }
        }
        static public String FichierDifGenrsa
        {
            get
            {
                return MoteurGenrsa._fichierDifGenrsa;
            }
            set
            {
                MoteurGenrsa._fichierDifGenrsa = value;
            }
        }
        static public String FichierLogGenrsa
        {
            get
            {
                return MoteurGenrsa._fichierLogGenrsa;
            }
            set
            {
                MoteurGenrsa._fichierLogGenrsa = value;
            }
        }
        static public String FichierLogChainage
        {
            get
            {
                return MoteurGenrsa._fichierLogChainage;
            }
            set
            {
                MoteurGenrsa._fichierLogChainage = value;
            }
        }
        static public String FichierErrChainage
        {
            get
            {
                return MoteurGenrsa._fichierErrChainage;
            }
            set
            {
                MoteurGenrsa._fichierErrChainage = value;
            }
        }
        static public String FichierAnoHospInterfaceDedoublonne
        {
            get
            {
                return MoteurGenrsa._fichierAnoHospInterfaceDedoublonne;
            }
            set
            {
                MoteurGenrsa._fichierAnoHospInterfaceDedoublonne = value;
            }
        }
        static public String FichierTraFinal
        {
            get
            {
                return MoteurGenrsa._fichierTraFinal;
            }
            set
            {
                MoteurGenrsa._fichierTraFinal = value;
            }
        }
        static public String FichierAnoHospFiltre
        {
            get
            {
                return MoteurGenrsa._fichierAnoHospFiltre;
            }
            set
            {
                MoteurGenrsa._fichierAnoHospFiltre = value;
            }
        }
        static public String FichierHospPmsiFiltre
        {
            get
            {
                return MoteurGenrsa._fichierHospPmsiFiltre;
            }
            set
            {
                MoteurGenrsa._fichierHospPmsiFiltre = value;
            }
        }
        static public String FichierHospPmsiFiltreTrie
        {
            get
            {
                return MoteurGenrsa._fichierHospPmsiFiltreTrie;
            }
            set
            {
                MoteurGenrsa._fichierHospPmsiFiltreTrie = value;
            }
        }
        static public String FichierRSACree
        {
            get
            {
                return MoteurGenrsa._fichierRSACree;
            }
            set
            {
                MoteurGenrsa._fichierRSACree = value;
            }
        }
        static public String FichierANOCree
        {
            get
            {
                return MoteurGenrsa._fichierANOCree;
            }
            set
            {
                MoteurGenrsa._fichierANOCree = value;
            }
        }
        static public String ChaineTempsCalcule
        {
            get
            {
                return MoteurGenrsa._chaineTempsCalcule;
            }
            set
            {
                MoteurGenrsa._chaineTempsCalcule = value;
            }
        }

        /// <summary>
        /// Nom du fichier de la base GENRSA, recopiée de SysGenrsa vers Directories.SysDir ; il
        /// commence par le séparateur car aucun de ces deux dossiers n'en a en fin.
        /// </summary>
        static public String FichierBaseGenrsa
        {
            // There is no setter, and the same literal is returned on every call. Joined by
            // concatenation, a folder C:\Sys gives C:\Sys\genrsa.mdb.
            get
            {
                return @"\genrsa.mdb";
            }
        }
        #endregion

        /// <summary>
        /// Runs the whole processing chain in a fixed order: recover the inputs, initialise, handle
        /// the signature, recover the previous consolidated save, pre-process, export, then search
        /// for differences. Every step except the last stops the run on failure.
        /// </summary>
        static public Boolean Lancer()
        {
            // The start time is taken before input recovery, so the two progress entries written
            // after initialisation both measure recovery plus initialisation.
            Suivi.DateHeureDebut = DateTime.Now;

            //Récupération et décompression des UM

            if (!RecupArchive.RecuperationEntree(RepGenrsa.SauvInEntree, RepGenrsa.SauvOutEntree))
                return false;

            //****************************
            // Initialiser le moteursa
            //****************************

            if (!Routines.InitialiserMoteurGENRSA()) return false;

            //Maj du temps de GENRSA
            Moteur.EntierTempsCalcule = System.Environment.TickCount / 1000;
            // The three counters take the same snapshot in whole seconds since system start.
            // TickCount wraps after about 24.9 days of uptime, so differences taken across a wrap
            // come out negative. For example, 3 723 456 ms gives 3723.
            Moteur.EntierTempsCalculeTotal = System.Environment.TickCount / 1000;
            CalculTemps = System.Environment.TickCount / 1000;

            // Both entries are written only after recovery and initialisation succeed. A failure
            // in either returns false with no progress entry for these steps.
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GestionFichiersEntree), Resource.GestionFichiersEntree, "Début gestion fichiers MCO !");
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.InitialisationMoteur), Resource.InitialisationMoteurGenrsa, "Début initialisation moteur !");

            // The start time is reset after each logged step, so every Suivi.Renseigne call
            // measures only the step that precedes it.
            Suivi.DateHeureDebut = DateTime.Now;

            // A false result leaves no signature progress entry. Any message shown comes from
            // inside the signature method.
            if (!GestionSignatureGENRSA())
                return false;

            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GestionSignature), Resource.GestionSignatureGenrsa, "Fin gestion signature !");

            // The search for the previous consolidated save must run after the signature step,
            // because GestionSignatureGENRSA publishes the archive signature and the search folder
            // into Moteur.
            if (!GestionConsolidation.RechercheNomSauvegardeConsolideePrecedente())
            {
                // When there is no previous consolidated save, no recovery is attempted and
                // processing continues as a first consolidation.
                Moteur.BooleenSauvConsolideeTransmise = false;
            }
            else
            {
                // Transmise becomes true as soon as a save name is found, before recovery is
                // tried, and stays true even when the recovery below fails.
                Moteur.BooleenSauvConsolideeTransmise = true;
                // ArretConsolid must be reset before the recovery call, because it is static and
                // could still hold true from an earlier run in the same process.
                ArretConsolid = false;

                // Works with the RepGenrsa SauvInConsolideePrec and SauvOutConsolideePrec folders.
                // ArretConsolid, cleared just above, is the only signal Lancer reads to decide
                // whether a failed recovery ends the run.
                if (!GestionConsolidation.RecuperationSauvegardeConsolideePrecedente(RepGenrsa.SauvInConsolideePrec, RepGenrsa.SauvOutConsolideePrec))
                {
                    // Clearing both flags lets the later steps run as if no valid previous save
                    // exists, while the Transmise flag set above still reads true.
                    Moteur.BooleenSignatureSauvConsolideeCorrecte = false;
                    Moteur.BooleenSauvConsolideeExiste = false;

                    // A failed recovery of the previous consolidated save stops the run only when
                    // the recovery step set ArretConsolid. Otherwise the run goes on with the
                    // "exists" and "signature correct" flags cleared.
                    if (ArretConsolid)
                        return false;
                }
            }

            // Reset here so the pre-processing progress entry excludes the signature step and the
            // consolidated-save steps.
            Suivi.DateHeureDebut = System.DateTime.Now;

            // Renaming copies and filtering happen inside. Any failure has already shown its own
            // message box, so Lancer just returns false.
            if (!PreTraitementGENRSA())
                return false;

            // This progress line is written only if the renaming, copying and filtering all
            // succeeded.
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.PreTraitement), Resource.PreTraitementGenrsa, "Fin preTraitement !");

            // The export runs before the difference search, which compares its output with the
            // previous consolidation.
            if (!Anonymisation.EtapeTraitement.Traitement())
                return false;

            //3.6 Recherche des différences
            BooleenRechercheDifferencesOK = RechercherDifferences();

            // The result of the difference search is only stored in BooleenRechercheDifferencesOK.
            // Lancer returns true once the export succeeded, so callers must read that flag to
            // know whether the comparison, reports and saves completed.
            return true;
        }

        /// <summary>
        /// Gets the signature of the current archive, checks that the save folder was given, then
        /// recovers the archive. Returns false, after a warning box where shown, on any failure.
        /// </summary>
        static public Boolean GestionSignatureGENRSA()
        {
            //On recupere la signature epmsi de l'archive en cours

            if (String.IsNullOrEmpty(MoteurGenrsa.FichierSignatureArchiveEpmsi))
            {
                // Used when no signature file path is set. A false return stops
                // GestionSignatureGENRSA and therefore Lancer, before the folder check.
                if (!GestionSignature.RecupererSignature("epmsi"))
                    return false;
            }
            else
            {
                // With a path given, the signature text is read through FichierSignature.Recupere
                // and stored in ChaineSignatureArchiveEpmsi, replacing any earlier value.
                MoteurGenrsa.ChaineSignatureArchiveEpmsi = FichierSignature.Recupere(MoteurGenrsa.FichierSignatureArchiveEpmsi, false);
            }

            // This object is created but not used in the lines below.
            IniFile monIni = new IniFile(Moteur.FichierConfigLamda);

            //on recupere le dossier recu dans les parametres d'entree

            String dossierArchive = DossSauvGENRSA;
            // An empty folder stops the run. A non-empty folder that does not exist is silently
            // ignored and leaves Moteur.DossierSauvegardeRecherche unchanged.
            if (!String.IsNullOrEmpty(dossierArchive))
            {
                if (Directory.Exists(dossierArchive))
                {
                    Moteur.DossierSauvegardeRecherche = dossierArchive;
                }
            }
            else
            {
                // This message is built only when DossSauvGENRSA is null or empty. It names the
                // SauvGENRSA folder expected among the input parameters.
                String message = "Le dossier contenant les archives epmsi doit contenir le dossier <SauvGENRSA> qui est passé en parametre d'entrée !";
                message += System.Environment.NewLine + System.Environment.NewLine + "Le moteur Lamda va s'arrêter !";

                // MessageBox.Show is modal, so the run waits for the user to close the box before
                // returning false. An unattended run blocks here.
                MessageBox.Show(message, "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // This value is published for later lookups, so it must be set before
            // RecuperationArchive and before the consolidated-save search in Lancer.
            Moteur.ChaineSignatureArchiveEpmsiRecherche = MoteurGenrsa.ChaineSignatureArchiveEpmsi;

            //**********************
            // Recuperer archive EPMSI
            //**********************

            if (!RecupArchive.RecuperationArchive(RepGenrsa.SauvInArchive, RepGenrsa.SauvOutArchive))
                return false;

            // Reached only after RecuperationArchive succeeded with the SauvInArchive and
            // SauvOutArchive folders and the signature was published to Moteur.
            return true;
        }

        /// <summary>
        /// Files are copied under their renamed names first, then the RSS file is filtered. The
        /// filter may rely on the copies being in SauvIn.
        /// </summary>
        static public Boolean PreTraitementGENRSA()
        {
            //renommer fichiers avant import
            //***************************
            // Renommer les fichiers
            //***************************

            if (!RenommerFichiers())
                return false;

            //**********************
            // Gestion fichier RSS
            //**********************

            if (!GestionFichierRSS())
                return false;


            // Reached only when both the copies and the RSS filtering succeeded. Lancer then
            // writes the pre-processing progress entry.
            return true;

        }

        /// <summary>
        /// Comparison steps in dependency order: comparison files, integrity check, imports,
        /// provisional consolidated tables, then their filling and updates, and finally re-export
        /// and reporting. The first failure stops the chain.
        /// </summary>
        static public Boolean RechercherDifferences()
        {
            // Starts the timer for the comparison-file entry, which is logged after both
            // generators succeed.
            Suivi.DateHeureDebut = DateTime.Now;

            //A.1	Génération des fichiers de comparaison
            //on génère les fichiers vides fichiers en cas de comparaison le jour de la première UM
            if (!FichiersComparaison.Generer())
                return false;

            // The complementary files' comparison files come right after, so no import starts from
            // a missing comparison file.
            if (!FichiersComparaisonFichComp.Generer())
                return false;

            // Written only when both sets of comparison files were generated. A failure in either
            // generator returns false with no entry.
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceGenerationFichiers), Resource.GenerationFichiersComparaison, "Fin generation fichiers comparaison !");

            // Imports run only after both sets of comparison files exist. The complementary-file
            // import follows the main one, and a failure in either stops the search without a
            // progress entry.
            if (!ImportFichiers.Importer())
                return false;

            if (!ImportFichiersFichComp.Importer())
                return false;

            //A.6	Création des tables consolidées provisoires

            if (!CreerTablesConsolidees.CreationTablesConsolidees())
                return false;

            //A.7 Insertion des données dans les tables consolidées provisoires
            if (!MajTablesConsolidees.InsertionTablesConsolidees())
                return false;


            // Intermediate tables are created only after the provisional consolidated tables are
            // filled, and the complementary-file intermediate tables follow them.
            if (!CreerTablesIntermediaires.CreationTablesIntermedaires())
                return false;

            if (!CreerTablesIntermediairesFichComp.CreationTablesIntermedairesFichComp())
                return false;

            if (!ReExportEtRapport())
            {
                // This assignment is overwritten by Lancer with this method's return value, which
                // is also false on this path, so the flag ends up false either way.
                BooleenRechercheDifferencesOK = false;
                // The false return also reaches Lancer, which stores it in the same flag.
                return false;
            }

            // True means every step succeeded, ReExportEtRapport included. Lancer stores this in
            // BooleenRechercheDifferencesOK.
            return true;

        }

        /// <summary>
        /// Exports, builds the consolidated files, writes the reports, then saves. The consolidated
        /// files depend on the comparison already done, and the saves copy what the earlier steps
        /// produced, so the order must be kept.
        /// </summary>
        static public Boolean ReExportEtRapport()
        {
            // The export tables must exist before the export files are generated from them.
            if (!CreerTablesExport.CreationTablesExport())
                return false;

            // Export files are written before the consolidated files are built, so a failure here
            // leaves no consolidated output.
            if (!Export.CreerFichiersExport.Generer())
                return false;

            //le fichier de consolidation est créé après la comparaison

            if (!CreerFichiersConsolides.GenererConsolides())
                return false;

            //A.12 Rapport
            if (!GenerationRapport.GenererRapportFinal())
                return false;

            // The report copy comes after the final report. A failure in GenererRapportFinal
            // returns before anything is copied.
            if (!Sauvegarde.CopieRapportsLamda())
                return false;

            // The consolidated save is made before the home save, so a failure here leaves the
            // home folder without this run's files.
            if (!Sauvegarde.CreerSauvegarde("GENRSA", RepGenrsa.SauvInConsolidee, RepGenrsa.SauvOutConsolidee, false, true))
                return false;

            // The timer is reset so the report-generation progress entry covers only the home save
            // and the post-export step.
            Suivi.DateHeureDebut = DateTime.Now;

            //Sauvegarde de toutes les UM dans le repertoire home explorer
            if (!Sauvegarde.CreerSauvegarde("GENRSA", RepGenrsa.SauvIn, RepGenrsa.SauvOut, false, false))
                return false;

            // Runs only after both the consolidated save and the home save succeeded.
            if (!Export.GestionExport.CreerExportGenrsa())
                return false;

            // Written only when every export, report and save step succeeded, and before the 5 %
            // check, so the entry appears even when the method then returns false.
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersRapport), Resource.GenerationRapports, "Fin génération rapports !");

            // This flag is read but never set in this file, so the warning depends on whatever an
            // earlier step left in it.
            if (BooleenNbRSSModifSup5Pourcent)
            {
                // Shown only when the 5 % flag is true. The box tells the user processing finished
                // but warns about the share of modified RSS.
                String message = "Fin du traitement Lamda !"
                    + Environment.NewLine + Environment.NewLine +
                    "Attention : Le nombre de RSS modifiés dans cette archive est supérieur à 5 % du nombre total de RSS !";

                MessageBox.Show(message, "Attention !", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The return is false even though every save above has already completed, so
                // callers see the run as failed whenever more than 5 % of the stays were modified.
                return false;
            }

            // True only when no step failed and the 5 % flag was false.
            return true;
        }

        /// <summary>
        /// Builds the filtered RSS file, copies the RSS input into SauvIn under the initial file's
        /// name, and then requires that the filtered file exists.
        /// </summary>
        static public Boolean GestionFichierRSS()
        {
            // Used only to take the initial file's Name for the copy target.
            FileInfo _fichierRsaNew = null;

            // A failed filter is reported to the user as files missing from the archive.
            if (!FiltrageGenrsa.CreerFichierRSSFiltre())
            {
                // The two failure messages in this method share the same closing advice and stop
                // line. Only their first line differs.
                String message1 = "Les fichiers sont absents de l'archive !" + System.Environment.NewLine;
                message1 = message1 + System.Environment.NewLine + System.Environment.NewLine + "Merci de rencommencer votre jeu d'essai !" + "\n" + System.Environment.NewLine + "Le moteur Lamda va s'arrêter !";
                // Shown with the Information icon and the Resultat title, unlike the Warning boxes
                // elsewhere. The method then returns false.
                MessageBox.Show(message1, "Resultat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // new FileInfo throws ArgumentException when FichierRSSInitial is empty. Because no
            // try block surrounds it, that exception leaves Lancer instead of becoming a false
            // return.
            _fichierRsaNew = new FileInfo(FichierRSSInitial);
            // The copy overwrites any file of the same name. It is not inside a try block, so an
            // I/O error propagates to the caller instead of producing a message box.
            File.Copy(FichierRSS, RepGenrsa.SauvIn + _fichierRsaNew.Name, true);

            // The filter can report success without producing the file, so its existence is
            // checked separately.
            if (File.Exists(FichierRSSFiltre) == false)
            {
                // This message covers the case where the filter returned true but FichierRSSFiltre
                // does not exist on disk.
                String message1 = "Le fichier RSS necessaire au traitement est manquant !" + System.Environment.NewLine;
                message1 = message1 + System.Environment.NewLine + System.Environment.NewLine + "Merci de rencommencer votre jeu d'essai !" + "\n" + System.Environment.NewLine + "Le moteur Lamda va s'arrêter !";
                MessageBox.Show(message1, "Resultat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // True means the filter succeeded, the initial copy was written and the filtered file
            // exists.
            return true;
        }

        /// <summary>
        /// Copies the input files into SauvIn under their renamed names, overwriting existing
        /// copies. RSS and AnoHosp are always copied. The four optional files are copied only when
        /// their path is set and the file exists.
        /// </summary>
        static public Boolean RenommerFichiers()
        {
            // Reused for each copy, and only its Name property is read. The finally block clears
            // it on both the success and the failure path.
            FileInfo _fichierRsaNew = null;

            try
            {
                //Copie du fichier RSS à l'aide de nom d'Quatevia
                _fichierRsaNew = new FileInfo(FichierRSSRenomme);
                // SauvIn is joined by plain concatenation, so it must end with a directory
                // separator.
                File.Copy(FichierRSS, RepGenrsa.SauvIn + _fichierRsaNew.Name, true);

                //Copie du fichier AnoHosp à l'aide de nom d'Quatevia
                _fichierRsaNew = new FileInfo(FichierAnoHospRenomme);
                // Unlike the optional files, AnoHosp is copied without an existence check. A
                // missing file throws, and the catch reports it as a renaming failure.
                File.Copy(FichierAnoHosp, RepGenrsa.SauvIn + _fichierRsaNew.Name, true);

                //Copie du fichier Med à l'aide de nom d'Quatevia
                if (!String.IsNullOrEmpty(FichierMedInterface) && File.Exists(FichierMedInterface))
                {
                    // The FileInfo is built only inside the condition. An empty FichierMedRenomme
                    // therefore matters only when the Med input exists, and then it throws into
                    // the catch.
                    _fichierRsaNew = new FileInfo(FichierMedRenomme);
                    File.Copy(FichierMedInterface, RepGenrsa.SauvIn + _fichierRsaNew.Name, true);
                }

                //Copie du fichier Dmi à l'aide de nom d'Quatevia
                if (!String.IsNullOrEmpty(FichierDmiRenomme) && File.Exists(FichierDmiInterface))
                {
                    _fichierRsaNew = new FileInfo(FichierDmiRenomme);
                    File.Copy(FichierDmiInterface, RepGenrsa.SauvIn + _fichierRsaNew.Name, true);
                }

                //Copie du fichier PO à l'aide de nom d'Quatevia
                if (!String.IsNullOrEmpty(FichierPOInterface) && File.Exists(FichierPOInterface))
                {
                    _fichierRsaNew = new FileInfo(FichierPORenomme);
                    // Same pattern as Med: the target name is read only when the PO input is set
                    // and present.
                    File.Copy(FichierPOInterface, RepGenrsa.SauvIn + _fichierRsaNew.Name, true);
                }

                //Copie du fichier PIE à l'aide de nom d'Quatevia
                if (!String.IsNullOrEmpty(FichierPIEInterface) && File.Exists(FichierPIEInterface))
                {
                    _fichierRsaNew = new FileInfo(FichierPIERenomme);
                    File.Copy(FichierPIEInterface, RepGenrsa.SauvIn + _fichierRsaNew.Name, true);
                }

                // Reached only when every required copy succeeded. Skipped optional files do not
                // change the result.
                return true;

            }
            catch (Exception ex)
            {
                // The exception text is appended after blank lines, so the user can see which copy
                // failed.
                String message = "Renommage des fichiers impossible !";
                message += System.Environment.NewLine;
                message = message + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                MessageBox.Show(message, "Problème", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Copies made before the failing one stay in SauvIn. Nothing here removes them.
                return false;
            }
            finally
            {
                _fichierRsaNew = null;
            }
        }

        /// <summary>
        /// Thin wrapper that keeps the signature-file step callable from this class. It returns
        /// false on failure.
        /// </summary>
        static public Boolean GenererFichierSignature()
        {
            // Forwards the epmsi kind to GestionSignature.RecupererFichierSignature and maps its
            // result straight to the return value.
            if (!GestionSignature.RecupererFichierSignature("epmsi"))
                return false;

            return true;
        }

        #region constructeur et destructeur
        /// <summary>
        /// The instance constructor does nothing. All state is static, so every instance and every
        /// caller see the same fields.
        /// </summary>
        public MoteurGenrsa()
        {
        }

        /// <summary>
        /// Every path starts empty and every flag starts false, so the IsNullOrEmpty checks above
        /// treat an unset path as "not provided" instead of failing on null. The signature paths
        /// are excluded, along with finness5, which stays null until assigned.
        /// </summary>
        static MoteurGenrsa()
        {
            //initialisation variables statiques
            _fichierRSS = string.Empty;
            // This field and several others set here have no accessor in this class.
            _fichierRSSCtrl2009 = string.Empty;
            // AnoHosp starts empty, so RenommerFichiers throws into its catch unless a caller sets
            // this path first.
            _fichierAnoHosp = string.Empty;
            _fichierMedInterface = string.Empty;
            _fichierDmiInterface = string.Empty;
            _fichierPOInterface = string.Empty;
            _fichierPIEInterface = string.Empty;
            _fichierMedAtuInterface = string.Empty;
            _fichierMedThromboInterface = string.Empty;
            _fichierProthesePIPInterface = string.Empty;
            _fichierOrpInterface = string.Empty;
            _fichierEnqInterface = string.Empty;
            _fichierMedInterfaceAnonymise = string.Empty;
            _fichierDmiInterfaceAnonymise = string.Empty;
            _fichierPOInterfaceAnonymise = string.Empty;
            _fichierPIEInterfaceAnonymise = string.Empty;
            _fichierDiapInterfaceAnonymise = string.Empty;
            _fichierMedAtuInterfaceAnonymise = string.Empty;
            _fichierMedThromboInterfaceAnonymise = string.Empty;
            _fichierProthesePIPInterfaceAnonymise = string.Empty;
            _fichierOrpInterfaceAnonymise = string.Empty;
            _fichierEnqInterfaceAnonymise = string.Empty;
            _fichierDiapInterface = string.Empty;
            _fichierRSSConsolideePrec = string.Empty;
            _fichierAnoHospConsolideePrec = string.Empty;
            _fichierUMConsolideePrec = string.Empty;
            _fichierTraConsolideePrec = string.Empty;
            _fichierRSAConsolideePrec = string.Empty;
            _fichierAnoConsolideePrec = string.Empty;
            _fichierStaConsolideePrec = string.Empty;
            _fichierLegConsolideePrec = string.Empty;
            _fichierMedConsolideePrec = string.Empty;
            _fichierDmiConsolideePrec = string.Empty;
            _fichierPOConsolideePrec = string.Empty;
            _fichierPIEConsolideePrec = string.Empty;
            _fichierDiapConsolideePrec = string.Empty;
            _fichierMedAtuConsolideePrec = string.Empty;
            _fichierMedThromboConsolideePrec = string.Empty;
            _fichierProthesePIPConsolideePrec = string.Empty;
            _fichierOrpConsolideePrec = string.Empty;
            _fichierEnqConsolideePrec = string.Empty;
            _fichierMedConsolideePrecAnonymise = string.Empty;
            _fichierDmiConsolideePrecAnonymise = string.Empty;
            _fichierPOConsolideePrecAnonymise = string.Empty;
            _fichierPIEConsolideePrecAnonymise = string.Empty;
            _fichierDiapConsolideePrecAnonymise = string.Empty;
            _fichierMedAtuConsolideePrecAnonymise = string.Empty;
            _fichierMedThromboConsolideePrecAnonymise = string.Empty;
            _fichierProthesePIPConsolideePrecAnonymise = string.Empty;
            _fichierOrpConsolideePrecAnonymise = string.Empty;
            _fichierEnqConsolideePrecAnonymise = string.Empty;
            _fichierUM = string.Empty;
            _ficUMArchiveIn = string.Empty;
            _ficUMArchiveOut = string.Empty;
            _ficUMRegenere = string.Empty;
            // Both UM-regeneration and duplicate flags start false when the type loads.
            _booleenFicUMRegenere = false;
            _doublonsNoRSS = false;
            _fichierDoublonsNoRssDetail = string.Empty;
            _fichierLogGenrsa = string.Empty;
            _fichierLegGenrsa = string.Empty;
            _fichierStaGenrsa = string.Empty;
            _fichierDifGenrsa = string.Empty;
            _fichierErrGenrsa = string.Empty;
            // With this empty default, GestionSignatureGENRSA stops the run until DossSauvGENRSA
            // is set.
            _dossSauvGENRSA = string.Empty;
            _dossSauvEntree = string.Empty;
            // With empty renamed-name defaults, RenommerFichiers gets an ArgumentException from
            // FileInfo for the RSS or AnoHosp name. The catch turns it into a renaming-failure
            // box.
            _fichierRSSRenomme = string.Empty;
            _fichierRSSFiltre = string.Empty;
            // An empty initial name makes GestionFichierRSS throw outside any try block once the
            // filter has succeeded.
            _fichierRSSInitial = string.Empty;
            _fichierAnoHospRenomme = string.Empty;
            _fichierMedRenomme = string.Empty;
            _fichierDmiRenomme = string.Empty;
            _fichierPORenomme = string.Empty;
            _FichierPIERenomme = string.Empty;
            _FichierDiapRenomme = string.Empty;
            _fichierRSSIniArchive = string.Empty;
            _fichierRSSFiltreArchive = string.Empty;
            _fichierTraArchive = string.Empty;
            _fichierStaArchive = string.Empty;
            _fichierLegArchive = string.Empty;
            _fichierTraInterface = string.Empty;
            _fichierStaInterface = string.Empty;
            _fichierLegInterface = string.Empty;
            _fichierAnoInterface = string.Empty;
            _fichierTraFinal = string.Empty;
            _fichierRSAArchive = string.Empty;
            _fichierAnoHospArchive = string.Empty;
            _fichierAnoArchive = string.Empty;
            _fichierUMArchiveOut = string.Empty;
            _nomFicRssNouveaux = string.Empty;
            _nomFicRssModifies = string.Empty;
            _fichierAnoHospArchiveFiltre = string.Empty;
            _fichierAnoHospInterfaceDedoublonne = string.Empty;
            _fichierLogChainage = string.Empty;
            _fichierErrChainage = string.Empty;
            _fichierAnoHospFiltre = string.Empty;
            _fichierHospPmsiFiltre = string.Empty;
            _fichierHospPmsiFiltreTrie = string.Empty;
            _fichierRSACree = string.Empty;
            _fichierANOCree = string.Empty;
            _chaineTempsCalcule = string.Empty;
            _fichierLignesErreurRSSInterface = string.Empty;
            _fichierLignesErreurAnoHospInterface = string.Empty;
            _fichierRSAB = string.Empty;
            _fichierRSAInterfaceAnonymise = string.Empty;
            _fichierAnoInterfaceAnonymise = string.Empty;
            _fichierBaseGENRSA = string.Empty;
            _fichierExport = string.Empty;
            _booleenTraitementOK = false;
            _fichierInformationUM = string.Empty;
            _booleenRetransmettreUM = false;
            // ArretConsolid starts false, and Lancer clears it again before every recovery
            // attempt.
            _arretConsolid = false;
            _fichierMedArchive = string.Empty;
            _fichierDmiArchive = string.Empty;
            _fichierPOArchive = string.Empty;
            _fichierPIEArchive = string.Empty;
            _fichierDiapArchive = string.Empty;
            _fichierMedAtuArchive = string.Empty;
            _fichierMedThromboArchive = string.Empty;
            _fichierOrpArchive = string.Empty;
            _fichierEnqArchive = string.Empty;
            _fichierProthesePIPArchive = string.Empty;
            _fichierMedArchiveAnonymise = string.Empty;
            _fichierDmiArchiveAnonymise = string.Empty;
            _fichierPOArchiveAnonymise = string.Empty;
            _fichierPIEArchiveAnonymise = string.Empty;
            _fichierDiapArchiveAnonymise = string.Empty;
            _fichierMedAtuArchiveAnonymise = string.Empty;
            _fichierMedThromboArchiveAnonymise = string.Empty;
            _fichierProthesePIPArchiveAnonymise = string.Empty;
            _fichierOrpArchiveAnonymise = string.Empty;
            _fichierEnqArchiveAnonymise = string.Empty;
            // The Datim signature fields start empty. The epmsi signature pair declared first in
            // the class is not listed, so it starts null.
            _fichierSignatureDatim = string.Empty;
            _fichierSignatureDatimConsolidee = string.Empty;
            _chaineSignatureDatimConsolidee = string.Empty;
            _chaineSignatureDatim = string.Empty;
            // Only the CalculTemps backing counter is reset here. The reindexation counter keeps
            // the int default of zero.
            _calculTemps = 0;
            _fichierRSABefore = string.Empty;
            _fichierANOBefore = string.Empty;
            _fichierUMBefore = string.Empty;
            _fichierMEDBefore = string.Empty;
            _fichierDMIBefore = string.Empty;
            _fichierPOBefore = string.Empty;
            _fichierPIEBefore = string.Empty;
            _fichierDiapBefore = string.Empty;
            _fichierMEDAtuBefore = string.Empty;
            _fichierMEDThromboBefore = string.Empty;
            _fichierProthesePIPBefore = string.Empty;
            _fichierORPBefore = string.Empty;
            _fichierEnqBefore = string.Empty;
            _fichierSTABefore = string.Empty;
            _fichierLEGBefore = string.Empty;
            _fichierRSAAfter = string.Empty;
            _fichierANOAfter = string.Empty;
            _fichierUMAfter = string.Empty;
            _fichierMEDAfter = string.Empty;
            _fichierDMIAfter = string.Empty;
            _fichierPOAfter = string.Empty;
            _fichierPIEAfter = string.Empty;
            _fichierDiapAfter = string.Empty;
            _fichierMEDAtuAfter = string.Empty;
            _fichierMEDThromboAfter = string.Empty;
            _fichierProthesePIPAfter = string.Empty;
            _fichierORPAfter = string.Empty;
            _fichierEnqAfter = string.Empty;
            _fichierSTAAfter = string.Empty;
            _fichierLEGAfter = string.Empty;
            _fichierLamdaModif = string.Empty;
            _fichierRsaIndexAfter = string.Empty;
            _fichierRsaIndexBefore = string.Empty;
            _fichierRSAConsolide = string.Empty;
            _fichierANOConsolide = string.Empty;
            _fichierUMConsolide = string.Empty;
            _fichierMEDConsolide = string.Empty;
            _fichierDMIConsolide = string.Empty;
            _fichierPOConsolide = string.Empty;
            _fichierPIEConsolide = string.Empty;
            _fichierDiapConsolide = string.Empty;
            _fichierMEDAtuConsolide = string.Empty;
            _fichierMEDThromboConsolide = string.Empty;
            _fichierProthesePIPConsolide = string.Empty;
            _fichierORPConsolide = string.Empty;
            _fichierEnqConsolide = string.Empty;
            _fichierSTAConsolide = string.Empty;
            _fichierLEGConsolide = string.Empty;
            _fichierTRAConsolide = string.Empty;
            // The static constructor runs once per application domain, before the type is first
            // used, and nothing runs it again. Fields set by one Lancer call therefore remain for
            // the next. Fields not listed, such as the connection string, the presence and table
            // flags and the differences flag, keep their default of null or false.
            _fichierRSSConsolide = string.Empty;
        }
        #endregion

    }
}
