using System;
using System.IO;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier.Preface;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Commun.Ini;

namespace Quatevia.Pmsi.Lamda.Metier
{
    /// <summary>
    /// Classe pour les procedures principales de traitement.
    /// </summary>  
    public class Moteur
    {
        //**************************************************
        private static string _fichierSignatureArchiveEpmsiRecherche;
        /// <summary>
        /// Fichier du guide d'utilisation.
        /// </summary>
        public static string FicGuideUtilisation
        {
            get { return Moteur._ficGuideUtilisation; }
            set { Moteur._ficGuideUtilisation = value; }
        }

        /// <summary>
        /// The current form is static and shared by the whole application; null until a window
        /// assigns it.
        /// </summary>
        private static Form fenetreEnCours = null;

        public static Form FenetreEnCours
        {
            get 
            {
                return fenetreEnCours;
            }
            set
            {
                fenetreEnCours = value;
            }
        }

        /// <summary>
        /// Empty until InitialiserDoc builds the guide path from Directories.Doc.
        /// </summary>
        private static string _ficGuideUtilisation = string.Empty;

        private static string _fichierConfigLamda;
        /// <summary>
        /// Nom du fichier de config de l'appli
        /// </summary>
        public static string FichierConfigLamda
        {
            get { return Moteur._fichierConfigLamda; }
            set { Moteur._fichierConfigLamda = value; }
        }
        /// <summary>
        /// Accesseur en lecture/écriture du fichier de signature pour identification de l'archive ePMSI.
        /// </summary>
        public static string fichierSignatureArchiveEpmsiRecherche
        {
            get { return _fichierSignatureArchiveEpmsiRecherche; }
            set { _fichierSignatureArchiveEpmsiRecherche = value; }
        }

        //------------------------------------------------------------
        private static string _cheminAppliEpop;
        /// <summary>
        /// Chemin de l'application ePOP.
        /// </summary>
        public static string CheminAppliEpop
        {
            get { return _cheminAppliEpop; }
            set { _cheminAppliEpop = value; }
        }

        //--------------------------------------
        private static string _chaineSignatureArchiveEpmsiRecherche;
        /// <summary>
        /// Chaîne de la signature pour identification de l'archive ePMSI.
        /// </summary>
        public static string ChaineSignatureArchiveEpmsiRecherche
        {
            get { return _chaineSignatureArchiveEpmsiRecherche; }
            set { _chaineSignatureArchiveEpmsiRecherche = value; }
        }

        /// <summary>
        /// Booleen arret du traitement
        /// </summary>
        private static bool _arreterTraitement;
        /// <summary>
        /// Accesseur en lecture/écriture du booleen arret du traitement
        /// </summary>
        public static bool ArreterTraitement
        {
            // A shared flag that can be set from elsewhere to request that processing stop;
            // nothing here resets it.
            get { return Moteur._arreterTraitement; }
            set { Moteur._arreterTraitement = value; }
        }

        /// <summary>
        /// Pour traiter ou pas GENRSA
        /// </summary>
        private static bool _booleenTraitementGENRSA;
        /// <summary>
        /// Accesseur en lecture/écriture du booléen pour traiter ou pas GENRSA.
        /// </summary>
        public static bool BooleenTraitementGENRSA
        {
            get { return Moteur._booleenTraitementGENRSA; }
            set { Moteur._booleenTraitementGENRSA = value; }
        }

        /// <summary>
        /// La sauvegarde consolidée est elle transmise via un le nom du fichier sauvegarde précédente ?
        /// </summary>
        private static bool _booleenSauvConsolideeTransmise;
        /// <summary>
        /// La sauvegarde consolidée est elle transmise via un le nom du fichier sauvegarde précédente ?
        /// </summary>
        public static bool BooleenSauvConsolideeTransmise
        {
            get { return Moteur._booleenSauvConsolideeTransmise; }
            set { Moteur._booleenSauvConsolideeTransmise = value; }
        }

        /// <summary>
        /// La sauvegarde consolidée existe t'elle via un le nom du fichier sauvegarde précédente ?
        /// </summary>
        private static bool _booleenSauvConsolideeExiste;
        /// <summary>
        /// La sauvegarde consolidée existe t'elle via un le nom du fichier sauvegarde précédente ?
        /// </summary>
        public static bool BooleenSauvConsolideeExiste
        {
            get { return Moteur._booleenSauvConsolideeExiste; }
            set { Moteur._booleenSauvConsolideeExiste = value; }
        }

        /// <summary>
        /// La sauvegarde consolidée saisie est elle la bonne ?
        /// </summary>
        private static bool _booleenSignatureSauvConsolideeCorrecte;
        /// <summary>
        /// La sauvegarde consolidée saisie est elle la bonne ?
        /// </summary>
        public static bool BooleenSignatureSauvConsolideeCorrecte
        {
            get { return Moteur._booleenSignatureSauvConsolideeCorrecte; }
            set { Moteur._booleenSignatureSauvConsolideeCorrecte = value; }
        }

        /// <summary>
        /// Pour traiter ou pas PREFACE
        /// </summary>
        private static bool _booleenTraitementPREFACE;
        /// <summary>
        /// Accesseur en lecture/écriture du booléen pour traiter ou pas PREFACE.
        /// </summary>
        public static bool BooleenTraitementPREFACE
        {
            get { return Moteur._booleenTraitementPREFACE; }
            set { Moteur._booleenTraitementPREFACE = value; }
        }

        /// <summary>
        /// Booleen pour traiter ou pas actes complet
        /// </summary>
        private static bool _booleenTraitementFicActesComplet;
        /// <summary>
        /// Accesseur en lecture/écriture du booleen pour traiter ou pas actes complet
        /// </summary>
        public static bool BooleenTraitementFicActesComplet
        {
            get { return Moteur._booleenTraitementFicActesComplet; }
            set { Moteur._booleenTraitementFicActesComplet = value; }
        }

        /// <summary>
        /// Pour recherche des différences GENRSA
        /// </summary>
        private static bool _booleenRechercherDifferencesGENRSA;
        /// <summary>
        /// Accesseur en lecture/écriture du booléen pour recherche des différences GENRSA.
        /// </summary>
        public static bool BooleenRechercherDifferencesGENRSA
        {
            get { return Moteur._booleenRechercherDifferencesGENRSA; }
            set { Moteur._booleenRechercherDifferencesGENRSA = value; }
        }

        /// <summary>
        /// Traitement réussi ?
        /// </summary>
        private static bool _booleenTraitementReussi;
        /// <summary>
        /// Accesseur en lecture du booleen traitement réussi.
        /// </summary>
        public static bool BooleenTraitementReussi
        {
            get { return Moteur._booleenTraitementReussi; }
            set { Moteur._booleenTraitementReussi = value; }
        }

        /// <summary>
        /// Traitement réussi ?
        /// </summary>
        private static bool _booleenTraitementFicActesCompletReussi;
        /// <summary>
        /// Accesseur en lecture du booleen traitement réussi.
        /// </summary>
        public static bool BooleenTraitementFicActesCompletReussi
        {
            get { return Moteur._booleenTraitementFicActesCompletReussi; }
            set { Moteur._booleenTraitementFicActesCompletReussi = value; }
        }

        /// <summary>
        /// Fichier de la signature pour identification de l'archive ePMSI.
        /// </summary>
        public static string FichierSignatureEpmsRecherche
        {
            // Shares its backing field, _fichierSignatureEpmsiRecherche, declared further down.
            get { return Moteur._fichierSignatureEpmsiRecherche; }
            set { Moteur._fichierSignatureEpmsiRecherche = value; }
        }

        //************************
        private static string _chaineSignatureApplication;
        /// <summary>
        /// Chaîne de la signature pour identification de l'archive ePMSI.
        /// </summary>
        public static string ChaineSignatureApplication
        {
            get { return _chaineSignatureApplication; }
            set { _chaineSignatureApplication = value; }
        }

        /// <summary>
        /// Chaine du no finess
        /// </summary>
        private static string _chaineNoFiness;
        /// <summary>
        /// Accesseur en lecture/écriture du no finess
        /// </summary>
        public static string ChaineNoFiness
        {
            get { return Moteur._chaineNoFiness; }
            set { Moteur._chaineNoFiness = value; }
        }

        /// <summary>
        /// Utilisation du rep par defaut
        /// </summary>
        private static bool _utilisationRepDefaut;
        /// <summary>
        /// Utilisation du rep par defaut
        /// </summary>
        public static bool UtilisationRepDefaut
        {
            get { return Moteur._utilisationRepDefaut; }
            set { Moteur._utilisationRepDefaut = value; }
        }

        private static string _chaineSignatureArchiveLamda;
        /// <summary>
        /// Chaîne de la signature pour identification de l'archive ePMSI.
        /// </summary>
        public static string ChaineSignatureArchiveLamda
        {
            get { return _chaineSignatureArchiveLamda; }
            set { _chaineSignatureArchiveLamda = value; }
        }

        /// <summary>
        /// Accesseur en lecture/écriture du dossier de sauvegarde de la recherche.
        /// </summary>
        public static string DossierSauvegardeRecherche
        {
            // Backed by _dossierSauvegarde, declared further down in the class.
            get { return _dossierSauvegarde; }
            set { _dossierSauvegarde = value; }
        }

        //*************************
        private static string _dossierSauvegardeLamda;
        /// <summary>
        /// Accesseur en lecture/écriture du dossier de sauvegarde des fichiers LAMDA.
        /// </summary>
        public static string DossierSauvegardeLamda
        {
            get { return _dossierSauvegardeLamda; }
            set { _dossierSauvegardeLamda = value; }
        }

        //********************
        private static string _chaineNomFichierSauvegardeConsolidee;
        /// <summary>
        /// Chaîne du nom de la sauvegarde consolidee .
        /// </summary>
        public static string ChaineNomFichierSauvegardeConsolidee
        {
            get { return _chaineNomFichierSauvegardeConsolidee; }
            set { _chaineNomFichierSauvegardeConsolidee = value; }
        }

        private static string _chaineSignatureSauvegardeConsolidee;
        /// <summary>
        /// Chaîne de la signature pour identification de la sauvegarde consolidee.
        /// </summary>
        public static string ChaineSignatureSauvegardeConsolidee
        {
            get { return _chaineSignatureSauvegardeConsolidee; }
            set { _chaineSignatureSauvegardeConsolidee = value; }
        }

        private static string _chaineNomFichierSauvegardeConsolideePrecedente;
        /// <summary>
        /// Chaîne du nom de la sauvegarde consolidee precedente.
        /// </summary>
        public static string ChaineNomFichierSauvegardeConsolideePrecedente
        {
            get { return _chaineNomFichierSauvegardeConsolideePrecedente; }
            set { _chaineNomFichierSauvegardeConsolideePrecedente = value; }
        }

        private static string _chaineSignatureSauvegardeConsolideePrecedente;
        /// <summary>
        /// Chaîne de la signature pour identification de la sauvegarde consolidee precedente.
        /// </summary>
        public static string ChaineSignatureSauvegardeConsolideePrecedente
        {
            get { return _chaineSignatureSauvegardeConsolideePrecedente; }
            set { _chaineSignatureSauvegardeConsolideePrecedente = value; }
        }

        //********************
        private static string _chaineNomFichierSauvegardeRecherche;
        /// <summary>
        /// Chaîne du nom de la sauvegarde.
        /// </summary>
        public static string ChaineNomFichierSauvegardeRecherche
        {
            get { return _chaineNomFichierSauvegardeRecherche; }
            set { _chaineNomFichierSauvegardeRecherche = value; }
        }


        private static string _chaineNomFichierSauvegardeGENRSAMaj;
        /// <summary>
        /// Chaîne du nom de la sauvegarde de la maj GENRSA.
        /// </summary>
        public static string ChaineNomFichierSauvegardeGENRSAMaj
        {
            get { return _chaineNomFichierSauvegardeGENRSAMaj; }
            set { _chaineNomFichierSauvegardeGENRSAMaj = value; }
        }

        /// <summary>
        /// Chaîne du nom de la sauvegarde LAMDA.
        /// </summary>
        private static string _chaineNomFichierSauvegardeLAMDA;
        /// <summary>
        /// Accesseur en lecture/écriture de la chaîne du nom de la sauvegarde LAMDA.
        /// </summary>
        public static string ChaineNomFichierSauvegardeLAMDA
        {
            get { return _chaineNomFichierSauvegardeLAMDA; }
            set { _chaineNomFichierSauvegardeLAMDA = value; }
        }

        //********************
        private static string _chaineRacineNomFichier = string.Empty;
        /// <summary>
        /// Racine du nomfichier
        /// </summary>
        public static string ChaineRacineNomfichier
        {
            get { return _chaineRacineNomFichier; }
            set { _chaineRacineNomFichier = value; }
        }

        //********************
        private static string _chaineRacineNomTraitement;
        /// <summary>
        /// Racine du nomfichier
        /// </summary>
        public static string ChaineRacineNomTraitement
        {
            get { return _chaineRacineNomTraitement; }
            set { _chaineRacineNomTraitement = value; }
        }

        //--------------------------------------
        private static string _dossierSauvegarde;

        //********************
        private static string _chaineRacineNomTraitementEnvoi;
        /// <summary>
        /// Racine du nomfichier
        /// </summary>
        public static string ChaineRacineNomTraitementEnvoi
        {
            get { return _chaineRacineNomTraitementEnvoi; }
            set { _chaineRacineNomTraitementEnvoi = value; }
        }

        private static string _chaineSignatureDatim;
        /// <summary>
        /// Chaîne de la signature pour identification du datim.
        /// </summary>
        public static string ChaineSignatureDatim
        {
            get { return _chaineSignatureDatim; }
            set { _chaineSignatureDatim = value; }
        }

        private static string _fichierSignatureDatim;
        /// <summary>
        /// Fichier de la signature pour identification du datim.
        /// </summary>
        public static string FichierSignatureDatim
        {
            get { return _fichierSignatureDatim; }
            set { _fichierSignatureDatim = value; }
        }

        //---------------------------------
        private static string _fichierSignatureEpmsiRecherche;

        //---------------------------------
        private static string _chainePeriode;
        /// <summary>
        /// Chaine de la periode.
        /// </summary>
        public static string ChainePeriode
        {
            get { return _chainePeriode; }
            set { _chainePeriode = value; }
        }

        private static string _chaineAnnee;
        /// <summary>
        /// Chaine de l'annee.
        /// </summary>
        public static string ChaineAnnee
        {
            get { return _chaineAnnee; }
            set { _chaineAnnee = value; }
        }

        private static string _chaineIntitulePeriode;
        /// <summary>
        /// Chaine de l'intitulé Période.
        /// </summary>
        public static string ChaineIntitulePeriode
        {
            get { return _chaineIntitulePeriode; }
            set { _chaineIntitulePeriode = value; }
        }

        private static string _appliConcernee;
        /// <summary>
        /// Appli concernee.
        /// </summary>
        public static string AppliConcernee
        {
            get { return Moteur._appliConcernee; }
            set { Moteur._appliConcernee = value; }
        }

        private static string _repTravail;
        /// <summary>
        /// RepTravail.
        /// </summary>
        public static string RepTravail
        {
            get { return Moteur._repTravail; }
            set { Moteur._repTravail = value; }
        }

        private static string _repSauvegarde;
        /// <summary>
        /// RepSauvegarde.
        /// </summary>
        public static string RepSauvegarde
        {
            get { return Moteur._repSauvegarde; }
            set { Moteur._repSauvegarde = value; }
        }

        //------------------------------------------------------------------------------
        private static bool _booleenRetransmission;
        /// <summary>
        /// Accesseur en lecture/écriture du booleen retransmission.
        /// </summary>
        public static bool BooleenRetransmission
        {
            get { return _booleenRetransmission; }
            set { _booleenRetransmission = value; }
        }

        private static int _entierTempsCalcule;
        /// <summary>
        /// Accesseur en lecture/écriture du temps TotalCalcule
        /// </summary>
        public static int EntierTempsCalcule
        {
            get { return Moteur._entierTempsCalcule; }
            set { Moteur._entierTempsCalcule = value; }
        }

        private static int _entierTempsCalculeTotal;
        /// <summary>
        /// Accesseur en lecture/écriture du temps TotalCalcule
        /// </summary>
        public static int EntierTempsCalculeTotal
        {
            get { return Moteur._entierTempsCalculeTotal; }
            set { Moteur._entierTempsCalculeTotal = value; }
        }

        private static bool _fermerLAMDA;
        /// <summary>
        /// Accesseur en lecture/écriture fermer LAMDA
        /// </summary>
        public static bool FermerLAMDA
        {
            get { return Moteur._fermerLAMDA; }
            set { Moteur._fermerLAMDA = value; }
        }

        /// <summary>
        /// Boolean pour transfert no finess
        /// </summary>
        private static bool _changementNoFiness;
        /// <summary>
        /// Accesseur en lecture/écriture du booléen
        /// </summary>
        public static bool ChangementNoFiness
        {
            get { return Moteur._changementNoFiness; }
            set { Moteur._changementNoFiness = value; }
        }

        /// <summary>
        /// No finess d'envoi
        /// </summary>
        private static string _chaineNoFinessEnvoi;
        /// <summary>
        /// Accesseur en lecture/écriture du no finess d'envoi
        /// </summary>
        public static string ChaineNoFinessEnvoi
        {
            get { return Moteur._chaineNoFinessEnvoi; }
            set { Moteur._chaineNoFinessEnvoi = value; }
        }

        /// <summary>
        /// Boolean pour fusion No Finess : evolution v2.3.1.0
        /// </summary>
        private static bool _fusionEtab;
        /// <summary>
        /// Accesseur en lecture/écriture du booléen
        /// </summary>
        public static bool FusionEtab
        {
            get { return Moteur._fusionEtab; }
            set { Moteur._fusionEtab = value; }
        }
        private static int _moisDerniereValidationRegion;
        /// <summary>
        /// Mois de la dernière validation régionale (-1 si la recherche a échoué).
        /// </summary>
        public static int MoisDerniereValidationRegion
        {
            get { return Moteur._moisDerniereValidationRegion; }
            set { Moteur._moisDerniereValidationRegion = value; }
        }

        /// <summary>
        /// Message affiché au démarrage quand InitialiseRepTravailSvg échoue.
        /// </summary>
        public static string lgl_mess_err_RepTravail = "Les répertoires de travail et de sauvegarde du LAMDA n'ont pas pu être créés." + Environment.NewLine + "Vérifiez RepTravail et RepSauvegarde dans le fichier LamdaUI.exe.config.";

        #region Constructeurs

        public Moteur()
        {
        }

        /// <summary>
        /// Constructeur à 3 parametres
        /// </summary>
        /// <param name="leFiness"></param>
        /// <param name="progressBar"></param>
        /// <param name="msgLabel"></param>
        public Moteur(string leFiness, ProgressBar progressBar, Label msgLabel)
        {
            // This constructor sets static state: the FINESS and the progress controls are shared
            // by every Moteur and by Suivi, and the last constructed instance wins.
            Moteur.ChaineNoFiness = leFiness;
            Suivi.ProgressBarMainForm = progressBar;
            Suivi.MsgLabel = msgLabel;
        }
        #endregion

        #region Méthodes
        #region Méthodes publiques

        /// <summary>
        /// Initialisation REP des repertoires de travail et sauvegarde d après le rep racine
        /// </summary>
        /// <returns></returns>
        public static bool InitialiseRepTravailSvg()
        {
            string MessageErreur;
            try
            {
                // Evol v.2.6.2.0  1) Si Repsauvegarde pas vide et rep travail non vide
                if (RepSauvegarde != string.Empty && RepTravail != string.Empty)
                {
                    // The backup root is created only in this branch, the only case where a
                    // user-supplied backup folder is passed in.
                    Directories.RecalculeRepertoire(RepTravail, RepSauvegarde);
                    //si racine du rep sav n existe pas => creation
                    if (!Directory.Exists(Directories.RepSauvegarde))
                    {
                        Directory.CreateDirectory(Directories.RepSauvegarde);
                    }
                }
                // RepSauvegarde vide non vide
                else if (RepSauvegarde == string.Empty && RepTravail != string.Empty)
                {
                    Directories.RecalculeRepertoire(RepTravail);
                }
                else
                {
                    Directories.RecalculeRepertoire();
                }

                // The working folder and the Lamda folder are checked after the recomputation, so
                // they are created in whatever layout was chosen above.
                if (!Directory.Exists(Directories.RepTravail))
                {
                    Directory.CreateDirectory(Directories.RepTravail);
                }

                if (!Directory.Exists(Directories.Lamda))
                {
                    Directory.CreateDirectory(Directories.Lamda);
                }
                Directory.CreateDirectory(Directories.WksDir);


                //--------------repertoires  prefaceADC-------------
                if (!Directory.Exists(Directories.SvgLamda))
                {
                    Directory.CreateDirectory(Directories.SvgLamda);
                }

                //--------------repertoires GENRSA-------------
                if (!Directory.Exists(Directories.SvgLamda))
                {
                    Directory.CreateDirectory(Directories.SvgLamda);
                }
                // The GENRSA backup folders, plain and consolidated, are created only when the
                // application concerned is exactly "GENRSA"; the comparison is case-sensitive.
                if (AppliConcernee == "GENRSA")
                {
                    if (!Directory.Exists(Directories.SvgLamdaGenrsa))
                    {
                        Directory.CreateDirectory(Directories.SvgLamdaGenrsa);
                    }
                    if (!Directory.Exists(Directories.SvgGenrsaConsolidee))
                    {
                        Directory.CreateDirectory(Directories.SvgGenrsaConsolidee);
                    }
                }
                // Any exception from directory creation, such as access denied or an invalid path,
                // is caught below, shown to the user and turned into false rather than thrown.
                return true;
            }
            catch (Exception e)
            {
                MessageErreur = "Une erreur s'est produite à la création des répertoires de sauvegarde du LAMDA & GENRSA";
                MessageErreur += "dans le répertoire :";
                MessageErreur = MessageErreur + Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(MessageErreur, "Erreur répertoires Sauvegarde LAMDA & GENRSA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }


        }

        #region Méthodes statiques

        #region Méthodes d'instance statiques

        /// <summary>
        /// Initialisation du module
        /// </summary>
        /// <returns></returns>
        public static bool InitialiserMoteur()
        {
            Quatevia.Pmsi.Commun.Ini.IniFile configIni = new IniFile(FichierConfigLamda);
            string MessageErreur;
            // The configuration must be read first, since the period, year and FINESS checks below
            // test the values that LireParametrage has just loaded.
            if (!LireParametrage())
            {
                MessageErreur = "Impossible de lancer le LAMDA." + Environment.NewLine + "Vérifier le fichier lamda.config";
                MessageBox.Show(MessageErreur, "Paramétrage non lu", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Répertoire de Travail
            if (!Directory.Exists(Directories.RepTravail))
            {
                Directory.CreateDirectory(Directories.RepTravail);
            }

            // Période
            if (ChainePeriode == "")
            {
                MessageErreur = "La période doit être pré-sélectionnée. Merci de vérifier dans le fichier lamda.config.";
                MessageBox.Show(MessageErreur, "Période manquante", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Finess géographique
            if (ChaineNoFiness == "")
            {
                MessageErreur = "Le numéro FINESS doit être renseigné. Merci de vérifier dans le fichier lamda.config.";
                MessageBox.Show(MessageErreur, "Numéro FINESS Manquant", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Racine
            ChaineRacineNomfichier = ChaineNoFiness + "_lamda.xml";
            // Modif V2.5.23.0
            ChaineRacineNomTraitement = ChaineNoFiness + "_" + ChaineAnnee + "_" + ChainePeriode + "_";
            // Base Sqlite
            Quatevia.Pmsi.Lamda.Donnees.paramSQLite.RepTravail = Directories.Lamda + @"\";
            // The path has to be recomputed after paramSQLite.RepTravail is set to
            // Directories.Lamda, otherwise the base location would still follow the previous
            // working folder.
            string baseSQLite = Quatevia.Pmsi.Lamda.Donnees.paramSQLite.RecalculeCheminBase();

            // Création du répertoire sys
            if (!Directory.Exists(Directories.SysDir))
            {
                Directory.CreateDirectory(Directories.SysDir);
            }

            // Création du répertoire de Base afin de ranger la base sqlite
            if (!Directory.Exists(Quatevia.Pmsi.Lamda.Donnees.paramSQLite.RepTravail + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.repBaseSQLite))
            {
                Directory.CreateDirectory(Quatevia.Pmsi.Lamda.Donnees.paramSQLite.RepTravail + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.repBaseSQLite);
            }

            // Creation de la base
            if (File.Exists(baseSQLite))
            {
                // The database file is deleted before every start, so each launch begins with an
                // empty SQLite base built by GestionBase.CreationBase; nothing from a previous
                // session is kept in it.
                File.Delete(baseSQLite);
            }
            // A failed creation returns false with no message here; the caller decides what to
            // show.
            if (!GestionBase.CreationBase())
            {
                return false;
            }
        
            // Fin
            return true;

        }

        /// <summary>
        /// Initialiser le Doc
        /// </summary>
        public static void InitialiserDoc()
        {
            // Guide d'utilisation
            FicGuideUtilisation = Directories.Doc + "Guide_d_utilisation_LAMDA.pdf";
        }

        /// <summary>
        /// Lire le fichier de paramétrage de l'Epmsi
        /// </summary>
        public static bool LireParametrage()
        {
            try
            {
                Quatevia.Pmsi.Commun.Ini.IniFile configIni = new IniFile(FichierConfigLamda);
                // Values are copied from the "lamda" section of the configuration file and from
                // the [GENRSA] and [INTERFACE] keys that the forms write; the "moteur" section is
                // read by LireParametrageMoteur instead.
                ChaineIntitulePeriode = configIni.Lit("lamda", "IntitulePeriode");
                ChaineAnnee = configIni.Lit("lamda", "Annee");
                ChainePeriode = configIni.Lit("lamda", "Periode");

                // Numéro finess
                ChaineNoFiness = configIni.Lit("lamda", "finess");

                // Signature de l'archive GENRSA
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierSignatureArchiveEpmsi = configIni.Lit("GENRSA", "FichierSignature");

                //Savoir si le rep par defaut doit etre utilisé
                bool booleanUtilitaire = true;
                // The value read from the INI is parsed leniently: when the text is not "true" or
                // "false" in any casing, TryParse sets the flag to false, whatever its initial
                // value.
                bool.TryParse(configIni.Lit("GENRSA", "UtilisationRepDefaut").ToString(), out booleanUtilitaire);
                UtilisationRepDefaut = booleanUtilitaire;

                // Preface
                Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactNewInterface = configIni.Lit("INTERFACE", "ActesNouveaux");
                Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactModifInterface = configIni.Lit("INTERFACE", "ActesModifies");
                Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FicFactCompletInterface = configIni.Lit("INTERFACE", "FichierComplet");
                Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.DossSauvPREFACE = configIni.Lit("INTERFACE", "DossierSauvegarde");

                // On lit le fichier de paramétrage
                Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.FichierSignatureArchiveEpmsi = configIni.Lit("INTERFACE", "FichierSignature");


                // Returns true once every key has been read; an exception from the INI reader ends
                // in the message below and false.
                return true;
            }
            catch (Exception e)
            {
                String MessageErreur = "Une erreur s'est produite à la lecture du fichier de paramétrage de l'Incohérence lamda.config";

                MessageErreur = MessageErreur + Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(MessageErreur, "Erreur de lecture du fichier", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Lire le fichier de paramétrage de l'Epmsi
        /// </summary>
        public static bool LireParametrageMoteur()
        {
            try
            {
                Quatevia.Pmsi.Commun.Ini.IniFile configIni = new IniFile(FichierConfigLamda);
                // This variant reads the "moteur" section and, unlike LireParametrage, also loads
                // the application concerned and both root folders used by InitialiseRepTravailSvg.
                ChaineIntitulePeriode = configIni.Lit("moteur", "IntitulePeriode");
                ChaineAnnee = configIni.Lit("moteur", "Annee");
                ChainePeriode = configIni.Lit("moteur", "Periode");

                // Numéro finess
                ChaineNoFiness = configIni.Lit("moteur", "finess");
                AppliConcernee = configIni.Lit("moteur", "AppliConcernee");
                RepTravail = configIni.Lit("moteur", "RepTravail");
                RepSauvegarde = configIni.Lit("moteur", "RepSauvegarde");
             
                return true;
            }
            catch (Exception e)
            {
                String MessageErreur = "Une erreur s'est produite à la lecture du fichier de paramétrage de l'Incohérence lamda.config";

                MessageErreur = MessageErreur + Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(MessageErreur, "Erreur de lecture du fichier", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Effectue le contrôle des saisies
        /// </summary>
        /// <returns></returns>
        public static bool VerifierSaisie()
        {
            string MessageErreur;
            try
            {
                MessageErreur = string.Empty;
                // The FINESS is checked first: when empty or rejected by Controle.Finess, the
                // method returns false before any GENRSA or PREFACE check.
                if (ChaineNoFiness != string.Empty)
                {
                    if (!Controle.Finess(ChaineNoFiness))
                    {
                        MessageErreur = "Le Fichier de sauvegarde de l'archive ePMSI recherchée " + Environment.NewLine + " n'a pas le bon format. Saisissez l archive ePMSI appropriée.";
                        MessageBox.Show(MessageErreur, "Format incorrect", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else
                {
                    MessageErreur = "Le n° Finess doit être renseigné. Merci de vérifier dans LAMDA.config.";
                    MessageBox.Show(MessageErreur, "Numéro Finess Manquant", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // GENRSA
                if (BooleenTraitementGENRSA)
                {
                    // Sortie
                    if (string.IsNullOrEmpty(MoteurGenrsa.DossSauvGENRSA))
                    {
                        MoteurGenrsa.DossSauvGENRSA = Directories.AppData + @"epmsi\LAMDA\Archives\";
                    }
                    if (!string.IsNullOrEmpty(MoteurGenrsa.DossSauvGENRSA) && !Directory.Exists(MoteurGenrsa.DossSauvGENRSA))
                    {
                        MessageErreur = "Le Dossier de sauvegarde de GENRSA " + Environment.NewLine + "n'existe pas. Saisissez un dossier appropié.";
                        MessageBox.Show(MessageErreur, "Dossier de sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }


                }
                
                
                // Contrôle des dossiers pour PREFACE
                //--------------------------------------
                if (BooleenTraitementPREFACE)
                {
                    // At least one of the new or modified invoice files must be given; either one
                    // alone is enough.
                    if (string.IsNullOrEmpty(MoteurPreface.FicFactNewInterface) && string.IsNullOrEmpty(MoteurPreface.FicFactModifInterface))
                    {
                        MessageErreur = "Le Dossier nouvelles et/ou factures modifiées doit être renseigné. Impossible de traiter ces interfaces.";
                        MessageBox.Show(MessageErreur, "Aucun dossier", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                 //Fichier New doit exister s'il est renseigné
                //-------------------------------------------
                    if (!string.IsNullOrEmpty(MoteurPreface.FicFactNewInterface))
                    {
                        if (!File.Exists(MoteurPreface.FicFactNewInterface))
                        {
                            MessageErreur = "Le Fichier nouvelles factures n'existe pas. Impossible de traiter cette interface.";
                            MessageBox.Show(MessageErreur, "Fichier inexistant", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        MoteurPreface.BooleenPresenceFacturesNouvelles = true;
                    }
                    else
                    {
                        MoteurPreface.BooleenPresenceFacturesNouvelles = false;
                    }

                    //Fichier Modif doit exister s'il est renseigné
                    if (!string.IsNullOrEmpty(MoteurPreface.FicFactModifInterface))
                    {
                        if (!File.Exists(MoteurPreface.FicFactModifInterface))
                        {
                            MessageErreur = "Le Fichier factures modifiées factures n'existe pas. Impossible de traiter cette interface.";
                            MessageBox.Show(MessageErreur, "Fichier inexistant", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        MoteurPreface.BoleenPresenceFacturesModifiees = true;
                    }
                    else
                    {
                        MoteurPreface.BoleenPresenceFacturesModifiees = false;
                    }

                    // The final answer then depends only on the output folder check.
                    return ControlerDossierSorti();
                }

                // Contrôle des dossiers pour preface complet
                //--------------------------------------
                if (BooleenTraitementFicActesComplet)
                {
                    // Le complet doit etre renseigné
                    if (string.IsNullOrEmpty(MoteurPreface.FicFactCompletInterface))
                    {
                        MessageErreur = "Le Dossier factures complet doit être renseigné. Impossible de traiter cette interface.";
                        MessageBox.Show(MessageErreur, "Aucun dossier", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // Fichier FactCompletInterface doit exister s'il est renseigné
                    //-------------------------------------------
                    if (!string.IsNullOrEmpty(MoteurPreface.FicFactCompletInterface))
                    {
                        if (!File.Exists(MoteurPreface.FicFactCompletInterface))
                        {
                            MessageErreur = "Le Fichier factures complet n'existe pas. Impossible de traiter cette interface.";
                            MessageBox.Show(MessageErreur, "Fichier inexistant", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        MoteurPreface.BooleenPresenceFactComplet = true;
                    }
                    else
                    {
                        MoteurPreface.BooleenPresenceFactComplet = false;
                    }

                    return ControlerDossierSorti();
                }
            }
            catch (Exception e)
            {
                MessageErreur = "Une erreur s'est produite à la vérification des saisies";
                MessageErreur = MessageErreur + Environment.NewLine + Environment.NewLine;
                MessageErreur += e.Message;
                MessageBox.Show(MessageErreur, "Erreur de saisie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Reached when neither PREFACE nor the complete mode is requested, once the FINESS and
            // the optional GENRSA checks have passed.
            return true;
        } 
        
        /// <summary>
        /// Controler le dossier de sortie
        /// </summary>
        /// <returns></returns>
        private static bool ControlerDossierSorti()
        {

            //Sortie (DossSauvPREFACE)
            //-----------------------
            if (string.IsNullOrEmpty(MoteurPreface.DossSauvPREFACE))
            {
                MoteurPreface.DossSauvPREFACE = Directories.AppData + @"epmsi\LAMDA\Archives\";
            }
            if (!string.IsNullOrEmpty(MoteurPreface.DossSauvPREFACE) && !Directory.Exists(MoteurPreface.DossSauvPREFACE))
            {
                string MessageErreur = "Le Dossier de sauvegarde LAMDA n'existe pas. Saisissez un dossier appropié :" + Environment.NewLine + MoteurPreface.DossSauvPREFACE;
                MessageBox.Show(MessageErreur, "Dossier de sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }
        #endregion

        #region Méthodes d'initialisation statiques

        /// <summary>
        /// Initialise la racine à partir des paramètres
        /// </summary>
        public static void InitialiseRacineNomTraitement()
        {
            // Same pattern as in InitialiserMoteur, FINESS_year_period_; call it again after the
            // FINESS, year or period change so that the root stays in line with them.
            ChaineRacineNomTraitement = ChaineNoFiness + "_" + ChaineAnnee + "_" + ChainePeriode + "_";
        }

        #endregion
        #endregion
        #endregion
        #endregion
    }
}
