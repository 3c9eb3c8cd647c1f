/*
 * Writes the section headers, duplicate-detection headings and record counters of the chaining
 * step into plain-text log files, each given by its path. Every method opens the file with a
 * StreamWriter in the system default encoding, writes fixed lines and closes it, so no writer is
 * kept between calls. EnTeteAno is the only one that truncates, so it has to run before the
 * others, which all append. The counter methods derive the number of written records by
 * subtracting the filtered duplicates from the records read.
 */
using System;
using System.IO;
using System.Text;

using Quatevia.Pmsi.Lamda.Metier;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
  /// <summary>
  /// Classe de méthodes relatives à l'&eacute;criture dans le fichier de log
  /// </summary>
	class RoutinesLogEtapeTraitement
	{
    /// <summary>
    /// Ecriture de l'entete du log
    /// </summary>
    /// <param name="sLog">Fichier erreur de lo </param>
    static public void EnTeteAno(string sLog)
    {
      // Append is false here, so any existing file is created anew or truncated; calling this
      // after the other methods would erase what they wrote.
      StreamWriter stdOut = new StreamWriter(sLog, false, Encoding.Default);

      stdOut.WriteLine("-----------------------------------------------------------------");
      stdOut.WriteLine("                 CHAINAGE DES DONNEES PMSI PUBLIC                ");
      stdOut.WriteLine();

      stdOut.WriteLine("Version Etape1 : 2.3");
      stdOut.WriteLine("Version Etape2 : 2.2");
      // DateTime.Now is turned into text with the current culture's date and time format, so the
      // layout of this line depends on the machine settings.
      stdOut.WriteLine("Date de traitement : " + DateTime.Now);
      stdOut.WriteLine();
      stdOut.WriteLine("Pour retrouver les enregistrements posant problèmes, visualiser le");
      stdOut.WriteLine("fichier d'erreur (Menu [Visualisation]/[Erreurs de chainage])");
      stdOut.Close();

    } // EnTeteAno

    /// <summary>
    /// Affichage effectué avant tri du fichier AnoHosp
    /// </summary>
    /// <param name="sTemp">fichier sur lequel seront écrits les traces</param>
    static public void TriAnoHosp(string sTemp)
    {
      // Opening in append mode creates the file if it does not exist yet, so this works whether or
      // not a header was written first.
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);

      stdErr.WriteLine();
      stdErr.WriteLine();
      stdErr.WriteLine();
      stdErr.WriteLine("---------****** FUSION ANO-HOSP et HOSP-PMSI ******---------------");
      stdErr.WriteLine();

      stdErr.WriteLine("----------------Tri du fichier ANO-HOSP---------------");
      stdErr.WriteLine();

      stdErr.Close();
    } // TriAnoHosp

    /// <summary>
    /// Affichage effectué avant tri du fichier hosppmsi
    /// </summary>
    /// <param name="sTemp"></param>
    static public void TriHospPmsi(string sTemp)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);
      stdErr.WriteLine();
      stdErr.WriteLine();
      stdErr.WriteLine("----------------Tri du fichier HOSP-PMSI---------------");
      stdErr.WriteLine();

      stdErr.Close();
    } // TriHospPmsi

    /// <summary>
    /// Affichage effectué avant fusion des fichier AnoHosp et HospPmsi
    /// </summary>
    /// <param name="sTemp"></param>
    static public void FusionAnohHospp(string sTemp)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);
      stdErr.WriteLine();
      stdErr.WriteLine();
      stdErr.WriteLine("---------Fusion des fichiers ANO-HOSP/ HOSP-PMSI---------");
      stdErr.WriteLine();

      stdErr.Close();
    } // FusionAnohHospp

    /// <summary>
    /// Starts the ANO-PMSI section with a banner, then the sub-heading for its first sort, in the
    /// same pattern as TriAnoHosp.
    /// </summary>
    static public void TriAnoPmsi(string sTemp)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);

      stdErr.WriteLine();
      stdErr.WriteLine();
      stdErr.WriteLine();
      stdErr.WriteLine("---------****** FUSION ANO-PMSI et RSA modifié ******---------------");
      stdErr.WriteLine();

      stdErr.WriteLine("----------------Tri du fichier ANO-PMSI---------------");
      stdErr.WriteLine();

      stdErr.Close();
    } // TriAnoPmsi

    /// <summary>
    /// The two leading blank lines separate this heading from whatever the previous step appended.
    /// </summary>
    static public void TriRsaMod(string sTemp)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);

      stdErr.WriteLine();
      stdErr.WriteLine();
      stdErr.WriteLine("---------------Tri du fichier RSA modifié--------------");
      stdErr.WriteLine();
      stdErr.Close();
    } // TriRsaMod

    /// <summary>
    /// Ecriture des doublons parfaits dans le fichier log
    /// </summary>
    /// <param name="sTemp">fichier de log</param>
    static public void EcriDoubParf(string sTemp)
    {
      // No blank line is written before this heading, unlike EcriDoubCleHosp and EcriDoubCleRss,
      // so it follows directly after the preceding section heading.
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);
      stdErr.WriteLine(" - DETECTION DES DOUBLONS PARFAITS ");
      stdErr.Close();
    } // EcriDoubParf 

    static public void EcriDoubCleHosp(string sTemp)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);
      stdErr.WriteLine();

      stdErr.WriteLine(" - DETECTION DES DOUBLONS SUR LE N° HOSP ");

      stdErr.Close();
    } // EcriDoubCleHosp

    /// <summary>
    /// On écrit les doublons sur N° RSS dans le log
    /// </summary>
    /// <param name="sTemp">fichier de log</param>
    static public void EcriDoubCleRss(string sTemp)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);
      stdErr.WriteLine();

      stdErr.WriteLine(" - DETECTION DES DOUBLONS SUR LE N° RSS ");
      stdErr.Close();
    } // EcriDoubCleRss

    /// <summary>
    /// Meant to follow a detection heading, so the message reads as the result of that detection.
    /// </summary>
    static public void ResPasErreur(string sTemp)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);
      stdErr.WriteLine(" => Aucun doublon détécté");
      stdErr.Close();
    } // ResPasErreur

    /// <summary>
    /// Only dPro1, dFil1 and dFil2 take part in the output; the written count assumes both
    /// duplicate counts were removed from the records read.
    /// </summary>
    static public void NbEnrTtFicTra(string sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);

      // Example: 100 records read, 17 perfect duplicates and 3 duplicates on the RSS number give
      // 100 - 17 - 3 = 80 records written.
      decimal E = dPro1 - dFil1 - dFil2;

      // The format "##,##0" shows at least one digit, so zero prints as "0". Thousands are grouped
      // with the current culture's separator, for example 12345 prints as "12,345" under an
      // English culture.
      stdErr.WriteLine("Nombre d'enregistrements lus:    " + dPro1.ToString("##,##0"));
      stdErr.WriteLine("Nombre d'enregistrements écrits: " + E.ToString("##,##0"));
      stdErr.WriteLine("Nombre de doublons parfaits:     " + dFil1.ToString("##,##0"));
      stdErr.WriteLine("Nombre de doublons sur N° RSS:   " + dFil2.ToString("##,##0"));
      stdErr.Close();
    } // NbEnrTtFicTra

    /// <summary>
    /// Same computation and layout as NbEnrTtFicTra; only the label of the second duplicate count
    /// refers to the HOSP number.
    /// </summary>
    static public void NbEnrTtAnoHosp(string sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);

      decimal E = dPro1 - dFil1 - dFil2;

      stdErr.WriteLine("Nombre d'enregistrements lus:    " + dPro1.ToString("##,##0"));
      stdErr.WriteLine("Nombre d'enregistrements écrits: " + E.ToString("##,##0"));
      stdErr.WriteLine("Nombre de doublons parfaits:     " + dFil1.ToString("##,##0"));
      stdErr.WriteLine("Nombre de doublons sur N° HOSP:  " + dFil2.ToString("##,##0"));
      stdErr.Close();
    } // NbEnrTtAnoHosp

    /// <summary>
    /// Single-filter variant, used where only perfect duplicates are removed.
    /// </summary>
    static public void NbEnrTtHospPmsi_RsaMod(string sTemp, decimal dPro, decimal dFil)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);
      // Example: 100 records read with 17 perfect duplicates give 83 records written.
      decimal E = dPro - dFil;

      stdErr.WriteLine("Nombre d'enregistrements lus:    " + dPro.ToString("##,##0"));
      stdErr.WriteLine("Nombre d'enregistrements écrits: " + E.ToString("##,##0"));
      stdErr.WriteLine("Nombre de doublons parfaits:     " + dFil.ToString("##,##0"));
      stdErr.Close();

    } // NbEnrTtHospPmsi_RsaMod

    /// <summary>
    /// Same computation and labels as NbEnrTtFicTra, with the second duplicate count taken on the
    /// RSS number.
    /// </summary>
    static public void NbEnrTtAnoPmsi(string sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
    {
      StreamWriter stdErr = new StreamWriter(sTemp, true, Encoding.Default);

      decimal E = dPro1 - dFil1 - dFil2;

      stdErr.WriteLine("Nombre d'enregistrements lus:    " + dPro1.ToString("##,##0"));
      stdErr.WriteLine("Nombre d'enregistrements écrits: " + E.ToString("##,##0"));
      stdErr.WriteLine("Nombre de doublons parfaits:     " + dFil1.ToString("##,##0"));
      stdErr.WriteLine("Nombre de doublons sur N° RSS:   " + dFil2.ToString("##,##0"));
      stdErr.Close();
    } // NbEnrTtAnoPmsi

	} // RoutinesLogEtapeTraitement
} // Quatevia.Pmsi.Lamda.Metier.Genrsa
