namespace DatabaseSetup
{
  using System;
  using System.Data.SQLite;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;

  using Quatevia.Pmsi.Lamda.Donnees;
  using Quatevia.Pmsi.Lamda.Metier;
  using Quatevia.Pmsi.Lamda.Metier.Genrsa;

  /// <summary>
  /// Cette classe gère le moteur de l'utilitaire Genrsa en charge de convertir les fichiers MED / DMI / PO / PIE / ENQ / DIAP au format SQLite.
  /// </summary>
  internal class TableImporter
  {
    /// <summary>
    /// Permet la création des tables dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Vrai si la création s'est finie sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportAllTables()
    {

      // Table INTER_FICH_COMP_MED
      if (MoteurGenrsa.BooleenPresenceFichierMedInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_MED à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // Kinds are handled in a fixed order: MED, DMI, PO, PIE, DIAP, MED_ATU, MED_THROMBO,
        // PROTHESE_PIP, ORP, ENQ. Each runs only when its presence flag is set. DateHeureDebut is
        // reassigned just before every RenseigneInit, so the start time held for a kind is the
        // moment that kind began, not an earlier kind's start.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompMED), Resource.TablesInterFichCompMED, App.Resources.NativeJitHook.DecryptResourceString(114114));


        // Création de la table INTER_FICH_COMP_MED + Suppression + Index
        if (!ImportMedTables())
        {
          // Returning here stops the whole run. No later kind is attempted, Renseigne is not
          // called for MED, and the MED existence flag is left as it was. The failing step has
          // already shown its own dialog, so nothing more is shown at this level.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTableMedComparaisonExiste = true;

        // Renseigne les informations de suvi de la fin de thread
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompMED), Resource.TablesInterFichCompMED, App.Resources.NativeJitHook.DecryptResourceString(114130));
      }

      // Table INTER_FICH_COMP_DMI
      if (MoteurGenrsa.BooleenPresenceFichierDmiInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_DMI à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // The end call further down uses the same task value and resource as this start call. That
        // identical pair is the only thing tying the start and end entries to the same step.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompDMI), Resource.TablesInterFichCompDMI, App.Resources.NativeJitHook.DecryptResourceString(114146));

        // Création de la table INTER_FICH_COMP_DMI + Suppression + Index
        if (!ImportDmiTables())
        {
          // A DMI failure leaves MED as completed: its existence flag stays true and its end entry
          // has already been recorded. Nothing done for an earlier kind is undone when a later
          // kind fails.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTableDMIComparaisonExiste = true;
        // Runs only after the existence flag has been set. So whenever the end of a step is
        // recorded, its table is already flagged as present.
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompDMI), Resource.TablesInterFichCompDMI, App.Resources.NativeJitHook.DecryptResourceString(114162));
      }

      // Table INTER_FICH_COMP_PO
      if (MoteurGenrsa.BooleenPresenceFichierPOInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_PO à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // PO has its own task value and resource, separate from the PIE pair used in the next
        // block.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompPO), Resource.TablesInterFichCompPO, App.Resources.NativeJitHook.DecryptResourceString(114178));

        // Création de la table INTER_FICH_COMP_PO + Suppression + Index
        if (!ImportPoTables())
        {
          // From here on, a failure leaves every earlier kind that ran (MED, DMI) flagged and
          // recorded as finished.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTablePOComparaisonExiste = true;
        // The existence flag for PO is only ever set to true in this method, never reset. A value
        // left over from an earlier call is kept when this block is skipped.
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompPO), Resource.TablesInterFichCompPO, App.Resources.NativeJitHook.DecryptResourceString(114194));
      }

      // Table INTER_FICH_COMP_PIE
      if (MoteurGenrsa.BooleenPresenceFichierPIEInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_PIE à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // For this kind the task value is TablesInterFichCompPEI while the resource is
        // TablesInterFichCompPIE. The end call at the bottom of the block uses the same pair,
        // which keeps both entries on one step.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompPEI), Resource.TablesInterFichCompPIE, App.Resources.NativeJitHook.DecryptResourceString(114210));

        // Création de la table INTER_FICH_COMP_PIE + Suppression + Index
        if (!ImportPieTables())
        {
          // On failure the PIE existence flag is not touched, and the end call below is skipped.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTablePIEComparaisonExiste = true;
        // Same task value and resource pair as the start call above.
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompPEI), Resource.TablesInterFichCompPIE, App.Resources.NativeJitHook.DecryptResourceString(114226));
      }

      // Table INTER_FICH_COMP_DIAP
      if (MoteurGenrsa.BooleenPresenceFichierDiapInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_DIAP à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // DIAP is attempted only after every earlier kind whose file is present has succeeded.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompDIAP), Resource.TablesInterFichCompDIAP, App.Resources.NativeJitHook.DecryptResourceString(114242));

        // Création de la table INTER_FICH_COMP_DIAP + Suppression + Index
        if (!ImportDiapTables())
        {
          // A failure here ends the run before MED_ATU, MED_THROMBO, PROTHESE_PIP, ORP and ENQ,
          // even when their files are present.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTableDiapComparaisonExiste = true;
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompDIAP), Resource.TablesInterFichCompDIAP, App.Resources.NativeJitHook.DecryptResourceString(114258));
      }

      // Table INTER_FICH_COMP_MED_ATU
      if (MoteurGenrsa.BooleenPresenceFichierMedAtuInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_MED_ATU à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // MED_ATU is handled separately from MED, with its own presence flag, task value and
        // existence flag. Either one can run without the other.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompMEDATU), Resource.TablesInterFichCompMEDATU, App.Resources.NativeJitHook.DecryptResourceString(114274));

        // Création de la table INTER_FICH_COMP_MED_ATU + Suppression + Index
        if (!ImportMedAtuTables())
        {
          // Stops the run. The MED_ATU existence flag keeps whatever value it already had.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTableMedAtuComparaisonExiste = true;
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompMEDATU), Resource.TablesInterFichCompMEDATU, App.Resources.NativeJitHook.DecryptResourceString(114290));
      }

      // Table INTER_FICH_COMP_MED_THROMBO
      if (MoteurGenrsa.BooleenPresenceFichierMedThromboInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_MED_THROMBO à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // MED_THROMBO also has its own flags, independent of MED and MED_ATU.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompMEDThrombo), Resource.TablesInterFichCompMEDThrombo, App.Resources.NativeJitHook.DecryptResourceString(114306));

        // Création de la table INTER_FICH_COMP_MED_THROMBO + Suppression + Index
        if (!ImportMedThromboTables())
        {
          // Stops the run. The remaining kinds after MED_THROMBO are not attempted.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTableMedThromboComparaisonExiste = true;
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompMEDThrombo), Resource.TablesInterFichCompMEDThrombo, App.Resources.NativeJitHook.DecryptResourceString(114322));
      }

      // Table INTER_FICH_COMP_PROTHESE_PIP
      if (MoteurGenrsa.BooleenPresenceFichierProthesePIPInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_PROTHESE_PIP à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // The presence flag here is BooleenPresenceFichierProthesePIPInterface, and the steps
        // called are the Pip ones.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompProthesePIP), Resource.TablesInterFichCompProthesePIP, App.Resources.NativeJitHook.DecryptResourceString(114338));

        // Création de la table INTER_FICH_COMP_PROTHESE_PIP + Suppression + Index
        if (!ImportPipTables())
        {
          // Stops the run before ORP and ENQ.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste = true;
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompProthesePIP), Resource.TablesInterFichCompProthesePIP, App.Resources.NativeJitHook.DecryptResourceString(114354));
      }

      // Table INTER_FICH_COMP_ORP
      if (MoteurGenrsa.BooleenPresenceFichierOrpInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_ORP à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // ORP is the second-to-last kind, so only ENQ remains after it.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompORP), Resource.TablesInterFichCompORP, App.Resources.NativeJitHook.DecryptResourceString(114370));

        // Création de la table INTER_FICH_COMP_ORP + Suppression + Index
        if (!ImportOrpTables())
        {
          // Stops the run. Only ENQ is skipped by a failure here.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTableOrpComparaisonExiste = true;
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompORP), Resource.TablesInterFichCompORP, App.Resources.NativeJitHook.DecryptResourceString(114386));
      }

      // Table INTER_FICH_COMP_ENQ
      if (MoteurGenrsa.BooleenPresenceFichierEnqInterface)
      {
        // Renseigne les informations sur la table INTER_FICH_COMP_ENQ à la bonne date pour la suivi
        Suivi.DateHeureDebut = DateTime.Now;
        // ENQ is the last kind. A failure here still returns false, even though every earlier kind
        // has finished.
        Suivi.RenseigneInit(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompEnq), Resource.TablesInterFichCompEnq, App.Resources.NativeJitHook.DecryptResourceString(114402));

        // Création de la table INTER_FICH_COMP_ENQ + Suppression + Index
        if (!ImportEnqTables())
        {
          // All earlier kinds keep their existence flags and end entries when ENQ fails.
          return false;
        }

        // Passage du booléen qui indique l'existence de la table dans la base de conversion.
        MoteurGenrsa.BooleenTableEnqComparaisonExiste = true;
        Suivi.Renseigne(Convert.ToInt32(MedicalDataProcessing.ProcessingEngine.ProcessingTask.TablesInterFichCompEnq), Resource.TablesInterFichCompEnq, App.Resources.NativeJitHook.DecryptResourceString(114418));
      }

      // Reached when every kind whose file is present succeeded. It is also reached when no
      // presence flag is set at all; in that case no table is touched and nothing is recorded.
      return true;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportMedTables()
    {
      // Création de la table dans la base SQLite sous pour les transferts multi-thread
      if (!BuildMedSourceTable())
      {
        // Each step opens and closes its own connection, so nothing is left open after a failure.
        // The two later steps are then never run.
        return false;
      }

      // Suppression des tables pour l'importation multi-thread
      if (!BuildMedTargetTable())
      {
        // The first step's work is not reverted when this step fails. The steps share no
        // connection, and no rollback is issued here.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!CompareMedTables())
      {
        // Runs only after the first two steps both returned true.
        return false;
      }

      // True only when all three steps returned true. Each step shows its own dialog before
      // returning false, so the caller shows none.
      return true;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_DMI dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportDmiTables()
    {
      // Création de la table dans la base SQLite sous pour les transferts multi-thread
      if (!BuildDmiSourceTable())
      {
        // The three DMI steps run in this order and stop at the first false.
        return false;
      }

      // Suppression des tables pour l'importation multi-thread
      if (!BuildDmiTargetTable())
      {
        // A failure here leaves whatever the first DMI step did in place.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!CompareDmiTables())
      {
        // Reached only after both earlier DMI steps succeeded.
        return false;
      }

      // All three DMI steps succeeded.
      return true;
    }

    /// <summary>
    /// Permet la création des tables dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportPoTables()
    {
      // Création de la table INTER_FICH_COMP_PO dans la base SQLite sous pour les transferts multi-thread
      if (!BuildPoSourceTable())
      {
        // PO steps mirror the other kinds: three steps in order, first false stops the sequence.
        return false;
      }

      // Suppression des tables INTER_FICH_COMP_PO / ENTETE_FICH_PO à ne pas confondre avec les tables INTER_FICH_COMP_PEI / ENTETE_FICH_PIE
      if (!BuildPoTargetTable())
      {
        // Work already done by the first PO step stays in place when this step fails.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!ComparePoTables())
      {
        // Runs only when the first two PO steps returned true.
        return false;
      }

      // All three PO steps succeeded.
      return true;
    }

    /// <summary>
    /// Permet la création des tables dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportPieTables()
    {
      // Création de la table INTER_FICH_COMP_PIE dans la base SQLite sous pour les transferts multi-thread
      if (!BuildPieSourceTable())
      {
        // PIE steps run in the same fixed order, with the same early exit.
        return false;
      }

      // Suppression des tables INTER_FICH_COMP_PEI pour l'importation multi-thread
      if (!BuildPieTargetTable())
      {
        // The first PIE step's work is not undone here on failure.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!ComparePieTables())
      {
        // Reached only after both earlier PIE steps returned true.
        return false;
      }

      // All three PIE steps succeeded.
      return true;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_DIAP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportDiapTables()
    {
      // Création de la table dans la base SQLite sous pour les transferts multi-thread
      if (!BuildDiapSourceTable())
      {
        // DIAP: first step of three; a false result skips the other two.
        return false;
      }

      // Suppression des tables pour l'importation multi-thread
      if (!BuildDiapTargetTable())
      {
        // The first DIAP step's effects remain when this step fails.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!CompareDiapTables())
      {
        // Runs only after both earlier DIAP steps returned true.
        return false;
      }

      // All three DIAP steps succeeded.
      return true;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_MED_ATU dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportMedAtuTables()
    {
      // Création de la table dans la base SQLite sous pour les transferts multi-thread
      if (!BuildMedAtuSourceTable())
      {
        // MED_ATU: first step of three; a false result skips the other two.
        return false;
      }

      // Suppression des tables pour l'importation multi-thread
      if (!BuildMedAtuTargetTable())
      {
        // The first MED_ATU step's effects remain when this step fails.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!CompareMedAtuTables())
      {
        // Runs only after both earlier MED_ATU steps returned true.
        return false;
      }

      // All three MED_ATU steps succeeded.
      return true;
    }

    /// <summary>
    /// Runs the three MED_THROMBO steps in order and stops at the first that returns false. Returns
    /// true only if all three succeed. Each step shows its own dialog before returning false, so
    /// nothing is shown here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportMedThromboTables()
    {
      // Création de la table dans la base SQLite sous pour les transferts multi-thread
      if (!BuildMedThromboSourceTable())
      {
        return false;
      }

      // Suppression des tables pour l'importation multi-thread
      if (!BuildMedThromboTargetTable())
      {
        // The first MED_THROMBO step's effects remain when this step fails.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!CompareMedThromboTables())
      {
        // Runs only after both earlier MED_THROMBO steps returned true.
        return false;
      }

      return true;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_PROTHESE_PIP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportPipTables()
    {
      // Création de la table dans la base SQLite sous pour les transferts multi-thread
      if (!BuildPipSourceTable())
      {
        // PROTHESE_PIP: first step of three; a false result skips the other two.
        return false;
      }

      // Suppression des tables pour l'importation multi-thread
      if (!BuildPipTargetTable())
      {
        // The first PROTHESE_PIP step's effects remain when this step fails.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!ComparePipTables())
      {
        // Runs only after both earlier PROTHESE_PIP steps returned true.
        return false;
      }

      return true;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportOrpTables()
    {
      // Création de la table dans la base SQLite sous pour les transferts multi-thread
      if (!BuildOrpSourceTable())
      {
        // ORP: first step of three; a false result skips the other two.
        return false;
      }

      // Suppression des tables pour l'importation multi-thread
      if (!BuildOrpTargetTable())
      {
        // The first ORP step's effects remain when this step fails.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!CompareOrpTables())
      {
        // Runs only after both earlier ORP steps returned true.
        return false;
      }

      return true;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ImportEnqTables()
    {
      // Création de la table dans la base SQLite sous pour les transferts multi-thread
      if (!BuildEnqSourceTable())
      {
        // ENQ: first step of three; a false result skips the other two.
        return false;
      }

      // Suppression des tables pour l'importation multi-thread
      if (!BuildEnqTargetTable())
      {
        // The first ENQ step's effects remain when this step fails.
        return false;
      }

      // Création des index pour l'importation multi-thread
      if (!CompareEnqTables())
      {
        // Runs only after both earlier ENQ steps returned true.
        return false;
      }

      return true;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_MED dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildMedSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Opens a fresh connection to the database named by paramSQLite.BaseSQLite and runs three
      // commands on it: a leading command, the assembled query, and a trailing command. It then
      // closes the connection. Returns true when all three ran without throwing. Any exception
      // inside the try is shown to the user and turned into false.
      SQLiteCommand sqliteCommandInterFich = null;
      // This initial value is never read; the first assignment inside the try replaces it.
      string sqliteCreationTable = string.Empty;
      // These two parts are read before the try. An exception while reading them is therefore not
      // caught below: it leaves the method instead of producing false, and no dialog is shown.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(114434);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(114472);
      bool booleenCreationTableInterFichCompMed;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers MED
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(114504) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(114532);

        // Création de la connexion pour les fichiers MED
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, the connection object already exists, so finally still closes it.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers MED
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(114644);
        // This runs on this connection only. Every step opens a new connection, so any
        // per-connection setting made here has to be repeated in each method.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        sqliteCreationTable = App.Resources.NativeJitHook.DecryptResourceString(114780);

        // Requête de création de table SQLite pour les fichiers SQLite
        sqliteCreationTable += App.Resources.NativeJitHook.DecryptResourceString(114866) +
                               App.Resources.NativeJitHook.DecryptResourceString(114936) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(114952) + sqliteFormatTableDonneesFin +
                               App.Resources.NativeJitHook.DecryptResourceString(114988);

        // Requête de création des champs SQLite
        sqliteCreationTable += App.Resources.NativeJitHook.DecryptResourceString(115010) + App.Resources.NativeJitHook.DecryptResourceString(115064);

        // Affectation de la requête de création de la table pour les fichiers MED
        sqliteCommandInterFich.CommandText = sqliteCreationTable;

        // Exécution de la requête pour la création de la table pour les fichiers MED
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(115120);
        // Skipped whenever the main query threw, because control jumps straight to the catch.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Set last, so true means every command above ran without throwing.
        booleenCreationTableInterFichCompMed = true;
      }
      catch (Exception exception)
      {
        // Environment.NewLine and the exception message are format arguments 0 and 1; the format
        // text decides where they appear. Only Message reaches the dialog; the exception type and
        // stack trace are dropped.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(115232), Environment.NewLine, exception.Message);
        // MessageBox.Show is modal, so false reaches the caller only after the user closes the
        // dialog. An exception thrown while formatting or showing the dialog is not caught:
        // finally still runs, then it leaves the method.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(115478), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompMed = false;
      }
      finally
      {
        // Libération des ressources pour la commande des ficher MED
        if (sqliteCommandInterFich != null)
        {
          // Disposed before its connection is closed. It is null when the failure came before
          // CreateCommand, such as in the constructor or in Open.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers MED
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the SQLiteConnection constructor threw. The close runs on success and
          // failure alike, so this method never returns with its connection still open.
          sqliteConnectionInterFich.Close();
        }
      }

      // Always assigned by this point: true at the end of the try, false in the catch.
      return booleenCreationTableInterFichCompMed;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_MED dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildMedTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Same structure as the first MED step: a connection of its own, a leading command, the
      // assembled query, a trailing command, then close. Exceptions inside the try become a dialog
      // plus false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read before the try, so a failure while reading these parts propagates to the caller
      // instead of producing false.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(115624);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(115662);
      bool booleenSuppressionTableInterFichCompMed;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers MED
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(115694) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(115722);

        // Création de la connexion pour les fichiers MED
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Opens the same database file as the previous step, through a new connection.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers MED
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(115834);
        // The leading command is repeated here because this is a new connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Requête pour suppression des tables 'INTER_FICH_COMP_MED_*'
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(115970);
        // The start part comes before the end part, the same order as in BuildMedSourceTable.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(116056) +
                                            App.Resources.NativeJitHook.DecryptResourceString(116124) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(116138) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(116174) + App.Resources.NativeJitHook.DecryptResourceString(116196);

        // Requêtes pour suppression des tables 'INTER_FICH_COMP_MED'
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(116248);
        // The whole text goes out as one command. If it holds several statements,
        // System.Data.SQLite runs them in order in this single call; one that fails leaves the
        // ones before it applied.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(116310);
        // Runs only when the main query completed without throwing.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after both the main query and the trailing command ran.
        booleenSuppressionTableInterFichCompMed = true;
      }
      catch (Exception exception)
      {
        // The dialog text combines the format text with a line break and the exception message
        // only.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(116422), Environment.NewLine, exception.Message);
        // Modal: the method waits here until the user closes the dialog.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(116668), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenSuppressionTableInterFichCompMed = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier MED
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers MED
        if (sqliteConnectionInterFich != null)
        {
          // Closed on every path through the try.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenSuppressionTableInterFichCompMed;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_MED dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CompareMedTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Third MED step, with the same connection-per-step pattern: open, leading command,
      // assembled query, trailing command, close. Exceptions inside the try turn into a dialog and
      // false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read outside the try. A failure here propagates instead of being reported through the
      // dialog.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(116814);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(116852);
      bool booleenCreationIndexesTableInterFichCompMed;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers MED
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(116884) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(116912);

        // Création de la connexion pour les fichiers MED
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection to paramSQLite.BaseSQLite; nothing is shared with the two earlier MED
        // steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers MED
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(117024);
        // Repeated because settings made on the earlier steps' connections do not carry over to
        // this one.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Requête pour suppression des index 'INTER_FICH_COMP_MED_*'
        string sqliteCreationIndexInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(117162);
        // Here the end part is placed before the start part. That is the reverse of the order used
        // in the two build steps for MED.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(117250) +
                                            App.Resources.NativeJitHook.DecryptResourceString(117318) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(117332) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(117368) + App.Resources.NativeJitHook.DecryptResourceString(117390);

        // Requêtes pour suppression des index 'INTER_FICH_COMP_MED'
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(117442);
        // Sent as a single command text. Any statements it contains run in order within this one
        // call.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(117496);
        // Skipped if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after both remaining commands ran without throwing.
        booleenCreationIndexesTableInterFichCompMed = true;
      }
      catch (Exception exception)
      {
        // Only the exception message is shown, inserted as format argument 1 after the line break
        // given as argument 0.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(117612), Environment.NewLine, exception.Message);
        // Modal dialog: the false result is returned only after the user closes it.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(117860), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationIndexesTableInterFichCompMed = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier MED
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers MED
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw. Otherwise the connection is closed on every path.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationIndexesTableInterFichCompMed;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_DMI dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildDmiSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // First DMI step. Opens its own connection, runs a leading command, the assembled query and
      // a trailing command, then closes. Exceptions inside the try become a dialog and false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try: an exception while reading these parts is not turned into false.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(118008);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(118046);
      bool booleenCreationTableInterFichCompDmi;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers DMI
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(118078) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(118106);

        // Création de la connexion pour les fichiers DMI
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, finally still closes the connection object created on the line above.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers DMI
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(118218);
        // Needed on every new connection; this one shares nothing with other steps.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Requête de suppression des 'INTER_FICH_COMP_DMI'
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(118354);
        // The start part precedes the end part, as in the other DMI build step.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(118440) +
                                            App.Resources.NativeJitHook.DecryptResourceString(118510) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(118526) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(118562) + App.Resources.NativeJitHook.DecryptResourceString(118584);

        // Requête pour suppression des 'INTER_FICH_COMP_DMI'
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(118638);
        // One command text, one call. If it contains several statements, they run in sequence and
        // stop at the first that fails.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(118694);
        // Not reached when the main query throws.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Set only after every command in the try succeeded.
        booleenCreationTableInterFichCompDmi = true;
      }
      catch (Exception exception)
      {
        // Format argument 0 is the line break and argument 1 the exception message.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(118806), Environment.NewLine, exception.Message);
        // Blocks until the user dismisses the dialog; only then does the method return false.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(119036), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompDmi = false;
      }
      finally
      {
        // Libération des ressources pour la commande des ficher DMI
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers DMI
        if (sqliteConnectionInterFich != null)
        {
          // Runs on success and on failure, so the connection is never left open.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationTableInterFichCompDmi;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_DMI dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildDmiTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Second DMI step, with the same connection-per-step pattern and the same dialog-plus-false
      // handling of exceptions.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read before the try, so an error here propagates to the caller.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(119182);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(119220);
      bool booleenSuppressionTableInterFichCompDmi;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers DMI
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(119252) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(119280);

        // Création de la connexion pour les fichiers DMI
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection; whatever the first DMI step did on its connection is already finished
        // when this one opens.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers DMI
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(119392);
        // Repeated for this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Requête pour suppression des 'INTER_FICH_COMP_DMI'
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(119528);
        // Start part then end part, the same order as in BuildDmiSourceTable.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(119614) +
                                            App.Resources.NativeJitHook.DecryptResourceString(119684) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(119700) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(119736) + App.Resources.NativeJitHook.DecryptResourceString(119758);

        // Requête pour suppression des 'INTER_FICH_COMP_DMI'
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(119812);
        // Sent as one command text.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(119876);
        // Skipped if the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only when every command in the try completed.
        booleenSuppressionTableInterFichCompDmi = true;
      }
      catch (Exception exception)
      {
        // Only the exception message is shown, after a line break.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(119988), Environment.NewLine, exception.Message);
        // Modal dialog: the method returns only after it is closed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(120218), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenSuppressionTableInterFichCompDmi = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier DMI
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichier DMI
        if (sqliteConnectionInterFich != null)
        {
          // Closed on both outcomes.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenSuppressionTableInterFichCompDmi;
    }

    /// <summary>
    /// Permet la création des index dans la base de conversion pour les tables INTER_FICH_COMP_DMI
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CompareDmiTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Third DMI step. Same open, run and close pattern; exceptions inside the try become a
      // dialog plus false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try: a failure while reading these parts is not reported through the dialog.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(120364);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(120402);
      bool booleenCreationIndexesTableInterFichCompDmi;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers DMI
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(120434) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(120462);

        // Création de la connexion pour les fichiers DMI
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Separate connection from the two earlier DMI steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers DMI
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(120574);
        // Repeated because it applies only to the connection it runs on.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Requête pour suppression des index 'INTER_FICH_COMP_DMI_*'
        string sqliteCreationIndexInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(120712);
        // End part before start part here, the reverse of the two DMI build steps.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(120800) +
                                            App.Resources.NativeJitHook.DecryptResourceString(120870) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(120886) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(120922) + App.Resources.NativeJitHook.DecryptResourceString(120944);

        // Requête pour suppression des index 'INTER_FICH_COMP_DMI'
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(120998);
        // A single command text run in one call.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(121054);
        // Not reached if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // Set only after both the query and the trailing command ran.
        booleenCreationIndexesTableInterFichCompDmi = true;
      }
      catch (Exception exception)
      {
        // The dialog carries the exception message only.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(121170), Environment.NewLine, exception.Message);
        // Modal: blocks until the user closes it.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(121402), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationIndexesTableInterFichCompDmi = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier DMI
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers DMI
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationIndexesTableInterFichCompDmi;
    }


    /// <summary>
    /// Permet la création des tables dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildPoSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // First PO step. Opens its own connection, runs a leading command, the assembled query and a
      // trailing command, then closes. Exceptions inside the try become a dialog plus false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Replaced by the first assignment inside the try before it is ever read.
      string sqliteCreationTable = string.Empty;
      // Read before the try, so a failure here is not caught below.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(121550);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(121586);
      bool booleenCreationTableInterFichCompPo;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers PO
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(121616) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(121644);

        // Création de la connexion pour les fichiers PO
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, finally still closes the object created above.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers PO
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(121756);
        // Applies only to this connection, so each PO step repeats it.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        sqliteCreationTable = App.Resources.NativeJitHook.DecryptResourceString(121890);

        // Requête de création de table SQLite pour les fichiers PO
        sqliteCreationTable += App.Resources.NativeJitHook.DecryptResourceString(121974) +
                               App.Resources.NativeJitHook.DecryptResourceString(122038) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(122052) + sqliteFormatTableDonneesFin +
                               App.Resources.NativeJitHook.DecryptResourceString(122086);

        // Requête de création des champs SQLite
        sqliteCreationTable += App.Resources.NativeJitHook.DecryptResourceString(122106) + App.Resources.NativeJitHook.DecryptResourceString(122154);

        // Affectation de la requête de création de la table pour les fichiers PO
        sqliteCommandInterFich.CommandText = sqliteCreationTable;

        // Exécution de la requête pour la création de la table pour les fichiers PO
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(122206);
        // Skipped when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();

        // True means all three commands ran without throwing.
        booleenCreationTableInterFichCompPo = true;
      }
      catch (Exception exception)
      {
        // Line break and exception message are format arguments 0 and 1.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(122314), Environment.NewLine, exception.Message);
        // Modal: false is returned only after the user closes the dialog.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(122540), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompPo = false;
      }
      finally
      {
        // Libération des ressources pour la commande des ficher PO
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers PO
        if (sqliteConnectionInterFich != null)
        {
          // Closed on every path out of the try.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationTableInterFichCompPo;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_PO dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildPoTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Second PO step, with the same connection-per-step pattern and dialog-plus-false error
      // handling.
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try: an exception here propagates instead of giving false.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(122684);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(122720);
      bool suppressionTableInterFichCompPo;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers PO
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(122750) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(122778);

        // Création de la connexion pour les fichiers PO
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection, independent of the first PO step.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers PO
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(122890);
        // Repeated for this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(123024);
        // Start part then end part, as in BuildPoSourceTable.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(123108) +
                                            App.Resources.NativeJitHook.DecryptResourceString(123174) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(123190) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(123224) + App.Resources.NativeJitHook.DecryptResourceString(123244);
        // Appended after the table-name part, so it always comes last in the command text.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(123294);
        // The whole text runs as one command. If it holds several statements, they run in order
        // and stop at the first failure.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(123356);
        // Not reached when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // Set only after every command in the try succeeded.
        suppressionTableInterFichCompPo = true;
      }
      catch (Exception exception)
      {
        // Only the exception message reaches the dialog.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(123464), Environment.NewLine, exception.Message);
        // Modal dialog: the method waits until it is closed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(123690), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        suppressionTableInterFichCompPo = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier PO
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers PO
        if (sqliteConnectionInterFich != null)
        {
          // Closed on both outcomes.
          sqliteConnectionInterFich.Close();
        }
      }

      return suppressionTableInterFichCompPo;
    }

    /// <summary>
    /// Permet la création des index dans la base de conversion pour les tables INTER_FICH_COMP_PO
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ComparePoTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Third PO step, with the same open, run and close pattern and the same dialog-plus-false
      // handling.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read outside the try, so a failure here propagates to the caller.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(123834);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(123870);
      bool creationIndexesTableInterFichCompPo;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers PO
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(123900) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(123928);

        // Création de la connexion pour les fichiers PO
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Separate connection from the two earlier PO steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers PO
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(124040);
        // Repeated because it does not carry over from other connections.
        sqliteCommandInterFich.ExecuteNonQuery();
        
        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationIndexInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(124176);
        // End part before start part, the reverse of the two PO build steps.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(124262) +
                                            App.Resources.NativeJitHook.DecryptResourceString(124326) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(124340) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(124374) + App.Resources.NativeJitHook.DecryptResourceString(124394);
        // Appended last to the command text.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(124442);
        // Sent as one command text, run in a single call.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(124494);
        // Skipped if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only when both remaining commands completed.
        creationIndexesTableInterFichCompPo = true;
      }
      catch (Exception exception)
      {
        // The dialog shows the exception message after a line break.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(124606), Environment.NewLine, exception.Message);
        // Modal: blocks until dismissed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(124834), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        creationIndexesTableInterFichCompPo = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier PO
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }
        
        // Fermeture de la connexion pour les fichiers PO
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw.
          sqliteConnectionInterFich.Close();
        }
      }

      return creationIndexesTableInterFichCompPo;
    }

    /// <summary>
    /// Permet la création des tables dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildPieSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // First PIE step. Opens its own connection, runs a leading command, the assembled query and
      // a trailing command, then closes. Exceptions inside the try become a dialog plus false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Overwritten inside the try before any read.
      string sqliteCreationTable = string.Empty;
      // Read before the try: an exception here is not turned into false.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(124980);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(125018);
      bool booleenCreationTableInterFichCompPie;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers PIE
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(125050) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(125078);

        // Création de la connexion pour les fichiers PIE
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, finally still closes the connection object.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers PIE
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(125190);
        // Per-connection, so it is repeated in each PIE step.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        sqliteCreationTable = App.Resources.NativeJitHook.DecryptResourceString(125326);

        // Requête de création de table SQLite pour les fichiers PIE
        sqliteCreationTable += App.Resources.NativeJitHook.DecryptResourceString(125412) +
                               App.Resources.NativeJitHook.DecryptResourceString(125480) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(125494) + sqliteFormatTableDonneesFin +
                               App.Resources.NativeJitHook.DecryptResourceString(125530);

        // Requête de création des champs SQLite
        sqliteCreationTable += App.Resources.NativeJitHook.DecryptResourceString(125552) + App.Resources.NativeJitHook.DecryptResourceString(125604);

        // Affectation de la requête de création de la table pour les fichiers PIE
        sqliteCommandInterFich.CommandText = sqliteCreationTable;

        // Exécution de la requête pour la création de la table pour les fichiers PIE
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(125658);
        // Skipped when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();

        // True only after all commands in the try ran.
        booleenCreationTableInterFichCompPie = true;
      }
      catch (Exception exception)
      {
        // Format arguments: 0 is the line break, 1 is the exception message.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(125770), Environment.NewLine, exception.Message);
        // Modal: the method returns only after the user closes the dialog.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(126000), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompPie = false;
      }
      finally
      {
        // Libération des ressources pour la commande des ficher PIE
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers PIE
        if (sqliteConnectionInterFich != null)
        {
          // Runs on success and failure alike.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationTableInterFichCompPie;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_PIE dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildPieTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Second PIE step, with the same connection-per-step pattern and dialog-plus-false handling.
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try, so a failure here propagates.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(126146);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(126184);
      bool booleenStructureTableInterFichCompPie;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers PIE
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(126216) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(126244);

        // Création de la connexion pour les fichiers PIE
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection, independent of the first PIE step.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers PIE
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(126356);
        // Repeated for this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(126492);
        // Start part then end part, the same order as in BuildPieSourceTable.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(126578) +
                                            App.Resources.NativeJitHook.DecryptResourceString(126646) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(126660) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(126696) + App.Resources.NativeJitHook.DecryptResourceString(126718);
        // Appended last to the command text.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(126770);
        // Runs as one command. Several statements in the text would run in sequence, stopping at
        // the first failure.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(126832);
        // Not reached if the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // Set only after every command in the try succeeded.
        booleenStructureTableInterFichCompPie = true;
      }
      catch (Exception exception)
      {
        // Only the exception message is shown.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(126944), Environment.NewLine, exception.Message);
        // Modal dialog: the method waits until it is closed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(127174), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenStructureTableInterFichCompPie = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier PIE
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers PIE
        if (sqliteConnectionInterFich != null)
        {
          // Closed on both outcomes.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenStructureTableInterFichCompPie;
    }

    /// <summary>
    /// Permet la création des index dans la base de conversion pour les tables INTER_FICH_COMP_PIE
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ComparePieTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Third PIE step, with the same open, run and close pattern.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read outside the try: a failure here is not caught below.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(127320);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(127358);
      bool booleenIndexationTableInterFichCompPie;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers PIE
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(127390) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(127418);

        // Création de la connexion pour les fichiers PIE
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Separate connection from the two earlier PIE steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers PIE
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(127530);
        // Repeated because it applies only to this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationIndexInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(127668);
        // End part before start part, the reverse of the two PIE build steps.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(127756) +
                                            App.Resources.NativeJitHook.DecryptResourceString(127824) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(127838) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(127874) + App.Resources.NativeJitHook.DecryptResourceString(127896);
        // Appended last.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(127948);
        // Sent as one command text.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(128002);
        // Skipped if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after both remaining commands ran.
        booleenIndexationTableInterFichCompPie = true;
      }
      catch (Exception exception)
      {
        // The dialog carries the exception message after a line break.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(128118), Environment.NewLine, exception.Message);
        // Modal: blocks until dismissed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(128350), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenIndexationTableInterFichCompPie = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier PIE
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }
        
        // Fermeture de la connexion pour les fichiers PIE
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenIndexationTableInterFichCompPie;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_DIAP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildDiapSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // First DIAP step. Opens its own connection, runs a leading command, the assembled query and
      // a trailing command, then closes. Exceptions inside the try become a dialog plus false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read before the try, so an exception here propagates instead of producing false.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(128498);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(128538);
      bool booleenCreationTableInterFichCompDiap;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers DIAP
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(128572) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(128600);

        // Création de la connexion pour les fichiers DIAP
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, finally still closes the object created above.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers DIAP
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(128712);
        // Per-connection, repeated in every DIAP step.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(128850);
        // Start part then end part, the same order as in the second DIAP step.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(128938) +
                                            App.Resources.NativeJitHook.DecryptResourceString(129010) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(129024) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(129062) + App.Resources.NativeJitHook.DecryptResourceString(129086);

        // Appended last to the command text.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(129142);
        // One command text, one call. If it contains several statements, they run in order and
        // stop at the first failure.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(129198);
        // Skipped when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after all commands in the try completed.
        booleenCreationTableInterFichCompDiap = true;
      }
      catch (Exception exception)
      {
        // Line break and exception message are format arguments 0 and 1.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(129314), Environment.NewLine, exception.Message);
        // Modal: false is returned only after the dialog closes.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(129588), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompDiap = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier DIAP
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers DIAP
        if (sqliteConnectionInterFich != null)
        {
          // Closed on every path.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationTableInterFichCompDiap;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_DIAP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildDiapTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Second DIAP step, with the same connection-per-step pattern and dialog-plus-false
      // handling.
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try: a failure here propagates.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(129778);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(129818);
      bool booleenSuppressionTableInterFichCompDiap;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers DIAP
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(129852) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(129880);

        // Création de la connexion pour les fichiers DIAP
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection, independent of the first DIAP step.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers DIAP
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(129992);
        // Repeated for this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(130130);
        // Start part then end part, as in BuildDiapSourceTable.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(130218) +
                                            App.Resources.NativeJitHook.DecryptResourceString(130290) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(130304) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(130342) + App.Resources.NativeJitHook.DecryptResourceString(130366);
        // Appended last.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(130422);
        // Runs as one command.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(130486);
        // Not reached when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // Set only after every command in the try succeeded.
        booleenSuppressionTableInterFichCompDiap = true;
      }
      catch (Exception exception)
      {
        // Only the exception message reaches the dialog.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(130602), Environment.NewLine, exception.Message);
        // Modal dialog: the method waits here until it is closed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(130876), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenSuppressionTableInterFichCompDiap = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier DIAP
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers DIAP
        if (sqliteConnectionInterFich != null)
        {
          // Closed on both outcomes.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenSuppressionTableInterFichCompDiap;
    }

    /// <summary>
    /// Permet la création des index dans la base de conversion pour les tables INTER_FICH_COMP_DIAP
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CompareDiapTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Third DIAP step, with the same open, run and close pattern.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read outside the try, so a failure here is not reported through the dialog.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(131066);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(131106);
      bool booleenCreationIndexesTableInterFichCompDiap;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers DIAP
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(131140) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(131168);

        // Création de la connexion pour les fichiers DIAP
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Separate connection from the two earlier DIAP steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers DIAP
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(131280);
        // Repeated because it does not carry over between connections.
        sqliteCommandInterFich.ExecuteNonQuery();
        
        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationIndexInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(131420);
        // End part before start part, the reverse of the two DIAP build steps.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(131510) +
                                            App.Resources.NativeJitHook.DecryptResourceString(131582) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(131596) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(131634) + App.Resources.NativeJitHook.DecryptResourceString(131658);
        // Appended last to the command text.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(131714);
        // Sent as one command text, run in a single call.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(131770);
        // Skipped if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after both remaining commands ran.
        booleenCreationIndexesTableInterFichCompDiap = true;
      }
      catch (Exception exception)
      {
        // The dialog shows the exception message after a line break.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(131890), Environment.NewLine, exception.Message);
        // Modal: blocks until dismissed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(132210), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationIndexesTableInterFichCompDiap = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier DIAP
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }
        
        // Fermeture de la connexion pour les fichiers DIAP
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationIndexesTableInterFichCompDiap;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_MED_ATU dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildMedAtuSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // First MED_ATU step. Opens its own connection, runs a leading command, the assembled query
      // and a trailing command, then closes. Exceptions inside the try become a dialog plus false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read before the try, so an exception here propagates.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(132402);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(132446);
      bool booleenCreationTableInterFichCompMedAtu;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers MEDATU
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(132484) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(132512);

        // Création de la connexion pour les fichiers MEDATU
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, finally still closes the connection object.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers MEDATU
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(132624);
        // Per-connection, repeated in every MED_ATU step.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(132766);
        // Start part then end part, the same order as in the second MED_ATU step.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(132858) +
                                            App.Resources.NativeJitHook.DecryptResourceString(132930) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(132944) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(132982) + App.Resources.NativeJitHook.DecryptResourceString(133006);
        // Appended last.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(133062);
        // Runs as one command. Several statements in the text would run in sequence and stop at
        // the first failure.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(133118);
        // Skipped when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after all commands in the try completed.
        booleenCreationTableInterFichCompMedAtu = true;
      }
      catch (Exception exception)
      {
        // Format arguments: 0 is the line break, 1 is the exception message.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(133242), Environment.NewLine, exception.Message);
        // Modal: the method returns only after the user closes the dialog.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(133502), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompMedAtu = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier MEDATU
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers MEDATU
        if (sqliteConnectionInterFich != null)
        {
          // Runs on success and failure alike.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationTableInterFichCompMedAtu;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_MED_ATU dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildMedAtuTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Second MED_ATU step, with the same connection-per-step pattern and dialog-plus-false
      // handling.
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try: a failure here propagates.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(133654);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(133698);
      bool booleenSuppressionTableInterFichCompMedAtu;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers MEDATU
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(133736) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(133764);

        // Création de la connexion pour les fichiers MEDATU
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection, independent of the first MED_ATU step.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers MEDATU
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(133876);
        // Repeated for this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(134018);
        // Start part then end part, as in BuildMedAtuSourceTable.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(134110) +
                                            App.Resources.NativeJitHook.DecryptResourceString(134182) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(134196) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(134234) + App.Resources.NativeJitHook.DecryptResourceString(134258);
        // Appended last to the command text.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(134314);
        // Sent as one command text.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(134378);
        // Not reached if the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // Set only after every command in the try succeeded.
        booleenSuppressionTableInterFichCompMedAtu = true;
      }
      catch (Exception exception)
      {
        // Only the exception message is shown.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(134502), Environment.NewLine, exception.Message);
        // Modal dialog: the method waits until it is closed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(134762), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenSuppressionTableInterFichCompMedAtu = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier MEDATU
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers MEDATU
        if (sqliteConnectionInterFich != null)
        {
          // Closed on both outcomes.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenSuppressionTableInterFichCompMedAtu;
    }

    /// <summary>
    /// Permet la création des index dans la base de conversion pour les tables INTER_FICH_COMP_MED_ATU
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CompareMedAtuTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Third MED_ATU step, with the same open, run and close pattern.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read outside the try: a failure here is not caught below.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(134914);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(134958);
      bool booleenIndexationTableInterFichCompMedAtu;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers MEDATU
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(134996) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(135024);

        // Création de la connexion pour les fichiers MEDATU
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Separate connection from the two earlier MED_ATU steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers MEDATU
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(135136);
        // Repeated because it applies only to this connection.
        sqliteCommandInterFich.ExecuteNonQuery();
        
        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationIndexInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(135280);
        // End part before start part, the reverse of the two MED_ATU build steps.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(135374) +
                                            App.Resources.NativeJitHook.DecryptResourceString(135446) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(135460) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(135498) + App.Resources.NativeJitHook.DecryptResourceString(135522);
        // Appended last.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(135578);
        // One command text, run in a single call.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(135634);
        // Skipped if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after both remaining commands ran.
        booleenIndexationTableInterFichCompMedAtu = true;
      }
      catch (Exception exception)
      {
        // The dialog carries the exception message after a line break.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(135762), Environment.NewLine, exception.Message);
        // Modal: blocks until dismissed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(136024), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenIndexationTableInterFichCompMedAtu = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier MEDATU
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }
        
        // Fermeture de la connexion pour les fichiers MEDATU
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenIndexationTableInterFichCompMedAtu;
    }

    /// <summary>
    /// First MED_THROMBO step. Opens its own connection to paramSQLite.BaseSQLite, runs a leading
    /// command, the assembled query and a trailing command, then closes. Returns true when none of
    /// them threw; any exception inside the try is shown in a dialog and turned into false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildMedThromboSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      SQLiteCommand sqliteCommandInterFich = null;
      // Read before the try, so an exception here propagates instead of producing false.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(136178);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(136230);
      bool booleenCreationTableInterFichCompMedThromboMedAtu;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers MEDTHROMBO
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(136276) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(136304);

        // Création de la connexion pour les fichiers MEDTHROMBO
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, finally still closes the object created above.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers MEDTHROMBO
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(136416);
        // Per-connection, repeated in every MED_THROMBO step.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(136566);
        // Start part then end part, the same order as in the second MED_THROMBO step.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(136666) +
                                            App.Resources.NativeJitHook.DecryptResourceString(136738) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(136752) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(136790) + App.Resources.NativeJitHook.DecryptResourceString(136814);
        // Appended last to the command text.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(136870);
        // Runs as one command.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(136926);
        // Skipped when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after all commands in the try completed.
        booleenCreationTableInterFichCompMedThromboMedAtu = true;
      }
      catch (Exception exception)
      {
        // Line break and exception message are format arguments 0 and 1.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(137066), Environment.NewLine, exception.Message);
        // Modal: false is returned only after the dialog closes.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(137364), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompMedThromboMedAtu = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier MEDTHROMBO
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers MEDTHROMBO
        if (sqliteConnectionInterFich != null)
        {
          // Closed on every path.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationTableInterFichCompMedThromboMedAtu;
    }

    /// <summary>
    /// Second MED_THROMBO step, with the same pattern: its own connection, a leading command, the
    /// assembled query, a trailing command, then close. Returns true when none of them threw;
    /// otherwise it shows a dialog and returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildMedThromboTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try: a failure here propagates to the caller.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(137524);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(137576);
      bool booleenSuppressionTableInterFichCompMedThromboMedAtu;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers MEDTHROMBO
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(137622) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(137650);

        // Création de la connexion pour les fichiers MEDTHROMBO
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection, independent of the first MED_THROMBO step.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers MEDTHROMBO
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(137762);
        // Repeated for this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(137912);
        // Start part then end part, as in BuildMedThromboSourceTable.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(138012) +
                                            App.Resources.NativeJitHook.DecryptResourceString(138084) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(138098) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(138136) + App.Resources.NativeJitHook.DecryptResourceString(138160);
        // Appended last.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(138216);
        // Sent as one command text. If it holds several statements, they run in order and stop at
        // the first failure.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(138280);
        // Not reached when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // Set only after every command in the try succeeded.
        booleenSuppressionTableInterFichCompMedThromboMedAtu = true;
      }
      catch (Exception exception)
      {
        // Only the exception message reaches the dialog.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(138420), Environment.NewLine, exception.Message);
        // Modal dialog: the method waits here until it is closed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(138718), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenSuppressionTableInterFichCompMedThromboMedAtu = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier MEDTHROMBO
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers MEDTHROMBO
        if (sqliteConnectionInterFich != null)
        {
          // Closed on both outcomes.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenSuppressionTableInterFichCompMedThromboMedAtu;
    }

    /// <summary>
    /// Third MED_THROMBO step, with the same open, run and close pattern. It runs only after the
    /// two earlier steps returned true. It returns true when none of its commands threw; otherwise
    /// it shows a dialog and returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CompareMedThromboTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      SQLiteCommand sqliteCommandInterFich = null;
      // Read outside the try, so a failure here is not reported through the dialog.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(138878);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(138930);
      bool booleenIndexationTableInterFichCompMedThromboMedAtu;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers MEDTHROMBO
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(138976) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(139004);

        // Création de la connexion pour les fichiers MEDTHROMBO
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Separate connection from the two earlier MED_THROMBO steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers MEDTHROMBO
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(139116);
        // Repeated because it does not carry over between connections.
        sqliteCommandInterFich.ExecuteNonQuery();
        
        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationIndexInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(139268);
        // End part before start part, the reverse of the two MED_THROMBO build steps.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(139370) +
                                            App.Resources.NativeJitHook.DecryptResourceString(139442) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(139456) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(139494) + App.Resources.NativeJitHook.DecryptResourceString(139518);
        // Appended last to the command text.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(139574);
        // One command text, run in a single call.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(139630);
        // Skipped if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after both remaining commands ran.
        booleenIndexationTableInterFichCompMedThromboMedAtu = true;
      }
      catch (Exception exception)
      {
        // The dialog shows the exception message after a line break.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(139774), Environment.NewLine, exception.Message);
        // Modal: blocks until dismissed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(140074), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenIndexationTableInterFichCompMedThromboMedAtu = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier MEDTHROMBO
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }
        
        // Fermeture de la connexion pour les fichiers MEDTHROMBO
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenIndexationTableInterFichCompMedThromboMedAtu;
    }


    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_PROTHESE_PIP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildPipSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // First PROTHESE_PIP step. Opens its own connection, runs a leading command, the assembled
      // query and a trailing command, then closes. Exceptions inside the try become a dialog plus
      // false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read before the try, so an exception here propagates.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(140236);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(140290);
      bool booleenCreationTableInterFichCompProthesePip;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers PROTHESEPIP
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(140338) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(140366);

        // Création de la connexion pour les fichiers PROTHESEPIP
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, finally still closes the connection object.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers PROTHESEPIP
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(140478);
        // Per-connection, repeated in every PROTHESE_PIP step.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(140630);
        // Start part then end part, the same order as in the second PROTHESE_PIP step.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(140732) +
                                            App.Resources.NativeJitHook.DecryptResourceString(140800) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(140814) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(140850) + App.Resources.NativeJitHook.DecryptResourceString(140872);
        // Appended last.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(140924);
        // Runs as one command.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(140978);
        // Skipped when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after all commands in the try completed.
        booleenCreationTableInterFichCompProthesePip = true;
      }
      catch (Exception exception)
      {
        // Format arguments: 0 is the line break, 1 is the exception message.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(141122), Environment.NewLine, exception.Message);
        // Modal: the method returns only after the user closes the dialog.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(141390), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompProthesePip = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier PROTHESEPIP
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers PROTHESEPIP
        if (sqliteConnectionInterFich != null)
        {
          // Runs on success and failure alike.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationTableInterFichCompProthesePip;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP_PROTHESE_PIP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildPipTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Second PROTHESE_PIP step, with the same connection-per-step pattern and dialog-plus-false
      // handling.
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try: a failure here propagates.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(141552);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(141606);
      bool booleenSuppressionTableInterFichCompProthesePip;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers PROTHESEPIP
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(141654) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(141682);

        // Création de la connexion pour les fichiers PROTHESEPIP
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection, independent of the first PROTHESE_PIP step.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers PROTHESEPIP
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(141794);
        // Repeated for this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(141946);
        // Start part then end part, as in BuildPipSourceTable.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(142048) +
                                            App.Resources.NativeJitHook.DecryptResourceString(142116) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(142130) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(142166) + App.Resources.NativeJitHook.DecryptResourceString(142188);
        // Appended last to the command text.
        sqliteCreationTableInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(142240);
        // Sent as one command text. Several statements in it would run in sequence, stopping at
        // the first failure.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(142302);
        // Not reached if the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // Set only after every command in the try succeeded.
        booleenSuppressionTableInterFichCompProthesePip = true;
      }
      catch (Exception exception)
      {
        // Only the exception message is shown.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(142446), Environment.NewLine, exception.Message);
        // Modal dialog: the method waits until it is closed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(142706), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenSuppressionTableInterFichCompProthesePip = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier PROTHESEPIP
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers PROTHESEPIP
        if (sqliteConnectionInterFich != null)
        {
          // Closed on both outcomes.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenSuppressionTableInterFichCompProthesePip;
    }

    /// <summary>
    /// Permet la création des index dans la base de conversion pour les tables INTER_FICH_COMP_PROTHESE_PIP
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ComparePipTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Third PROTHESE_PIP step, with the same open, run and close pattern.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read outside the try: a failure here is not caught below.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(142868);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(142922);
      bool booleenIndexationTableInterFichCompProthesePip;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers PROTHESEPIP
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(142970) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(142998);

        // Création de la connexion pour les fichiers PROTHESEPIP
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Separate connection from the two earlier PROTHESE_PIP steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers PROTHESEPIP
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(143110);
        // Repeated because it applies only to this connection.
        sqliteCommandInterFich.ExecuteNonQuery();
        
        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationIndexInterFichProthesePip = App.Resources.NativeJitHook.DecryptResourceString(143264);
        // End part before start part, the reverse of the two PROTHESE_PIP build steps.
        sqliteCreationIndexInterFichProthesePip += App.Resources.NativeJitHook.DecryptResourceString(143368) +
                                            App.Resources.NativeJitHook.DecryptResourceString(143436) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(143450) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(143486) + App.Resources.NativeJitHook.DecryptResourceString(143508);
        // Appended last.
        sqliteCreationIndexInterFichProthesePip += App.Resources.NativeJitHook.DecryptResourceString(143560);
        // One command text, run in a single call.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichProthesePip;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(143614);
        // Skipped if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after both remaining commands ran.
        booleenIndexationTableInterFichCompProthesePip = true;
      }
      catch (Exception exception)
      {
        // The dialog carries the exception message after a line break.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(143762), Environment.NewLine, exception.Message);
        // Modal: blocks until dismissed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(144024), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenIndexationTableInterFichCompProthesePip = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier PROTHESEPIP
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }
        
        // Fermeture de la connexion pour les fichiers PROTHESEPIP
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenIndexationTableInterFichCompProthesePip;
    }



    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildOrpSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // First ORP step. Opens its own connection, runs a leading command, the assembled query and
      // a trailing command, then closes. Exceptions inside the try become a dialog plus false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read before the try, so an exception here propagates instead of giving false.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(144188);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(144226);
      bool booleenCreationTableInterFichCompOrp;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers ORP
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(144258) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(144286);

        // Création de la connexion pour les fichiers ORP
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, finally still closes the object created above.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers ORP
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(144398);
        // Per-connection, repeated in every ORP step.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichCompOrp = App.Resources.NativeJitHook.DecryptResourceString(144534);
        // Start part then end part, the same order as in the second ORP step.
        sqliteCreationTableInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(144620) +
                                            App.Resources.NativeJitHook.DecryptResourceString(144688) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(144702) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(144738) + App.Resources.NativeJitHook.DecryptResourceString(144760);
        // Appended last to the command text.
        sqliteCreationTableInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(144812);
        // Runs as one command. If the text holds several statements, they run in order and stop at
        // the first failure.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichCompOrp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(144866);
        // Skipped when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after all commands in the try completed.
        booleenCreationTableInterFichCompOrp = true;
      }
      catch (Exception exception)
      {
        // Line break and exception message are format arguments 0 and 1.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(144978), Environment.NewLine, exception.Message);
        // Modal: false is returned only after the dialog closes.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(145208), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompOrp = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier ORP
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers ORP
        if (sqliteConnectionInterFich != null)
        {
          // Closed on every path.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationTableInterFichCompOrp;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildOrpTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Second ORP step, with the same connection-per-step pattern and dialog-plus-false handling.
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try: a failure here propagates.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(145354);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(145392);
      bool booleenSuppressionTableInterFichCompOrp;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers ORP
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(145424) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(145452);

        // Création de la connexion pour les fichiers ORP
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection, independent of the first ORP step.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers ORP
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(145564);
        // Repeated for this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichCompOrp = App.Resources.NativeJitHook.DecryptResourceString(145700);
        // Start part then end part, as in BuildOrpSourceTable.
        sqliteCreationTableInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(145786) +
                                            App.Resources.NativeJitHook.DecryptResourceString(145854) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(145868) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(145904) + App.Resources.NativeJitHook.DecryptResourceString(145926);
        // Appended last.
        sqliteCreationTableInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(145978);
        // Sent as one command text.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichCompOrp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(146040);
        // Not reached when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // Set only after every command in the try succeeded.
        booleenSuppressionTableInterFichCompOrp = true;
      }
      catch (Exception exception)
      {
        // Only the exception message reaches the dialog.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(146152), Environment.NewLine, exception.Message);
        // Modal dialog: the method waits here until it is closed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(146382), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenSuppressionTableInterFichCompOrp = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier ORP
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers ORP
        if (sqliteConnectionInterFich != null)
        {
          // Closed on both outcomes.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenSuppressionTableInterFichCompOrp;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CompareOrpTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Third ORP step, with the same open, run and close pattern.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read outside the try, so a failure here is not reported through the dialog.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(146528);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(146566);
      bool booleenIndexationTableInterFichCompOrp;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers ORP
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(146598) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(146626);

        // Création de la connexion pour les fichiers ORP
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Separate connection from the two earlier ORP steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers ORP
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(146738);
        // Repeated because it does not carry over between connections.
        sqliteCommandInterFich.ExecuteNonQuery();
        
        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationIndexInterFichCompOrp = App.Resources.NativeJitHook.DecryptResourceString(146876);
        // End part before start part, the reverse of the two ORP build steps.
        sqliteCreationIndexInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(146964) +
                                            App.Resources.NativeJitHook.DecryptResourceString(147032) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(147046) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(147082) + App.Resources.NativeJitHook.DecryptResourceString(147104);
        // Appended last to the command text.
        sqliteCreationIndexInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(147156);
        // One command text, run in a single call.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichCompOrp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(147210);
        // Skipped if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after both remaining commands ran.
        booleenIndexationTableInterFichCompOrp = true;
      }
      catch (Exception exception)
      {
        // The dialog shows the exception message after a line break.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(147326), Environment.NewLine, exception.Message);
        // Modal: blocks until dismissed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(147558), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenIndexationTableInterFichCompOrp = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier ORP
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }
        
        // Fermeture de la connexion pour les fichiers ORP
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenIndexationTableInterFichCompOrp;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildEnqSourceTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // First ENQ step. Opens its own connection, runs a leading command, the assembled query and
      // a trailing command, then closes. Exceptions inside the try become a dialog plus false.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read before the try, so an exception here propagates.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(147706);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(147744);
      bool booleenCreationTableInterFichCompEnq;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers ENQ
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(147776) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(147804);

        // Création de la connexion pour les fichiers ENQ
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // If Open throws, finally still closes the connection object.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers ENQ
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(147916);
        // Per-connection, repeated in every ENQ step.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichCompOrp = App.Resources.NativeJitHook.DecryptResourceString(148052);
        // Start part then end part, the same order as in the second ENQ step.
        sqliteCreationTableInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(148138) +
                                            App.Resources.NativeJitHook.DecryptResourceString(148206) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(148220) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(148256) + App.Resources.NativeJitHook.DecryptResourceString(148278);
        // Appended last.
        sqliteCreationTableInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(148330);
        // Runs as one command.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichCompOrp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(148384);
        // Skipped when the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after all commands in the try completed.
        booleenCreationTableInterFichCompEnq = true;
      }
      catch (Exception exception)
      {
        // Format arguments: 0 is the line break, 1 is the exception message.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(148496), Environment.NewLine, exception.Message);
        // Modal: the method returns only after the user closes the dialog.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(148736), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenCreationTableInterFichCompEnq = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier ENQ
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers ENQ
        if (sqliteConnectionInterFich != null)
        {
          // Runs on success and failure alike.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenCreationTableInterFichCompEnq;
    }

    /// <summary>
    /// Permet la création de la table INTER_FICH_COMP dans la base de conversion pour le multi-thread
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool BuildEnqTargetTable()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Second ENQ step, with the same connection-per-step pattern and dialog-plus-false handling.
      SQLiteCommand sqliteCommandInterFich = null;
      // Outside the try: a failure here propagates.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(148892);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(148930);
      bool booleenSuppressionTableInterFichCompEnq;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers ENQ
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(148962) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(148990);

        // Création de la connexion pour les fichiers ENQ
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // New connection, independent of the first ENQ step.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers ENQ
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(149102);
        // Repeated for this connection.
        sqliteCommandInterFich.ExecuteNonQuery();

        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationTableInterFichCompOrp = App.Resources.NativeJitHook.DecryptResourceString(149238);
        // Start part then end part, as in BuildEnqSourceTable.
        sqliteCreationTableInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(149324) +
                                            App.Resources.NativeJitHook.DecryptResourceString(149392) + sqliteFormatTableDonneesDebut + App.Resources.NativeJitHook.DecryptResourceString(149406) + sqliteFormatTableDonneesFin +
                                            App.Resources.NativeJitHook.DecryptResourceString(149442) + App.Resources.NativeJitHook.DecryptResourceString(149464);
        // Appended last to the command text.
        sqliteCreationTableInterFichCompOrp += App.Resources.NativeJitHook.DecryptResourceString(149516);
        // Sent as one command text. Several statements in it would run in sequence, stopping at
        // the first failure.
        sqliteCommandInterFich.CommandText = sqliteCreationTableInterFichCompOrp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(149578);
        // Not reached if the main query threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // Set only after every command in the try succeeded.
        booleenSuppressionTableInterFichCompEnq = true;
      }
      catch (Exception exception)
      {
        // Only the exception message is shown.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(149690), Environment.NewLine, exception.Message);
        // Modal dialog: the method waits until it is closed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(149930), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenSuppressionTableInterFichCompEnq = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier ENQ
        if (sqliteCommandInterFich != null)
        {
          // Null if the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }

        // Fermeture de la connexion pour les fichiers ENQ
        if (sqliteConnectionInterFich != null)
        {
          // Closed on both outcomes.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenSuppressionTableInterFichCompEnq;
    }

    /// <summary>
    /// Permet la création des index dans la base de conversion pour les tables INTER_FICH_COMP
    /// </summary>
    /// <returns>Retourne un booléen vrai si la création s'est déroulée sans problèmes</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CompareEnqTables()
    {
      // Déclaration des objets
      SQLiteConnection sqliteConnectionInterFich = null;
      // Third ENQ step, and the last step of the whole run when ENQ is present. Same open, run and
      // close pattern.
      SQLiteCommand sqliteCommandInterFich = null;
      // Read outside the try: a failure here is not caught below.
      string sqliteFormatTableDonneesDebut = App.Resources.NativeJitHook.DecryptResourceString(150086);
      string sqliteFormatTableDonneesFin = App.Resources.NativeJitHook.DecryptResourceString(150124);
      bool booleenIndexationTableInterFichCompEnq;

      try
      {
        // Déclaration des chaînes de connexion pour les fichiers ENQ
        string sqliteConnectionStringFich = App.Resources.NativeJitHook.DecryptResourceString(150156) + paramSQLite.BaseSQLite + App.Resources.NativeJitHook.DecryptResourceString(150184);

        // Création de la connexion pour les fichiers ENQ
        sqliteConnectionInterFich = new SQLiteConnection(sqliteConnectionStringFich);
        // Separate connection from the two earlier ENQ steps.
        sqliteConnectionInterFich.Open();

        // Création de la commande pour les fichiers ENQ
        sqliteCommandInterFich = sqliteConnectionInterFich.CreateCommand();

        // Pragma pour accélérer les traitements
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(150296);
        // Repeated because it applies only to this connection.
        sqliteCommandInterFich.ExecuteNonQuery();
        
        // Choix du nom de la table à utiliser pour le stockage des données
        string sqliteCreationIndexInterFichComp = App.Resources.NativeJitHook.DecryptResourceString(150434);
        // End part before start part, the reverse of the two ENQ build steps.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(150522) +
                                            App.Resources.NativeJitHook.DecryptResourceString(150590) + sqliteFormatTableDonneesFin + App.Resources.NativeJitHook.DecryptResourceString(150604) + sqliteFormatTableDonneesDebut +
                                            App.Resources.NativeJitHook.DecryptResourceString(150640) + App.Resources.NativeJitHook.DecryptResourceString(150662);
        // Appended last.
        sqliteCreationIndexInterFichComp += App.Resources.NativeJitHook.DecryptResourceString(150714);
        // One command text, run in a single call.
        sqliteCommandInterFich.CommandText = sqliteCreationIndexInterFichComp;
        sqliteCommandInterFich.ExecuteNonQuery();

        // Pragma pour synchroniser les données en utilisant le système plutôt que d'attendre que SQLite dise que les données sont transférées
        sqliteCommandInterFich.CommandText = App.Resources.NativeJitHook.DecryptResourceString(150768);
        // Skipped if the query above threw.
        sqliteCommandInterFich.ExecuteNonQuery();
        // True only after both remaining commands ran.
        booleenIndexationTableInterFichCompEnq = true;
      }
      catch (Exception exception)
      {
        // The dialog carries the exception message after a line break.
        string msgError = string.Format(App.Resources.NativeJitHook.DecryptResourceString(150884), Environment.NewLine, exception.Message);
        // Modal: blocks until dismissed.
        MessageBox.Show(msgError, App.Resources.NativeJitHook.DecryptResourceString(151126), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        booleenIndexationTableInterFichCompEnq = false;
      }
      finally
      {
        // Libération des ressources pour la commande du fichier ENQ
        if (sqliteCommandInterFich != null)
        {
          // Null when the failure came before CreateCommand.
          sqliteCommandInterFich.Dispose();
        }
        
        // Fermeture de la connexion pour les fichiers ENQ
        if (sqliteConnectionInterFich != null)
        {
          // Null only if the constructor threw.
          sqliteConnectionInterFich.Close();
        }
      }

      return booleenIndexationTableInterFichCompEnq;
    }
  }
}
