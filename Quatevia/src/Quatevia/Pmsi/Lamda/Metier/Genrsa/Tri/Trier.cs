using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Tri
{
  /// <summary>
  /// Trie les fichiers du Genrsa
  /// </summary>
  public class Trier 
  {
    /// <summary>
    /// Appelle le tri COBOL en lui passant le fichier ssp à executer
    /// </summary>
    /// <param name="nomFicSSP">le fichier de tri à rentrer : c'est un fichier genre "<c>Monfichier.ssp</c>" </param>
    /// <param name="nbLigTraitees">le nombre de lignes traitées par le tri (ex: 100)</param>
    /// <param name="nbLigFiltrees">le nombre de doublons trouvés (ex: 17)</param>
    /// <returns>le code de retour du tri : 0 => OK, entre 2 et 29 => Code d'erreur du tri</returns>
    [DllImport("Trific.dll", EntryPoint="trific", CallingConvention=CallingConvention.Cdecl)]
    private static extern int trific(string nomFicSSP, out ulong nbLigTraitees, out ulong nbLigFiltrees);



    /// <summary>
    /// Rapproche fichier anohosp avec le fichier Hosp_pmsi en triant au préalable.
    /// A la fin du traitement, les fichiers AnoHosp_Pmsi contiennent un seul occurrence par RSS. 
    /// <para>Permet de résoudre les problèmes de chainage anonyme et les problèmes de doublon.</para>
    /// </summary>
    /// <returns>Ok si tout c'est bien passé, False en cas d'erreur</returns>
		static public bool TriAnoHosp()
		{
      // Any exception from the header writes, script creation, native sort or final copy is caught
      // below; the user sees a warning box and gets false instead of an exception.
      try
      {
        RoutinesLogEtapeTraitement.TriAnoHosp(MoteurGenrsa.FichierLogChainage);
        RoutinesLogEtapeTraitement.TriAnoHosp(MoteurGenrsa.FichierErrChainage);

        // Tri du fichier anohosp
        CreaSspAno1(RepGenrsa.RepTravailGenrsa+"fich1.ssp", MoteurGenrsa.FichierAnoHospFiltre,
          RepGenrsa.RepTravailGenrsa+"anohosp1b.srt", MoteurGenrsa.FichierErrChainage);

        RoutinesLogEtapeTraitement.EcriDoubParf(MoteurGenrsa.FichierErrChainage);

        ulong nbLigTT, nbLigDbl;
        // A sort error code (2 to 29) is raised as an exception and reported by the catch below;
        // of the two counters, only the duplicate count is checked.
        LanceTri(RepGenrsa.RepTravailGenrsa+"fich1.ssp", out nbLigTT, out nbLigDbl);

        // Controle d'erreur lors du tri
        if (nbLigDbl == 0)
        {
          RoutinesLogEtapeTraitement.ResPasErreur(MoteurGenrsa.FichierErrChainage);
        }

        // The second script overwrites fich1.ssp and reads the output of the first pass, so it
        // must be written only after the first LanceTri has finished with that script file.
        CreaSspAno2(RepGenrsa.RepTravailGenrsa+"fich1.ssp", RepGenrsa.RepTravailGenrsa+"anohosp1b.srt",
          RepGenrsa.RepTravailGenrsa+"anohosp1.srt", MoteurGenrsa.FichierErrChainage);
        RoutinesLogEtapeTraitement.EcriDoubCleHosp(MoteurGenrsa.FichierErrChainage);

        ulong nbLigTT2, nbLigDbl2;
        // Second pass on the same key as the first, but filtering by KEYS rather than RECORD, so
        // records sharing the 20-character key are dropped even when the rest of the line differs.
        LanceTri(RepGenrsa.RepTravailGenrsa+"fich1.ssp", out nbLigTT2, out nbLigDbl2);

        // Controle d'erreur lors du tri
        if (nbLigDbl2 == 0)
        {
          RoutinesLogEtapeTraitement.ResPasErreur(MoteurGenrsa.FichierErrChainage);
        }

        // The log computes records written as nbLigTT - nbLigDbl - nbLigDbl2, e.g. 100 read, 17
        // exact duplicates and 5 key duplicates gives 78 written; nbLigTT2 is passed but not used
        // in that count.
        RoutinesLogEtapeTraitement.NbEnrTtAnoHosp(MoteurGenrsa.FichierLogChainage,
          nbLigTT,nbLigDbl,nbLigTT2,nbLigDbl2);
        
        // Message / génération fin Tri
        Quatevia.Pmsi.Utils.Fichier.CopieFic(RepGenrsa.RepTravailGenrsa+"anohosp1.srt", MoteurGenrsa.FichierAnoHospInterfaceDedoublonne);

        return true;
      }
      catch (Exception excep)
      {
        // {0} appears twice, so two line breaks separate the text from the exception message.
        String messErreur = string.Format("Un problème s'est produit lors du tri du fichier AnoHosp. L'erreur est la suivante : {0} {0} {1}",
          Environment.NewLine, excep.Message);
        MessageBox.Show(messErreur, "Lamda - Traiter fichier RSS : tri du fichier AnoHosp",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);

        return false;
      }
		} // TriAnoHosp


    /// <summary>
    /// Rapproche le fichier qualité avec hosp-pmsi en triant au préalable.
    /// A la fin du traitement, les fichiers HospPmsi contiennent un seul occurrence d'un N°RSS. 
    /// Résoud les problèmes de chainage anonyme et les problèmes de doublon.
    /// </summary>
    /// <returns>Ok si tout c'est bien passé, False en cas d'erreur</returns>
		static public bool TriHospPmsi()
		{
      // Same error policy as TriAnoHosp: a warning box and false, never an exception to the
      // caller.
      try
      {
        RoutinesLogEtapeTraitement.TriHospPmsi(MoteurGenrsa.FichierLogChainage);
        RoutinesLogEtapeTraitement.TriHospPmsi(MoteurGenrsa.FichierErrChainage);

        // Tri du fichier hospPmsi
        CreaSspHosp(RepGenrsa.RepTravailGenrsa+"hosppmsi.ssp",
          MoteurGenrsa.FichierHospPmsiFiltre, MoteurGenrsa.FichierHospPmsiFiltreTrie, MoteurGenrsa.FichierErrChainage);

        RoutinesLogEtapeTraitement.EcriDoubParf(MoteurGenrsa.FichierErrChainage);

        ulong nbLigTT, nbLigDbl;
        // Single pass with exact-record filtering only, so records sharing an N° hosp but
        // differing elsewhere all stay in the sorted file.
        LanceTri(RepGenrsa.RepTravailGenrsa+"hosppmsi.ssp", out nbLigTT, out nbLigDbl);

        // Controle d'erreur lors du tri
        if (nbLigDbl == 0)
        {
          RoutinesLogEtapeTraitement.ResPasErreur(MoteurGenrsa.FichierErrChainage);
        }

        // Written records are computed as read minus exact duplicates, e.g. 100 read and 17
        // duplicates logs 83 written.
        RoutinesLogEtapeTraitement.NbEnrTtHospPmsi_RsaMod(MoteurGenrsa.FichierLogChainage, nbLigTT, nbLigDbl);

        return true;
      }
      catch (Exception excep)
      {
        String mess = String.Format("Un problème s'est produit lors du tri du fichier HospPmsi. L'erreur est la suivante : {0} {0} {1}",
          Environment.NewLine, excep.Message);
        MessageBox.Show(mess, "Lamda - Traiter fichier RSS : tri du fichier HospPmsi", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        return false;
      }
		} // TriHospPmsi

    /// <summary>
    /// Trie le fichier RSAB en fonction de tri existant, sur le fichier Qualité modifié
    /// </summary>
    static public void TriRsab()
    {
      // Unlike the two methods above, failures are rethrown to the caller rather than reported in
      // a message box.
      try
      {
        RoutinesLogEtapeTraitement.TriRsaMod(MoteurGenrsa.FichierLogChainage);
        RoutinesLogEtapeTraitement.TriRsaMod(MoteurGenrsa.FichierErrChainage);

        CreaSspRsab(FicGenrsa.RsaFiles.FicSspTriRsab, FicGenrsa.RsaFiles.FicRsab, FicGenrsa.RsaFiles.FicRsabTrie, MoteurGenrsa.FichierErrChainage);

        RoutinesLogEtapeTraitement.EcriDoubParf(MoteurGenrsa.FichierErrChainage);

        ulong nbLigTT, nbLigDbl;
        LanceTri(FicGenrsa.RsaFiles.FicSspTriRsab, out nbLigTT, out nbLigDbl);

        // Controle d'erreur lors du tri
        if (nbLigDbl == 0)
        {
          RoutinesLogEtapeTraitement.ResPasErreur(MoteurGenrsa.FichierErrChainage);
        }

        RoutinesLogEtapeTraitement.NbEnrTtHospPmsi_RsaMod(MoteurGenrsa.FichierLogChainage, nbLigTT, nbLigDbl);
        // Two blank lines are appended to each log to separate this step from the following
        // output.
        Quatevia.Pmsi.Lamda.Metier.Utilite.Util.LigVid(MoteurGenrsa.FichierLogChainage);
        Quatevia.Pmsi.Lamda.Metier.Utilite.Util.LigVid(MoteurGenrsa.FichierLogChainage);

        Quatevia.Pmsi.Lamda.Metier.Utilite.Util.LigVid(MoteurGenrsa.FichierErrChainage);
        Quatevia.Pmsi.Lamda.Metier.Utilite.Util.LigVid(MoteurGenrsa.FichierErrChainage);
      }
      catch
      {
        throw;
      }
    } // TriRsab


    /// <summary>
    /// Trie le fichier AnoHosp. Si le fichier anohosp ne contient pas d'argument de tri (cr&eacute;e &agrave; l'aide du logiciel anonyme
    /// ou extrait de la base publique) on trie sur les 20 premier caract&egrave;res.
    /// </summary>
    /// <returns></returns>
    static public bool TriFichierAnoHosp()
    {
      try
      {
        // Key of 20 characters starting at offset 25, the same key CreaSspAno1 and CreaSspAno2
        // use; the sort log goes to a dedicated file rather than the chaining error file.
        if (!Utilitaires.CreaSsp(25, 20, FicGenrsa.AnoHosp.FicSspTriAnoHosp, MoteurGenrsa.FichierAnoHospFiltre,
          FicGenrsa.AnoHosp.Trie, FicGenrsa.AnonymisationFiles.AnoHospLogTri))
          return false;

        ulong nbLigLues, nbLigDblonnees;
        // Both counters are ignored; a sort error code is raised as an exception, so this method
        // returns true only when the sort succeeded.
        LanceTri(FicGenrsa.AnoHosp.FicSspTriAnoHosp, out nbLigLues, out nbLigDblonnees);

        return true;
      }
      catch (Exception e)
      {
        string message;
        message = "Une erreur s'est produite lors du tri du fichier AnoHosp ";
        message += "renseigné au niveau de l'interface. Veuillez vérifier votre fichier. ";
        message += "L'erreur est la suivante : " + Environment.NewLine + Environment.NewLine + e.Message;
        MessageBox.Show(message, "Traiter - Fichier AnoHosp", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
    }

    /// <summary>
    /// Tri du fichier anonyme contenant le DMOG pour pourvoir retrouver
    /// les RSS qui sont incomplets en signalant les doublons non parfaits.
    /// </summary>
    static public void TriAnoPmsi()
    {
      try
      {
        RoutinesLogEtapeTraitement.TriAnoPmsi(MoteurGenrsa.FichierLogChainage);
        RoutinesLogEtapeTraitement.TriAnoPmsi(MoteurGenrsa.FichierErrChainage);

        // Tri du fichier anopmsi pour retrouver les RSS qui sont incomplets
        // à partir des doublons non parfaits.

        CreaSspPmsi1(FicGenrsa.AnoHosp.FicSspTriAnoHosp,
          FicGenrsa.AnonymisationFiles.AnoPmsiFile, FicGenrsa.AnonymisationFiles.AnoPmsiSortedFirstFile, MoteurGenrsa.FichierErrChainage);

        RoutinesLogEtapeTraitement.EcriDoubParf(MoteurGenrsa.FichierErrChainage);

        ulong nbLigLue;
        ulong nbLigDoub;
        LanceTri(FicGenrsa.AnoHosp.FicSspTriAnoHosp, out nbLigLue, out nbLigDoub);

        // Controle d'erreur lors du tri
        if (nbLigDoub == 0)
        {
          RoutinesLogEtapeTraitement.ResPasErreur(MoteurGenrsa.FichierErrChainage);
        }

        string fichierSsp = RepGenrsa.RepTravailGenrsa + @"fich2.ssp";

        CreaSspPmsi2(fichierSsp, FicGenrsa.AnonymisationFiles.AnoPmsiSortedFirstFile, 
                                 FicGenrsa.AnonymisationFiles.AnoPmsiSortedFile, MoteurGenrsa.FichierErrChainage);

        RoutinesLogEtapeTraitement.EcriDoubCleRss(MoteurGenrsa.FichierErrChainage);

        ulong nbLigLue2;
        ulong nbLigDoub2;
        // The second pass reads AnoPmsiSrt1, the output of the first pass, so the two sorts must
        // stay in this order.
        LanceTri(fichierSsp, out nbLigLue2, out nbLigDoub2);

        // Controle d'erreur lors du tri
        if (nbLigDoub2 == 0)
        {
          RoutinesLogEtapeTraitement.ResPasErreur(MoteurGenrsa.FichierErrChainage);
        }

        // Written records are computed as lines read minus both duplicate counts, as in
        // NbEnrTtAnoHosp; nbLigLue2 does not enter the count.
        RoutinesLogEtapeTraitement.NbEnrTtAnoPmsi(MoteurGenrsa.FichierLogChainage, nbLigLue, nbLigDoub, nbLigLue2, nbLigDoub2);
      }
      catch
      {
        throw;
      }

    } // TriAnoPmsi

    /// <summary>
    /// Cr&eacute;e un fichier script destin&eacute; &agrave; configurer le programme de tri
    /// </summary>
    /// <param name="fichierSsp">nom du fichier &agrave; g&eacute;n&eacute;rer</param>
    /// <param name="fichierATrier">nom du fichier &agrave; trier</param>
    /// <param name="fichierTrie">nom du fichier trie</param>
    /// <param name="fichierErreur">nom du fichier contenant les lignes en erreur</param>
    static private void CreaSspRsab(string fichierSsp, string fichierATrier,
                                    string fichierTrie, string fichierErreur)
		{
      // FileMode.Create truncates any previous script of the same name, so each sort runs only the
      // directives written here.
      FileStream fs = new FileStream(fichierSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fs, Encoding.Default);

			// A failure is reported by a message box and then rethrown, so the caller does not
			// start the sort on an incomplete script.
			try
			{
				// Effacement du fichier trie
				Quatevia.Pmsi.Utils.Fichier.Supprime(fichierTrie);

				sw.WriteLine("INPUTFILE("+ fichierATrier + ")");
				sw.WriteLine("OUTPUTFILE("+fichierTrie+")");
				// Records are delimited by CR LF; this FILETYPE line is identical in every script
				// this class writes.
				sw.WriteLine("FILETYPE(DELIMITED,"+'"'+"0x00"+'"'+" ,"+'"'+"0x0D,0x0A"+'"'+")");
				sw.WriteLine("LOGFILE("+fichierErreur+",TRUE)");
				// The key is the first 7 characters of the line, compared as a string in ascending
				// order.
				sw.WriteLine("KEY(String,ASC,0,0,7)");
				// RECORD drops only lines that are identical in full; KEYS, used in the second
				// passes, drops lines whose key alone matches.
				sw.WriteLine("FILTER(DUPLICATES,RECORD)");
			}
			catch 
			{
				MessageBox.Show("Erreur dans la création d'un fichier temporaire", "Avertissement",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				throw;
			}
      finally
      {
        // The writer is closed before the stream so buffered text is flushed to the file before
        // the sort reads it.
        sw.Close();
				fs.Close();
      }
		} // CreaSspRsab

    /// <summary>
    /// Crée un fichier script destiné à configurer le programme de tri
    /// </summary>
    /// <param name="sFicSsp">nom du fichier à générer</param>
    /// <param name="sInput">nom du fichier à trier</param>
    /// <param name="sOutput">nom du fichier trié</param>
    /// <param name="sErr">nom du fichier contenant les lignes en erreur</param>
    static private void CreaSspAno1(string sFicSsp, string sInput, string sOutput, string sErr)
		{
      FileStream fs = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fs, Encoding.Default);

			try
			{
				// Effacement du fichier trié
				Quatevia.Pmsi.Utils.Fichier.Supprime(sOutput);

				sw.WriteLine("INPUTFILE("+ sInput + ")");
				sw.WriteLine("OUTPUTFILE(" + sOutput + ")");
				sw.WriteLine("FILETYPE(DELIMITED," + '"' + "0x00" + '"' + " ," + '"' + "0x0D,0x0A" + '"' + ")");
				sw.WriteLine("LOGFILE(" + sErr + ",TRUE)");
				// The key is 20 characters starting at offset 25.
				sw.WriteLine("KEY(String,ASC,0,25,20)");
				sw.WriteLine("FILTER(DUPLICATES,RECORD)");
			}
			catch 
			{
				MessageBox.Show("Erreur dans la création d'un fichier temporaire", "Avertissement",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				throw;
			}
      finally
      {
        sw.Close();
				fs.Close();
      }
		} // CreaSspAno1


    /// <summary>
    /// Méthode provoquant l'appel du programme de tri compilé en C
    /// </summary>
    /// <param name="nomFicSSP">nom du fichier statut Action du tri</param>
    /// <param name="nbLigTT">Nombre de lignes traitées</param>
    /// <param name="nbLigFilt">Nombre de lignes filtrées</param>
    /// <returns>Code de retour</returns>
		static public int LanceTri(string nomFicSSP, out ulong nbLigTT, out ulong nbLigFilt)
		{
      // The native sort library must be found by the normal DLL search at call time; the return
      // code is 0 on success, 2 to 29 on a sort error, which is raised as an exception.
      int codeRetour = trific(nomFicSSP, out nbLigTT, out nbLigFilt);
      if (codeRetour >= 2 && codeRetour <= 29)
        throw new Exception(string.Format("Erreur du tri, code de retour {0}", codeRetour));
      return codeRetour;
		} // LanceTri

    /// <summary>
    /// Cr&eacute;e un fichier script destin&eacute; &agrave; configurer le programme de tri sur le fichier Rss
    /// </summary>
    /// <param name="sFicSsp">nom du fichier &agrave; g&eacute;n&eacute;rer</param>
    /// <param name="sInput">nom du fichier &agrave; trier</param>
    /// <param name="sOutput">nom du fichier trie</param>
    /// <param name="sErr">nom du fichier contenant les lignes en erreur</param>
    static private void CreaSspRss(string sFicSsp, string sInput, string sOutput, string sErr)
    {
      FileStream fs = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fs, Encoding.Default);

      try
      {
        // Effacement du fichier trié
        Quatevia.Pmsi.Utils.Fichier.Supprime(sOutput);

        sw.WriteLine("INPUTFILE(" + sInput + ")");
        sw.WriteLine("OUTPUTFILE(" + sOutput + ")");
        sw.WriteLine("FILETYPE(DELIMITED," + '"' + "0x00" + '"' + " ," + '"' + "0x0D,0x0A" + '"' + ")");
        sw.WriteLine("LOGFILE(" + sErr + ",TRUE)");
        // Key of 27 characters at offset 27; no FILTER line is written, so this script sorts
        // without removing duplicates.
        sw.WriteLine("KEY(String,ASC,0," + 27 + "," + 27 + ")");
      }
      catch
      {
        MessageBox.Show("Erreur dans la création d'un fichier temporaire", "Avertissement",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        throw;
      }
      finally
      {
        sw.Close();
        fs.Close();
      }
    } // CreaSspRss


    /// <summary>
    /// Cr&eacute;e un fichier script destin&eacute; &agrave; configurer le programme de tri sur le fichier Rsa
    /// </summary>
    /// <param name="sFicSsp">nom du fichier &agrave; g&eacute;n&eacute;rer</param>
    /// <param name="sInput">nom du fichier &agrave; trier</param>
    /// <param name="sOutput">nom du fichier trie</param>
    /// <param name="sErr">nom du fichier contenant les lignes en erreur</param>
    static private void CreaSspRsaRss(string sFicSsp, string sInput, string sOutput, string sErr)
    {
      FileStream fs = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fs, Encoding.Default);

      try
      {
        // Effacement du fichier trié
        Quatevia.Pmsi.Utils.Fichier.Supprime(sOutput);
        

        sw.WriteLine("INPUTFILE(" + sInput + ")");
        sw.WriteLine("OUTPUTFILE(" + sOutput + ")");
        sw.WriteLine("FILETYPE(DELIMITED," + '"' + "0x00" + '"' + " ," + '"' + "0x0D,0x0A" + '"' + ")");
        sw.WriteLine("LOGFILE(" + sErr + ",TRUE)");
        // Same key and filter as CreaSspRsab.
        sw.WriteLine("KEY(String,ASC,0,0,7)");
        sw.WriteLine("FILTER(DUPLICATES,RECORD)");
      }
      catch
      {
        MessageBox.Show("Erreur dans la création d'un fichier temporaire", "Avertissement",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        throw;
      }
      finally
      {
        sw.Close();
        fs.Close();
      }
    } // CreaSspRsaRss


    /// <summary>
    /// Création du fichier script sur le fichier anonyme
    /// </summary>
    /// <param name="sFicSsp">nom du fichier statut Action du tri</param>
    /// <param name="sInput">Fichier à trier</param>
    /// <param name="sOutput">Fichier sortie après tri</param>
    /// <param name="sErr">Fichier erreur</param>
    static private void CreaSspPmsi1(string sFicSsp, string sInput, string sOutput, string sErr)
    {
      FileStream fs = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fs, Encoding.Default);

      try
      {
        // Effacement du fichier trié
				Quatevia.Pmsi.Utils.Fichier.Supprime(sOutput);

        sw.WriteLine("INPUTFILE(" + sInput + ")");
        sw.WriteLine("OUTPUTFILE(" + sOutput + ")");
        sw.WriteLine("FILETYPE(DELIMITED," + '"' + "0x00" + '"' + " ," + '"' + "0x0D,0x0A" + '"' + ")");
        sw.WriteLine("LOGFILE(" + sErr + ",TRUE)");

        // Key of 7 characters at offset 22; exact duplicate lines are dropped in this first pass.
        sw.WriteLine("KEY(String,ASC,0,22,7)");
        sw.WriteLine("FILTER(DUPLICATES,RECORD)");
      }
      catch
      {
        MessageBox.Show("Erreur dans la création d'un fichier temporaire", "Avertissement",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        throw;
      }
      finally
      {
        sw.Close();
        fs.Close();
      }
    } // CreaSspPmsi1

    /// <summary>
    /// Création du fichier script sur le fichier anonyme
    /// </summary>
    /// <param name="sFicSsp">nom du fichier statut Action du tri</param>
    /// <param name="sInput">Fichier à trier</param>
    /// <param name="sOutput">Fichier sortie après tri</param>
    /// <param name="sErr">Fichier erreur</param>
    static private void CreaSspPmsi2(string sFicSsp, string sInput, string sOutput, string sErr)
    {
      FileStream fs = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fs, Encoding.Default);

      try
      {
        // Effacement du fichier trié
				Quatevia.Pmsi.Utils.Fichier.Supprime(sOutput);

        sw.WriteLine("INPUTFILE(" + sInput + ")");
        sw.WriteLine("OUTPUTFILE(" + sOutput + ")");
        sw.WriteLine("FILETYPE(DELIMITED," + '"' + "0x00" + '"' + " ," + '"' + "0x0D,0x0A" + '"' + ")");
        sw.WriteLine("LOGFILE(" + sErr + ",TRUE)");
        sw.WriteLine("KEY(String,ASC,0,22,7)");
        // KEYS filtering keeps a single line per 7-character key, which leaves one record per RSS
        // number.
        sw.WriteLine("FILTER(DUPLICATES,KEYS)");
      }
      catch
      {
        MessageBox.Show("Erreur dans la création d'un fichier temporaire", "Avertissement",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        throw;
      }
      finally
      {
        sw.Close();
        fs.Close();
      }
    } // CreaSspPmsi2



    /// <summary>
    /// Création du fichier script sur le fichier Hosp
    /// </summary>
    /// <param name="sFicSsp">nom du fichier statut Action du tri</param>
    /// <param name="sInput">Fichier à trier</param>
    /// <param name="sOutput">Fichier sortie après tri</param>
    /// <param name="sErr">Fichier erreur</param>
    static private void CreaSspHosp(string sFicSsp, string sInput, string sOutput, string sErr)
    {
      FileStream fs = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fs, Encoding.Default);

      try
      {
        // Effacement du fichier trié
				Quatevia.Pmsi.Utils.Fichier.Supprime(sOutput);

        sw.WriteLine("INPUTFILE(" + sInput + ")");
        sw.WriteLine("OUTPUTFILE(" + sOutput + ")");
        sw.WriteLine("FILETYPE(DELIMITED," + '"' + "0x00" + '"' + " ," + '"' + "0x0D,0x0A" + '"' + ")");
        sw.WriteLine("LOGFILE(" + sErr + ",TRUE)");
        // Key of 20 characters starting at offset 7.
        sw.WriteLine("KEY(String,ASC,0,7,20)"); // N°hosp sur 20 carac
        sw.WriteLine("FILTER(DUPLICATES,RECORD)");
      }
      catch
      {
        MessageBox.Show("Erreur dans la création d'un fichier temporaire", "Avertissement",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        throw;
      }
      finally
      {
        sw.Close();
        fs.Close();
      }
    } // CreaSspHosp

    /// <summary>
    /// Writes the second AnoHosp pass script: same key as CreaSspAno1, but filtering by KEYS so
    /// only one line per 20-character key remains.
    /// </summary>
    static private void CreaSspAno2(string sFicSsp, string sInput, string sOutput, string sErr)
    {
      FileStream fs = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fs, Encoding.Default);

      try
      {
				// Effacement du fichier trié
				Quatevia.Pmsi.Utils.Fichier.Supprime(sOutput);

        sw.WriteLine("INPUTFILE(" + sInput + ")");
        sw.WriteLine("OUTPUTFILE(" + sOutput + ")");
        sw.WriteLine("FILETYPE(DELIMITED," + '"' + "0x00" + '"' + " ," + '"' + "0x0D,0x0A" + '"' + ")");
        sw.WriteLine("LOGFILE(" + sErr + ",TRUE)");
        sw.WriteLine("KEY(String,ASC,0,25,20)");
        sw.WriteLine("FILTER(DUPLICATES,KEYS)");
      }
      catch
      {
        MessageBox.Show("Erreur dans la création d'un fichier temporaire", "Avertissement",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        throw;
      }
      finally
      {
        sw.Close();
        fs.Close();
      }
    }
  } // Trier
} // namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Tri
