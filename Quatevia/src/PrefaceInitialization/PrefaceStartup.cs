using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;

using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Exceptions;

using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Preface;

namespace PrefaceInitialization
{
  /// <summary>
  ///   Contient toutes les méthodes concernant l'initialisation des variables de travail de l'application
  /// </summary>
  class PrefaceStartup
  {
    #region INIT VAR PREFACE

    /// <summary>
    /// NoInlining keeps this method as its own frame in the call stack. The same attribute is
    /// applied to every method in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static Boolean TryRunPreface()
    {
      // The message is built only on failure, just before it is shown.
      String LastError;
      try
      {
        // The folders are prepared before any file path is set. Every working, log and archive
        // path built afterwards points into these folders. Any exception from creating or emptying
        // a folder stops the run here, before the variables are initialised or the disk is
        // mounted.
        initGestionFichier();

        if (!initVarTravail())
        {
          return false;
        }

        // Monte le fichier fin pour la gestion des formats spéciaux
        MonterFichierFin();


        // True is returned only after the folders are ready, the paths and counters are set, and
        // the disk has been remounted.
        return true;
      }
      catch (Exception ex)
      {
        // Any exception thrown during folder setup, path setup or the disk remount ends up here.
        // The user sees one warning whose first line names the loading step and whose body carries
        // the exception message. The method then returns false instead of passing the exception
        // on.
        LastError = "Erreur : Chargement des variables de travail";
        // Two line breaks leave a blank line between the fixed heading and the exception text in
        // the message box.
        LastError = LastError + Environment.NewLine + Environment.NewLine + ex.Message;
        MessageBox.Show(LastError, "Lecture Options !", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        // Callers only receive false and never the exception itself, so the warning shown above is
        // the only trace of the cause.
        return false;
      }
    }

    /// <summary>
    /// Définit la structure des sous répertoires de l'application
    /// Crée les répertoires absents, supprime les fichiers existants dans les autres
    ///     - Répertoire de travail
    ///     - Répertoire  d'archivage des fichiers de sauvegarde IN
    ///     - Répertoire  d'archivage des fichiers de sauvegarde OUT
    ///     - Répertoire  WKS_PREFACE
    ///     - Répertoire  des fichiers temporaires
    ///     - Répertoire  des fichiers LOG/ERR
    ///     - Répertoire  de sauvegarde dans répertoire /In
    ///     - Répertoire  de sauvegarde dans le répertoire /Out
    ///     - Répertoire  des rapports
    ///     - Répertoire  de sauvegarde (créé uniquement, jamais vidé)
    ///     - Répertoires d'export
    /// </summary>   
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void initGestionFichier()
    {
      //-----------------------------------------------------------------------
      // LE REPERTOIRE DE TRAVAIL TERMINE POUR LA SAUVEGARDE
      // Répertoire de travail      
      //-----------------------------------------------------------------------
      if (!Directory.Exists(RepPreface.RepTravailPreface))
      {
        // Creating the folder also creates any missing parent folders in its path.
        Directory.CreateDirectory(RepPreface.RepTravailPreface);
      }
      else
      {
        // If the working folder already exists, its files are emptied so that temporary files from
        // an earlier run cannot be mixed with this run's files. If it is absent, it is only
        // created.
        Dossier.SupprimeFichiers(RepPreface.RepTravailPreface);
      }

      //-----------------------------------------------------------------------
      // LE REPERTOIRE DE SAUVEGARDE DES FICHIERS MAX IN REUSSIS (.RSA) / IN      
      //-----------------------------------------------------------------------
      if (!Directory.Exists(RepPreface.SauvInArchive))
      {
        Directory.CreateDirectory(RepPreface.SauvInArchive);
      }
      else
      {
        // The input archive folder is emptied at each run, so it only ever holds the files of the
        // current run.
        Dossier.SupprimeFichiers(RepPreface.SauvInArchive);
      }

      //-----------------------------------------------------------------------
      // LE REPERTOIRE DE SAUVEGARDE DES FICHIERS MAX OUT REUSSIS  (.RSA) / OUT    
      //-----------------------------------------------------------------------
      if (!Directory.Exists(RepPreface.SauvOutArchive))
      {
        Directory.CreateDirectory(RepPreface.SauvOutArchive);
      }
      else
      {
        // The output archive folder is emptied at each run, in the same way as the input archive.
        Dossier.SupprimeFichiers(RepPreface.SauvOutArchive);
      }

      //-----------------------------------------------------------------------
      // LE REPERTOIRE DE TRAVAIL : WKS_PREFACE
      // Répertoire de travail      
      //-----------------------------------------------------------------------
      if (!Directory.Exists(RepPreface.WksPreface))
      {
        Directory.CreateDirectory(RepPreface.WksPreface);
      }
      else
      {
        // Files left in WKS_PREFACE from an earlier run are removed before processing starts.
        Dossier.SupprimeFichiers(RepPreface.WksPreface);
      }

      //-----------------------------------------------------------------------
      // LE REPERTOIRE DE TRAVAIL : WKS_TEMP
      //-----------------------------------------------------------------------
      if (!Directory.Exists(RepPreface.WksTemp))
      {
        Directory.CreateDirectory(RepPreface.WksTemp);
      }
      else
      {
        // Files left in the temporary folder from an earlier run are removed before processing
        // starts.
        Dossier.SupprimeFichiers(RepPreface.WksTemp);
      }

      //-----------------------------------------------------------------------
      // REPERTOIRE DE SAUVEGARDE DES LOG/ERR  
      //-----------------------------------------------------------------------
      if (!Directory.Exists(RepPreface.RepLogPreface))
      {
        Directory.CreateDirectory(RepPreface.RepLogPreface);
      }
      else
      {
        // The log folder is emptied, so the LOG, ERR and report files named in initVarTravail
        // never carry lines from an earlier run.
        Dossier.SupprimeFichiers(RepPreface.RepLogPreface);
      }

      //-----------------------------------------------------------------------
      // REPERTOIRE DE SAUVEGARDE DES FICHIERS RSF REUSSIS EN FACTURATION
      //-----------------------------------------------------------------------
      if (!Directory.Exists(RepPreface.SauvIn))
      {
        Directory.CreateDirectory(RepPreface.SauvIn);
      }
      else
      {
        // Files from an earlier run are removed from the In save folder.
        Dossier.SupprimeFichiers(RepPreface.SauvIn);
      }

      //-----------------------------------------------------------------------
      // REPERTOIRE DE SAUVEGARDE DES FICHIERS RSFA REUSSIS EN FACTURATION
      //-----------------------------------------------------------------------
      if (!Directory.Exists(RepPreface.SauvOut))
      {
        Directory.CreateDirectory(RepPreface.SauvOut);
      }
      else
      {
        // Files from an earlier run are removed from the Out save folder.
        Dossier.SupprimeFichiers(RepPreface.SauvOut);
      }

      //-----------------------------------------------------------------------
      // REPERTOIRE DE SAUVEGARDE DES RAPPORTS       
      //-----------------------------------------------------------------------
      if (!Directory.Exists(RepPreface.RapportPreface))
      {
        Directory.CreateDirectory(RepPreface.RapportPreface);
      }
      else
      {
        // Reports from an earlier run are removed.
        Dossier.SupprimeFichiers(RepPreface.RapportPreface);
      }

      //-----------------------------------------------------------------------
      // LE REPERTOIRE DE SAUVEGARDE DES FICHIERS DANS LE REPERTOIRE DE SAUVEGARDE
      //-----------------------------------------------------------------------      
      if (!Directory.Exists(RepPreface.SauvegardePreface))
      {
        // This is the only folder that is created when absent but never emptied when present.
        // Saved files therefore survive from one run to the next, unlike every other folder
        // handled here.
        Directory.CreateDirectory(RepPreface.SauvegardePreface);
      }

      //-----------------------------------------------------------------------
      // LE REPERTOIRE D EXPORT DES FICHIERS DANS LE REPERTOIRE D'EXPORT
      //-----------------------------------------------------------------------      
      if (!Directory.Exists(RepPreface.ExportPreface))
      {
        Directory.CreateDirectory(RepPreface.ExportPreface);
      }
      else
      {
        // Files from an earlier run are removed from the export folder.
        Dossier.SupprimeFichiers(RepPreface.ExportPreface);
      }

      // ExportPreface and ExporterPreface are handled as two separate folders, and each one is
      // created or emptied on its own.
      if (!Directory.Exists(RepPreface.ExporterPreface))
      {
        Directory.CreateDirectory(RepPreface.ExporterPreface);
      }
      else
      {
        // This second export folder is emptied in the same way as the first.
        Dossier.SupprimeFichiers(RepPreface.ExporterPreface);
      }
    }

    /// <summary>
    /// Définit les noms des fichiers utilisés par le traitement et initialise les variables de contrôle
    /// </summary>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static Boolean initVarTravail()
    {
      //--------------------------------------------------------
      // Déclaration des fichiers de travail    
      //-------------------------------------------------------- 
      // Sert de fichier de travail pour  
      //    la liste des factures NOUVELLES issues du RSF, recopié dans le fichier archive des anomalies à la fin du traitement
      //    contient les patients rejetés non encore traités (à l'issue du traitement, si aucune erreur)
      MoteurPreface.FicFactNewListe = RepPreface.RepTravailPreface + "tmpListeNouv.tmp";

      // Sert de fichier de travail pour  
      //    la liste des facture MODIFIEES issues du RSF, recopié dans le fichier archive des anomalies à la fin du traitement
      //    no_ent,no_seq,no_mod,no_eta,exercic,num_pat,Nom
      MoteurPreface.FicFactModifListe = RepPreface.RepTravailPreface + "tmpListeModif.tmp";

      // Nom d'un fichier de rapport éventuellement nécessaire
      MoteurPreface.FicFactRapportAuto = RepPreface.RepTravailPreface + "tmRapportAut.tmp";

      // Sert de fichier de travail pour  
      //    la liste des facture NOUVELLES issues du RSF, recopié dans le fichier archive des anomalies à la fin du traitement
      //    contient les patients rejetés non encore traités (à l'issue du traitement, si aucune erreur)
      MoteurPreface.FicFactNewAutoListe = RepPreface.RepTravailPreface + "tmpListeNouvAuto.tmp";

      // Sert de fichier de travail pour  
      //    la liste des facture MODIFIEES issues du RSF, recopié dans le fichier archive des anomalies à la fin du traitement
      //    contient les patients rejetés non encore traités (à l'issue du traitement, si aucune erreur)
      //    no_ent,no_seq,no_mod,no_eta,exercic,num_pat,Nom
      MoteurPreface.FicFactModifAutoListe = RepPreface.RepTravailPreface + "tmpListeModifAuto.tmp";

      //Sert de fichier de travail pour
      // la liste des facture MODIFIEES issues  du RSF, recopié dans le fichier archive des anomalies à la fin du traitement
      MoteurPreface.FicFactLogModifies = RepPreface.RepTravailPreface + "log_stc_f1.txt";

      // Sert de fichier de travail pour  pour le message dans le fichier d'ERREUR
      MoteurPreface.FicFactErr = RepPreface.RepTravailPreface + "err_tmrs_f1.txt";

      //-------------------------------------------------------- 
      // Déclaration des fichiers d'archivage - Contient tout l'historique des anomalies
      //-------------------------------------------------------- 
      MoteurPreface.FicFactLogArchive = RepPreface.RepLogPreface +
                                 Moteur.ChaineRacineNomTraitement +
                                 "_1.LOG";
      // The archive LOG and ERR names share the same folder and root, so they always differ only
      // by extension. With a root of "X", the names are "X_1.LOG" and "X_1.ERR".
      MoteurPreface.FicFactErrArchive = RepPreface.RepLogPreface +
                                 Moteur.ChaineRacineNomTraitement +
                                 "_1.ERR";

      //-----------------------------------------------------------------------
      // Déclaration des fichiers de CONTROLE en sortie 
      //     - Nom du fichier de COMPLET               
      //-----------------------------------------------------------------------
      //relative msg archive anomalie sortie COMPLET au controle factu
      MoteurPreface.FicFactLogComplet = RepPreface.RepLogPreface +
                             Moteur.ChaineRacineNomTraitement +
                             "_Complet.log";
      // The Complete LOG and ERR names follow the same pattern as the archive names, with
      // "_Complet" added after the root.
      MoteurPreface.FicFactErrComplet = RepPreface.RepLogPreface +
                             Moteur.ChaineRacineNomTraitement +
                             "_Complet.err";

      //-----------------------------------------------------------------------
      // Déclaration des fichiers de CONTROLE en sortie 
      //     - Nom du fichier d'ANOMALIE NEW / Patient en NEW uniquement
      //     - Nom du fichier d'ANOMALIE MODIF / Patient en MODIF uniquement
      //-----------------------------------------------------------------------
      //relative msg archive anomalie sortie NEW au preface factu
      MoteurPreface.FicFactLogNew = RepPreface.RepLogPreface +
                             Moteur.ChaineRacineNomTraitement +
                             "_New.log";
      // These are the names for anomalies on new invoices only.
      MoteurPreface.FicFactErrNew = RepPreface.RepLogPreface +
                             Moteur.ChaineRacineNomTraitement +
                             "_New.err";

      //relative msg archive anomalie sortie MODIF au preface factu
      MoteurPreface.FicFactLogModif = RepPreface.RepLogPreface +
                             Moteur.ChaineRacineNomTraitement +
                             "_Modif.log";
      // These are the names for anomalies on modified invoices only.
      MoteurPreface.FicFactErrModif = RepPreface.RepLogPreface +
                             Moteur.ChaineRacineNomTraitement +
                             "_Modif.err";

      //-----------------------------------------------------------------------
      // Déclaration des fichiers de TRAVAIL ENTREE 
      //-----------------------------------------------------------------------
      //relative fichier signature pour associer le no bane
      MoteurPreface.FichierSignatureDatim = RepPreface.RepTravailPreface +
                                Moteur.ChaineRacineNomTraitement +
                                "_TEMP.RSS";

      //-----------------------------------------------------------------------
      // Déclaration des fichiers de TRAVAIL SORTIES 
      //-----------------------------------------------------------------------
      // fichier ARCHIVE du fichier RSF initial original renommé, pour archivage en répertoire ARCHIVE
      MoteurPreface.FicRSFArchiveOriginal = RepPreface.SauvInArchive +
                                Moteur.ChaineRacineNomfichier +
                                "_TEMP.RSF";

      // fichier NoEnt+NoSeq+Montant+NoLigne Sortie de RSF suite au PREFACE sur ANOMALIE NEW pour association avant mise à jour avec le /GEN
      MoteurPreface.FicNoEntNoLigMontantFactInitial = RepPreface.RepTravailPreface +
                                          "tmpRSFListeNoEntNoLigMontantInitial.TMP";

      // fichier d'association NoEnt/NoSeq avant préface sur ANOMALIE NEW
      MoteurPreface.FicNoEntNoLigMontantFactNew = RepPreface.RepTravailPreface +
                                 "tmpRSFListeNoEntNoLigMontantNew.TMP";

      // fichier d'association NoEnt/NoSeq avant préface sur ANOMALIE MODFI
      MoteurPreface.FicNoEntNoLigMontantFactModif = RepPreface.RepTravailPreface +
                                 "tmpRSFListeNoEntNoLigMontantModif.TMP";

      // fichier d'association NoEnt/NoSeq avant préface sur COMPLET
      MoteurPreface.FicNoEntNoLigMontantFactComplet = RepPreface.RepTravailPreface +
                                 "tmpRSFListeNoEntNoLigMontantComplet.TMP";


      // Sert de fichier de travail pour  
      // EPURE : trie de la liste des facture ARCHIVES issus du RSF
      MoteurPreface.FicFactArchiveEpure = RepPreface.RepTravailPreface +
                                    "tmRsf.tmp";

      // Sert de fichier de travail pour  
      // EPURE : trie de la liste des facture NOUVELLES issus du RSF
      MoteurPreface.FicFactNewEpure = RepPreface.RepTravailPreface +
                                    "tmNew.tmp";

      // Sert de fichier de travail pour  
      // EPURE : trie de la liste des factures MODIFIEES issus du RSF
      MoteurPreface.FicFactModifEpure = RepPreface.RepTravailPreface +
                                    "tmModif.tmp";

      // Sert de fichier de travail pour  
      // EPURE : on assemble et on trie NEW et MODIF
      MoteurPreface.FicFactCompletEpure = RepPreface.RepTravailPreface +
                                    "tmComplet.tmp";

      // Sert de fichier de travail pour
      //    la liste des patients NOUVEAUX issus du RSF, après reconstruction du genrsf
      MoteurPreface.FicFactNewGenere = RepPreface.RepTravailPreface +
                                    "tmpListNew.tmp";

      // Sert de fichier de travail pour
      //    la liste des patients MODIFIES issus du RSF, après reconstruction du genrsf
      MoteurPreface.FicFactModifGenere = RepPreface.RepTravailPreface +
                                    "tmpListModif.tmp";

      // Sert de fichier de travail pour
      //    la liste des facture NOUVELLES automatiques issues du RSF, recopié  dans le fichier archive des anomalies à la fin du traitement
      MoteurPreface.FicFactNewAuto = RepPreface.RepTravailPreface +
                              "tmpListNewAuto.tmp";

      // Sert de fichier de travail pour
      //    la liste des facture MODIFIEES automatiques issues du RSF, recopié  dans le fichier archive des anomalies à la fin du traitement
      MoteurPreface.FicFactModifAuto = RepPreface.RepTravailPreface +
                              "tmpListModifAuto.tmp";

      // Sert de fichier de travail pour
      //    la liste des facture NEW+MODIF+authorized issues du RSF, recopié  dans le fichier archive des anomalies à la fin du traitement
      MoteurPreface.FicFactConcatene = RepPreface.RepTravailPreface +
                              "tmp_concatene.tmp";

      // Sert de fichier de travail pour
      //    la liste des facture NEW+MODIF+authorized issues du RSF, recopié  dans le fichier archive des anomalies à la fin du traitement
      MoteurPreface.FicFactConcateneReindexe = RepPreface.RepTravailPreface +
                              "tmp_concatene_reindex.tmp";

      // Sert de fichier de travail pour
      //    la liste des facture MODIFIEES OU potentiellement MODIFIEES issues du RSF, 
      // recopié  dans le fichier archive des anomalies à la fin du traitement
      MoteurPreface.FicFactNoIndexNoEntree = RepPreface.RepTravailPreface +
                              "tmpListeNoEntree.tmp";

      // Sert de fichier de travail pour
      //    le calcul du délai entre le dernier séjour et le séjour suivant
      MoteurPreface.FicFactDelais = RepPreface.RepTravailPreface +
                              "tmpListeDelais.tmp";

      // Sert de fichier d'anonymisation des établissements intermédiaires
      MoteurPreface.FicAnoHospIntermediaire = RepPreface.RepTravailPreface + "hospital_links.xml";

      // fichier ANONYME utilisable par le logiciel ACE
      MoteurPreface.FicAnoAce = RepPreface.RepTravailPreface +
                                Moteur.ChaineRacineNomTraitement +
                                ".rsa";

      // Declaration du fichier de sortie
      MoteurPreface.FicRSFAFinal = RepPreface.RepTravailPreface +
                                "ALL.RSFA";

      // Declaration du fichier de sortie
      MoteurPreface.FicRSFAPreface = RepPreface.RepTravailPreface +
                                "_1.RSFA";
      //-----------------------------------------------------------------------
      // Déclaration des fichiers de CONTROLES en sortie
      //     - Nom du fichier de synthèse concernant les modifications apportées aux RSF
      //     - Nom du fichier de détail concernant les modifications apportées aux RSF
      //-----------------------------------------------------------------------
      //synthese des facts modifié au preface factu
      MoteurPreface.FicCtlFactModifSynt = RepPreface.RepLogPreface +
                                "RsfArchiveSyntModif.txt";
      //détail des facts modifié au preface factu
      MoteurPreface.FicCtlFactModifDetail = RepPreface.RepLogPreface +
                                  "RsfArchiveDetailModif.txt";

      // Rapport final du traitement
      MoteurPreface.ChaineRapportFinal = RepPreface.RepLogPreface +
                                  "RapportFinal.txt";


      //***************************************
      // Déclaration des variables
      //***************************************


      // fichier NON VIDE provoquerait un conflit dans le compte rendu finale /prefactu
      MoteurPreface.FicFactNewVide = true;

      // fichier NON VIDE provoquerait un conflit dans le compte rendu finale /prefactu
      MoteurPreface.FicFactModifVide = true;

      //*****************************************************************************
      // initialisation des variables de controle et de comptage
      //****************************************************************************            

      // Variable de gestion des messages dans le fichier archive log et err
      MoteurPreface.BooleenTousEnregArchiveRejetes = false;
      // These flags start false on every run, so a rejection state left by a previous run in the
      // same process cannot leak into this run's archive messages.
      MoteurPreface.BooleenTousEnregNewRejetes = false;
      // This flag is reset alongside the new-invoice flag, so each invoice category starts with no
      // rejection recorded.
      MoteurPreface.BooleenTousEnregModifRejetes = false;

      // The run starts out marked as not successful. A run that stops early therefore never
      // appears as completed; only later processing can set this flag to true.
      MoteurPreface.BooleenTraitementOK = false;

      // variable pour afficher le message résultat final du taux d'anomalie pour le diffuseur à la fin du traitement
      MoteurPreface.EntierNbFacturesNouvelles = 0;

      // variable pour afficher le message résultat final du taux d'anomalie pour le diffuseur à la fin du traitement
      MoteurPreface.EntierNbFacturesModifies = 0;

      // variable pour afficher le message résultat final du taux d'anomalie pour le diffuseur à la fin du traitement
      MoteurPreface.EntierNbFacturesSupprimees = 0;

      // This method returns true whenever no exception is thrown. Errors reach the caller only as
      // exceptions.
      return true;
    }
    #endregion
    #region MONTER FICHIER FIN

    /// <summary>
    /// The disk operations are kept in a method of their own so that the unmount and mount always
    /// happen as a pair and in this order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void MonterFichierFin()
    {
      // The disk is unmounted before it is mounted again, so a mount left by an earlier run does
      // not stay in place and every run starts from a freshly mounted disk. If either call throws,
      // the exception reaches the catch in TryRunPreface, which shows the warning and reports
      // failure.
      VirtualFoin.UnMountDiskFoin();

      // Monte le fichier fin pour la gestion des formats speciaux
      VirtualFoin.MountDiskFoin();
    }
    #endregion
		

  }
}
