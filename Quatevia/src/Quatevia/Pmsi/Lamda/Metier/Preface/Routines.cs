using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Lamda.Commun;
using Quatevia.Pmsi.Utils;
using System;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
  /// <summary>
  /// Classe regroupant les routines d'initialisation du module Preface
  /// </summary>
  internal class Routines
  {
    /// <summary>
    /// Cette methode initialise tous les repertoires et fichiers utilises pour le traitement
    /// </summary>
    /// <returns>Renvoie vrai si l'initialisation du moteur de traitement s'est faite correctement</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool InitialiserMoteurPREFACE()
    {
      // Steps run in a fixed order: folders are created or emptied before any file path is
      // assigned, and the virtual disk is remounted last, only once both earlier steps have
      // completed without error.
      try
      {
        // Creation des repertoires de travail du traitement
        InitRepertoires();
        // Initialisation des fichiers utilises pour le traitement
        if (!InitFichiers()) return false;
        // Demontage puis montage de la disquette virtuelle
        MonteDisquetteFOIN();
        // Un signe de validation
        return true;
      }
      catch (Exception exc)
      {
        // Any exception thrown by folder creation, file deletion or the disk remount ends here:
        // the user gets a warning box with the exception message and the run reports false instead
        // of propagating the error.
        MessageBox.Show("Attention erreur lors de l'initialisation du moteur de traitement :" + System.Environment.NewLine + System.Environment.NewLine + exc.Message, "Initialisation des fichiers et repertoires de travail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
    }


    #region [FT] PRIVATE
    /// <summary>
    /// Methode permettant d'initialiser les repertoires utilises par le processus de traitement.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void InitRepertoires()
    {
      // repertoire de travail pour le traitement
      if (!Directory.Exists(RepPreface.RepTravailPreface))
      {
        Directory.CreateDirectory(RepPreface.RepTravailPreface);
      }
      else
      {
        // An existing folder is kept and only emptied through Dossier.SupprimeFichiers, so a run
        // never starts with files left over from an earlier one. The same create-or-empty rule
        // applies to every folder below except SauvegardePreface.
        Dossier.SupprimeFichiers(RepPreface.RepTravailPreface);
      }

      if (!Directory.Exists(RepPreface.SauvInArchive))
      {
        Directory.CreateDirectory(RepPreface.SauvInArchive);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.SauvInArchive);
      }

      if (!Directory.Exists(RepPreface.SauvOutArchive))
      {
        Directory.CreateDirectory(RepPreface.SauvOutArchive);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.SauvOutArchive);
      }

      if (!Directory.Exists(RepPreface.WksPreface))
      {
        Directory.CreateDirectory(RepPreface.WksPreface);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.WksPreface);
      }

      if (!Directory.Exists(RepPreface.WksTemp))
      {
        Directory.CreateDirectory(RepPreface.WksTemp);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.WksTemp);
      }

      if (!Directory.Exists(RepPreface.RepLogPreface))
      {
        Directory.CreateDirectory(RepPreface.RepLogPreface);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.RepLogPreface);
      }
      #region sauvegarde des fichiers envoyes en entree du traitement

      if (!Directory.Exists(RepPreface.SauvIn))
      {
        Directory.CreateDirectory(RepPreface.SauvIn);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.SauvIn);
      }
      // SauvOut is emptied just like SauvIn, so neither saved input nor saved output survives into
      // a new run.
      if (!Directory.Exists(RepPreface.SauvOut))
      {
        Directory.CreateDirectory(RepPreface.SauvOut);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.SauvOut);
      }
      #endregion
      //gestion des fichiers produits inter module par PREFACE

      if (!Directory.Exists(RepPreface.RapportPreface))
      {
        Directory.CreateDirectory(RepPreface.RapportPreface);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.RapportPreface);
      }
      // SauvegardePreface is the only folder here that is created when absent but never emptied,
      // so its content carries over from one run to the next.
      if (!Directory.Exists(RepPreface.SauvegardePreface))
      {
        Directory.CreateDirectory(RepPreface.SauvegardePreface);
      }
      if (!Directory.Exists(RepPreface.ExportPreface))
      {
        Directory.CreateDirectory(RepPreface.ExportPreface);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.ExportPreface);
      }
      if (!Directory.Exists(RepPreface.ExporterPreface))
      {
        Directory.CreateDirectory(RepPreface.ExporterPreface);
      }
      else
      {
        Dossier.SupprimeFichiers(RepPreface.ExporterPreface);
      }

    }

    /// <summary>
    /// Initialisation du nom et le chemin des fichiers utilises par le processus de traitement.
    /// </summary>
    /// <returns>return vrai si la creation des noms de fichiers s'est bien passee.</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static bool InitFichiers()
    {
      //fichiers intermediaires
      MoteurPreface.FicFactNewListe = RepPreface.RepTravailPreface + "FactNew.txt";
      MoteurPreface.FicFactModifListe = RepPreface.RepTravailPreface + "FactModif.txt";

      // Every intermediate file lives in RepTravailPreface, so the folder purge above removes the
      // previous run's copies of all of them. The names are appended straight to the folder path,
      // so RepTravailPreface is expected to end with a separator.
      MoteurPreface.FicFactRapportAuto = RepPreface.RepTravailPreface + "RepFactAuto.txt";

      MoteurPreface.FicFactNewAutoListe = RepPreface.RepTravailPreface + "FactNewAuto.txt";
      MoteurPreface.FicFactModifAutoListe = RepPreface.RepTravailPreface + "FactModifAuto.txt";
      MoteurPreface.FicFactLogModifies = RepPreface.RepTravailPreface + "FactLogModifies.txt";

      MoteurPreface.FicFactErr = RepPreface.RepTravailPreface + "Erreur.txt";

      //fichiers bilans traitement
      MoteurPreface.FicFactLogArchive = RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + "LogArchive.txt";
      // Log and error report names start with Moteur.ChaineRacineNomTraitement, so each run's
      // reports carry that run's root name inside the log folder.
      MoteurPreface.FicFactErrArchive = RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + "ErrArchive.txt";
      MoteurPreface.FicFactLogComplet = RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + "LogComplet.txt";
      MoteurPreface.FicFactErrComplet = RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + "ErrComplet.txt";
      MoteurPreface.FicFactLogNew = RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + "LogNew.txt";
      MoteurPreface.FicFactErrNew = RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + "ErrNew.txt";
      MoteurPreface.FicFactLogModif = RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + "LogModif.txt";
      MoteurPreface.FicFactErrModif = RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + "ErrModif.txt";

      //ficher de sauvegarde initiale de l'archive pre-controlee
      MoteurPreface.FicRSFArchiveOriginal = RepPreface.SauvInArchive + Moteur.ChaineRacineNomfichier + "_ImmigreInitial.rsf";

      //fichier montant associe au fichier de facturation
      MoteurPreface.FicNoEntNoLigMontantFactInitial = RepPreface.RepTravailPreface + "FactInitialMontant.txt";
      MoteurPreface.FicNoEntNoLigMontantFactNew = RepPreface.RepTravailPreface + "FactNewMontant.txt";
      MoteurPreface.FicNoEntNoLigMontantFactModif = RepPreface.RepTravailPreface + "FactModifMontant.txt";
      MoteurPreface.FicNoEntNoLigMontantFactComplet = RepPreface.RepTravailPreface + "FactCompletMontant.txt";
      //fichiers intermediaire
      MoteurPreface.FicFactArchiveEpure = RepPreface.RepTravailPreface + "FactArchiveEpure.txt";
      MoteurPreface.FicFactNewEpure = RepPreface.RepTravailPreface + "FactNewEpure.txt";
      MoteurPreface.FicFactModifEpure = RepPreface.RepTravailPreface + "FactModifEpure.txt";
      MoteurPreface.FicFactCompletEpure = RepPreface.RepTravailPreface + "FactCompletEpure.txt";
      MoteurPreface.FicFactNewGenere = RepPreface.RepTravailPreface + "FactNewGenere.txt";
      MoteurPreface.FicFactModifGenere = RepPreface.RepTravailPreface + "FactModifGenere.txt";
      MoteurPreface.FicFactNewAuto = RepPreface.RepTravailPreface + "FactNewAuto.rsf";
      MoteurPreface.FicFactModifAuto = RepPreface.RepTravailPreface + "FactModifAuto.rsf";

      //fichier intermediaires ajout methode delai  application des regle de rejet d'immigres au delai
      MoteurPreface.FicFactConcatene = RepPreface.RepTravailPreface + "FactConcatene.txt";
      MoteurPreface.FicFactConcateneReindexe = RepPreface.RepTravailPreface + "FactConcateneReindexe.txt";
      MoteurPreface.FicFactNoIndexNoEntree = RepPreface.RepTravailPreface + "NoIndexNoEntree.txt";
      MoteurPreface.FicFactDelais = RepPreface.RepTravailPreface + "DelaisDeReponse.txt";

      MoteurPreface.FicAnoHospIntermediaire = RepPreface.RepTravailPreface + "AnoHospitIntermediaire.txt";

      // The .ACE file name is the run's root name with an extension added, placed in the working
      // folder.
      MoteurPreface.FicAnoAce = RepPreface.RepTravailPreface + Moteur.ChaineRacineNomTraitement + ".ACE";

      MoteurPreface.FicRSFAFinal = RepPreface.RepTravailPreface + "RSFFinal.rsf";

      MoteurPreface.FicRSFAPreface = RepPreface.RepTravailPreface + "RSFA.rsf";

      // The modified-invoice check reports and the final report have no run-name prefix, so each
      // run overwrites the same names in the log folder.
      MoteurPreface.FicCtlFactModifSynt = RepPreface.RepLogPreface + "CtlFactModifSynthese.txt";
      MoteurPreface.FicCtlFactModifDetail = RepPreface.RepLogPreface + "CtlFactModifDetail.txt";
      // The signature file is named after the run root, like the .ACE file, and sits in the
      // working folder.
      MoteurPreface.FichierSignatureDatim = RepPreface.RepTravailPreface + Moteur.ChaineRacineNomTraitement + "_Signature.txt";

      MoteurPreface.ChaineRapportFinal = RepPreface.RepLogPreface + "Rapport.txt";

      //booleens de fin de traitement soumission
      MoteurPreface.FicFactNewVide = true;
      MoteurPreface.FicFactModifVide = true;
      //booleen sur le fait que soit tous les enregistrements de l'archive sont rejetes
      MoteurPreface.BooleenTousEnregArchiveRejetes = false;
      // The all-records-rejected flags and the overall success flag start false, so a run that
      // stops partway through never appears as fully rejected or as successful.
      MoteurPreface.BooleenTousEnregNewRejetes = false;
      MoteurPreface.BooleenTousEnregModifRejetes = false;
      MoteurPreface.BooleenTraitementOK = false;

      //compteurs pour l'etat
      MoteurPreface.EntierNbFacturesNouvelles = 0;
      MoteurPreface.EntierNbFacturesModifies = 0;
      MoteurPreface.EntierNbFacturesSupprimees = 0;

      // This method always returns true. A failure while building paths can only surface as an
      // exception, which the caller catches.
      return true;
    }

    /// <summary>
    /// Demontage puis montage de la disquette FOIN
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void MonteDisquetteFOIN()
    {
      //demonter la disquette
      VirtualFoin.UnMountDiskFoin();
      //montage de la disquette
      VirtualFoin.MountDiskFoin();
    }

    #endregion
  }
}
