/*
 * Checks the tra interface file for repeated RSS numbers and rewrites its lines with a
 * sequence-number prefix. An external sort, driven by a generated script, does the duplicate
 * detection. The result is reported in the GENRSA log and in a semicolon-separated detail file.
 * Analyse runs TriFichierTra first, because CreaFicCorrIndRsa reads the ".srt1" output of that
 * sort and deletes the interface file. The steps share file paths and the DoublonsNoRSS flag
 * through MoteurGenrsa, and most errors are shown in a message box and turned into a false return.
 */
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
  public class FichierTra
  {
    public FichierTra()
    {
     
    }

    /// <summary>
    /// Stops at the first failing step. When duplicates are found, TriFichierTra returns false, so
    /// the indexed final file is never written.
    /// </summary>
    public static bool Analyse()
    {
      if (!TriFichierTra())
      {
        return false;
      }
      if (!CreaFicCorrIndRsa(MoteurGenrsa.FichierTraInterface))
      {
        return false;
      }
      return true;
    }

    private static bool TriFichierTra()
    {
      // Both counts are filled by LanceTri; the code only uses nNbSortis, reporting it as the
      // number of duplicates.
      UInt64 nNbLus = 0;
      UInt64 nNbSortis = 0;
      FileInfo fileInfo = new FileInfo(MoteurGenrsa.FichierTraInterface);

      StreamWriter fMsg = null;
      // Raw duplicate log written by the sort. The outer finally deletes it on every exit,
      // including the early returns, after CreerFichierDetailDoublons has read it.
      string sFicRes = fileInfo.DirectoryName + "\\LignesRssDoubleDetail.log.txt";
      try
      {
        // The script, the input and the ".srt1" output all sit in the interface file's directory,
        // and the script is overwritten on each run.
        if (!CreaSspTra2(fileInfo.DirectoryName + "\\fich1.ssp", MoteurGenrsa.FichierTraInterface, MoteurGenrsa.FichierTraInterface + ".srt1", sFicRes))
        {
          return false;
        }

        if (AppelDllExternes.LanceTri(fileInfo.DirectoryName + "\\fich1.ssp", out nNbLus, out nNbSortis) != 0)
        {
          return false;
        }

        try
        {
          // Opened in append mode, so this section is added after whatever the GENRSA log already
          // holds.
          fMsg = new StreamWriter(MoteurGenrsa.FichierLogGenrsa, true, Encoding.Default);
          fMsg.WriteLine("");
          fMsg.WriteLine("");
          fMsg.WriteLine("/***DETECTION DES N° DE RSS EN DOUBLONS DANS LE FICHIER DE SEJOURS***/");
          fMsg.WriteLine("");
          // The format "##,##0" groups thousands with the current culture's separator: 12345 gives
          // "12,345" under an English culture, and zero gives "0".
          fMsg.WriteLine("Nombre de doublons détectés :  " + nNbSortis.ToString("##,##0"));
          fMsg.WriteLine("");

          if (nNbSortis > 0)
          {
            fMsg.WriteLine("Des doublons ont été détectés dans le fichier de séjours : \n" + MoteurGenrsa.FichierRSSFiltre);
            fMsg.WriteLine("");
            fMsg.WriteLine("Cela peut fausser la visualisation des séjours non valorisés.\n");
            fMsg.WriteLine("Veuillez corriger votre fichier de séjours.\n");
            fMsg.WriteLine("");

            fMsg.WriteLine("La présence de doublons sur le N° de RSS peut être causée par :");
            fMsg.WriteLine("");

            fMsg.WriteLine("- L'attribution d'un même n° de RSS pour plusieurs séjours (ou patients) différents");
            fMsg.WriteLine("- Dans le cas d'un multi-RUM : les RUM constitutifs ne sont pas jointifs (pas les uns a la suite des autres)");
            fMsg.WriteLine("");
            fMsg.WriteLine("");

            fMsg.WriteLine("Vous pouvez consulter le fichier contenant la liste détaillée des numéros de RSS en doublons");
            fMsg.WriteLine("en cliquant sur l'option \"Numéros de RSS en doublons dans le fichier de séjours\" du menu \"Visualisation\" de GENRSA.");
            fMsg.WriteLine("");
            fMsg.WriteLine("");
          }
        }
        catch (Exception ex)
        {
          string sMsg = "Un problème lors de l'écriture du rapport sur la détection des RSS en doublons s'est produit.";
          sMsg += "L'erreur est la suivante : ";
          sMsg += Environment.NewLine + Environment.NewLine + ex.Message;       

          MessageBox.Show(sMsg, 
                          "LAMDA - Traiter - Anonymisation des séjours - Détection des RSS en doublons ", 
                          MessageBoxButtons.OK, 
                          MessageBoxIcon.Exclamation);
          return false;
        }
        finally
        {
          if (fMsg != null)
          {
            fMsg.Close();
          }
        }

        //Création du fichier "Détail des numéros de RSS en doublons dans le fichier de séjours"
        if (!CreerFichierDetailDoublons(sFicRes,
                                   MoteurGenrsa.FichierDoublonsNoRssDetail, 
                                   nNbSortis))
        {
          // The detail file is built whether or not duplicates were found; if building it fails,
          // the method returns before the duplicate alert.
          return false;
        }
        
        // The flag is set before returning false so that the caller can raise its own alert. The
        // false return also keeps Analyse from indexing the file.
        if (nNbSortis > 0)
        {
          //Une alerte spécifique sera traiter dans l'appelant
          MoteurGenrsa.DoublonsNoRSS = true;
          string sMsg;
          sMsg = "Des doublons sur les numéros de RSS ont été détectés dans le fichier de RSS que vous avez indiqué.";
          sMsg += Environment.NewLine + "Veuillez modifier votre fichier et relancer le traitement.";
          sMsg += "Pour plus de détails, vous pouvez consulter le rapport intitulé \"Numéros de RSS en doublons dans le fichier de séjours\" accessible par le menu \"Séjours et fichiers complémentaires\".";

          MessageBox.Show(sMsg, 
                          "LAMDA - Traiter - Anonymisation des séjours - Détection des RSS en doublons", 
                          MessageBoxButtons.OK, 
                          MessageBoxIcon.Exclamation);

          return false;
        }

        return true;
      }
      catch (Exception ex)
      {
        // Exceptions not handled inside land here and are rethrown wrapped, with the original kept
        // as the inner exception. Examples are a failure to open the script stream in CreaSspTra2
        // or an error from LanceTri.
        throw new Exception("Problème dans le tri du fichier tra" + Environment.NewLine + ex.Message, ex);
      }
      finally
      {
        Util.Suppr(sFicRes);
      }
    }

    /// <summary>
    /// Writes the same sort script as CreaSspTra2, except that the FILTER directive uses RECORD
    /// instead of KEYS.
    /// </summary>
    private static bool CreaSspTra1(string sFicSsp, string sInput, string sOutput, string sErr)
    {
      // Created outside the try, so a failure to open the script propagates to the caller instead
      // of showing a message. FileMode.Create truncates any existing script.
      FileStream fssp = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fssp, Encoding.Default);
      try
      {
        // Removes any output left by an earlier run before the new script is written.
        Util.Suppr(sOutput);

        sw.WriteLine("INPUTFILE(" + sInput + ")");
        sw.WriteLine("OUTPUTFILE(" + sOutput + ")");
        sw.WriteLine("FILETYPE(DELIMITED," + '"' + "0x00" + '"'  + " ," + '"' + "0x0D,0x0A" + '"' + ")");
        sw.WriteLine("LOGFILE(" + sErr + ",TRUE)");
        sw.WriteLine("KEY(String,ASC,0,0,7)");
        sw.WriteLine("FILTER(DUPLICATES,RECORD)");

      }
      catch (Exception e)
      {
        string sErrMsg = "Erreur dans la création du fichier de tri " + sOutput;
        sErrMsg += "L'erreur est la suivante : ";
        sErrMsg += Environment.NewLine + Environment.NewLine + e.Message;
        MessageBox.Show(sErrMsg, "LAMDA - Traiter - Anonymisation des séjours - Détection des RSS en doublons", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        return false;
      }
      finally
      {
        sw.Close();
        fssp.Close();
      }

      return true;
    }

    /// <summary>
    /// Builds the script that TriFichierTra passes to LanceTri, one directive per line; all paths
    /// are written into it verbatim.
    /// </summary>
    private static bool CreaSspTra2(string sFicSsp, string sInput, string sOutput, string sErr)
    {
      FileStream fssp = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      StreamWriter sw = new StreamWriter(fssp, Encoding.Default);
      try
      {
        Util.Suppr(sOutput);

        sw.WriteLine("INPUTFILE(" + sInput + ")");
        sw.WriteLine("OUTPUTFILE(" + sOutput + ")");
        sw.WriteLine("FILETYPE(DELIMITED," + '"' + "0x00" + '"'  + " ," + '"' + "0x0D,0x0A" + '"' + ")");
        sw.WriteLine("LOGFILE(" + sErr + ",TRUE)");
        sw.WriteLine("KEY(String,ASC,0,0,7)");
        // KEYS is the only directive that differs from CreaSspTra1.
        sw.WriteLine("FILTER(DUPLICATES,KEYS)");
      }
      catch (Exception e)
      {
        string sErrMsg = "Erreur dans la création du fichier de tri " + sOutput;
        sErrMsg += "L'erreur est la suivante : ";
        sErrMsg += Environment.NewLine + Environment.NewLine + e.Message;
        MessageBox.Show(sErrMsg, "LAMDA - Traiter - Anonymisation des séjours - Détection des RSS en doublons", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        return false;
      }
      finally
      {
        sw.Close();
        fssp.Close();
      }

      return true;
    }

    private static bool CreaFicCorrIndRsa(string sNomFicTra)
    {
      StreamReader sr = null;
      StreamWriter sw = null;

      try
      {
        // The sorted file is opened before the interface file is deleted, so if ".srt1" is
        // missing, the open throws and the original file stays in place.
        sr = new StreamReader(sNomFicTra + ".srt1", Encoding.Default);

        if (File.Exists(sNomFicTra))
          File.Delete(sNomFicTra);

        sw = new StreamWriter(MoteurGenrsa.FichierTraFinal, false, Encoding.Default);
        string sLine = sr.ReadLine();
        int nNum = 1;
        while (sLine != null)
        {
          // Each line gets a 10-digit zero-padded counter starting at 1, so the third line is
          // prefixed with 0000000003. An empty sorted file produces an empty final file.
          sw.WriteLine(nNum.ToString("0000000000") + sLine);
          nNum++;
          sLine = sr.ReadLine();
        }
      }
      catch (Exception e)
      {
        string sErrMsg = "Problème dans la génération des index dans le fichier tra";
        sErrMsg += "L'erreur est la suivante : ";
        sErrMsg += Environment.NewLine + Environment.NewLine + e.Message;

        MessageBox.Show(sErrMsg, "LAMDA - Traiter - Anonymisation des séjours - Détection des RSS en doublons", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        return false;
      }
      finally
      {
        if (sr != null)
        {
          sr.Close();
        }

        if (sw != null)
        {
          sw.Close();
        }
      }

      return true;
    }

    /// <summary>
    /// Turns fixed-position lines from the raw duplicate log into CSV rows under a header,
    /// overwriting any earlier detail file.
    /// </summary>
    private static bool CreerFichierDetailDoublons(string pRawDoublons, 
                                                   string pFormatFicDoublons, 
                                                   UInt64 pFil2)
    {
      StreamWriter fDoubl = null;
      StreamReader fRawDoublons = null;

      try
      {
        Util.Suppr(pFormatFicDoublons);
        //On crée une fois le format csv du fichier
        fDoubl = new StreamWriter(pFormatFicDoublons, false, Encoding.Default);
        // The header is written first, so the file holds at least this row even when no duplicates
        // were found.
        fDoubl.WriteLine("NumRSS;NumLigne;NumAdminSej;DateEntree;GHM");

        fRawDoublons = new StreamReader(pRawDoublons, Encoding.Default);
        string sLig = fRawDoublons.ReadLine();
        while (sLig != null)
        {
          // Fields are read at fixed positions. Characters 0–6 are the RSS number, 7–16 the line
          // number, 17–36 the admin number, 37–44 the date split 2/2/4 and rejoined with slashes,
          // and 45–50 the GHM. A line shorter than 51 characters makes Substring throw, which is
          // caught below and returns false.
          fDoubl.Write("\"" + sLig.Substring(0, 7) + "\";");
          fDoubl.Write(sLig.Substring(7, 10) + ";");
          fDoubl.Write("\"" + sLig.Substring(17, 20) + "\";");
          fDoubl.Write(sLig.Substring(37, 2));
          fDoubl.Write("/");
          fDoubl.Write(sLig.Substring(39, 2));
          fDoubl.Write("/");
          fDoubl.Write(sLig.Substring(41, 4) + ";");
          fDoubl.WriteLine("\"" + sLig.Substring(45, 6) + "\"");
          sLig = fRawDoublons.ReadLine();
        }
      }
      catch (Exception ex)
      {
        // Any read or write error, including a short line, ends here; the rows already written are
        // kept when the file is closed in finally.
        string sErrMsg = "Un problème lors de l'écriture du fichier de détail des doublons sur le N°RSS s'est produit.";
        sErrMsg += "L'erreur est la suivante : ";
        sErrMsg += Environment.NewLine + Environment.NewLine + ex.Message;

        MessageBox.Show(sErrMsg, "LAMDA - Traiter - Anonymisation des séjours - Détection des RSS en doublons", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        return false;
      }
      finally
      {
        if (fDoubl != null)
        {
          fDoubl.Close();
        }
        if (fRawDoublons != null)
        {
          fRawDoublons.Close();
        }
      }

      return true;
    }
  
  }
}
