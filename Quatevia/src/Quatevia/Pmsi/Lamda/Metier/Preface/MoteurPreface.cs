/*
 * Runs the PREFACE invoice treatment as a chain of static steps that share static state: file
 * paths, presence and emptiness flags, counters and amounts that other parts of the program set
 * through the public properties before calling in. Lancer runs initialisation, signature and
 * archive retrieval, and extraction of entry numbers, line numbers and amounts for each input
 * file. It then concatenates the generated new and modified invoice files, runs the processing
 * step, and ends with backup and export. LancerGenerationAuto stops after extraction and the
 * automatic comparison. Each step reports its start and end to Suivi and returns false at its
 * first failure, so callers only see one boolean. Because every member is static, values from an
 * earlier run stay in place until something overwrites them.
 */
#region Using Directives

using Quatevia.ePOP3;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatevia.Pmsi.Commun.Ini;

using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Preface;
using Quatevia.Pmsi.Lamda.Metier.Preface.GestionFichier;
using Quatevia.Pmsi.Lamda.Metier.Preface.TraitementFactures;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier.Archive;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Versionnalisation;
using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Lamda.Metier.StandardActes;
using PmsiInvoiceExport;

#endregion

namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
    /// <summary>
    /// Singleton global de la PREFACE
    /// </summary>
    public class MoteurPreface
    {
        #region Files attributes

        /// <summary>Chaîne de signature de l'archive e-PMSI réalisé par le mdp des médecins</summary>
        private static string _chaineSignatureArchiveEpmsi;
        /// <summary>Fichier de signature de l'archive e-PMSI</summary>
        private static string _fichierSignatureArchiveEpmsi;
        /// <summary>Fichier d'archive RSF (entrée)</summary>
        private static string _ficRSFArchiveOriginal = string.Empty;

        /// <summary>
        /// Input and purged invoice files for the new, modified, archive and complete sets.
        /// RecupererNoEntreeNoLigneMontants compares its argument with the interface paths by
        /// string value to choose the extraction output and table name. If two of those properties
        /// hold the same path, the later test in that method wins.
        /// </summary>
        private static string _ficFactNewInterface = string.Empty;
        private static string _ficFactModifInterface = string.Empty;
        private static string _ficFactArchiveEpure = string.Empty;
        private static string _ficFactNewEpure = string.Empty;
        private static string _ficFactModifEpure = string.Empty;
        private static string _ficFactCompletEpure = string.Empty;

        /// <summary>
        /// Both presence flags start false. TraiterFactures extracts the new or modified set, and
        /// RechercherDifferences exports it, only after something has set the matching flag to true
        /// through its property.
        /// </summary>
        private static bool _booleenPresenceFactNouvelles = false;
        private static bool _booleenPresenceFactModifiees = false;

        //fichier contenant noEntree noLigMontant passé en pramètre pour le traitement PREFACE
        private static string _ficNoEntNoLigMontantFactInitial = string.Empty;
        /// <summary>
        /// Extraction outputs for the new and modified sets. RecupererNoEntreeNoLigneMontants pairs
        /// each of them with the matching interface file and hands it to the database import.
        /// </summary>
        private static string _ficNoEntNoLigMontantFactNew = string.Empty;
        private static string _ficNoEntNoLigMontantFactModif = string.Empty;

        //Dossier de sauvegarde des différents rapports
        private static string _dossSauvPREFACE = string.Empty;

        /// <summary>
        /// RechercherDifferences reads these two generated files to build the concatenated file, so
        /// both paths must be set before it runs.
        /// </summary>
        private static string _ficFactNewGenere = string.Empty;
        private static string _ficFactModifGenere = string.Empty;
        /// <summary>
        /// The emptiness flags start true. If no other step sets them to false,
        /// RechercherDifferences treats both generated files as empty and stops with its
        /// no-modification message.
        /// </summary>
        private static bool _ficFactNewVide = true;
        private static bool _ficFactModifVide = true;

        /// <summary>
        /// RechercherDifferences writes the concatenated file in overwrite mode, so the contents of
        /// any earlier run are replaced each time the file is opened.
        /// </summary>
        private static string _ficFactConcatene = string.Empty;
        private static string _ficFactConcateneReindexe = string.Empty;
        private static string _ficFactNoIndexNoEntree = string.Empty;
        private static string _ficFactNewRsfa = string.Empty;
        private static string _ficFactNewFact = string.Empty;
        private static string _ficFactNewFactErr = string.Empty;
        private static string _ficFactNewLsterrfact = string.Empty;

        private static string _ficFactModifRsfa = string.Empty;
        private static string _ficFactModifFact = string.Empty;
        private static string _ficFactErr = string.Empty;
        private static string _ficFactModifLsterrfact = string.Empty;

        /// <summary>
        /// These three paths have no initialiser, so they are null, not empty, until a caller
        /// assigns them.
        /// </summary>
        private static string _ficAnoHospIntermediaire;
        private static string _ficAnoHospNewIntermediaire;
        private static string _ficAnoHospModifIntermediaire;

        /// <summary>
        /// Invoice counters exposed through the properties below. Nothing in this class increments
        /// them; they only carry values between the steps that set and read them.
        /// </summary>
        private static int _entierNbFactAutoNouvelles = 0;
        private static int _entierNbFactAutoModifiees = 0;
        private static int _entierNbFactAutoSupprimees = 0;

        private static int _entierNbFacturesNouvelles = 0;
        private static int _entierNbFacturesModifies = 0;
        private static int _entierNbFacturesSupprimees = 0;

        /// <summary>
        /// Elapsed-time text and final report text, exposed as properties for other steps to fill
        /// and read.
        /// </summary>
        private static string _chaineTempsCalcule = string.Empty;
        private static string _chaineRapportFinal = string.Empty;

        /// <summary>Fichier de signature DATIM</summary>
        private static string _fichierSignatureDatim = string.Empty;
        /// <summary>Chaîne de signature de DATIM</summary>
        private static string _chaineSignatureDatim = string.Empty;

        /// <summary>
        /// Rejection flags for each input set. This class only stores them through their properties
        /// and never reads them itself.
        /// </summary>
        private static bool _booleenTousEnregArchiveRejetes = false;
        private static bool _booleenTousEnregNewRejetes = false;
        private static bool _booleenTousEnregModifRejetes = false;
        private static bool _booleenTousEnregCompletRejetes = false;

        private static string _fichierAnoTemp = string.Empty;

        /// <summary>
        /// Export result flags. RechercherDifferences and GenererComparerArchiveComplet set them to
        /// false when an export fails; no method here sets them to true.
        /// </summary>
        private static bool _ficFactNewRsfaOK = false;
        private static bool _ficFactModifRsfaOK = false;

        private static string _ficRSFAFinal = string.Empty;
        private static string _ficRSFAPreface = string.Empty;
        private static string _fichierExport = string.Empty;

        /// <summary>
        /// RechercherDifferences sets this flag from EtapeTraitement.Traitement. When that method
        /// returns earlier, the flag keeps whatever value it had before.
        /// </summary>
        private static bool _booleenTraitementOK = false;

        private static string _ficCtlFactModifSynt = string.Empty;
        private static string _ficCtlFactModifDetail = string.Empty;

        /// <summary>
        /// Amount totals held as long values and exposed through the three properties typed long
        /// further down.
        /// </summary>
        private static long _montantFactNouveaux = 0;
        private static long _montantFactAnnule = 0;
        private static long _montantFactRemplace = 0;

        private static bool _booleenPresenceFactComplet = false;
        private static string _ficNoEntNoLigMontantFactComplet = string.Empty;
        /// <summary>
        /// Unlike _ficFactDelais just below, these string fields have no initialiser and stay null
        /// until assigned. A reader that expects an empty string gets null instead.
        /// </summary>
        private static string _ficFactNewAuto;
        private static string _ficFactNewAutoListe;
        private static string _ficFactRapportAuto;
        private static string _ficFactNewListe;
        private static string _ficFactModifAuto;
        private static string _ficFactModifAutoListe;
        private static string _ficFactLogModifies;
        private static string _ficFactModifListe;
        private static string _ficFactDelais = string.Empty;
        private static string _ficAnoAce;
        private static bool _ficFactNewAutoVide;
        private static bool _ficFactModifAutoVide;
        private static string _ficFactLogArchive;
        private static string _ficFactErrArchive;
        private static string _ficFactLogNew;
        private static string _ficFactErrNew;
        private static string _ficFactLogModif;
        private static string _ficFactErrModif;
        private static string _ficFactLogComplet;
        private static string _ficFactErrComplet;

        #endregion Files attributes

        #region Files properties

        /// <summary>
        /// This property and the ones that follow are plain pass-throughs to the static fields
        /// above, with no checks or side effects. Assigning any of them changes the state seen by
        /// every later step.
        /// </summary>
        public static string FicFactCompletEpure
        {
            get
            {
                return _ficFactCompletEpure;
            }
            set
            {
                _ficFactCompletEpure = value;
            }
        }

        public static string FicFactConcateneReindexe
        {
            get
            {
                return _ficFactConcateneReindexe;
            }
            set
            {
                _ficFactConcateneReindexe = value;
            }
        }

        public static string FicFactNoIndexNoEntree
        {
            get
            {
                return _ficFactNoIndexNoEntree;
            }
            set
            {
                _ficFactNoIndexNoEntree = value;
            }
        }
        #endregion Files properties

        /// <summary>
        /// The automatic-run counters are read and written straight through, with no range check,
        /// so negative or stale values pass through unchanged.
        /// </summary>
        public static int EntierNbFactAutoNouvelles
        {
            get
            {
                return _entierNbFactAutoNouvelles;
            }
            set
            {
                _entierNbFactAutoNouvelles = value;
            }
        }
        public static int EntierNbFactAutoModifiees
        {
            get
            {
                return _entierNbFactAutoModifiees;
            }
            set
            {
                _entierNbFactAutoModifiees = value;
            }
        }
        public static int EntierNbFactAutoSupprimees
        {
            get
            {
                return _entierNbFactAutoSupprimees;
            }
            set
            {
                _entierNbFactAutoSupprimees = value;
            }
        }
        public static int EntierNbFacturesNouvelles
        {
            get
            {
                return _entierNbFacturesNouvelles;
            }
            set
            {
                _entierNbFacturesNouvelles = value;
            }
        }
        public static int EntierNbFacturesModifies
        {
            get
            {
                return _entierNbFacturesModifies;
            }
            set
            {
                _entierNbFacturesModifies = value;
            }
        }
        public static int EntierNbFacturesSupprimees
        {
            get
            {
                return _entierNbFacturesSupprimees;
            }
            set
            {
                _entierNbFacturesSupprimees = value;
            }
        }
        /// <summary>
        /// Holds whatever text a caller stores. Lancer keeps its own timing in
        /// Moteur.EntierTempsCalcule rather than here.
        /// </summary>
        public static string ChaineTempsCalcule
        {
            get
            {
                return _chaineTempsCalcule;
            }
            set
            {
                _chaineTempsCalcule = value;
            }
        }
        public static string ChaineRapportFinal
        {
            get
            {
                return _chaineRapportFinal;
            }
            set
            {
                _chaineRapportFinal = value;
            }
        }

        public static string FichierSignatureDatim
        {
            get
            {
                return _fichierSignatureDatim;
            }
            set
            {
                _fichierSignatureDatim = value;
            }
        }

        public static string ChaineSignatureDatim
        {
            get
            {
                return _chaineSignatureDatim;
            }
            set
            {
                _chaineSignatureDatim = value;
            }
        }

        /// <summary>
        /// Reads and writes the archive rejection flag, which keeps its value across runs until it
        /// is reassigned.
        /// </summary>
        public static bool BooleenTousEnregArchiveRejetes
        {
            get
            {
                return _booleenTousEnregArchiveRejetes;
            }
            set
            {
                _booleenTousEnregArchiveRejetes = value;
            }
        }
        public static bool BooleenTousEnregNewRejetes
        {
            get
            {
                return _booleenTousEnregNewRejetes;
            }
            set
            {
                _booleenTousEnregNewRejetes = value;
            }
        }
        public static bool BooleenTousEnregModifRejetes
        {
            get
            {
                return _booleenTousEnregModifRejetes;
            }
            set
            {
                _booleenTousEnregModifRejetes = value;
            }
        }

        public static bool BooleenTousEnregCompletRejetes
        {
            get
            {
                return _booleenTousEnregCompletRejetes;
            }
            set
            {
                _booleenTousEnregCompletRejetes = value;
            }
        }

        public static string FicRSFAPreface
        {
            get
            {
                return _ficRSFAPreface;
            }
            set
            {
                _ficRSFAPreface = value;
            }
        }

        public static string FicCtlFactModifSynt
        {
            get
            {
                return _ficCtlFactModifSynt;
            }
            set
            {
                _ficCtlFactModifSynt = value;
            }
        }

        public static string FicCtlFactModifDetail
        {
            get
            {
                return _ficCtlFactModifDetail;
            }
            set
            {
                _ficCtlFactModifDetail = value;
            }
        }

        /// <summary>
        /// These three properties are typed long and pass the amount fields through unchanged; no
        /// conversion to text happens here.
        /// </summary>
        public static long ChaineMontantFactNouveaux
        {
            get
            {
                return _montantFactNouveaux;
            }
            set
            {
                _montantFactNouveaux = value;
            }
        }

        public static long ChaineMontantFactAnnule
        {
            get
            {
                return _montantFactAnnule;
            }
            set
            {
                _montantFactAnnule = value;
            }
        }
        public static long ChaineMontantFactRemplace
        {
            get
            {
                return _montantFactRemplace;
            }
            set
            {
                _montantFactRemplace = value;
            }
        }
        public static string ChaineSignatureArchiveEpmsi
        {
            get
            {
                return _chaineSignatureArchiveEpmsi;
            }
            set
            {
                _chaineSignatureArchiveEpmsi = value;
            }
        }

        /// <summary>
        /// When this path is empty, GestionSignaturePREFACE asks for the signature interactively.
        /// Otherwise it reads the signature from this file.
        /// </summary>
        public static string FichierSignatureArchiveEpmsi
        {
            get
            {
                return _fichierSignatureArchiveEpmsi;
            }
            set
            {
                _fichierSignatureArchiveEpmsi = value;
            }
        }

        /// <summary>
        /// Path of the archive RSF file. TraiterFactures always processes it first, and Lancer can
        /// fill it from the configuration file when signature handling fails.
        /// </summary>
        public static string FicRSFArchiveOriginal
        {
            get
            {
                return _ficRSFArchiveOriginal;
            }
            set
            {
                _ficRSFArchiveOriginal = value;
            }
        }

        /// <summary>
        /// Proriété booleen sur la présence des nouveaux actes
        /// </summary>
        public static bool BooleenPresenceFacturesNouvelles
        {
            get
            {
                return _booleenPresenceFactNouvelles;
            }
            set
            {
                _booleenPresenceFactNouvelles = value;
            }
        }

        public static bool BooleenPresenceFactComplet
        {
            get
            {
                return _booleenPresenceFactComplet;
            }
            set
            {
                _booleenPresenceFactComplet = value;
            }
        }

        /// <summary>
        /// Proriété booleen sur la présence des actes modifiés
        /// </summary>
        public static bool BoleenPresenceFacturesModifiees
        {
            get
            {
                return _booleenPresenceFactModifiees;
            }
            set
            {
                _booleenPresenceFactModifiees = value;
            }
        }

        /// <summary>
        /// Folder that GestionSignaturePREFACE requires: an empty value stops the run with a
        /// warning. A value naming a missing folder is skipped, and the run goes on.
        /// </summary>
        public static string DossSauvPREFACE
        {
            get
            {
                return _dossSauvPREFACE;
            }
            set
            {
                _dossSauvPREFACE = value;
            }
        }

        public static string FicNoEntNoLigMontantFactInitial
        {
            get
            {
                return _ficNoEntNoLigMontantFactInitial;
            }
            set
            {
                _ficNoEntNoLigMontantFactInitial = value;
            }
        }

        public static string FicNoEntNoLigMontantFactNew
        {
            get
            {
                return _ficNoEntNoLigMontantFactNew;
            }
            set
            {
                _ficNoEntNoLigMontantFactNew = value;
            }
        }

        public static string FicNoEntNoLigMontantFactModif
        {
            get
            {
                return _ficNoEntNoLigMontantFactModif;
            }
            set
            {
                _ficNoEntNoLigMontantFactModif = value;
            }
        }

        /// <summary>
        /// Extraction output used when RecupererNoEntreeNoLigneMontants is given
        /// FicFactCompletInterface.
        /// </summary>
        public static string FicNoEntNoLigMontantFactComplet
        {
            get
            {
                return _ficNoEntNoLigMontantFactComplet;
            }
            set
            {
                _ficNoEntNoLigMontantFactComplet = value;
            }
        }

        /// <summary>
        /// Propriété sur le fichier des nouveaux actes après traitement de la commande MajIOA RSFA V2.1
        /// </summary>
        public static string FicFactNewGenere
        {
            get
            {
                return _ficFactNewGenere;
            }
            set
            {
                _ficFactNewGenere = value;
            }
        }

        public static string FicFactNewAuto
        {
            get
            {
                return _ficFactNewAuto;
            }
            set
            {
                _ficFactNewAuto = value;
            }
        }

        public static string FicFactNewAutoListe
        {
            get
            {
                return _ficFactNewAutoListe;
            }
            set
            {
                _ficFactNewAutoListe = value;
            }
        }
        public static string FicFactRapportAuto
        {
            get
            {
                return _ficFactRapportAuto;
            }
            set
            {
                _ficFactRapportAuto = value;
            }
        }

        public static string FicFactNewListe
        {
            get
            {
                return _ficFactNewListe;
            }
            set
            {
                _ficFactNewListe = value;
            }
        }
        public static string FicFactModifAuto
        {
            get
            {
                return _ficFactModifAuto;
            }
            set
            {
                _ficFactModifAuto = value;
            }
        }

        public static string FicFactModifAutoListe
        {
            get
            {
                return _ficFactModifAutoListe;
            }
            set
            {
                _ficFactModifAutoListe = value;
            }
        }

        public static string FicFactLogModifies
        {
            get
            {
                return _ficFactLogModifies;
            }
            set
            {
                _ficFactLogModifies = value;
            }
        }

        public static string FicFactModifListe
        {
            get
            {
                return _ficFactModifListe;
            }
            set
            {
                _ficFactModifListe = value;
            }
        }
        /// <summary>
        /// Propriété sur le fichier des factures modifiés après traitement de la commande MajIOA RSFA V2.1
        /// </summary>
        public static string FicFactModifGenere
        {
            get
            {
                return _ficFactModifGenere;
            }
            set
            {
                _ficFactModifGenere = value;
            }
        }

        public static string FicFactDelais
        {
            get
            {
                return _ficFactDelais;
            }
            set
            {
                _ficFactDelais = value;
            }
        }
        /// <summary>
        /// Propriété sur le fichier des nouveaux actes avant traitement de la commande MajIOA RSFA V2.1
        /// </summary>
        public static string FicFactNewInterface
        {
            get
            {
                return _ficFactNewInterface;
            }
            set
            {
                _ficFactNewInterface = value;
            }
        }

        /// <summary>
        /// Auto-property with no initialiser, so it starts null, unlike its siblings, which start
        /// empty. TraiterFactures passes it to the extraction only when
        /// Moteur.BooleenTraitementFicActesComplet is true.
        /// </summary>
        public static string FicFactCompletInterface
        {
            get;
            set;
        }

        public static string FicFactArchiveEpure
        {
            get
            {
                return _ficFactArchiveEpure;
            }
            set
            {
                _ficFactArchiveEpure = value;
            }
        }

        /// <summary>
        /// Propriété sur le fichier des nouveaux actes epurés des anomalies avant traitement de la commande MajIOA RSFA V2.1
        /// </summary>
        public static string FicFactNewEpure
        {
            get
            {
                return _ficFactNewEpure;
            }
            set
            {
                _ficFactNewEpure = value;
            }
        }

        public static string FicFactModifEpure
        {
            get
            {
                return _ficFactModifEpure;
            }
            set
            {
                _ficFactModifEpure = value;
            }
        } 

        /// <summary>
        /// Propriété sur le fichier des factures modifiées avant traitement de la commande MajIOA RSFA V2.1
        /// </summary>
        public static string FicFactModifInterface
        {
            get
            {
                return _ficFactModifInterface;
            }
            set
            {
                _ficFactModifInterface = value;
            }
        }

        /// <summary>
        /// Propriété sur le fichier concatenant les nouveaux actes et les actes modifiés
        /// </summary>
        public static string FicFactConcatene
        {
            get
            {
                return _ficFactConcatene;
            }
            set
            {
                _ficFactConcatene = value;
            }
        }

        /// <summary>
        /// Propriété sur le fichier d'anotomisation intermediaire
        /// </summary>
        public static string FicAnoHospIntermediaire
        {
            get
            {
                return _ficAnoHospIntermediaire;
            }
            set
            {
                _ficAnoHospIntermediaire = value;
            }
        }

        public static string FicAnoAce
        {
            get
            {
                return _ficAnoAce;
            }
            set
            {
                _ficAnoAce = value;
            }
        }

        /// <summary>
        /// Propriété sur le fichier d'anotomisation intermediaire des nouveaux actes
        /// </summary>
        public static string FicAnoHospNewIntermediaire
        {
            get
            {
                return _ficAnoHospNewIntermediaire;
            }
            set
            {
                _ficAnoHospNewIntermediaire = value;
            }
        }
        public static string FicAnoHospModifIntermediaire
        {
            get
            {
                return _ficAnoHospModifIntermediaire;
            }
            set
            {
                _ficAnoHospModifIntermediaire = value;
            }
        }
        /// <summary>
        /// Propriété booléenne sur le fichier des nouveaux actes genere
        /// </summary>
        public static bool FicFactNewAutoVide
        {
            get
            {
                return _ficFactNewAutoVide;
            }
            set
            {
                _ficFactNewAutoVide = value;
            }
        }
        public static bool FicFactModifAutoVide
        {
            get
            {
                return _ficFactModifAutoVide;
            }
            set
            {
                _ficFactModifAutoVide = value;
            }
        }
        /// <summary>
        /// Set by other steps once the generated new file is known to hold lines.
        /// RechercherDifferences uses it together with FicFactModifVide to pick one of four
        /// concatenation cases.
        /// </summary>
        public static bool FicFactNewVide
        {
            get
            {
                return _ficFactNewVide;
            }
            set
            {
                _ficFactNewVide = value;
            }
        }
        public static bool FicFactModifVide
        {
            get
            {
                return _ficFactModifVide;
            }
            set
            {
                _ficFactModifVide = value;
            }
        }

        /// <summary>
        /// Propriété sur le fichier des nouveaux actes apres MAJIOA
        /// </summary>
        public static string FicFactNewRsfa
        {
            get
            {
                return _ficFactNewRsfa;
            }
            set
            {
                _ficFactNewRsfa = value;
            }
        }

        /// <summary>
        /// Propriété sur le champ FACT du fichier de sortie
        /// </summary>
        public static string FicFactNewFact
        {
            get
            {
                return _ficFactNewFact;
            }
            set
            {
                _ficFactNewFact = value;
            }
        }

        /// <summary>
        /// Propriété sur le champ FACTERR du fichier de sortie
        /// </summary>
        public static string FicFactNewFactErr
        {
            get
            {
                return _ficFactNewFactErr;
            }
            set
            {
                _ficFactNewFactErr = value;
            }
        }

        /// <summary>
        /// Propriété sur le fichier des factures modifiées apres MAJIOA
        /// </summary>
        public static string FicFactModifRsfa
        {
            get
            {
                return _ficFactModifRsfa;
            }
            set
            {
                _ficFactModifRsfa = value;
            }
        }

        /// <summary>
        /// Propriété sur le champ FACT du fichier de sortie
        /// </summary>
        public static string FicFactModifFact
        {
            get
            {
                return _ficFactModifFact;
            }
            set
            {
                _ficFactModifFact = value;
            }
        }
        /// <summary>
        /// Propriété sur le champ FACTERR du fichier de sortie
        /// </summary>
        public static string FicFactErr
        {
            get
            {
                return _ficFactErr;
            }
            set
            {
                _ficFactErr = value;
            }
        }

        /// <summary>
        /// Propriété sur l'analyse sommaire de l'archive
        /// </summary>
        public static string FicFactLogArchive
        {
            get
            {
                return _ficFactLogArchive;
            }
            set
            {
                _ficFactLogArchive = value;
            }
        }

        /// <summary>
        /// Propriété sur l'analyse sommaire de l'archive
        /// </summary>
        public static string FicFactErrArchive
        {
            get
            {
                return _ficFactErrArchive;
            }
            set
            {
                _ficFactErrArchive = value;
            }
        }

        /// <summary>
        /// Propriété sur l'analyse sommaire des nouveaux actes
        /// </summary>
        public static string FicFactLogNew
        {
            get
            {
                return _ficFactLogNew;
            }
            set
            {
                _ficFactLogNew = value;
            }
        }

        /// <summary>
        /// Propriété sur l'analyse sommaire des nouveaux actes
        /// </summary>
        public static string FicFactErrNew
        {
            get
            {
                return _ficFactErrNew;
            }
            set
            {
                _ficFactErrNew = value;
            }
        }

        /// <summary>
        /// Propriété sur l'analyse sommaire des actes modifiés
        /// </summary>
        public static string FicFactLogModif
        {
            get
            {
                return _ficFactLogModif;
            }
            set
            {
                _ficFactLogModif = value;
            }
        }

        /// <summary>
        /// Propriété sur l'analyse sommaire des actes modifiés
        /// </summary>
        public static string FicFactErrModif
        {
            get
            {
                return _ficFactErrModif;
            }
            set
            {
                _ficFactErrModif = value;
            }
        }

        public static string FicFactLogComplet
        {
            get
            {
                return _ficFactLogComplet;
            }
            set
            {
                _ficFactLogComplet = value;
            }
        }

        public static string FicFactErrComplet
        {
            get
            {
                return _ficFactErrComplet;
            }
            set
            {
                _ficFactErrComplet = value;
            }
        }

        /// <summary>
        /// Only cleared in this class when an export fails. A true value must come from elsewhere.
        /// </summary>
        public static bool FicFactNewRsfaOK
        {
            get
            {
                return _ficFactNewRsfaOK;
            }
            set
            {
                _ficFactNewRsfaOK = value;
            }
        }

        public static bool FicFactModifRsfaOK
        {
            get
            {
                return _ficFactModifRsfaOK;
            }
            set
            {
                _ficFactModifRsfaOK = value;
            }
        }

        public static string FicRSFAFinal
        {
            get
            {
                return _ficRSFAFinal;
            }
            set
            {
                _ficRSFAFinal = value;
            }
        }
        public static string FichierExport
        {
            get
            {
                return _fichierExport;
            }
            set
            {
                _fichierExport = value;
            }
        }

        /// <summary>
        /// Result of the final processing step of RechercherDifferences, readable after Lancer
        /// returns.
        /// </summary>
        public static bool BooleenTraitementOK
        {
            get
            {
                return _booleenTraitementOK;
            }
            set
            {
                _booleenTraitementOK = value;
            }
        }

        #region Methods
        /// <summary>
        /// Méthode servant à réaliser le PREFACE
        /// </summary>
        /// <returns>Vrai, = succès complet, sinon, erreur.</returns>
        public static bool Lancer()
        {
            #region Initialisation
            //Calcul du temps
            Moteur.EntierTempsCalcule = System.Environment.TickCount / 1000;
            // Both fields receive the same start value in seconds. Environment.TickCount is in
            // milliseconds since system start, so 7,384,512 becomes 7384. The tick count wraps to
            // negative after about 24.9 days of uptime, and the seconds value then turns negative
            // as well.
            Moteur.EntierTempsCalculeTotal = System.Environment.TickCount / 1000;
            //Heure de début
            Suivi.DateHeureDebut = DateTime.Now;
            //PgStSuivi
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.InitialisationMoteur), Resource.InitialisationMoteurPreface, Configurateur.ConfigTraitementPrefaceTXT);   //RenseigneInit
            //Controles avant appel du moteur
            if (!Routines.InitialiserMoteurPREFACE())
            {
                //Annulation du traitement
                return false;
            }
            //PgStSuivi
            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.InitialisationMoteur), Resource.InitialisationMoteurPreface, Configurateur.ConfigTraitementPrefaceOK);   //RENSEIGNE
            #endregion Initialisation

            #region Gestion de la signature
            // Each stage resets Suivi.DateHeureDebut before its RenseigneInit call, so the time
            // reported for a stage starts at that point.
            Suivi.DateHeureDebut = DateTime.Now;
            //PgStSuivi
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.GestionSignature), Resource.GestionSignaturePreface, Configurateur.ConfigSignatureContexteTXT);  //RenseigneInit

            //Verif signature
            if (!GestionSignaturePREFACE())
            {
                // When signature handling fails, the run can still continue if the configuration
                // file names an initial archive. That path then replaces FicRSFArchiveOriginal for
                // the extraction that follows.
                IniFile oIni = new IniFile(Moteur.FichierConfigLamda);
                FicRSFArchiveOriginal = oIni.Lit(Controleur.NomSectionLamda, Controleur.CleArchiveInitiale);
                // A missing or empty configured archive ends the run. A non-empty value is taken
                // as it is, without checking that the file exists.
                if (string.IsNullOrEmpty(FicRSFArchiveOriginal))
                {
                    return false;
                }
            }
            //PgStSuivi
            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.GestionSignature), Resource.GestionSignaturePreface, Configurateur.ConfigSignatureContexteOK);   //RENSEIGNE
            #endregion Gestion de la signature

            #region Traitement des factures
            Suivi.DateHeureDebut = DateTime.Now;
            // Extraction and import for every selected file must succeed before the export and
            // concatenation in RechercherDifferences are tried.
            if (!TraiterFactures())
            {
                return false;
            }

            // Runs the exports, builds the concatenated file and calls the processing step. A
            // false result skips the backup and export below.
            if (!RechercherDifferences())
            {
                return false;
            }
            #endregion

            #region Export des factures
            //PgStSuivi
            Suivi.DateHeureDebut = DateTime.Now;
            // The backup copy, the backup archive and the export run strictly in this order, and
            // each one runs only if the one before it succeeded.
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.SauvegardeExportRecopieFichierSauv), Resource.SauvegardeExportPreface, Configurateur.ConfigSauvegardeExportRecopieSauvegardeTXT);   //DEBUTPOURCENT

            if (!EtapeTraitement.RecopieFichiersPourSauvegarde())
            {
                return false;
            }

            //PgStSuivi
            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.SauvegardeExportRecopieFichierSauv), Resource.SauvegardeExportPreface, Configurateur.ConfigSauvegardeExportRecopieSauvegardeOK);   //FINPOURCENT

            // The backup is built from the RepPreface backup input and output folders under the
            // configured export name.
            if (!Sauvegarde.CreerSauvegarde(Configurateur.ConfigSauvegardeExportNom, RepPreface.SauvIn, RepPreface.SauvOut, false, false))
            {
                return false;
            }

            // L'archive d'export (Epop.Export.Creer) renseigne FichierExport, comme pour GENRSA.
            if (!Export.GestionExport.CreerExportPreface())
            {
                return false;
            }

            // Reached only when every step above succeeded, so this report marks the end of a
            // complete run.
            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.SauvegardeExport), Resource.SauvegardeExportPreface, Configurateur.ConfigSauvegardeExportOK);   //RENSEIGNE
            #endregion Export des factures

            return true;
        }

        /// <summary>
        /// Same initialisation and signature fallback as Lancer, without setting the Moteur timing
        /// fields. After extraction it runs the automatic export and comparison, and it builds no
        /// concatenated file, backup or export.
        /// </summary>
        public static bool LancerGenerationAuto()
        {
            #region Initialisation
            //Heure de début
            Suivi.DateHeureDebut = DateTime.Now;
            //PgStSuivi
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.InitialisationMoteur), Resource.InitialisationMoteurPreface, Configurateur.ConfigTraitementPrefaceTXT);   //RenseigneInit
            //Controles avant appel du moteur
            if (!Routines.InitialiserMoteurPREFACE())
            {
                //Annulation du traitement
                return false;
            }
            //PgStSuivi
            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.InitialisationMoteur), Resource.InitialisationMoteurPreface, Configurateur.ConfigTraitementPrefaceOK);   //RENSEIGNE
            #endregion Initialisation

            #region Gestion de la signature
            Suivi.DateHeureDebut = DateTime.Now;
            //PgStSuivi
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.GestionSignature), Resource.GestionSignaturePreface, Configurateur.ConfigSignatureContexteTXT);  //RenseigneInit

            //Verif signature
            if (!GestionSignaturePREFACE())
            {
                // Same fallback as in Lancer: the configured initial archive replaces a failed
                // signature step, and only a missing or empty value stops the run.
                IniFile oIni = new IniFile(Moteur.FichierConfigLamda);
                FicRSFArchiveOriginal = oIni.Lit(Controleur.NomSectionLamda, Controleur.CleArchiveInitiale);
                if (string.IsNullOrEmpty(FicRSFArchiveOriginal))
                {
                    return false;
                }
            }
            //PgStSuivi
            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.GestionSignature), Resource.GestionSignaturePreface, Configurateur.ConfigSignatureContexteOK);   //RENSEIGNE
            #endregion Gestion de la signature

            #region Traitement des factures
            Suivi.DateHeureDebut = DateTime.Now;
            // Extraction is shared with Lancer, so the same presence and Moteur flags decide which
            // files are processed here.
            if (!TraiterFactures())
            {
                return false;
            }

            // Replaces RechercherDifferences in this mode. Success here ends the run with true.
            if (!GenererComparerArchiveComplet())
            {
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Method recuperant l'archive e-pmsi et la signature
        /// </summary>
        public static bool GestionSignaturePREFACE()
        {
            // With no signature file configured, the signature comes from the interactive entry in
            // GestionSignature, and cancelling there stops the run. Otherwise the signature text
            // is read from the file into ChaineSignatureArchiveEpmsi.
            if (string.IsNullOrEmpty(FichierSignatureArchiveEpmsi))
            {
                //boucle de saisie de la signature
                if (!GestionSignature.RecupererSignature(Configurateur.ConfigRechercheSignatureTXT))
                {
                    //Annulation du traitement
                    return false;
                }
            }
            else
            {
                ChaineSignatureArchiveEpmsi = FichierSignature.Recupere(FichierSignatureArchiveEpmsi, true);
            }

            IniFile oIni = new IniFile(Moteur.FichierConfigLamda);
            // DossSauvPREFACE must be set before this call. An empty value is the only case in
            // this block that stops the run.
            string chSessionSql = DossSauvPREFACE;

            if (!string.IsNullOrEmpty(chSessionSql))
            {
                // When the folder does not exist, Moteur.DossierSauvegardeRecherche keeps its
                // previous value and the method goes on to archive retrieval.
                if (Directory.Exists(chSessionSql))
                {
                    Moteur.DossierSauvegardeRecherche = chSessionSql;
                }
            }
            else
            {
                // The warning is shown in a modal box, so this path needs a user interface and
                // blocks until the user closes it.
                string chTitre = "Le répertoire de récupération des archives e-PMSi est vide";
                chTitre += System.Environment.NewLine + " Veuillez contacter votre SID";
                MessageBox.Show(chTitre, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Archive retrieval reads the signature through Moteur, so this copy must happen
            // before RecupArchive.RecuperationArchive. A false result from that retrieval becomes
            // this method's result.
            Moteur.ChaineSignatureArchiveEpmsiRecherche = ChaineSignatureArchiveEpmsi;

            //recuperation des archives correspondante à la signature stockée
            if (!RecupArchive.RecuperationArchive(RepPreface.SauvInArchive, RepPreface.SauvOutArchive))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Méthode servant à mettre en forme les fichiers en prévision du concaténage.
        /// </summary>
        public static bool TraiterFactures()
        {
            string msg;
            // Any exception thrown by the extraction steps becomes a warning box and a false
            // result. A step that returns false ends the method without a message.
            try
            {
                //Heure de début
                Suivi.DateHeureDebut = DateTime.Now;
                //PgStSuivi
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.PreTraitementRSFArchiveOriginal), Resource.PreTraitementPreface, Configurateur.ConfigPretraitementArchiveOriginaleTXT);   //RenseigneInit
                // The archive file is always extracted first, whatever the flags say. If it fails,
                // none of the other files are processed.
                if (!RecupererNoEntreeNoLigneMontants(FicRSFArchiveOriginal))
                {
                    return false;
                }
                //PgStSuivi
                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.PreTraitementRSFArchiveOriginal), Resource.PreTraitementPreface, Configurateur.ConfigPretraitementArchiveOriginaleOK);   //RENSEIGNE

                // The complete file is extracted only when the Moteur flag asks for it, and before
                // the new and modified sets.
                if (Moteur.BooleenTraitementFicActesComplet)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    //PgStSuivi
                    Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.PreTraitementFicActesComplet), Resource.PreTraitementPreface, Configurateur.ConfigPretraitementFicActesCompletTXT);   //RenseigneInit
                    if (!RecupererNoEntreeNoLigneMontants(FicFactCompletInterface))
                    {
                        return false;
                    }
                    //PgStSuivi
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.PreTraitementFicActesComplet), Resource.PreTraitementPreface, Configurateur.ConfigPretraitementFicActesCompletOK);   //RENSEIGNE
                }
                // The new and modified sets are handled only in PREFACE mode, and each one only
                // when its presence flag is set. With both flags false, only the archive and
                // possibly the complete file are processed.
                if (Moteur.BooleenTraitementPREFACE)
                {
                    if (BooleenPresenceFacturesNouvelles)
                    {
                        Suivi.DateHeureDebut = DateTime.Now;
                        //PgStSuivi
                        Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.PreTraitementFacturesNouvelles), Resource.PreTraitementPreface, Configurateur.ConfigPretraitementFactrueNouvellesTXT);   //RenseigneInit

                        if (!RecupererNoEntreeNoLigneMontants(FicFactNewInterface))
                        {
                            return false;
                        }

                        //PgStSuivi
                        Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.PreTraitementFacturesNouvelles), Resource.PreTraitementPreface, Configurateur.ConfigPretraitementFactrueNouvellesOK);   //RENSEIGNE
                    }

                    if (BoleenPresenceFacturesModifiees)
                    {
                        Suivi.DateHeureDebut = DateTime.Now;
                        //PgStSuivi
                        Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.PreTraitementFacturesModifiees), Resource.PreTraitementPreface, Configurateur.ConfigPretraitementFactrueModifieesTXT);   //RenseigneInit

                        if (!RecupererNoEntreeNoLigneMontants(FicFactModifInterface))
                        {
                            return false;
                        }
                        //PgStSuivi
                        Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.PreTraitementFacturesModifiees), Resource.PreTraitementPreface, Configurateur.ConfigPretraitementFactrueModifieesOK);  //RENSEIGNE
                    }
                }

            }
            catch (Exception ex)
            {
                // The message is the fixed text, a blank line, then the exception message. The
                // exception itself is not rethrown.
                msg = "Erreur durant le retraitement";
                msg = msg + Environment.NewLine + Environment.NewLine;
                msg = msg + ex.Message;
                MessageBox.Show(msg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the entry number, line number and amount file for one RSF input, then imports
        /// that file into the database under a fixed table name chosen by which property the path
        /// matches.
        /// </summary>
        public static bool RecupererNoEntreeNoLigneMontants(string fichierRSF)
        {
            // Creation runs before the path is matched, so a file that matches no property is
            // still processed here. When creation fails, nothing is imported.
            if (!TraitementFactures.DecouperFichiers.CreationNoEntreeNoLigneMontants(fichierRSF))
                return false;

            // These start empty. If fichierRSF matches none of the four properties, both empty
            // strings are passed to the import.
            string noEntNoLigMontantFileName = string.Empty;
            string cheminFichier = string.Empty;

            // The tests are separate ifs, not else-ifs, so the last one that matches wins. For
            // example, if FicFactNewInterface and FicFactModifInterface hold the same path, the
            // modified output and table name are used.
            if (fichierRSF == FicRSFArchiveOriginal)
            {
                cheminFichier = FicNoEntNoLigMontantFactInitial;
                noEntNoLigMontantFileName = "donneFinessGeoInitial";
            }
            if (fichierRSF == FicFactCompletInterface)
            {
                cheminFichier = FicNoEntNoLigMontantFactComplet;
                noEntNoLigMontantFileName = "donneFinessGeoComplet";
            }
            if (fichierRSF == FicFactNewInterface)
            {
                cheminFichier = FicNoEntNoLigMontantFactNew;
                noEntNoLigMontantFileName = "donneFinessGeoNew";
            }
            if (fichierRSF == FicFactModifInterface)
            {
                cheminFichier = FicNoEntNoLigMontantFactModif;
                noEntNoLigMontantFileName = "donneFinessGeoModif";
            }

            //Insertion des listes noEntree noLigMontant dans les bases pour DATIM
            if (!GestionBase.ImporterFichierNoEntreeNoLigneMontants(cheminFichier, noEntNoLigMontantFileName))
                return false;

            // True only when both creation and import returned true.
            return true;
        }

        /// <summary>
        /// Methode réalisant la concatenation des nouveaux actes et des actes modifies
        /// </summary>
        public static bool RechercherDifferences()
        {
            // The new invoices are exported before the modified ones. A failed export returns at
            // once and leaves the concatenated file untouched.
            if (BooleenPresenceFacturesNouvelles)
            {
                if (!InvoiceExporter.ExportNewInvoices())
                {
                    // Only the flag for the set that failed is cleared. A failure on new invoices
                    // leaves FicFactModifRsfaOK as it was.
                    FicFactNewRsfaOK = false;
                    return false;
                }
            }

            if (BoleenPresenceFacturesModifiees)
            {
                if (!InvoiceModifications.InvoiceModificationJob.GenerateModifiedInvoiceFile())
                {
                    FicFactModifRsfaOK = false;
                    return false;
                }
            }

            //PgStSuivi
            Suivi.DateHeureDebut = DateTime.Now;
            // The concatenation stage reports its start with one configuration text and its end
            // further down with another.
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementConcatFichiers), Resource.Etape3Cs, Configurateur.ConfigTraitemenFichiersDATIMATIH);   //RenseigneInit
            #region fichier de sortie PREFACE
            // The streams are declared outside the try block so that the finally block can close
            // whichever ones were opened, including after an early return.
            StreamReader flReaderNew = null;
            StreamReader flReaderModif = null;
            StreamWriter flWriterModif = null;
            string strLigne = string.Empty;
            try
            {
                // Four cases come from the two emptiness flags: both files filled, only new, only
                // modified, or neither. The last case stops the run with a message.
                if (!FicFactNewVide)
                {
                    if (!FicFactModifVide)
                    {

                        // In the two-file case, both readers and the writer use the system default
                        // ANSI encoding, so text is copied byte for byte in that code page.
                        flReaderNew = new StreamReader(FicFactNewGenere, Encoding.Default);
                        flReaderModif = new StreamReader(FicFactModifGenere, Encoding.Default);
                        flWriterModif = new StreamWriter(FicFactConcatene, false, Encoding.Default);
                        // The whole new file is copied first, including its first line, so the
                        // merged file keeps the header of the new file.
                        while ((strLigne = flReaderNew.ReadLine()) != null)
                        {
                            flWriterModif.WriteLine(strLigne);
                        }
                        // The first line of the modified file is read and dropped before the rest
                        // is appended. For example, a new file with 3 lines and a modified file
                        // with a header and 2 lines give a 5-line merged file. A modified file
                        // with no lines at all ends the method with false.
                        if ((strLigne = flReaderModif.ReadLine()) != null) //pour supprimer la premiere ligne
                        {
                            while ((strLigne = flReaderModif.ReadLine()) != null)
                            {
                                flWriterModif.WriteLine(strLigne);
                            }
                        }
                        else
                        {
                            // The finally block still closes the streams, so the merged file keeps
                            // the lines of the new file already written.
                            return false;
                        }
                    }
                    else
                    {
                        // With only new invoices, the file is copied line by line as it is into
                        // the merged file.
                        flReaderNew = new StreamReader(FicFactNewGenere);
                        flWriterModif = new StreamWriter(FicFactConcatene, false, Encoding.Default);
                        while ((strLigne = flReaderNew.ReadLine()) != null)
                        {
                            flWriterModif.WriteLine(strLigne);
                        }
                    }
                }
                else
                {
                    // With only modified invoices, every line is copied, including the first,
                    // because no new file supplies a header.
                    if (!FicFactModifVide)
                    {
                        flReaderModif = new StreamReader(FicFactModifGenere, Encoding.Default);
                        flWriterModif = new StreamWriter(FicFactConcatene, false, Encoding.Default);
                        while ((strLigne = flReaderModif.ReadLine()) != null)
                        {
                            flWriterModif.WriteLine(strLigne);
                        }
                    }
                    else
                    {
                        // Both generated files are flagged empty, so there is nothing to merge.
                        // The run stops here, and EtapeTraitement.Traitement is not called.
                        string newMsg = "ERREUR : Aucune modification sur vos factures :\n" + "Tous les actes de la deuxième version sont identiques aux actes de la première version.";
                        MessageBox.Show(newMsg, "ERREUR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception the message is shown but the method does not return here.
                // Execution goes on to the progress report and to EtapeTraitement.Traitement with whatever
                // was written to the merged file so far.
                string newMsg = Resource.ErreurCreationConcat;
                // The message joins the two resource texts, a blank line and the exception
                // message.
                newMsg += Resource.ErreurTestConcat;
                newMsg = newMsg + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(newMsg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Closing the writer flushes its buffer, so every line written so far is on disk
                // before the processing step runs.
                if (flReaderNew != null)
                {
                    flReaderNew.Close();
                }
                if (flReaderModif != null)
                {
                    flReaderModif.Close();
                }
                if (flWriterModif != null)
                {
                    flWriterModif.Close();
                }
            }
            // This end-of-stage report is also reached after an exception in the concatenation
            // block.
            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementConcatFichiers), Resource.Etape3Cs, Configurateur.ConfigTraitemenFichiersQUATEVIA);   //RENSEIGNE
            #endregion
            // Processing runs on the concatenated file only after the merge block has finished.
            // Its result decides both BooleenTraitementOK and the return value.
            if (!EtapeTraitement.Traitement())
            {
                BooleenTraitementOK = false;
                return false;
            }
            BooleenTraitementOK = true;
            return true;
        }

        /// <summary>
        /// Runs the automatic export of new invoices, then the automatic handling of invoice
        /// changes. Only a failure in the second step clears FicFactModifRsfaOK.
        /// </summary>
        public static bool GenererComparerArchiveComplet()
        {
            if (!InvoiceExporter.ExportAutoInvoices())
            {
                return false;
            }

            if (!InvoiceModifications.InvoiceModificationJob.ProcessAutomaticInvoiceChanges())
            {
                FicFactModifRsfaOK = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Method générant les rapports en html pour chaque actes modifies
        /// </summary>
        public static bool Rapport()
        {
            // Generates the final report through RapportPreface. It is not called by Lancer or
            // LancerGenerationAuto, so callers must run it after a treatment.
            if (!RapportPreface.GenererRapportFinal())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method réalisant la generation d'un fichier signature
        /// </summary>
        public static bool GenererFichierSignature()
        {
            //Edition du fichier de signature
            if (!GestionSignature.RecupererFichierSignature(Configurateur.ConfigCreerFichierSignTXT))
            {
                //Annulation du traitement
                return false;
            }

            // Returns true only when creating the signature file through GestionSignature
            // succeeded; a cancelled entry gives false.
            return true;
        }

        /// <summary>
        /// Stand-in for the hidden-string decoder (its table is not in the repository): decodes
        /// nothing and returns a placeholder built from the hidden value, never the real text.
        /// </summary>
        public static string e(string chaineMasquee)
        {
            // Returns the argument between a fixed prefix and a closing bracket. A null argument
            // gives the prefix followed directly by the bracket, because C# string concatenation
            // treats null as empty.
            return "[chaine masquee " + chaineMasquee + "]";
        }
        #endregion Methods
    }
}
